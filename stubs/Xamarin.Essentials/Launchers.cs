// Stand-in for the Xamarin.Essentials package: what the phone would open in another app
// (map, launcher, share, browser, dialer, mail). Nothing opens; each request writes one line
// to the screen (Console.Out), e.g. "browser: https://example.com".
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum NavigationMode
    {
        None,
        Bicycling,
        Driving,
        Transit,
        Walking
    }

    public class MapLaunchOptions
    {
        public NavigationMode NavigationMode { get; set; }
    }

    public static class Map
    {
        public static Task OpenAsync(Location location, MapLaunchOptions options)
        {
            Console.Out.WriteLine(string.Format(CultureInfo.InvariantCulture, "map: {0},{1} {2}",
                location.Latitude, location.Longitude, options?.NavigationMode ?? NavigationMode.None));
            return Task.CompletedTask;
        }
    }

    public static class Launcher
    {
        public static Task OpenAsync(string uri)
        {
            Console.Out.WriteLine("launcher: " + uri);
            return Task.CompletedTask;
        }
    }

    public static class Share
    {
        public static Task RequestAsync(string text)
        {
            Console.Out.WriteLine("share: " + text.Replace("\r\n", " / ").Replace("\n", " / ").Replace("\r", " / "));
            return Task.CompletedTask;
        }
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            return OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }

        /// <summary>
        /// The launch mode is ignored here, whereas the real Browser.OpenAsync uses it to choose
        /// between an in-app and an external browser.
        /// </summary>
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Console.Out.WriteLine("browser: " + uri);
            return Task.CompletedTask;
        }
    }

    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            Console.Out.WriteLine("dialer: " + number);
        }
    }

    public static class Email
    {
        /// <summary>
        /// The body is dropped here, while the real ComposeAsync puts it in the message.
        /// </summary>
        public static Task ComposeAsync(string subject, string body, params string[] to)
        {
            Console.Out.WriteLine("mail: " + string.Join(",", to) + " " + subject);
            return Task.CompletedTask;
        }
    }
}
