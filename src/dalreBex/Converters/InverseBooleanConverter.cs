/*
 * Negates a bool in both binding directions; any value that is not a bool, including null,
 * converts to true in either direction.
 */
using System.Globalization;

namespace dalreBex.Converters;

public class InverseBooleanConverter : IValueConverter
{
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is bool boolValue ? !boolValue : true;
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is bool boolValue ? !boolValue : true;
    }
}
