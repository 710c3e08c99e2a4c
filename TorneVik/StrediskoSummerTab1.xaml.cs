/*
 * Contact actions for a resort info page whose BindingContext is expected to be a HiLocation. Each
 * tap handler reads contact fields from that location's Loc_info, sends a Google Analytics event,
 * then hands off to a Xamarin.Essentials service: maps, browser, phone dialer or email composer.
 * The map handler falls back to the share sheet if opening fails, while the phone and email
 * handlers ignore any failure.
 */
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorneVik.Toolkit;

using Plugin.GoogleAnalytics;

namespace TorneVik
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StrediskoSummerTab1 : ContentPage
    {
        public StrediskoSummerTab1()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs every time the page appears, so each return to this tab counts as another view.
            GoogleAnalytics.Current.Tracker.SendView("ResortPage - Info");
        }

        async void OnMailTapped(object sender, EventArgs args)
        {
            HiLocation loc = BindingContext as HiLocation;
            // This runs before the try, so a BindingContext that is not a HiLocation throws here
            // rather than reaching the share fallback.
            GoogleAnalytics.Current.Tracker.SendEvent("Contact - Position", loc.Name, loc.Loc_info.Mail_address);

            try
            {
                // Coordinates are used only when both are present; otherwise the map is searched
                // by the Mail_address text.
                if (loc.Loc_info.Lat != null & loc.Loc_info.Lon != null)
                {
                    // Coordinates are strings that may use a decimal comma; replacing it with a
                    // period before parsing with Parametre.CI turns "48,1" into 48.1.
                    Location locMap = new Location(
                                                    double.Parse(loc.Loc_info.Lat.Replace(",", "."), Parametre.CI),
                                                    double.Parse(loc.Loc_info.Lon.Replace(",", "."), Parametre.CI)
                                                  );
                    var options = new MapLaunchOptions { NavigationMode = NavigationMode.Transit };

                    await Map.OpenAsync(locMap, options);
                }
                else
                {
                    // On platforms other than iOS and Android, neither branch runs, so nothing
                    // opens.
                    if (Device.RuntimePlatform == "iOS")
                    {
                        await Launcher.OpenAsync(string.Format("http://maps.apple.com/?q={0}", Uri.EscapeDataString(loc.Loc_info.Mail_address)));
                    }

                    if (Device.RuntimePlatform == "Android")
                    {
                        await Launcher.OpenAsync(string.Format("geo:0,0?q={0}", Uri.EscapeDataString(loc.Loc_info.Mail_address)));
                    }
                }
            }
            catch
            {
                // Any parse or launch failure lands here, offering the name and address as
                // shareable text instead.
                await Share.RequestAsync(loc.Name + Environment.NewLine + loc.Loc_info.Mail_address);
            }
        }

        async void OnWebTapped(object sender, EventArgs args)
        {
            HiLocation loc = BindingContext as HiLocation;
            GoogleAnalytics.Current.Tracker.SendEvent("Contact - Web", loc.Name, loc.Loc_info.Contact_www);

            await Xamarin.Essentials.Browser.OpenAsync(
                                                        (loc.Loc_info.Contact_www.StartsWith("http")) ? loc.Loc_info.Contact_www : "http://" + loc.Loc_info.Contact_www,
                                                        BrowserLaunchMode.SystemPreferred
                                                      );
        }

        void OnPhoneTapped(object sender, EventArgs args)
        {
            try
            {
                HiLocation loc = BindingContext as HiLocation;

                // For example, "12 34/56, 78-9" becomes "123456,789" here, and the comma split
                // then keeps "123456".
                string phoneText = loc.Loc_info.Contact_phone.Replace("/", "").Replace("-", "").Replace(" ", "");
                if (phoneText.IndexOf(',') > -1)
                {
                    phoneText = phoneText.Split(',').FirstOrDefault();
                }

                GoogleAnalytics.Current.Tracker.SendEvent("Contact - Phone", loc.Name, phoneText);

                PhoneDialer.Open(phoneText);
            }
            catch
            {

            }
        }

        async void OnEmailTapped(object sender, EventArgs args)
        {
            try
            {
                HiLocation loc = BindingContext as HiLocation;
                string emailText = loc.Loc_info.Contact_email;

                // Only the first address of a comma-separated list is used; the other addresses
                // are dropped.
                if (emailText.IndexOf(',') > -1)
                {
                    string[] splitMails = emailText.Split(',');
                    emailText = splitMails.FirstOrDefault();
                }

                GoogleAnalytics.Current.Tracker.SendEvent("Contact - Email", loc.Name, emailText);

                await Email.ComposeAsync(
                    "TorneVik.sk App",
                    "",
                    new[] { emailText }
                );
            }
            catch
            {

            }
        }
    }
}
