/*
 * Shows a location's summer facilities as a grouped list. Each time the page appears, it waits
 * briefly on a background task, then turns the bound location's pools, attractions and bike parks
 * into one flat list of HiSummer rows. It groups the rows by their upper-cased type label and
 * assigns the groups to the list view on the main thread. After the list is built it records a
 * page view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.GoogleAnalytics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorneVik
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StrediskoSummerTab3 : ContentPage
    {
        public StrediskoSummerTab3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Because of the await, the analytics view is sent only after LoadData has finished.
        /// </summary>
        protected override async void OnAppearing()
        {
            await Task.Run(async () => {
                // Waits 300 ms before reading the BindingContext, so the list is filled after the
                // page is already showing.
                await Task.Delay(300);
                LoadData();
            });

            GoogleAnalytics.Current.Tracker.SendView("ResortPage - Bazeny");
        }

        private void LoadData()
        {
            // Requires BindingContext to be a HiLocation before the page appears; otherwise L is
            // null and the next line throws.
            Toolkit.HiLocation L = this.BindingContext as Toolkit.HiLocation;
            var wrk = new List<Toolkit.HiSummer>();

            // Each category is added only when its container and inner list are non-null and hold
            // at least one item; a null at either level skips that category.
            if (L.Loc_pools != null)
                if (L.Loc_pools.Pool != null)
                    if (L.Loc_pools.Pool.Count > 0)
                    {
                        foreach (Toolkit.HiPool itm in L.Loc_pools.Pool)
                        {
                            // The temperature icon is set only when Temp has text. Type codes "5"
                            // and "6" get the slides label, so they form their own group apart
                            // from pools.
                            wrk.Add(new Toolkit.HiSummer()
                            {
                                ImageSource = App.Current.Resources["IconPool"] as string,
                                Name = itm.Name,
                                IconTemp = (itm.Temp == null || itm.Temp == string.Empty) ? null : App.Current.Resources["IconTemp"] as string,
                                Typ = itm.Type_code == "5" || itm.Type_code == "6" ? RESX.AppResources.xTobogans.ToUpper() : RESX.AppResources.xPools.ToUpper(),
                                TagRow1 = itm.TagRow1,
                                TagRow2 = itm.TagRow2,
                                Status_code = itm.Status_code,
                                Status_text = itm.Status_text,
                            });
                        }
                    }
            
            if (L.Loc_attractions != null)
                if (L.Loc_attractions.Attraction != null)
                    if (L.Loc_attractions.Attraction.Count > 0)
                    {
                        foreach (Toolkit.HiAttraction itm in L.Loc_attractions.Attraction)
                        {
                            wrk.Add(new Toolkit.HiSummer()
                            {
                                ImageSource = App.Current.Resources["IconAttraction"] as string,
                                Name = itm.Name,
                                Typ = RESX.AppResources.xAttractions.ToUpper(),
                                TagRow1 = itm.TagRow1,
                                TagRow2 = itm.TagRow2,
                                Status_code = itm.Status_code,
                                Status_text = itm.Status_text,
                            });
                        }
                    }

            if (L.Loc_bikeparks != null)
                if (L.Loc_bikeparks.Bikepark != null)
                    if (L.Loc_bikeparks.Bikepark.Count > 0)
                    {
                        foreach (Toolkit.HiBikepark itm in L.Loc_bikeparks.Bikepark)
                        {
                            wrk.Add(new Toolkit.HiSummer()
                            {
                                ImageSource = App.Current.Resources["IconBike"] as string,
                                Name = itm.Name,
                                Typ = RESX.AppResources.xBikeparks.ToUpper(),
                                TagRow1 = itm.TagRow1,
                                TagRow2 = itm.TagRow2,
                                Status_code = itm.Status_code,
                                Status_text = itm.Status_text,
                            });
                        }
                    }

            // Groups keep the order in which their first item was added, and items keep insertion
            // order inside a group. Pools A (code 1), B (code 5) and C (code 2) give POOLS [A, C],
            // then the slides group [B].
            var sortedGroup = from s in wrk
                              group s by s.Typ into sGroup
                              select new Toolkit.Grouping<string, Toolkit.HiSummer>(sGroup.Key, sGroup);

            var grouped = new System.Collections.ObjectModel.ObservableCollection<Toolkit.Grouping<string, Toolkit.HiSummer>>(sortedGroup);

            // LoadData runs inside Task.Run, so the ItemsSource assignment is marshalled to the UI
            // thread.
            Device.BeginInvokeOnMainThread(() => {
                summerListView.ItemsSource = grouped;
            });

        }

        /// <summary>
        /// After any tap on a real item, SelectedItem is cleared, so no row stays selected.
        /// </summary>
        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
                return;
            else
                (sender as ListView).SelectedItem = null;
        }
    }
}
