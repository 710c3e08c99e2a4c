/*
 * Builds the list of cameras for this page, filters it by search text and opens a detail page for
 * a tapped camera. Each time the page appears, it gathers cameras from the winter and summer data
 * sets and keeps only those with media, a last image and a last video. It adds summer cameras
 * whose Id is not already listed and sorts everything by the time of the last video. The merged
 * list becomes the binding context. Each search replaces the binding context with a filtered copy,
 * while the full list stays in the field so every search starts from all cameras.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Plugin.GoogleAnalytics;
using TorneVik.Toolkit;

namespace TorneVik
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KameryPage : ContentPage
    {
        /// <summary>
        /// Full, unfiltered list; FilterList always filters from this, never from the currently
        /// bound subset.
        /// </summary>
        private ObservableCollection<HiCam> cameras= new ObservableCollection<HiCam>();

        public KameryPage()
        {
            InitializeComponent();

            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetBackButtonTitle(this, "");
        }

        protected override void OnAppearing()
        {
            // Rebuilt on every appearance, so changes to the app data show up when the user
            // returns to the page; the media filter also guarantees the later sort on
            // Last_video.Datetime meets no null.
            cameras = new ObservableCollection<HiCam>(
                Parametre.AppData.Strediska
                .Where(w => w.Loc_cams != null && w.Loc_cams.Cam != null)
                .SelectMany(s => s.Loc_cams.Cam)
                .Where(w => w.Media!=null && w.Media.Last_image!=null && w.Media.Last_video!=null)
                .OrderByDescending(o => o.Media.Last_video.Datetime)
                .ToList());

            //Cameras from summer
            ObservableCollection<HiCam> summerCams = new ObservableCollection<HiCam>(
                Parametre.AppDataSummer.Strediska
                .Where(w => w.Loc_info_summer != null && w.Loc_cams != null && w.Loc_cams.Cam != null)
                .SelectMany(s => s.Loc_cams.Cam)
                .Where(w => w.Media!=null && w.Media.Last_image!=null && w.Media.Last_video!=null)
                .OrderByDescending(o => o.Media.Last_video.Datetime)
                .ToList());

            //Join camers and cameras from summer in one collection
            foreach(HiCam cam in summerCams)
            {
                // Duplicates are matched by Id only, so when a camera is in both data sets the
                // winter entry is the one kept.
                if (!cameras.Any(a => a.Id == cam.Id))
                {
                    cameras.Add(cam);
                }
            }

            // Summer cameras were appended at the end, so a second sort is needed: winter times
            // 10:00 and 8:00 plus a summer 9:00 give 10,8,9 and become 10,9,8.
            cameras = new ObservableCollection<HiCam>(cameras.OrderByDescending(o => o.Media.Last_video.Datetime).ToList());

            BindingContext = cameras;

            GoogleAnalytics.Current.Tracker.SendView("MainPage - Kamery");
        }

        private void FilterList(object sender, TextChangedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    strediskaListView.BeginRefresh();
                    strediskaListView.SelectedItem = null;
                });

                string keyword = "";

                try
                {
                    // If the sender is not a SearchBar or its text is null, the keyword stays
                    // empty; Contains("") is true for every name, so the full list is shown.
                    keyword = (sender as SearchBar).Text.ToLower();
                }
                catch
                {

                }

                ObservableCollection<HiCam> filtered = new ObservableCollection<HiCam>(cameras
                                                          .Where(w => w.Name.ToLower().Contains(keyword) || w.Search.Contains(keyword) )
                                                          .ToList());

                Device.BeginInvokeOnMainThread(() =>
                {
                    BindingContext = filtered;
                    strediskaListView.EndRefresh();
                });

            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(("Search: " + ex.Message), false);
            }
        }

        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // After navigating, the selection is cleared so the same row can be tapped again.
            if (e.Item != null)
            {
                HiCam camera = (HiCam)e.Item;

                // iOS pushes the camera page onto the navigation stack; other platforms show it
                // modally.
                if (Device.RuntimePlatform=="iOS")
                {
                    Navigation.PushAsync(new CameraPage(camera));
                }
                else
                {
                    Navigation.PushModalAsync(new CameraPage(camera));
                }

                (sender as ListView).SelectedItem = null;
            }
        }

        private void OnSettingsActivated(object sender, EventArgs args)
        {
            Navigation.PushAsync(new NastaveniaPage());
        }

        private void OnFavoritesActivated(object sender, EventArgs args)
        {
            Navigation.PushAsync(new OblubenePage());
        }
    }
}
