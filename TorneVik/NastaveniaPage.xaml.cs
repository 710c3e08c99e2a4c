/*
 * Settings page showing the time of the last data update and a language picker, plus buttons for
 * refreshing, reviewing, contacting and the privacy page. Confirming a language change stores the
 * locale and recomputes the language. It then saves the parameters and replaces the main page with
 * a new AppShell, so the app is rebuilt in that language. Refresh also replaces the main page with
 * a new AppShell.
 */
using TorneVik.RESX;
using TorneVik.Toolkit;
using Newtonsoft.Json;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TorneVik
{
    public partial class NastaveniaPage : ContentPage
    {

        public NastaveniaPage()
        {
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetBackButtonTitle(this, "");
            Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendView("SettingsPage");
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();


            // Parametre.LastUpdate is parsed as a number with Parametre.CI and converted to a
            // date; a value that cannot be parsed throws here, since nothing catches it.
            lastUpdateLabel.Text = Code.ConvertFromUnixTimestamp(double.Parse(Parametre.LastUpdate, Parametre.CI)).ToString();

            langComboBox.ItemsSource = Parametre.Langs;
            // Null when the current locale is not in Parametre.Langs, leaving the picker empty.
            langComboBox.SelectedItem = Parametre.Langs.Where(w => w.Locale == Parametre.Loc).FirstOrDefault();
        }

        /// <summary>
        /// Also fires when OnAppearing sets SelectedItem, but that item matches Parametre.Loc, so
        /// no prompt appears.
        /// </summary>
        private async void langChanged(object sender, EventArgs e)
        {
            try
            {
                // A null sender cast or a null selection throws, and the empty catch below ignores
                // it.
                Lang selectedLang = (sender as Picker).SelectedItem as Lang;
                if (selectedLang.Locale != Parametre.Loc)
                {
                    if (await DisplayAlert("", AppResources.xLangQ, AppResources.txtAllowLocationYes, AppResources.txtAllowLocationNo))
                    {
                        Parametre.Loc = selectedLang.Locale;
                        Parametre.Lang = Parametre.GetLang();
                        Parametre.SaveParametre();
                        // Setting the main page to a new shell rebuilds every page so it picks up
                        // the newly saved language.
                        Application.Current.MainPage = new AppShell();
                    }
                }

            }
            catch
            {

            }
        }

        private async void refreshButtonClicked(object sender, EventArgs args)
        {
            var nav = new NavigationPage(new LoadingPage());
            nav.BarBackgroundColor = (Color)Application.Current.Resources["App5Color"];
            nav.BarTextColor = (Color)Application.Current.Resources["App2Color"];
            // Setting the main page to a new shell rebuilds the app's pages.
            Application.Current.MainPage = new AppShell();

        }
        private async void reviewButtonClicked(object sender, EventArgs args)
        {
            // Android opens its store listing, and every other platform opens the iOS store
            // listing.
            if (Device.RuntimePlatform == "Android")
                await Xamarin.Essentials.Browser.OpenAsync("https://play.google.com/store/apps/details?id=sk.obvonor.TorneVik");
            else
                await Xamarin.Essentials.Browser.OpenAsync("https://itunes.apple.com/us/app/tornevik.sk/id1179841615");

        }
        private void contactButtonClicked(object sender, EventArgs args)
        {
            try
            {
                // Opens the email composer with a fixed subject, an empty body and one recipient.
                Xamarin.Essentials.Email.ComposeAsync("TorneVik.sk App", "", new string[] { "info@company.example" });
            }
            catch { }
        }

        async void OnPrivacyTapped(object sender, EventArgs args)
        {
            // Opens the privacy policy web page in the browser.
            await Xamarin.Essentials.Browser.OpenAsync("https://www.company.example/ochrana-osobnych-udajov/");
        }
    }
}
