/*
 * Maps a bool to a color named in the converter parameter, written as "trueName|falseName". Only
 * Red, Green, Blue and Yellow are recognised, with exact case. A missing false name or any other
 * name gives white under the dark theme and black otherwise. A value that is not a bool gives
 * black.
 */
using System.Globalization;

namespace dalreBex.Converters;

public class BooleanToColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is bool boolValue)
        {
            // With no '|' the whole parameter is the true name, and the false case uses the
            // theme-based fallback.
            var colors = ((string)parameter).Split('|');
            var trueColor = colors[0];
            var falseColor = colors.Length > 1 ? colors[1] : "Default";
            return boolValue ? GetColorFromName(trueColor) : GetColorFromName(falseColor);
        }
        return Colors.Black;
    }

    private static Color GetColorFromName(string colorName)
    {
        var color = colorName switch
        {
            "Red" => Colors.Red,
            "Green" => Colors.Green,
            "Blue" => Colors.Blue,
            "Yellow" => Colors.Yellow,
            _ => Application.Current?.RequestedTheme == AppTheme.Dark ? Colors.White : Colors.Black
        };
        return color;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
