// Stand-in for the Xamarin.Essentials package: the location permission, asked of the activity
// given to Platform.Init (the device answers it), and the last known location, from the
// device's setting TORNEVIK_LOCATION ("lat,lon"; no location when unset).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted
    }

    public static class Permissions
    {
        // The answers given since the app started (Platform.Init), by permission; Unknown until
        // one is requested.
        internal static readonly Dictionary<Type, PermissionStatus> answers = new Dictionary<Type, PermissionStatus>();

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
        {
            return new TPermission().CheckStatusAsync();
        }

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
        {
            return new TPermission().RequestAsync();
        }

        public abstract class BasePermission
        {
            /// <summary>
            /// Gives only the answer stored by a RequestAsync since Init, or Unknown before one,
            /// whereas the real method asks Android for the current grant.
            /// </summary>
            public virtual Task<PermissionStatus> CheckStatusAsync()
            {
                lock (answers)
                {
                    return Task.FromResult(answers.TryGetValue(GetType(), out var status) ? status : PermissionStatus.Unknown);
                }
            }

            // The Android permissions it stands for.
            protected abstract string[] AndroidPermissions { get; }

            public virtual async Task<PermissionStatus> RequestAsync()
            {
                var status = await Platform.RequestPermissions(AndroidPermissions);
                lock (answers)
                {
                    answers[GetType()] = status;
                }
                return status;
            }
        }

        public class LocationWhenInUse : BasePermission
        {
            protected override string[] AndroidPermissions => new[] { "android.permission.ACCESS_COARSE_LOCATION", "android.permission.ACCESS_FINE_LOCATION" };
        }
    }

    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public static class Geolocation
    {
        /// <summary>
        /// This stub never checks the location permission, unlike the real method, which throws a
        /// PermissionException when it is not granted.
        /// </summary>
        public static Task<Location> GetLastKnownLocationAsync()
        {
            string setting = Environment.GetEnvironmentVariable("TORNEVIK_LOCATION");
            if (string.IsNullOrWhiteSpace(setting))
                return Task.FromResult<Location>(null);

            string[] parts = setting.Split(',');
            return Task.FromResult(new Location(
                double.Parse(parts[0].Trim(), CultureInfo.InvariantCulture),
                double.Parse(parts[1].Trim(), CultureInfo.InvariantCulture)));
        }
    }
}
