// Stand-in for the Android phone: it launches the app's activity marked MainLauncher = true
// as Android does (create it on the UI thread, OnCreate(null), OnStart), runs the UI thread,
// and gives the screen after each command once the app has settled: the UI thread had
// nothing to do for a moment, no work the app started runs on the thread pool, no HTTP request
// is under way and no timer is pending.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Activity = Android.App.Activity;
using Android.OS;
using AndroidScreen = Xamarin.Forms.Platform.Android.Screen;

namespace PhoneHost
{
    public sealed class Phone : IDisposable
    {
        const int QuietMilliseconds = 300;
        const int TimerQuietMilliseconds = 1500;
        const int LongestWaitMilliseconds = 20000;

        readonly Looper looper;
        readonly TextWriter console;
        readonly StringWriter written = new StringWriter();
        readonly TextWriter writer;
        readonly object timerGate = new object();
        // Set on the UI thread, so everything the app starts from it (Task.Run, awaits, timers)
        // carries it; the host's own thread pool work (a test runner's, say) doesn't count.
        readonly AsyncLocal<Phone> app;
        Activity activity;
        long timerBaseline;
        int appRunning;
        long appStarted;
        volatile bool disposed;
        bool settled;

        Phone()
        {
            timerBaseline = Timer.ActiveCount;
            // Timers that end lower the count the device takes as settled.
            new Thread(() =>
            {
                while (!disposed)
                {
                    long active = Timer.ActiveCount;
                    lock (timerGate)
                        timerBaseline = Math.Min(timerBaseline, active);
                    Thread.Sleep(20);
                }
            }) { IsBackground = true, Name = "timer watch" }.Start();
            Network.Watch();
            // Work the app queues must start at once to be seen: a starved pool (two cores, the
            // host's own threads blocked) would hold it back past the quiet time.
            ThreadPool.GetMinThreads(out int workers, out int ports);
            ThreadPool.SetMinThreads(Math.Max(workers, 32), ports);
            app = new AsyncLocal<Phone>(AppWork);
            // The UI thread takes the caller's execution context when it starts.
            app.Value = this;
            looper = Looper.PrepareMainLooper();
            app.Value = null;
            console = Console.Out;
            writer = TextWriter.Synchronized(written);
            // What the app writes on the screen (the launchers' lines) comes with the next screen.
            Console.SetOut(writer);
        }

        /// <summary>
        /// Launches the app. The first page is up when this returns; Screen() waits for the app
        /// to settle.
        /// </summary>
        public static Phone Start()
        {
            var launcher = FindLauncher();
            var phone = new Phone();
            try
            {
                phone.activity = phone.looper.Invoke(() =>
                {
                    var activity = (Activity)Activator.CreateInstance(launcher);
                    activity.PerformCreate(null);
                    activity.PerformStart();
                    return activity;
                });
            }
            catch
            {
                phone.Dispose();
                throw;
            }
            return phone;
        }

        /// <summary>
        /// The app closed (back on its first page).
        /// </summary>
        public bool IsClosed => activity.IsFinishing;

        /// <summary>
        /// The screen as it is now, without waiting.
        /// </summary>
        public string Glance()
        {
            return Written() + looper.Invoke(() => AndroidScreen.Current?.Render() ?? "");
        }

        /// <summary>
        /// The screen once the app has settled.
        /// </summary>
        public string Screen()
        {
            Settle();
            return Glance();
        }

        /// <summary>
        /// Carries out one command (N, N text, back, yes, no, ok, show) and answers the screen
        /// after it, preceded by anything the app wrote and the device's remark, if any.
        /// </summary>
        public string Do(string command)
        {
            if (IsClosed)
                return "the app is closed\n";
            // The numbers are those of the settled screen, as the user sees it when typing.
            if (!settled)
                Settle();
            string remark = looper.Invoke(() =>
            {
                var screen = AndroidScreen.Current;
                if (screen == null)
                    return null;
                screen.Render();
                return screen.Do(command);
            });
            settled = false;
            Settle();
            string text = Written() + (remark == null ? "" : remark + "\n");
            return IsClosed ? text : text + looper.Invoke(() => AndroidScreen.Current?.Render() ?? "");
        }

