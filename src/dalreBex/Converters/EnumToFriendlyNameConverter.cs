/*
 * Turns a value's name into display text by putting a space before every uppercase letter after
 * the first, so "SampleRate" becomes "Sample Rate" and "kHz" becomes "k Hz"; null gives an empty
 * string.
 */
using System;
using System.Globalization;
using System.Linq;
using Microsoft.Maui.Controls;

namespace dalreBex.Converters
{
    public class EnumToFriendlyNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            var enumValueString = value.ToString();
            return string.Concat(enumValueString.Select((x, i) => i > 0 && char.IsUpper(x) ? " " + x : x.ToString()));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
