/*
 * Drives the whole app end to end. Each test starts a phone with App.Start, which points it at the
 * FeedServer (or a given URL) and sets the permission answer and the last known location. The test
 * then types commands with Do, taps visible text with Tap and waits for text with Until, checking
 * the screen text each call returns. Tests share static state: Parametre, the loaded feeds, and
 * the preferences file in App.Home, which is one directory for the whole run. Because of this they
 * run one at a time, and a test that changes the language puts it back.
 */
using System;
using System.IO;
using System.Linq;
using MediaManager;
using TorneVik.Toolkit;
using Xunit;

namespace TorneVik.Tests
{
    /// <summary>
    /// Each job as a user does it: the app started through MainActivity on the phone, against
    /// the FeedServer's data, used from the keyboard.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// True when today's month lies within LetnaSezona, both ends inclusive: with Key 6 and
        /// Value 9, September counts as summer and October does not. Tests use it to know which
        /// list the app opens with.
        /// </summary>
        static bool Summer => DateTime.Now.Month >= Parametre.LetnaSezona.Key && DateTime.Now.Month <= Parametre.LetnaSezona.Value;

        [Fact]
        public void StartLoadsBothFeedsAndOpensTheSeasonsList()
        {
            // Default answers are a denied location permission and no last known location; the
            // first start also launches the FeedServer process.
            using var phone = App.Start();
            string screen = phone.Screen();
            // The list opened at start follows the season, and the starred title marks the one
            // shown.
            Assert.Contains(Summer ? "*Aquaparky*" : "*Strediská*", screen);
            Assert.Contains(Summer ? "Termálny Park Zlatá Vlna" : "Kamzíkova Stráň", screen);
            // Both seasons' feeds load at start, whichever list is shown.
            Assert.NotEmpty(Parametre.AppData.Strediska);
            Assert.NotEmpty(Parametre.AppDataSummer.Strediska);
        }

        [Fact]
        public void StartWithoutTheServiceOffersRetryThatLoadsOnceItAnswers()
        {
            // Nothing listens on this port, so every request fails and the load error alert
            // appears.
            int port = App.FreePort();
            using var phone = App.Start("http://127.0.0.1:" + port);
            string screen = phone.Screen();
            Assert.Contains("ALERT: Údaje sa nepodarilo načítať", screen);
            screen = phone.Do("ok");
            Assert.Contains("Obnoviť", screen);
            // A feed that fails while it is grouped (a resort without a region) offers retry too.
            using (App.Serve(port, "{\"Strediska\":[{\"Id\":\"x\",\"Name\":\"X\"}]}"))
                screen = phone.Tap(screen, "Obnoviť");
            Assert.Contains("Obnoviť", screen);
            // A real FeedServer now answers on that same port, in a process killed when the test
            // run exits; Until keeps reading the screen until the numbered list appears.
            App.StartServer(port);
            screen = phone.Until(phone.Tap(screen, "Obnoviť"), "[1]");
            // In summer the resorts list still has to be opened with 1; in winter it is the list
            // already shown.
            Assert.Contains("Kamzíkova Stráň", phone.Do(Summer ? "1" : "show"));
        }

        [Fact]
        public void WinterListSearchesByNameOrRegionWithoutAccentsAndBackClearsTheSearch()
        {
            using var phone = App.Start();
            string screen = phone.Do("1");
            // Resorts are grouped under upper-case region headers, in this order.
            Screen.InOrder(screen, "-- SEVERNÉ HOLE --", "Kamzíkova Stráň", "Vlčí Žľab", "-- JUŽNÉ VRCHY --", "Medvedia Lúka");
            // Typing into the search field means its number on screen followed by the text.
            // Matching ignores accents, so vlci finds Vlčí Žľab.
            screen = phone.Do(Screen.Number(screen, "search:") + " vlci");
            Assert.Contains("Vlčí Žľab", screen);
            Assert.DoesNotContain("Kamzíkova Stráň", screen);
            // Search also matches the region, so Južné keeps the resorts under JUŽNÉ VRCHY, Bukový
            // Hrebeň among them, even though no name contains it.
            screen = phone.Do(Screen.Number(screen, "search:") + " Južné");
            Assert.Contains("Bukový Hrebeň", screen);
            Assert.DoesNotContain("Vlčí Žľab", screen);
            // With a search typed, back first clears it, bringing back the full list and the empty
            // field's placeholder instead of leaving the page.
            screen = phone.Do("back");
            Assert.Contains("Kamzíkova Stráň", screen);
            Assert.Contains("search: (Hľadať)", screen);
            Assert.Contains("== Medvedia Lúka ==", phone.Tap(screen, "Medvedia Lúka"));
        }

