using System.Globalization;

[assembly: Xamarin.Forms.Dependency(typeof(TorneVik.Services.LocalizeService))]

namespace TorneVik.Services
{
    /// <summary>
    /// ILocalize for plain .NET: the device culture is the process's UI culture.
    /// </summary>
    public class LocalizeService : ILocalize
    {
        public CultureInfo GetCurrentCultureInfo()
        {
            return CultureInfo.CurrentUICulture;
        }
    }
}
