using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace TorneVik.Toolkit
{
    /// <summary>
    /// Application settings and the loaded data. Loc, Favorites, LastFeed, LastFeedSummer and
    /// LastUpdate are kept in Xamarin.Essentials.Preferences: read once here, written by
    /// SaveParametre.
    /// </summary>
    public static class Parametre
    {
        /*
         * LetnaSezona - letna sezona, mesiace od - do (vratane)
         * AppData, AppDataSummer - zimny a letny feed
         * CI - kultura na citanie cisel
         * Loc - zvoleny jazyk (prazdny: jazyk zariadenia)
         * Lang - dvojpismenovy kod jazyka pre server
         * Favorites - Id oblubenych stredisk
         * LastFeed, LastFeedSummer - posledny nacitany feed
         * LastUpdate - cas poslednej zmeny feedu (Unix sekundy)
         */
        public static readonly KeyValuePair<int, int> LetnaSezona = new KeyValuePair<int, int>(6, 8);

        public static HiFeed AppData { get; set; } = EmptyFeed();
        public static HiFeed AppDataSummer { get; set; } = EmptyFeed();

        public static readonly CultureInfo CI = CultureInfo.InvariantCulture;

        public static string Loc { get; set; } = "";
        public static string Lang { get; set; }
        public static readonly List<Lang> Langs = new List<Lang>
        {
            new Lang { Locale = "sk-SK", Name = "Slovenčina" },
            new Lang { Locale = "en-US", Name = "English" }
        };

        public const string Username = "tornevik-zima";
        public const string Password = "Zima2026";
        public const string UsernameSummer = "tornevik-leto";
        public const string PasswordSummer = "Leto2026";

        /// <summary>
        /// The backend: TORNEVIK_SERVER when set, else the production address. Read on each use.
        /// </summary>
        public static string ServerUrl { get { return FromEnvironment("TORNEVIK_SERVER", "https://app.company.example"); } }

        /// <summary>
        /// The current-weather service: TORNEVIK_OPENWEATHER when set, else OpenWeatherMap.
        /// </summary>
        public static string OpenWeatherUrl { get { return FromEnvironment("TORNEVIK_OPENWEATHER", "https://api.openweathermap.org"); } }

        public static string ConfigUrl { get { return ServerUrl + "/feed/winter"; } }
        public static string ConfigUrlSummer { get { return ServerUrl + "/feed/summer"; } }
        public static string WeatherUrl { get { return ServerUrl + "/weather"; } }

        public static string LastFeed { get; set; } = "";
        public static string LastFeedSummer { get; set; } = "";
        public static string LastUpdate { get; set; } = "0";
        public static List<string> Favorites { get; set; } = new List<string>();

        static Parametre()
        {
            try
            {
                Loc = Preferences.Get("Loc", "") ?? "";
                LastFeed = Preferences.Get("LastFeed", "") ?? "";
                LastFeedSummer = Preferences.Get("LastFeedSummer", "") ?? "";
                LastUpdate = Preferences.Get("LastUpdate", "0") ?? "0";
                string favorites = Preferences.Get("Favorites", "");
                if (!string.IsNullOrEmpty(favorites))
                    Favorites = JsonConvert.DeserializeObject<List<string>>(favorites) ?? new List<string>();
            }
            catch
            {
                // Unreadable preferences start the app with the defaults.
            }
            Lang = GetLang();
        }

        /// <summary>
        /// Writes every persisted value to the preferences.
        /// </summary>
        public static void SaveParametre()
        {
            Preferences.Set("Loc", Loc ?? "");
            Preferences.Set("Favorites", JsonConvert.SerializeObject(Favorites ?? new List<string>()));
            Preferences.Set("LastFeed", LastFeed ?? "");
            Preferences.Set("LastFeedSummer", LastFeedSummer ?? "");
            Preferences.Set("LastUpdate", LastUpdate ?? "0");
        }

        /// <summary>
        /// The two-letter code of Loc, or of the device culture when Loc is empty; "sk" when that
        /// language is not offered in Langs.
        /// </summary>
        public static string GetLang()
        {
            string lang = "sk";
            try
            {
                lang = string.IsNullOrEmpty(Loc) ? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName : Loc.Split('-')[0].ToLowerInvariant();
            }
            catch { }
            return Langs.Any(a => a.Locale.StartsWith(lang + "-")) ? lang : "sk";
        }

        static HiFeed EmptyFeed()
        {
            return new HiFeed
            {
                Strediska = new ObservableCollection<HiLocation>(),
                Grouped = new ObservableCollection<Grouping<string, HiLocation>>(),
                Akvaparky = new ObservableCollection<Grouping<string, HiLocation>>()
            };
        }

        static string FromEnvironment(string name, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrWhiteSpace(value) ? fallback : value.Trim().TrimEnd('/');
        }
    }
}
