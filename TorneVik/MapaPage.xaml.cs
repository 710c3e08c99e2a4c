/*
 * Shows a map of locations from the winter and summer data sets as pins, each opening that
 * location's detail page. On the page's first appearance it centers on a fixed point with a 200 km
 * radius. It then asks for location-when-in-use permission and, if it is granted, recenters on the
 * last known position at 50 km and stores the coordinates in UserPermission. Pins are built after
 * a one-second delay through WaitAndExecute. The isLoaded flag keeps this whole sequence from
 * repeating on later appearances, and two toolbar handlers push the settings and favorites pages.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using TorneVik.Toolkit;
using TorneVik.RESX;
using MediaManager;
using Xamarin.Essentials;
using Plugin.GoogleAnalytics;

namespace TorneVik
{
    public partial class MapaPage : ContentPage
    {
        /// <summary>
        /// Becomes true only after the pins are built, so the first-appearance setup runs again on
        /// a later appearance if anything before it throws.
        /// </summary>
        bool isLoaded = false;


        public MapaPage()
        {
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetBackButtonTitle(this, "");
        }

        protected override async void OnAppearing()
        {
            if (!isLoaded)
            {
                // Default view, kept if permission is refused or no last known location exists.
                MyMap.MoveToRegion(MapSpan.FromCenterAndRadius(
                new Position(49.1967056, 19.2809902), Distance.FromKilometers(200)));
                var status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
                // The explanatory alert and the system request appear only when permission is not
                // already granted.
                if (status != PermissionStatus.Granted)
                {
                    await DisplayAlert("", AppResources.txtMessagePosition, "Ok");
                    status = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
                }
                if (status == PermissionStatus.Granted)
                {
                    MyMap.IsShowingUser = true; 
                    // Returns a cached fix and may be null, in which case neither the map nor
                    // UserPermission is updated.
                    var location = await Geolocation.GetLastKnownLocationAsync();
                    if (location != null)
                    {
                        UserPermission.geoLat = location.Latitude;
                        UserPermission.geoLong = location.Longitude;
                        MyMap.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(location.Latitude, location.Longitude), Distance.FromKilometers(50)));
                    }
                }
                await WaitAndExecute(1000, () =>
                {
                    // Clearing first means both lists rebuild the pin set from scratch; a location
                    // present in both lists gets two pins, a winter one and a summer one.
                    MyMap.Pins.Clear();                    
                    // Keeps winter entries whose operation code is present and not "2" and which
                    // have both coordinate strings.
                    foreach (HiLocation loc in Parametre.AppData.Strediska.Where(w => w.Loc_info_winter != null && w.Loc_info_winter.Operation_code != null && w.Loc_info_winter.Operation_code != "2" && w.Loc_info.Lat != null && w.Loc_info.Lon != null))
                    {
                        try
                        {
                            // Commas become dots before parsing with Parametre.CI, so "49,19" is
                            // read as "49.19"; a parse failure or a null Region throws here and
                            // only this location is skipped.
                            var position1 = new Position(double.Parse(loc.Loc_info.Lat.Replace(",", "."), Parametre.CI), double.Parse(loc.Loc_info.Lon.Replace(",", "."), Parametre.CI) ); // Latitude, Longitude
                            var pin = new Pin
                            {
                                Type = PinType.Place,
                                Position = position1,
                                Label = loc.Name,
                                Address = loc.Region.Name
                            };
                            // The lambda captures the foreach variable, which C# creates fresh per
                            // iteration, so each pin opens its own location.
                            pin.Clicked += async (sender, e) =>
                            {
                                await Navigation.PushAsync(new StrediskoPage(loc.Id));
                            };


                            MyMap.Pins.Add(pin);
                        }
                        catch (Exception ex)
                        {
                            // Only the message is reported; the loop continues with the next
                            // location.
                            GoogleAnalytics.Current.Tracker.SendException("Map: "+ex.Message, false);
                        }
                    }

                    // Same filter and pin building as above, but over the summer data and opening
                    // the summer detail page.
                    foreach (HiLocation loc in Parametre.AppDataSummer.Strediska.Where(w => w.Loc_info_summer != null && w.Loc_info_summer.Operation_code != null && w.Loc_info_summer.Operation_code != "2" && w.Loc_info.Lat != null && w.Loc_info.Lon != null))
                    {
                        try
                        {
                            var position1 = new Position(double.Parse(loc.Loc_info.Lat.Replace(",", "."), Parametre.CI), double.Parse(loc.Loc_info.Lon.Replace(",", "."), Parametre.CI)); // Latitude, Longitude
                            var pin = new Pin
                            {
                                Type = PinType.Place,
                                Position = position1,
                                Label = loc.Name,
                                Address = loc.Region.Name
                            };
                            pin.Clicked += async (sender, e) =>
                            {
                                await Navigation.PushAsync(new StrediskoSummerPage(loc.Id));
                            };


                            MyMap.Pins.Add(pin);
                        }
                        catch (Exception ex)
                        {
                            GoogleAnalytics.Current.Tracker.SendException("Map: " + ex.Message, false);
                        }
                    }


                });

                isLoaded = true;
                GoogleAnalytics.Current.Tracker.SendView("MainPage - Mapa");
            }
        }

        /// <summary>
        /// Waits the given milliseconds, then runs the action inline; exceptions from the action
        /// reach the awaiting caller.
        /// </summary>
        protected async Task WaitAndExecute(int milisec, Action actionToExecute)
        {

            await Task.Delay(milisec);
            actionToExecute.Invoke();
        }

        /// <summary>
        /// Pushes the settings page onto the navigation stack.
        /// </summary>
        void OnSettingsActivated(object sender, EventArgs args)
        {

            Navigation.PushAsync(new NastaveniaPage());

        }


        /// <summary>
        /// Pushes the favorites page onto the navigation stack.
        /// </summary>
        void OnFavoritesActivated(object sender, EventArgs args)
        {

            Navigation.PushAsync(new OblubenePage());

        }
    }
}
