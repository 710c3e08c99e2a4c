/*
 * Shows the resort list grouped by region, using the winter or summer data set according to the
 * current month, and filters it live from the search bar. OnAppearing binds the page to that
 * season's data, and FilterList rebuilds that data's Grouped collection in place between the two
 * refresh helpers. Tapping a resort opens its winter or summer detail page.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.GoogleAnalytics;
using TorneVik.Toolkit;
using static TorneVik.Toolkit.Parametre;

namespace TorneVik
{
    /// <summary>
    /// Hlavná stránka zoznamu stredísk
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StrediskaPage : ContentPage
    {
        public StrediskaPage()
        {
            InitializeComponent();

            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetBackButtonTitle(this, "");
        }

        protected override void OnAppearing()
        {
            // Months outside the inclusive LetnaSezona range bind the winter data. With bounds 5
            // and 9, months 4 and 10 give winter and months 5 to 9 give summer. FilterList uses
            // the same test inverted, so both pick the same season.
            if(DateTime.Now.Month < LetnaSezona.Key || DateTime.Now.Month > LetnaSezona.Value)
                BindingContext = AppData;
            else
                BindingContext = AppDataSummer;

            GoogleAnalytics.Current.Tracker.SendView("MainPage - Strediská");
        }

        protected override bool OnBackButtonPressed()
        {
            // ak je v search barry text vymaz ho
            if (!(!string.IsNullOrEmpty(searchBar.Text) && searchBar.Text.Length > 0))
                return base.OnBackButtonPressed();

            // When there is search text, it is cleared and the press is consumed, so the first
            // back press resets the filter and only a later press leaves the page.
            searchBar.Text = string.Empty;
            return true;
        }

        void FilterList(object sender, EventArgs args)
        {
            try
            {
                // The refresh indicator is queued to the main thread, while the filtering below
                // runs on the calling thread.
                Device.BeginInvokeOnMainThread(RefreshBoundListView);
                if(DateTime.Now.Month >= LetnaSezona.Key && DateTime.Now.Month <= LetnaSezona.Value)
                {
                    var keyword = "";
                    AppDataSummer.Grouped.Clear();
                    // A null sender or text leaves the keyword empty, and Contains with an empty
                    // string is true, so every resort passes the filter.
                    try { keyword = (sender as SearchBar).Text.ToLower(); } catch { }

                    // Summer results keep only resorts with summer info and no pools. Name and
                    // region name are lowercased before matching, but the Search fields are
                    // compared as stored.
                    var results = new ObservableCollection<Grouping<string, HiLocation>>(AppDataSummer.Strediska.Where(w => w.Loc_info_summer != null && w.Loc_pools == null)
                        .Where(ski => ski.Name.ToLower().Contains(keyword) || ski.Region.Name.ToLower().Contains(keyword) || ski.Search.Contains(keyword) || ski.Region.Search.Contains(keyword))
                        .GroupBy(skiGroup => skiGroup.Region.NameUpper)
                        .Select(skiGroup => new Grouping<string, HiLocation>(skiGroup.Key, skiGroup)));
                    
                    // Groups are added to the existing Grouped collection after it is cleared,
                    // rather than replacing it, so the binding keeps the same collection instance.
                    foreach (var s in results)
                        AppDataSummer.Grouped.Add(s);
                }
                else
                {
                    var keyword = "";
                    AppData.Grouped.Clear();
                    try { keyword = (sender as SearchBar).Text.ToLower(); } catch { }

                    var results = new ObservableCollection<Grouping<string, HiLocation>>(AppData.Strediska
                        .Where(ski => ski.Name.ToLower().Contains(keyword) || ski.Region.Name.ToLower().Contains(keyword) || ski.Search.Contains(keyword) || ski.Region.Search.Contains(keyword))
                        .GroupBy(skiGroup => skiGroup.Region.NameUpper)
                        .Select(skiGroup => new Grouping<string, HiLocation>(skiGroup.Key, skiGroup)));

                    foreach (var s in results)
                        AppData.Grouped.Add(s);
                }
                Device.BeginInvokeOnMainThread(EndRefreshBoundListView);
            }
            catch (Exception e)
            {
                GoogleAnalytics.Current.Tracker.SendException("Search: " + e.Message, false);
            }
        }

        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item != null)
            {
                HiLocation ski = (HiLocation)e.Item;

                // The choice here depends on whether the resort has winter info, while the
                // favourites page decides by membership in the winter list.
                if (ski.Loc_info_winter != null)
                    Navigation.PushAsync(new StrediskoPage(ski.Id));
                else
                    Navigation.PushAsync(new StrediskoSummerPage(ski.Id));

                (sender as ListView).SelectedItem = null;
            }
        }

        void OnSettingsActivated(object sender, EventArgs args)
        {
            Navigation.PushAsync(new NastaveniaPage());
        }

        void OnFavoritesActivated(object sender, EventArgs args)
        {
            Navigation.PushAsync(new OblubenePage());
        }

        void RefreshBoundListView()
        {
            strediskaListView.BeginRefresh();
            strediskaListView.SelectedItem = null;
        }

        void EndRefreshBoundListView()
        {
            strediskaListView.EndRefresh();
        }
    }
}
