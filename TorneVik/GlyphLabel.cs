using Xamarin.Forms;

namespace TorneVik
{
    /// <summary>
    /// A Label showing an icon font glyph: setting Glyph sets the text (StrediskoSummerTab2's
    /// bigIcon1..bigIcon3, which the page gives a Glyph and a FontSize).
    /// </summary>
    public class GlyphLabel : Label
    {
        public static readonly BindableProperty GlyphProperty =
            BindableProperty.Create(nameof(Glyph), typeof(string), typeof(GlyphLabel), null,
                propertyChanged: (bindable, oldValue, newValue) => ((GlyphLabel)bindable).Text = (string)newValue);

        public string Glyph
        {
            get { return (string)GetValue(GlyphProperty); }
            set { SetValue(GlyphProperty, value); }
        }
    }
}
