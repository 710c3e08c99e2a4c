/*
 * Logs a Google Analytics view each time the page appears. It clears a tapped list row's selection
 * so no row stays selected, and ignores a tap that has no item.
 */
using Plugin.GoogleAnalytics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorneVik
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StrediskoSummerTab4 : ContentPage
    {
        public StrediskoSummerTab4()
        {
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            GoogleAnalytics.Current.Tracker.SendView("ResortPage - Lanovky");
        }
        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
                return;
            (sender as ListView).SelectedItem = null;
        }

    }
}
