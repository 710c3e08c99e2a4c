// Stand-in for the Xamarin.Essentials package: Platform.Init and MainThread. Init takes the
// calling thread's SynchronizationContext (the device's UI thread loop) as the main thread;
// BeginInvokeOnMainThread posts there, or runs inline on it or when Init never ran.
using System;
using System.Threading;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        internal static SynchronizationContext MainContext;

        public static void Init(global::Android.App.Activity activity, global::Android.OS.Bundle bundle)
        {
            MainContext = SynchronizationContext.Current;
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
