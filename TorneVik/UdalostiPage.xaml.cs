/*
 * Lists upcoming events merged from the main and summer data sets, and on tap opens the location
 * page for whichever set holds that event's location. Toolbar handlers open settings and
 * favorites.
 */
using System;
using System.Linq;
using TorneVik.Toolkit;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorneVik
{
    public partial class UdalostiPage : ContentPage
    {
        public UdalostiPage()
        {
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetBackButtonTitle(this, "");
        }

        protected override void OnAppearing()
        {
            var eventList = Parametre.AppData.Eventy.Where(w => w.Date_sort > DateTime.Now).OrderBy(o => o.Date_sort).ToList();

            foreach (var item in Parametre.AppDataSummer.Eventy.Where(w => w.Date_sort > DateTime.Now).OrderBy(o=> o.Date_sort).ToList())
            {
                // A summer event whose Id is already listed is skipped, so an event in both sets
                // appears once, as its main-set copy.
                if (eventList.Any(a => a.Id == item.Id) == false)
                {
                    eventList.Add(item);
                }
            }

            // Re-sorting is needed because summer events are appended after main ones: main events
            // on the 5th and 9th plus a summer event on the 7th end up ordered 5, 7, 9.
            udalostiListView.ItemsSource = eventList.OrderBy(o => o.Date_sort);
            Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendView("MainPage - Udalosti");
        }

        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item != null)
            {
                var tappedEvent = (HiEvent)e.Item;
                // Checks all main-set events, past ones included; a location found in none of them
                // opens the summer page.
                if (Parametre.AppData.Eventy.Any(a => a.Loc_Id == tappedEvent.Loc_Id))
                {
                    Navigation.PushAsync(new StrediskoPage(tappedEvent.Loc_Id));
                }
                else
                {
                    Navigation.PushAsync(new StrediskoSummerPage(tappedEvent.Loc_Id));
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
