// Stand-in for the Plugin.GoogleAnalytics package: the analytics service. Nothing is sent;
// every call writes one line to standard error ("analytics: view MainPage - Kamery").
using System;
using Plugin.GoogleAnalytics.Abstractions;

namespace Plugin.GoogleAnalytics.Abstractions
{
    public interface ITracker
    {
        void SendView(string screenName);
        void SendEvent(string category, string action, string label);
        void SendEvent(string category, string action, string label, long value);
        void SendException(string description);
        void SendException(string description, bool isFatal);
    }
}

namespace Plugin.GoogleAnalytics
{
    public class GoogleAnalytics
    {
        public static GoogleAnalytics Current { get; } = new GoogleAnalytics();

        public ITracker Tracker { get; } = new StandardErrorTracker();

        class StandardErrorTracker : ITracker
        {
            public void SendView(string screenName)
            {
                Console.Error.WriteLine("analytics: view " + screenName);
            }

            public void SendEvent(string category, string action, string label)
            {
                Console.Error.WriteLine($"analytics: event {category} {action} {label}");
            }

            public void SendEvent(string category, string action, string label, long value)
            {
                Console.Error.WriteLine($"analytics: event {category} {action} {label} {value}");
            }

            public void SendException(string description)
            {
                SendException(description, false);
            }

            public void SendException(string description, bool isFatal)
            {
                Console.Error.WriteLine("analytics: exception " + description + (isFatal ? " fatal" : ""));
            }
        }
    }
}
