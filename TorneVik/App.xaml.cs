using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorneVik
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            // The shell opens on LoadingPage, which loads the feeds and then switches to a tab.
            MainPage = new AppShell();
        }
    }
}
