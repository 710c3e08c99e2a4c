using System.Globalization;

namespace TorneVik
{
    /// <summary>
    /// Sets the culture the app runs in (LoadingPage applies the chosen language with it).
    /// </summary>
    public interface ICultureInfo
    {
        CultureInfo CurrentCulture { get; set; }
        CultureInfo CurrentUICulture { get; set; }
    }
}
