/*
 * Page for the resort's events that sends an analytics page view each time it appears. It clears
 * the list selection on every tap, so rows never stay highlighted.
 */
using Plugin.GoogleAnalytics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorneVik
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class StrediskoTab5 : ContentPage
    {
        public StrediskoTab5()
        {
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            GoogleAnalytics.Current.Tracker.SendView("ResortPage - Akcie");
        }
        /// <summary>
        /// A null tapped item returns early. Otherwise the selection is cleared.
        /// </summary>
        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
                return;
            (sender as ListView).SelectedItem = null;
        }
    }
}
