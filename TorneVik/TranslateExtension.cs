/*
 * A XAML markup extension that looks up the Text key in this assembly's AppResources and returns
 * the localized string. The culture is fixed at construction: the device culture from ILocalize,
 * replaced by Parametre.Loc when that value is non-empty.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using TorneVik.Toolkit;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorneVik
{
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        readonly CultureInfo ci;

        const string ResourceId = "TorneVik.RESX.AppResources";

        public TranslateExtension()
        {
            ci = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();

            if (Parametre.Loc != null && Parametre.Loc != "")
                ci = new CultureInfo(Parametre.Loc);
        }

        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            // A null key yields an empty string, so the bound property never receives null.
            if (Text == null)
                return "";

            ResourceManager resmgr = new ResourceManager(ResourceId, typeof(TranslateExtension).GetTypeInfo().Assembly);
            string translation = resmgr.GetString(Text, ci);

            if (translation == null)
            {
                translation = Text; // Renvoie la clé en absence de valeur trouvée, pour éviter les plantages.
            }

            return translation;
        }
    }
}
