// Stand-in for Mono.Android's Android.App.Activity and ActivityAttribute: an activity's
// lifecycle as the device drives it (create, start, back, finish) and the attribute that
// marks the launcher activity.
using System;
using Android.OS;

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

namespace Android.OS
{
    public sealed class Bundle
    {
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
