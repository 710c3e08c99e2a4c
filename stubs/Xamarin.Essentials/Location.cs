// Stand-in for the Xamarin.Essentials package: the location permission and the last known
// location, answered from the device's settings TORNEVIK_PERMISSION ("granted", else denied)
// and TORNEVIK_LOCATION ("lat,lon"; no location when unset).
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
        // The answers given in this run, by permission; Unknown until one is requested.
        static readonly Dictionary<Type, PermissionStatus> answers = new Dictionary<Type, PermissionStatus>();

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
            public virtual Task<PermissionStatus> CheckStatusAsync()
            {
                lock (answers)
                {
                    return Task.FromResult(answers.TryGetValue(GetType(), out var status) ? status : PermissionStatus.Unknown);
                }
            }

            public virtual Task<PermissionStatus> RequestAsync()
            {
                var status = string.Equals(Environment.GetEnvironmentVariable("TORNEVIK_PERMISSION")?.Trim(), "granted", StringComparison.OrdinalIgnoreCase)
                    ? PermissionStatus.Granted
                    : PermissionStatus.Denied;
                lock (answers)
                {
                    answers[GetType()] = status;
                }
                return Task.FromResult(status);
            }
        }

        public class LocationWhenInUse : BasePermission
        {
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
