using System.Globalization;

namespace TorneVik
{
    /// <summary>
    /// Gives the device's culture (TranslateExtension uses it when no language is chosen).
    /// </summary>
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();
    }
}
