using System.Threading.Tasks;
using Xamarin.Essentials;

namespace TorneVik
{
    /// <summary>
    /// The user's last known position. The start stores it once the location permission is
    /// granted, and MapaPage when it gets a fix; both stay 0 until then.
    /// </summary>
    public static class UserPermission
    {
        public static double geoLong;
        public static double geoLat;

        /// <summary>
        /// Requests the location permission where it is not granted and, once granted, stores
        /// the last known fix when there is one. Runs on the main thread.
        /// </summary>
        public static async Task GetPositionAsync()
        {
            var status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
            if (status != PermissionStatus.Granted)
                status = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
            if (status == PermissionStatus.Granted)
            {
                var location = await Geolocation.GetLastKnownLocationAsync();
                if (location != null)
                {
                    geoLat = location.Latitude;
                    geoLong = location.Longitude;
                }
            }
        }
    }
}
