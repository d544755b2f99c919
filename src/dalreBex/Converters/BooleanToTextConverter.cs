/*
 * Returns the first or second '|'-separated part of a string parameter for true or false, so
 * "On|Off" gives "On" for true; a value that is not a bool or a parameter that is not a string
 * gives an empty string.
 */
using System.Globalization;

namespace dalreBex.Converters;

public class BooleanToTextConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is bool boolValue && parameter is string options)
        {
            var parts = options.Split('|');
            return boolValue ? parts[0] : parts[1];
        }
        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