        [Fact]
        public void WinterResortShowsItsTabsOverviewAndInfoLaunchers()
        {
            using var phone = App.Start();
            string screen = phone.Tap(phone.Do("1"), "Kamzíkova Stráň");
            Screen.InOrder(screen, "*Prehľad*", "Zjazdovky", "Vleky", "Info", "Podujatia");
            // The overview's lines, in order: state and hours, night skiing, length of open
            // slopes, open lifts, snow height and type, the weather link, then cameras and maps.
            Screen.InOrder(screen, "V prevádzke, 8:30 - 16:00", "Večerné lyžovanie: 18:00 - 21:00", "z 4,6 km", "2/4",
                "50 - 120 cm", "prachový", "Predpoveď počasia", "Kamery", "dolna-stanica.jpg", "Mapy", "kamzikova-stran-zima.jpg");
            // Tapping a camera's image plays its video through the media stub.
            Assert.Contains("video: playing Kamzíkova Stráň - Dolná stanica", phone.Tap(screen, "dolna-stanica.jpg"));
            screen = phone.Do("back");
            screen = phone.Tap(screen, "kamzikova-stran-zima.jpg");
            Assert.Contains("[image kamzikova-stran-zima.jpg]", screen);
            Assert.Contains("== Kamzíkova Stráň ==", phone.Do("back"));
            // The slopes and lifts summaries on the overview are shortcuts to their tabs.
            screen = phone.Tap(phone.Screen(), "z 4,6 km");
            Assert.Contains("*Zjazdovky*", screen);
            Assert.Contains("Hrebeňová", screen);
            screen = phone.Tap(phone.Tap(screen, "Vleky"), "Prehľad");
            Assert.Contains("*Vleky*", phone.Tap(screen, "2/4"));
            screen = phone.Tap(phone.Screen(), "Info");
            // The dialer gets the number without the spaces it is shown with; each Info entry
            // opens its own launcher.
            Assert.Contains("dialer: +421445550101", phone.Tap(screen, "+421 44"));
            Assert.Contains("mail: info@kamzikova-stran.example", phone.Tap(screen, "info@kamzikova"));
            Assert.Contains("browser: http://www.kamzikova-stran.example", phone.Tap(screen, "www.kamzikova"));
            Assert.Contains("map: ", phone.Tap(screen, "Horná Jedľová"));

            // A closed resort without events has no events tab.
            phone.Do("back");
            screen = phone.Tap(phone.Screen(), "Vlčí Žľab");
            Assert.Contains("*Prehľad*", screen);
            Assert.DoesNotContain("Podujatia", screen);

            // No operation code, a snow height that is no whole number, and cameras with a video
            // but no image: the overview still shows the night skiing, no snow and every camera.
            var resort = Parametre.AppData.Strediska.Single(s => s.Name == "Kamzíkova Stráň");
            resort.Loc_info_winter.Operation_code = null;
            resort.Loc_info_winter.Snowheight_slopes = "80,5";
            resort.Loc_cams.Cam[0].Media.Last_image = null;
            resort.Loc_cams.Cam[1].Media.Last_image = null;
            screen = phone.Tap(phone.Do("back"), "Kamzíkova Stráň");
            Assert.Contains("Večerné lyžovanie: 18:00 - 21:00", screen);
            Assert.Contains("bez snehu\n-\n", screen);
            Assert.Contains("[image lesna.jpg]", screen);
            // 7 is the Vrchol camera's number on this screen.
            Assert.Contains("video: playing Kamzíkova Stráň - Vrchol", phone.Do("7"));
        }

