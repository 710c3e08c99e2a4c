/*
 * Lists the user's favourite resorts from both the winter and summer data sets and opens the
 * matching season page when one is tapped. The list is rebuilt from the current favourite ids each
 * time the page appears, so changes made elsewhere show up on return.
 */
using System;
using System.Linq;
using TorneVik.Toolkit;
using static TorneVik.Toolkit.Parametre;
using Plugin.GoogleAnalytics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorneVik
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OblubenePage : ContentPage
    {
        public OblubenePage()
        {
            InitializeComponent();

            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetBackButtonTitle(this, "");

            GoogleAnalytics.Current.Tracker.SendView("FavoritesPage");
        }

        protected override void OnAppearing()
        {
            var winter = AppData.Strediska.Where(w => Favorites.Contains(w.Id)).OrderBy(o => o.Name).ToList();
            var summer = AppDataSummer.Strediska.Where(w => Favorites.Contains(w.Id)).OrderBy(o => o.Name).ToList();

            // Union drops entries that are equal under HiLocation's default equality. Its result
            // keeps the winter names first and the summer names after, so the list is sorted again
            // below.
            winter = winter.Union(summer).ToList();

            strediskaListView.ItemsSource = winter.OrderBy(o => o.Name);
        }

        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item != null)
            {
                HiLocation ski = (HiLocation)e.Item;

                // The winter entry opens the winter page and the summer entry the summer page,
                // even where both seasons list the same resort.
                if(AppData.Strediska.Contains(ski))
                    Navigation.PushAsync(new StrediskoPage(ski.Id));
                else
                    Navigation.PushAsync(new StrediskoSummerPage(ski.Id));

                (sender as ListView).SelectedItem = null;
            }
        }
    }
}
