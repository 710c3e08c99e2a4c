// Stand-in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity: the activity a Forms app
// derives from. LoadApplication makes the app current and puts its main page on the screen;
// the first start sends the app's OnStart; the back button goes to the pages first.
using Android.OS;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Application application;
        bool started;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (!started && application != null)
            {
                started = true;
                application.SendStart();
            }
        }

        public override void OnBackPressed()
        {
            if (Screen.Current != null && Screen.Current.SendBackButtonPressed())
                return;
            base.OnBackPressed();
        }

        protected void LoadApplication(Application application)
        {
            Application.SetCurrentApplication(application);
            this.application = application;
            Screen.Show(this, application);
        }
    }
}
