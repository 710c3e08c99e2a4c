using System;
using System.Collections;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace TorneVik
{
    /// <summary>
    /// n2b: false for null, an empty string or an empty list; true for anything else.
    /// </summary>
    public class NullToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return false;
            if (value is string text)
                return text.Length > 0;
            if (value is ICollection list)
                return list.Count > 0;
            return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// n2w: the width of a list row's image column; 0 when the row has no image.
    /// </summary>
    public class NullToWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // 100 for the image and 15 for its right margin.
            return (value == null || value as string == string.Empty) ? new GridLength(0) : new GridLength(115);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Operation codes above 2 mean operating with hours; anything else (closed "2", none,
    /// unreadable) counts as closed.
    /// </summary>
    static class OperationCode
    {
        public static bool IsOpen(object value)
        {
            int code;
            return value != null && int.TryParse(value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out code) && code > 2;
        }
    }

    /// <summary>
    /// o2i: the operation code as a Font Awesome glyph, a check when open, a cross when closed.
    /// </summary>
    public class OperationToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return OperationCode.IsOpen(value) ? "\uf058" : "\uf057";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// o2c: the operation code as a colour, App10Color when open, App4Color when closed.
    /// </summary>
    public class OperationToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (Color)Application.Current.Resources[OperationCode.IsOpen(value) ? "App10Color" : "App4Color"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// s2t: feed text with HTML markup as plain text; line breaks and paragraphs become new
    /// lines, other tags are dropped and entities decoded.
    /// </summary>
    public class StringToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;
            if (string.IsNullOrEmpty(text))
                return text;

            text = Regex.Replace(text, @"<\s*br\s*/?\s*>|<\s*/\s*(p|div|li)\s*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", string.Empty);
            text = WebUtility.HtmlDecode(text);
            text = Regex.Replace(text, @"[ \t]*\n[ \t]*", "\n");
            text = Regex.Replace(text, @"\n{3,}", "\n\n");
            return text.Trim();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