        [Fact]
        public void SummerResortGetsTabsByWhatItHasAndShowsTheCurrentWeather()
        {
            using var phone = App.Start();
            // The events list (4) shows resorts in upper case; tapping one opens its summer page.
            string screen = phone.Tap(phone.Do("4"), "ORLIA SKALA");
            Screen.InOrder(screen, "== Orlia Skala ==", "*Prehľad*", "Atrakcie", "Vleky", "Info", "Podujatia");
            // rain.png and °C come from the weather the FeedServer serves in place of the
            // OpenWeather service.
            Screen.InOrder(screen, "2xlanovka", "1520 m", "rain.png", "°C", "Kamery", "vrchol.jpg", "Mapy", "orlia-skala-leto.jpg");
            Assert.Contains("Orlia kabínka", phone.Tap(screen, "Vleky"));
            phone.Do("back");
            // The trailing bar matches the water park's list row rather than a header.
            screen = phone.Tap(phone.Do("2"), "Horúci Prameň |");
            Screen.InOrder(screen, "*Prehľad*", "Bazény", "Info", "Podujatia");
            // A water park gets a Bazény tab and no lifts tab.
            Assert.DoesNotContain("Vleky", screen);
            Screen.InOrder(phone.Tap(screen, "Bazény"), "-- BAZÉNY --", "Termálny bazén", "-- TOBOGANY --", "Špirála");
        }

        [Fact]
        public void WaterParksListSearchOpenAndNearestFirst()
        {
            // With permission and a location, the list opens with a nearest-first section under
            // Moja poloha, each distance given to one decimal.
            using var phone = App.Start(permission: "granted", location: "48.15,17.11");
            string screen = phone.Do("2");
            Screen.InOrder(screen, "Moja poloha", "Termálny Park Zlatá Vlna", "45.4  km", "Akvapark Horúci Prameň", "115.7  km",
                "-- JUŽNÉ VRCHY --", "Akvapark Horúci Prameň | Otvorené | 25 - 34°C | 4/5", "-- ZÁPADNÁ NÍŽINA --");
            screen = phone.Do(Screen.Number(screen, "search:") + " vlna");
            Assert.DoesNotContain("Horúci Prameň |", screen);
            Assert.Contains("== Termálny Park Zlatá Vlna ==", phone.Tap(screen, "Zlatá Vlna |"));
        }

        [Fact]
        public void WebcamsNewestFirstSearchPlayAndStopOnLeaving()
        {
            using var phone = App.Start();
            string screen = phone.Do("3");
            // Cameras are ordered newest first.
            Screen.InOrder(screen, "Kamzíkova Stráň - Vrchol", "Horúci Prameň - Bazény", "Kamzíkova Stráň - Lesná");
            Assert.Contains("Orlia Skala - Bikepark", screen);
            screen = phone.Do(Screen.Number(screen, "search:") + " orlia");
            Assert.DoesNotContain("Kamzíkova", screen);
            screen = phone.Tap(screen, "Orlia Skala - Vrchol");
            Assert.Contains("video: playing Orlia Skala - Vrchol https://cams.example/", screen);
            phone.Do("back");
            // Leaving the player page stops playback.
            Assert.True(CrossMediaManager.Current.IsStopped());
            // A camera without a video shows its image.
            screen = phone.Do(Screen.Number(phone.Screen(), "search:") + " bukovy");
            Assert.Contains("[image ", phone.Tap(screen, "Bukový Hrebeň - Panoráma"));
        }

        [Fact]
        public void EventsToComeSoonestFirstOpenTheirResort()
        {
            using var phone = App.Start();
            string screen = phone.Do("4");
            Screen.InOrder(screen, "KAMZÍKOVA STRÁŇ | Nočný slalom", "ORLIA SKALA", "AKVAPARK HORÚCI PRAMEŇ", "JELENÍ VRCH");
            // Each event is listed only once.
            Assert.Equal(screen.IndexOf("Nočný slalom"), screen.LastIndexOf("Nočný slalom"));
            Assert.Contains("== Kamzíkova Stráň ==", phone.Tap(screen, "Nočný slalom"));
            // Tapping an event opens its resort, and back returns to the events list.
            Assert.Contains("== Akvapark Horúci Prameň ==", phone.Tap(phone.Do("back"), "Noc pri bazéne"));
        }

