/*
 * Loading screen that fetches a winter feed and a summer feed, builds region groupings from the
 * shared Parametre data and then moves into the app shell. LoadData runs on a worker thread
 * through Task.Run, and every change to culture, controls or navigation is sent back through
 * MainThread. The two feeds are requested one after the other. The page only leaves when both
 * parse; otherwise it stops the spinner and shows the retry button. The back button is blocked, so
 * Retry is the only way to try again.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorneVik.RESX;
using TorneVik.Toolkit;
using Plugin.GoogleAnalytics;
using Xamarin.Essentials;

namespace TorneVik
{
    public partial class LoadingPage : ContentPage
    {
        public LoadingPage()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the hardware back press, so the user cannot leave the page
            // before loading finishes.
            return true;
        }

        protected override async void OnAppearing()
        {
            // This runs on every appearance, so returning to this page reloads both feeds.
            await Task.Run(async () => await LoadData());
        }

        /// <summary>
        /// This resets the controls to the same state as the first load and then reruns LoadData,
        /// so a retry looks the same as the first attempt.
        /// </summary>
        private async void Retry(object sender, EventArgs args)
        {
            retryButton.IsVisible = false;
            activityIndicator.IsVisible = true;
            activityIndicator.IsRunning = true;

            await Task.Run(async () => await LoadData());
        }

        /// <summary>
        /// Navigation needs both feeds to parse. A missing feed shows the retry button and an
        /// alert, while a thrown exception is reported and shows the retry button.
        /// </summary>
        private async Task LoadData()
        {
            try
            {
                // The culture change is queued on the main thread and not awaited, so the requests
                // below can start before it is applied.
                if (!string.IsNullOrEmpty(Parametre.Loc))
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ICultureInfo ci = DependencyService.Get<ICultureInfo>();
                        ci.CurrentCulture = new System.Globalization.CultureInfo(Parametre.Loc);
                        ci.CurrentUICulture = new System.Globalization.CultureInfo(Parametre.Loc);
                        // Setting AppResources.Culture makes later resource lookups, such as the
                        // network alert text, use the chosen culture.
                        AppResources.Culture = ci.CurrentCulture;
                    });
                }

                // --- ZIMNÍ STŘEDISKA ---
                Dictionary<string, string> dataWinter = new Dictionary<string, string>{
                    { "username", Parametre.Username },
                    { "password", Parametre.Password },
                    { "lang", Parametre.Lang }
                };

                // A null result skips parsing and also skips the LastFeed fallback, which leaves
                // feedWinter null and leads to the retry path.
                string resultWinter = await Code.Post_Data(Parametre.ConfigUrl, dataWinter);
                HiFeed feedWinter = null;

                if (resultWinter != null)
                {
                    feedWinter = Code.ParseFeed(resultWinter);
                    // The stored LastFeed text is parsed only when a response arrived but could
                    // not be parsed.
                    if (feedWinter == null && Parametre.LastFeed != "")
                        feedWinter = Code.ParseFeed(Parametre.LastFeed);
                }

                // --- LETNÍ STŘEDISKA ---
                Dictionary<string, string> dataSummer = new Dictionary<string, string>{
                    { "username", Parametre.UsernameSummer },
                    { "password", Parametre.PasswordSummer },
                    { "lang", Parametre.Lang }
                };

                string resultSummer = await Code.Post_Data(Parametre.ConfigUrlSummer, dataSummer);
                HiFeed feedSummer = null;

                if (resultSummer != null)
                {
                    feedSummer = Code.ParseFeedSummer(resultSummer);
                    if (feedSummer == null && Parametre.LastFeedSummer != "")
                        feedSummer = Code.ParseFeedSummer(Parametre.LastFeedSummer);
                }

                // --- VYHODNOCENÍ ---
                if (feedWinter != null && feedSummer != null)
                {
                    // seskupení dat a návaznost dat
                    var winterGrouped = Parametre.AppData.Strediska
                        .GroupBy(ski => ski.Region.NameUpper)
                        .Select(skiGroup => new Grouping<string, HiLocation>(skiGroup.Key, skiGroup));
                    Parametre.AppData.Grouped = new ObservableCollection<Grouping<string, HiLocation>>(winterGrouped);

                    // Summer locations are split on Loc_pools: those with summer info and no pools
                    // are grouped here, those with pools go to Akvaparky, and those without
                    // Loc_info_summer are in neither.
                    var summerStrediska = Parametre.AppDataSummer.Strediska.Where(w => w.Loc_info_summer != null && w.Loc_pools == null)
                        .GroupBy(aq => aq.Region.NameUpper)
                        .Select(aqGroup => new Grouping<string, HiLocation>(aqGroup.Key, aqGroup));
                    Parametre.AppDataSummer.Grouped = new ObservableCollection<Grouping<string, HiLocation>>(summerStrediska);

                    var summerAqua = Parametre.AppDataSummer.Strediska.Where(w => w.Loc_info_summer != null && w.Loc_pools != null)
                        .GroupBy(aq => aq.Region.NameUpper)
                        .Select(aqGroup => new Grouping<string, HiLocation>(aqGroup.Key, aqGroup));
                    Parametre.AppDataSummer.Akvaparky = new ObservableCollection<Grouping<string, HiLocation>>(summerAqua);

                    // GA event
                    GoogleAnalytics.Current.Tracker.SendEvent("Load Data", Parametre.Lang, DependencyService.Get<IDevice>().GetName(), 1);

                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        // The position request is awaited before navigation, so the next page
                        // starts after the location step completes.
                        await UserPermission.GetPositionAsync();
                        // navigace (UI thread)
                        if (DateTime.Now.Month < Parametre.LetnaSezona.Key || DateTime.Now.Month > Parametre.LetnaSezona.Value)
                        {
                            // Months outside the inclusive LetnaSezona range open StrediskaPage.
                            // With a range of 6 to 9, for example, May and October go here, and
                            // June through September go to AquaparkyPage.
                            await Shell.Current.GoToAsync("//StrediskaPage");
                        }
                        else
                        {
                            await Shell.Current.GoToAsync("//AquaparkyPage");
                        }
                    });
                    // Returning here skips the failure UI below once navigation has been queued.
                    return;
                }

                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    retryButton.IsVisible = true;
                    activityIndicator.IsVisible = false;
                    activityIndicator.IsRunning = false;

                    // An empty title is passed, so the alert shows only the localized network
                    // message.
                    await DisplayAlert("", AppResources.txtMessageNetwork, "OK");
                });
            }
            catch (Exception ex)
            {
                // Every exception in LoadData is labelled "ParseFeed", including failures from the
                // requests or the culture setup.
                GoogleAnalytics.Current.Tracker.SendException("ParseFeed: " + ex.Message, false);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    retryButton.IsVisible = true;
                    activityIndicator.IsVisible = false;
                    activityIndicator.IsRunning = false;
                });
            }
        }
    }
}
