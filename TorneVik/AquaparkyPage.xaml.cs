/*
 * Shows a page listing aquaparks grouped by their characteristics, with search, navigation to a
 * detail page, settings and favourites. The constructor sets up the list source and loads data for
 * the user's stored coordinates. OnAppearing binds the page to the shared summer data and reports
 * the view to analytics. FilterList rebuilds the shared Akvaparky collection from Strediska
 * whenever the search text changes.
 */
using Plugin.GoogleAnalytics;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using TorneVik.Toolkit;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorneVik
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AquaparkyPage : ContentPage
    {

        public AquaparkyPage()
        {
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetBackButtonTitle(this, "");

            // The list identifier is assigned before RefreshData is called; coordinates are passed
            // longitude first, then latitude.
            ListViewDB._ListViewIdentifier = GlobalResources.AQUAPARK_LIST;

            ListViewDB.RefreshData(UserPermission.geoLong, UserPermission.geoLat);

            RefreshListView(UserPermission.geoLong, UserPermission.geoLat);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Rebinding each time the page appears keeps the bindings on the shared summer data
            // object that FilterList fills.
            base.BindingContext = Parametre.AppDataSummer;
            GoogleAnalytics.Current.Tracker.SendView("MainPage - Akvaparky");

            BackgroundGeneral.Source = ImageSource.FromFile("Background.jpg");

            // Platform-specific spacing: Android gets SPACING_ANDROID, every other platform gets
            // SPACING_IOS.
            m_stackVorProgress.Spacing = Device.RuntimePlatform == Device.Android ? GlobalResources.SPACING_ANDROID : GlobalResources.SPACING_IOS;
            m_stackName.Spacing = Device.RuntimePlatform == Device.Android ? GlobalResources.SPACING_ANDROID : GlobalResources.SPACING_IOS;
        }

        private void FilterList(object sender, TextChangedEventArgs e)
        {

            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {

                });
                // The collection is emptied first so the groups added below replace, rather than
                // add to, earlier results.
                Parametre.AppDataSummer.Akvaparky.Clear();

                // If the sender is not a SearchBar or its text is null, the empty keyword is kept,
                // and since every name contains "", all aquaparks are listed.
                string keyword = "";
                try
                {
                    keyword = (sender as SearchBar).Text.ToLower();
                }
                catch { }


                // Keeps locations whose characteristics contain "akvapark" and whose lower-cased
                // name contains the keyword, then groups them by their exact Characteristics
                // string, so differently worded characteristics form separate groups.
                foreach (Grouping<string, HiLocation> _Strediska in new ObservableCollection<Grouping<string, HiLocation>>((from _Strediska in Parametre.AppDataSummer.Strediska
                                                                                                                            where _Strediska.Characteristics.ToLower().Contains("akvapark")
                                                                                                                            where _Strediska.Name.ToLower().Contains(keyword)
                                                                                                                            group _Strediska by _Strediska.Characteristics
                                           into g
                                                                                                                            select new Grouping<string, HiLocation>($"{g.Key}", new ObservableCollection<HiLocation>(g)))))
                {
                    Parametre.AppDataSummer.Akvaparky.Add(_Strediska);
                }

                Device.BeginInvokeOnMainThread(() =>
                {

                });
            }
            catch (Exception ex)
            {
                // Any failure while rebuilding is reported to analytics and not rethrown, so the
                // list may be left partly filled.
                GoogleAnalytics.Current.Tracker.SendException("Search: " + ex.Message, false);
            }
        }

        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item != null)
            {
                var pNode = (HiLocation)e.Item;
                // Opens the summer detail page by the tapped location's Id, then clears the
                // selection so the row is not left highlighted.
                Navigation.PushAsync(new StrediskoSummerPage(pNode.Id));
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

    }
}