        public void Dispose()
        {
            disposed = true;
            try
            {
                looper.Invoke(() => AndroidScreen.Current?.Close());
            }
            finally
            {
                looper.Quit();
                Console.SetOut(console);
            }
        }

        void Settle()
        {
            for (int i = 0; i < 10; i++)
            {
                WaitIdle();
                if (!looper.Invoke(() => AndroidScreen.Current?.Sync() ?? false))
                    break;
            }
            settled = true;
        }

        void WaitIdle()
        {
            var clock = Stopwatch.StartNew();
            long quietSince = 0;
            var last = (looper.Activity, Interlocked.Read(ref appStarted));
            while (clock.ElapsedMilliseconds < LongestWaitMilliseconds)
            {
                Thread.Sleep(10);
                var now = (looper.Activity, Interlocked.Read(ref appStarted));
                if (now != last || !looper.IsIdle || Volatile.Read(ref appRunning) > 0 || Network.Requests > 0)
                {
                    last = now;
                    quietSince = clock.ElapsedMilliseconds;
                    continue;
                }
                long quiet = clock.ElapsedMilliseconds - quietSince;
                // A pending timer (Task.Delay, a request's timeout) means more is coming; wait
                // longer for it, but not for ever.
                long baseline;
                lock (timerGate)
                    baseline = timerBaseline;
                if (quiet >= QuietMilliseconds && Timer.ActiveCount <= baseline)
                    break;
                if (quiet >= TimerQuietMilliseconds)
                    break;
            }
            // Timers still running now (an HTTP client's connection pool, say) may stay.
            lock (timerGate)
                timerBaseline = Timer.ActiveCount;
        }

        // A thread pool thread starts or ends running the app's work.
        void AppWork(AsyncLocalValueChangedArgs<Phone> change)
        {
            if (!change.ThreadContextChanged || !Thread.CurrentThread.IsThreadPoolThread)
                return;
            if (change.PreviousValue == null && change.CurrentValue == this)
            {
                Interlocked.Increment(ref appStarted);
                Interlocked.Increment(ref appRunning);
            }
            else if (change.PreviousValue == this && change.CurrentValue == null)
                Interlocked.Decrement(ref appRunning);
        }

        string Written()
        {
            lock (writer)
            {
                var buffer = written.GetStringBuilder();
                string text = buffer.ToString();
                buffer.Clear();
                return text;
            }
        }

        // The phone's network activity: HTTP requests sent and not yet answered.
        sealed class Network : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            static readonly HashSet<object> requests = new HashSet<object>();
            static IDisposable subscription;

            public static void Watch()
            {
                lock (requests)
                    subscription = subscription ?? DiagnosticListener.AllListeners.Subscribe(new Network());
            }

            public static int Requests
            {
                get { lock (requests) return requests.Count; }
            }

            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this, name => name == "System.Net.Http.Request" || name == "System.Net.Http.Response");
            }

            public void OnNext(KeyValuePair<string, object> value)
            {
                object id = value.Value?.GetType().GetProperty("LoggingRequestId")?.GetValue(value.Value);
                if (id == null)
                    return;
                lock (requests)
                {
                    if (value.Key == "System.Net.Http.Request")
                        requests.Add(id);
                    else if (value.Key == "System.Net.Http.Response")
                        requests.Remove(id);
                }
            }

            public void OnCompleted()
            {
            }

            public void OnError(Exception error)
            {
            }
        }

        // As Android reads the manifest: the activity whose [Activity] says MainLauncher = true,
        // in the app's assemblies beside the device.
        static Type FindLauncher()
        {
            string android = typeof(Activity).Assembly.GetName().Name;
            foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll").OrderBy(f => f))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.Load(AssemblyName.GetAssemblyName(file));
                }
                catch (Exception)
                {
                    continue;
                }
                if (!assembly.GetReferencedAssemblies().Any(r => r.Name == android))
                    continue;
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }
                var launcher = types.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t)
                    && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                if (launcher != null)
                    return launcher;
            }
            throw new InvalidOperationException("no activity with MainLauncher = true beside the device");
        }
    }
}
