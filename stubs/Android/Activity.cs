// Stand-in for Mono.Android's Android.App.Activity and ActivityAttribute: an activity's
// lifecycle as the device drives it (create, start, back, finish), its permission requests,
// which the device answers from its setting TORNEVIK_PERMISSION ("granted", else denied), and
// the attribute that marks the launcher activity. Also Build, the phone's maker and model.
using System;
using System.Linq;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public class Activity
    {
        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void Finish()
        {
            IsFinishing = true;
        }

        /// <summary>
        /// The device answers on the UI thread, after the caller goes on, by calling
        /// OnRequestPermissionsResult with one answer for each permission.
        /// </summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var answer = string.Equals(Environment.GetEnvironmentVariable("TORNEVIK_PERMISSION")?.Trim(), "granted", StringComparison.OrdinalIgnoreCase)
                ? Permission.Granted
                : Permission.Denied;
            Looper.MainLooper.Post(() => OnRequestPermissionsResult(requestCode, permissions, permissions.Select(p => answer).ToArray()));
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        // What the system calls on the activity's thread.
        public void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        public void PerformStart()
        {
            OnStart();
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}

namespace Android.OS
{
    public sealed class Bundle
    {
    }

    public static class Build
    {
        public static string Manufacturer => "Stand-in";

        public static string Model => "Text Phone";
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