        [Fact]
        public void MapCentresOnTheUserOnceGrantedPinsOpenResortsAndOpensTheirPage()
        {
            using (var phone = App.Start())
            {
                string screen = phone.Do("5");
                // With the default denied answer, the map first explains why it wants the
                // location. After ok it falls back to a fixed centre at 200 km, without the user's
                // dot.
                Assert.Contains("ALERT: Aplikácia použije vašu polohu", screen);
                screen = phone.Do("ok");
                Assert.Contains("map: 49.1967,19.281 200 km", screen);
                Assert.DoesNotContain("you are here", screen);
            }
            using (var phone = App.Start(permission: "granted", location: "48.15,17.11"))
            {
                string screen = phone.Do("5");
                // When permission is granted with a location, the map centres on it at 50 km and
                // shows the user.
                Assert.Contains("map: 48.15,17.11 50 km, you are here", screen);
                Assert.Contains("pin: Kamzíkova Stráň", screen);
                Assert.Contains("pin: Orlia Skala", screen);
                // Not every resort gets a pin.
                Assert.DoesNotContain("Vlčí Žľab", screen);
                // Tapping a pin raises its Clicked, which opens the resort page.
                Assert.Contains("== Orlia Skala ==", phone.Tap(screen, "pin: Orlia Skala"));
            }
        }

        [Fact]
        public void FavouritesAreKeptAfterARestartAndOpenTheirResort()
        {
            using (var phone = App.Start())
            {
                string screen = phone.Tap(phone.Do("1"), "Bukový Hrebeň");
                // Tapping Obľúbené on a resort page toggles that resort in the favourites, which
                // are stored by id.
                phone.Tap(screen, "Obľúbené");
            }
            // The favourite is written to the preferences file at once, so it survives the phone
            // closing.
            Assert.Contains("z4", File.ReadAllText(Path.Combine(App.Home, "tornevik.preferences")));
            using (var phone = App.Start())
            {
                // The summer entry of a resort that both seasons list opens the summer page.
                Parametre.AppDataSummer.Strediska.Single(s => s.Name == "Orlia Skala").Id = "z4";
                string screen = phone.Tap(phone.Do("1"), "Obľúbené");
                Assert.Contains("Bukový Hrebeň", screen);
                Assert.Contains("== Orlia Skala ==", phone.Tap(screen, "Orlia Skala"));
                screen = phone.Do("back");
                screen = phone.Tap(screen, "Bukový Hrebeň");
                Assert.Contains("== Bukový Hrebeň ==", screen);
                // A second tap removes the favourite, and back shows the list without it.
                phone.Tap(screen, "Obľúbené");
                Assert.DoesNotContain("Bukový Hrebeň", phone.Do("back"));
            }
        }

        [Fact]
        public void SettingsShowTheUpdateChangeLanguageRefreshAndOpenLinks()
        {
            using var phone = App.Start();
            try
            {
                string screen = phone.Tap(phone.Do("1"), "Nastavenia");
                // The last update shows as the local time of the Unix timestamp in
                // Parametre.LastUpdate, in the current culture's format.
                Assert.Contains(Code.ConvertFromUnixTimestamp(double.Parse(Parametre.LastUpdate, Parametre.CI)).ToString(), screen);
                Assert.Contains("browser: https://play.google.com/", phone.Tap(screen, "Ohodnotiť"));
                Assert.Contains("mail: info@company.example", phone.Tap(screen, "button: Kontakt"));
                Assert.Contains("browser: https://www.company.example/", phone.Tap(screen, "Ochrana"));
                // Choosing English first asks for confirmation in Slovak; after yes the app
                // reloads in English, so Until waits for the English region header.
                screen = phone.Do(Screen.Number(screen, "picker:") + " English");
                Assert.Contains("ALERT: Zmeniť jazyk aplikácie?", screen);
                screen = phone.Until(phone.Do("yes"), "-- NORTHERN HILLS --");
                Assert.Contains("Resorts", screen);
                Assert.Contains("-- NORTHERN HILLS --", screen);
                Assert.Equal("en", Parametre.Lang);
                screen = phone.Tap(screen, "Settings");
                // Refresh loads the feeds again.
                Assert.Contains("Kamzíkova Stráň", phone.Until(phone.Tap(screen, "Refresh"), "Kamzíkova Stráň"));
            }
            finally
            {
                // Puts Slovak back and saves it, since the language setting outlives this test.
                Parametre.Loc = "sk-SK";
                Parametre.Lang = Parametre.GetLang();
                Parametre.SaveParametre();
            }
        }
    }
}
