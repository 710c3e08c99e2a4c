using System;
using System.IO;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using PhoneHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorneVik.Tests
{
    /// <summary>
    /// The app as the README starts it: the FeedServer on a free 127.0.0.1 port, the settings
    /// pointing at it, and the phone launching MainActivity.
    /// </summary>
    public static class App
    {
        static string serverUrl;

        public static string Home { get; } = Directory.CreateTempSubdirectory("tornevik-home").FullName;

        static App()
        {
            Environment.SetEnvironmentVariable("TORNEVIK_HOME", Home);
            // The device's language is Slovak, whatever the machine's culture.
            Toolkit.Parametre.Loc = "sk-SK";
            Toolkit.Parametre.Lang = Toolkit.Parametre.GetLang();
        }

        /// <summary>
        /// The FeedServer in a process of its own, as stubs/start runs it, so that its timers and
        /// threads don't keep the phone from settling.
        /// </summary>
        public static string ServerUrl
        {
            get
            {
                if (serverUrl == null)
                    serverUrl = StartServer(FreePort());
                return serverUrl;
            }
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static string StartServer(int port)
        {
            string url = "http://127.0.0.1:" + port;
            var server = Process.Start(new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "FeedServer.dll")}\" --urls {url}") { UseShellExecute = false });
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { server.Kill(); } catch { } };
            using var client = new HttpClient();
            for (int i = 0; i < 300; i++)
            {
                try
                {
                    client.GetAsync(url + "/data/2.5/weather").GetAwaiter().GetResult();
                    return url;
                }
                catch (HttpRequestException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("the FeedServer did not start");
        }

        /// <summary>
        /// A server on the port that answers every request with the text, until disposed.
        /// </summary>
        public static IDisposable Serve(int port, string text)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            byte[] body = System.Text.Encoding.UTF8.GetBytes(text);
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    await context.Response.OutputStream.WriteAsync(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            return listener;
        }

        /// <summary>
        /// Starts the phone against the FeedServer (or against url when given) with the device's
        /// permission answer and last known location.
        /// </summary>
        public static Phone Start(string url = null, string permission = "denied", string location = null)
        {
            url ??= ServerUrl;
            Environment.SetEnvironmentVariable("TORNEVIK_SERVER", url);
            Environment.SetEnvironmentVariable("TORNEVIK_OPENWEATHER", url);
            Environment.SetEnvironmentVariable("TORNEVIK_PERMISSION", permission);
            Environment.SetEnvironmentVariable("TORNEVIK_LOCATION", location);
            var phone = Phone.Start();
            phone.Screen();
            return phone;
        }
    }
}
