/*
 * Tabbed main screen that adds five section pages. Each tab title goes through Code.TitleStyle,
 * and tab icons are set only on iOS. Toolbar handlers push the settings and favorites pages onto
 * the navigation stack.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorneVik.RESX;
using TorneVik.Toolkit;

namespace TorneVik
{
    public partial class MainPage : TabbedPage
    {
        public MainPage()
        {
            InitializeComponent();

            // The back button is hidden and its title emptied, so the page does not offer a way
            // back to the loading page.
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetBackButtonTitle(this, "");

            Children.Add(new StrediskaPage
            {
                Title = Code.TitleStyle(AppResources.txtTab1),
                IconImageSource = Device.RuntimePlatform == "iOS" ? "ic_terrain_white.png" : null
            });
            Children.Add(new AquaparkyPage
            {
                Title = Code.TitleStyle(AppResources.txtTab4),
                IconImageSource = Device.RuntimePlatform == "iOS" ? "ic_terrain_white.png" : null
            });
            Children.Add(new KameryPage
            {
                Title = Code.TitleStyle(AppResources.txtTab5),
                IconImageSource = Device.RuntimePlatform == "iOS" ? "ic_terrain_white.png" : null
            });
            Children.Add(new UdalostiPage
            {
                Title = Code.TitleStyle(AppResources.txtTab2),
                IconImageSource = Device.RuntimePlatform == "iOS" ? "ic_insert_comment_white.png" : null
            });
            Children.Add(new MapaPage
            {
                Title = Code.TitleStyle(AppResources.txtTab3),
                IconImageSource = Device.RuntimePlatform == "iOS" ? "ic_place_white.png" : null
            });
           
        }

        protected override void OnAppearing()
        {
            // The binding context is reassigned on every appearance, so bindings pick up whatever
            // Parametre.AppData holds at that time.
            BindingContext = Parametre.AppData;
        }

        void OnSettingsActivated(object sender, EventArgs args)
        {
            // PushAsync is not awaited, so the handler returns before the settings page is shown.
            Navigation.PushAsync(new NastaveniaPage());
        }

        void OnFavoritesActivated(object sender, EventArgs args)
        {
            Navigation.PushAsync(new OblubenePage());
        }

        
    }
}
