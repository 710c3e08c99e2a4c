using System.Globalization;

[assembly: Xamarin.Forms.Dependency(typeof(TorneVik.Services.CultureInfoService))]

namespace TorneVik.Services
{
    /// <summary>
    /// ICultureInfo for plain .NET: a culture set here becomes the current one of the calling
    /// thread and the default of every other thread.
    /// </summary>
    public class CultureInfoService : ICultureInfo
    {
        public CultureInfo CurrentCulture
        {
            get { return CultureInfo.CurrentCulture; }
            set
            {
                CultureInfo.CurrentCulture = value;
                CultureInfo.DefaultThreadCurrentCulture = value;
            }
        }

        public CultureInfo CurrentUICulture
        {
            get { return CultureInfo.CurrentUICulture; }
            set
            {
                CultureInfo.CurrentUICulture = value;
                CultureInfo.DefaultThreadCurrentUICulture = value;
            }
        }
    }
}
