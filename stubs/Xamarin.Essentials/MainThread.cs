// Stand-in for the Xamarin.Essentials package: Platform.Init, Platform.OnRequestPermissionsResult
// and MainThread. Init takes the activity, to ask it for permissions, and the calling thread's
// SynchronizationContext (the device's UI thread loop) as the main thread; BeginInvokeOnMainThread
// posts there, or runs inline on it or when Init never ran.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content.PM;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        internal static SynchronizationContext MainContext;
        static global::Android.App.Activity activity;
        // Permission requests sent to the activity and not yet answered, by request code.
        static readonly Dictionary<int, TaskCompletionSource<PermissionStatus>> requests = new Dictionary<int, TaskCompletionSource<PermissionStatus>>();
        static int lastRequestCode;

        public static void Init(global::Android.App.Activity activity, global::Android.OS.Bundle bundle)
        {
            Platform.activity = activity;
            lock (Permissions.answers)
                Permissions.answers.Clear();
            MainContext = SynchronizationContext.Current;
        }

        /// <summary>
        /// Asks the activity for the permissions; completes when the activity hands the answer
        /// back through OnRequestPermissionsResult: Granted when all are granted.
        /// </summary>
        internal static Task<PermissionStatus> RequestPermissions(string[] permissions)
        {
            var answer = new TaskCompletionSource<PermissionStatus>();
            int requestCode;
            lock (requests)
            {
                requestCode = ++lastRequestCode;
                requests[requestCode] = answer;
            }
            activity.RequestPermissions(permissions, requestCode);
            return answer.Task;
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            TaskCompletionSource<PermissionStatus> answer;
            lock (requests)
            {
                if (!requests.TryGetValue(requestCode, out answer))
                    return;
                requests.Remove(requestCode);
            }
            answer.TrySetResult(grantResults.Length > 0 && grantResults.All(g => g == Permission.Granted) ? PermissionStatus.Granted : PermissionStatus.Denied);
        }
    }

    public static class MainThread
    {
        public static bool IsMainThread => Platform.MainContext == null || SynchronizationContext.Current == Platform.MainContext;

        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread)
            {
                action();
            }
            else
            {
                Platform.MainContext.Post(_ => action(), null);
            }
        }
    }
}
