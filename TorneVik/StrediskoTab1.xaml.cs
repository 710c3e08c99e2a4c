/*
 * Contact page for a location bound as HiLocation. It sends an analytics view hit whenever the
 * page appears. Each tap handler reads the BindingContext at tap time, logs an analytics event,
 * then opens a map, browser, phone dialer or email composer through Xamarin.Essentials. The
 * BindingContext must therefore be a HiLocation before any tap.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Essentials;
using Plugin.GoogleAnalytics;
using TorneVik.Toolkit;

namespace TorneVik
{
    public partial class StrediskoTab1 : ContentPage
    {
        public StrediskoTab1()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            GoogleAnalytics.Current.Tracker.SendView("ResortPage - Info");
        }

        async void OnMailTapped(object sender, EventArgs args)
        {
            HiLocation data = BindingContext as HiLocation;
            GoogleAnalytics.Current.Tracker.SendEvent("Contact - Position", data.Name, data.Loc_info.Mail_address);
            try
            {
                // With both coordinates present it opens turn-by-turn driving; otherwise it
                // searches the platform map app by the address text.
                if (data.Loc_info.Lat != null && data.Loc_info.Lon != null)
                {
                    // Commas become dots before parsing, so "48,15" parses as 48.15.
                    var location = new Location(double.Parse(data.Loc_info.Lat.Replace(",", "."), Parametre.CI), double.Parse(data.Loc_info.Lon.Replace(",", "."), Parametre.CI));
                    var options = new MapLaunchOptions { NavigationMode = NavigationMode.Driving };
                    await Map.OpenAsync(location, options);
                }
                else
                {
                    if (Device.RuntimePlatform == "iOS")
                        await Launcher.OpenAsync($"http://maps.apple.com/?q={Uri.EscapeDataString(data.Loc_info.Mail_address)}");
                    else if (Device.RuntimePlatform == "Android")
                        await Launcher.OpenAsync($"geo:0,0?q={Uri.EscapeDataString(data.Loc_info.Mail_address)}");
                }
            }
            catch
            {
                // Any failure, such as an unparsable coordinate or no map handler, falls back to
                // sharing the name and address as plain text.
                await Share.RequestAsync(data.Name + Environment.NewLine + data.Loc_info.Mail_address);
            }
        }

        async void OnWebTapped(object sender, EventArgs args)
        {
            HiLocation data = BindingContext as HiLocation;
            GoogleAnalytics.Current.Tracker.SendEvent("Contact - Web", data.Name, data.Loc_info.Contact_www);
            await Browser.OpenAsync(data.Loc_info.Contact_www.StartsWith("http") ? data.Loc_info.Contact_www : "http://" + data.Loc_info.Contact_www);
        }

        void OnPhoneTapped(object sender, EventArgs args)
        {
            try
            {
                HiLocation data = BindingContext as HiLocation;
                // Separators are stripped and only the first comma-separated number is dialled:
                // "0905 123/456, 02 555" gives "0905123456".
                string phone = data.Loc_info.Contact_phone.Replace("/", "").Replace("-", "").Replace(" ", "");
                if (phone.IndexOf(',') > -1)
                {
                    phone = phone.Split(',').FirstOrDefault();
                }
                GoogleAnalytics.Current.Tracker.SendEvent("Contact - Phone", data.Name, phone);
                PhoneDialer.Open(phone);
            }
            catch
            {
            }
        }

        async void OnEmailTapped(object sender, EventArgs args)
        {
            try
            {
                HiLocation data = BindingContext as HiLocation;
                string mail = data.Loc_info.Contact_email;
                if (mail.IndexOf(',') > -1)
                {
                    // Only the first listed address receives the mail. Errors in either handler
                    // are swallowed, so a failed launch does nothing visible.
                    mail = mail.Split(',').FirstOrDefault();
                }
                GoogleAnalytics.Current.Tracker.SendEvent("Contact - Email", data.Name, mail);
                await Email.ComposeAsync("TorneVik.sk App", "", new[] { mail });
            }
            catch
            {
            }
        }
    }
}
