/*
 * Starts the app on Android as its launcher activity. OnCreate initialises Xamarin.Essentials,
 * then Xamarin.Forms, then loads App. Permission results are passed on to Essentials.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

namespace TorneVik.Droid
{
    [Activity(Label = "TorneVik", Icon = "@mipmap/icon", Theme = "@style/MainTheme", MainLauncher = true)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Essentials gets the result first so that its awaited permission requests can
            // complete, such as UserPermission's location request.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
