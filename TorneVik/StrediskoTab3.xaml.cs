/*
 * Shows the resort's slopes, attractions and cross-country tracks as one grouped list in
 * slopeListView, reading them from the page's BindingContext. OnAppearing waits briefly on a
 * background task and then runs LoadData there. LoadData turns each entry into a HiWinter row,
 * groups the rows by a localized type header and sets the list source back on the main thread.
 * After the data is shown, a page view is sent to analytics.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.GoogleAnalytics;
using TorneVik.RESX;
using TorneVik.Toolkit;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace TorneVik
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class StrediskoTab3 : ContentPage
    {
        public StrediskoTab3()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            // The delay and LoadData both run on a pool thread, so the page can appear before any
            // data is built. The analytics call waits until this task has finished.
            await Task.Run(async () =>
            {
                await Task.Delay(300);
                LoadData();
            });
            GoogleAnalytics.Current.Tracker.SendView("ResortPage - Zjazdovky");
        }
        private void LoadData()
        {
            // The BindingContext must be a HiLocation for the property reads below to work.
            HiLocation loc = BindingContext as HiLocation;

            List<HiWinter> composedGoupings = new List<HiWinter>();

            // A category is skipped when its container or list is null or empty, so it produces no
            // group header.
            if (loc.Loc_slopes != null && loc.Loc_slopes.Slope != null && loc.Loc_slopes.Slope.Count > 0)
            {
                //Load items
                foreach (HiSlope item in loc.Loc_slopes.Slope)
                {
                    HiWinter w = new HiWinter()
                    {
                        ImageSource = item.ImageSource,
                        Name = item.Name,                        
                        Typ = AppResources.txtLocPagePivotItem3Header.ToUpper(),
                        TagRow1 = item.TagRow1,
                        TagRow2 = item.TagRow2,
                        Status_code = item.Status_code,
                        Status_text = item.Status_text
                    };
                    composedGoupings.Add(w);
                }

            }
            if (loc.Loc_attractions != null && loc.Loc_attractions.Attraction != null && loc.Loc_attractions.Attraction.Count > 0)
            {
                foreach (HiAttraction item in loc.Loc_attractions.Attraction)
                {
                    // Attractions carry no image, so ImageSource is set explicitly to null.
                    HiWinter w = new HiWinter()
                    {
                        ImageSource = null,
                        Name = item.Name,
                        Typ = AppResources.xAttractions.ToUpper(),
                        TagRow1 = item.TagRow1,
                        TagRow2 = item.TagRow2,
                        Status_code = item.Status_code,
                        Status_text = item.Status_text
                    };
                    composedGoupings.Add(w);
                }
            }
            if (loc.Loc_crosscountry != null && loc.Loc_crosscountry.Crosscountry != null && loc.Loc_crosscountry.Crosscountry.Count > 0)
            {
                foreach (HiCrosscountry item in loc.Loc_crosscountry.Crosscountry)
                {
                    // Cross-country rows get an empty TagRow1 and keep only TagRow2 from the
                    // source item.
                    HiWinter w = new HiWinter()
                    {
                        ImageSource = null,
                        Name = item.Name,
                        Typ = AppResources.xCrosscountry.ToUpper(),
                        TagRow1 = string.Empty,
                        TagRow2 = item.TagRow2,
                        Status_code = item.Status_code,
                        Status_text = item.Status_text
                    };
                    composedGoupings.Add(w);
                }
            }

            //show results
            var groupsByType = composedGoupings.GroupBy(s => s.Typ)
              .Select(sGroup => new Grouping<string, HiWinter>(sGroup.Key, sGroup));
            // GroupBy keeps groups in the order each key first appears. For example, two slopes
            // and one track give a slopes group of two rows, then a cross-country group of one
            // row. Because the key is the upper-cased localized text, any categories whose headers
            // are equal after upper-casing end up in one group.
            ObservableCollection<Grouping<string, HiWinter>> grouped = new ObservableCollection<Grouping<string, HiWinter>>(groupsByType);

            // LoadData runs off the UI thread, so ItemsSource is assigned through the main-thread
            // dispatcher.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                slopeListView.ItemsSource = grouped;
            });



        }
        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Setting SelectedItem to null clears the highlight on the tapped row. A tap with no
            // item returns without changing the selection.
            if (e.Item == null)
                return;
            (sender as ListView).SelectedItem = null;
        }
    }
}
