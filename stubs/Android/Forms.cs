// Stand-in for Xamarin.Forms.Platform.Android's Forms.Init: the platform under Xamarin.Forms on
// this device. It gives Device.PlatformServices (runtime platform "Android", the UI thread of
// Android.OS.Looper, timers, the loaded assemblies for DependencyService, named sizes), the
// phone idiom and screen, a ticker that finishes animations at once (nothing is drawn), and
// registers the system resources Application asks for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(global::Android.App.Activity activity, Bundle bundle)
        {
            var looper = Looper.MainLooper ?? throw new InvalidOperationException("Forms.Init runs on the device's UI thread");

            Device.PlatformServices = new AndroidPlatformServices(looper);
            Device.Info = new AndroidDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            Device.SetFlags(new List<string>());
            Ticker.SetDefault(null);
            DependencyService.Register<ISystemResourcesProvider, AndroidSystemResourcesProvider>();
            IsInitialized = true;
        }
    }

    sealed class AndroidPlatformServices : IPlatformServices
    {
        static readonly HttpClient http = new HttpClient();
        readonly Looper looper;
        readonly HashSet<Timer> timers = new HashSet<Timer>();

        public AndroidPlatformServices(Looper looper)
        {
            this.looper = looper;
        }

        public bool IsInvokeRequired => !looper.IsCurrentThread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light in this stub, where Xamarin.Forms reads the device's night mode and can
        /// give Dark or Unspecified.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action)
        {
            looper.Post(action);
        }

        public Ticker CreateTicker()
        {
            return new AndroidTicker(looper);
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (var b in md5.ComputeHash(Encoding.UTF8.GetBytes(input)))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        public string GetMD5Hash(string input)
        {
            return GetHash(input);
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            // The cancellation token is ignored here, and a failing HTTP status throws
            // HttpRequestException. Xamarin.Forms passes the token on and returns null for a
            // failing status.
            return http.GetStreamAsync(uri);
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            // This stub uses a folder under the temp path, where Xamarin.Forms wraps the app's
            // isolated storage store.
            return new AndroidIsolatedStorageFile(Path.Combine(Path.GetTempPath(), "android-app-storage"));
        }

        public void OpenUriAction(Uri uri)
        {
            // This stub only writes the address out, where Xamarin.Forms starts a view intent so
            // that another app opens it.
            Console.Out.WriteLine("browser: " + uri);
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => looper.Post(() =>
            {
                if (callback())
                    return;
                lock (timers) timers.Remove(timer);
                timer.Dispose();
            }), null, interval, interval);
            lock (timers) timers.Add(timer);
        }

        public void QuitApplication()
        {
            Xamarin.Forms.Platform.Android.Screen.Current?.Finish();
        }

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // Every view measures 100 by 20, whatever its content and constraints. Xamarin.Forms
            // measures each view through its Android renderer.
            return new SizeRequest(new Size(100, 20));
        }
    }

    // The app's private storage (Xamarin.Forms keeps its image cache there): a folder.
    sealed class AndroidIsolatedStorageFile : IIsolatedStorageFile
    {
        readonly string root;

        public AndroidIsolatedStorageFile(string root)
        {
            this.root = root;
        }

        string Full(string path) => Path.Combine(root, path);

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
        {
            Directory.CreateDirectory(root);
            return Task.FromResult<Stream>(File.Open(Full(path), mode, access));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            Directory.CreateDirectory(root);
            return Task.FromResult<Stream>(File.Open(Full(path), mode, access, share));
        }
    }

    // Nothing is drawn, so an animation jumps to its end.
    sealed class AndroidTicker : Ticker
    {
        readonly Looper looper;

        public AndroidTicker(Looper looper)
        {
            this.looper = looper;
        }

        public override bool SystemEnabled => false;

        protected override void EnableTimer()
        {
            looper.Post(SendFinish);
        }

        protected override void DisableTimer()
        {
        }
    }

    sealed class AndroidDeviceInfo : DeviceInfo
    {
        /// <summary>
        /// Fixed sizes, where Xamarin.Forms reads them from the device's display metrics.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(360, 640);

        public override double ScalingFactor => 3;
    }

    sealed class AndroidSystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var dictionary = new ResourceDictionary();
            dictionary[Device.Styles.TitleStyleKey] = LabelStyle(24);
            dictionary[Device.Styles.SubtitleStyleKey] = LabelStyle(16);
            dictionary[Device.Styles.BodyStyleKey] = LabelStyle(14);
            dictionary[Device.Styles.CaptionStyleKey] = LabelStyle(12);
            dictionary[Device.Styles.ListItemTextStyleKey] = LabelStyle(16);
            dictionary[Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14);
            return dictionary;
        }

        static Style LabelStyle(double size)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = size });
            return style;
        }
    }
}
