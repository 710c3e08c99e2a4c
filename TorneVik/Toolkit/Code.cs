using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TorneVik.RESX;
using Xamarin.Forms;

namespace TorneVik.Toolkit
{
    /// <summary>
    /// Shared helpers: the backend's form posts, feed parsing, and text and date formatting.
    /// </summary>
    public static class Code
    {
        static readonly HttpClient client = new HttpClient() { Timeout = TimeSpan.FromSeconds(30) };

        /// <summary>
        /// Posts the fields as a form to url. Answers the body, or null on any failure or a
        /// status other than success.
        /// </summary>
        public static async Task<string> Post_Data(string url, Dictionary<string, string> fields)
        {
            try
            {
                using (FormUrlEncodedContent content = new FormUrlEncodedContent(fields ?? new Dictionary<string, string>()))
                using (HttpResponseMessage response = await client.PostAsync(url, content).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                        return null;
                    return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Parses the winter feed into Parametre.AppData and saves it as LastFeed. Null when the
        /// text is not a feed; the loaded data is then left as it was.
        /// </summary>
        public static HiFeed ParseFeed(string text)
        {
            HiFeed feed = Deserialize(text);
            if (feed == null)
                return null;

            Parametre.AppData = feed;
            if (text != Parametre.LastFeed)
            {
                Parametre.LastFeed = text;
                Parametre.LastUpdate = UnixNow();
            }
            Parametre.SaveParametre();
            return feed;
        }

        /// <summary>
        /// The summer twin of ParseFeed: Parametre.AppDataSummer and LastFeedSummer.
        /// </summary>
        public static HiFeed ParseFeedSummer(string text)
        {
            HiFeed feed = Deserialize(text);
            if (feed == null)
                return null;

            Parametre.AppDataSummer = feed;
            if (text != Parametre.LastFeedSummer)
            {
                Parametre.LastFeedSummer = text;
                Parametre.LastUpdate = UnixNow();
            }
            Parametre.SaveParametre();
            return feed;
        }

        /// <summary>
        /// A feed is a JSON object with a Strediska list; anything else gives null. The grouped
        /// lists start empty.
        /// </summary>
        static HiFeed Deserialize(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            try
            {
                HiFeed feed = JsonConvert.DeserializeObject<HiFeed>(text);
                if (feed == null || feed.Strediska == null)
                    return null;
                feed.Grouped = new ObservableCollection<Grouping<string, HiLocation>>();
                feed.Akvaparky = new ObservableCollection<Grouping<string, HiLocation>>();
                return feed;
            }
            catch
            {
                return null;
            }
        }

        static string UnixNow()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(Parametre.CI);
        }

        /// <summary>
        /// Search text of a name, built like HiCam.Search: lower-cased with Slovak and Czech
        /// accents stripped, so "Štrbské Pleso" becomes "strbske pleso". Null gives "".
        /// </summary>
        public static string SearchText(string name)
        {
            return (name ?? string.Empty).ToLower().Replace("ľ", "l").Replace("š", "s").Replace("č", "c").Replace("ť", "t").Replace("ž", "z").Replace("ý", "y").Replace("á", "a").Replace("í", "i").Replace("é", "e").Replace("ú", "u").Replace("ň", "n").Replace("ô", "o").Replace("ó", "o").Replace("ě", "e").Replace("ŕ", "r").Replace("ä", "a").Replace("ř", "r");
        }

        /// <summary>
        /// Tab and page titles are upper case on Android, as its tabs show them. Without a
        /// platform (Forms not initialised) the text is left as it is.
        /// </summary>
        public static string TitleStyle(string text)
        {
            try
            {
                if (text != null && Device.RuntimePlatform == Device.Android)
                    return text.ToUpper();
            }
            catch { }
            return text;
        }

        /// <summary>
        /// The link with a query value that changes on each call, so an image is not taken from
        /// a cache: "http://x/cam.jpg" gives "http://x/cam.jpg?t=637...". Null stays null.
        /// </summary>
        public static string UniqueUri(string link)
        {
            if (string.IsNullOrEmpty(link))
                return link;
            return link + (link.Contains("?") ? "&" : "?") + "t=" + DateTime.Now.Ticks.ToString(Parametre.CI);
        }

        /// <summary>
        /// Reads a camera time "yyyy-MM-dd HH:mm:ss" and shows it as today's or yesterday's
        /// label with the time ("Dnes 14:05"), else as "dd.MM.yyyy HH:mm". Throws when the text
        /// is not in that form.
        /// </summary>
        public static string ParseDatetime(string datetime)
        {
            DateTime date = DateTime.ParseExact(datetime, "yyyy-MM-dd HH:mm:ss", Parametre.CI);
            if (date.Date == DateTime.Today)
                return AppResources.xToday + " " + date.ToString("HH:mm", Parametre.CI);
            if (date.Date == DateTime.Today.AddDays(-1))
                return AppResources.xYesterday + " " + date.ToString("HH:mm", Parametre.CI);
            return date.ToString("dd.MM.yyyy HH:mm", Parametre.CI);
        }

        /// <summary>
        /// Unix seconds to local time.
        /// </summary>
        public static DateTime ConvertFromUnixTimestamp(double timestamp)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(timestamp).ToLocalTime();
        }
    }
}
