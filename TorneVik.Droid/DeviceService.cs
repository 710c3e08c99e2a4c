using Android.OS;

[assembly: Xamarin.Forms.Dependency(typeof(TorneVik.Droid.DeviceService))]

namespace TorneVik.Droid
{
    /// <summary>
    /// IDevice on Android: the phone's maker and model.
    /// </summary>
    public class DeviceService : IDevice
    {
        public string GetName()
        {
            return Build.Manufacturer + " " + Build.Model;
        }
    }
}
