/*
 * Two-way converter that checks whether an enum value matches the name given as the converter
 * parameter, and turns true back into that enum value. ProvideValue returns the instance itself,
 * so the converter can also be created inline as a XAML markup extension.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;


namespace dalreBex.Converters
{
    public class EnumToBoolConverter : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
                return false;

            string? enumValue = value.ToString();
            string? checkValue = parameter.ToString();

            // Manejo especial para enums con namespace
            if (checkValue.Contains("."))
            {
                // A dotted parameter such as "WindowType.Hamming" keeps only its last segment,
                // which is parsed into the value's own enum type and compared by equality;
                // Enum.Parse is case-sensitive here and throws for a name that is not a member.
                var typeValue = value.GetType();
                var enumType = Enum.Parse(typeValue, checkValue.Split('.').Last());
                return value.Equals(enumType);
            }

            // Plain names are compared as strings ignoring case, so "hamming" matches Hamming.
            return enumValue.Equals(checkValue, StringComparison.InvariantCultureIgnoreCase);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
                return null;

            bool boolVal = (bool)value;
            string checkValue = parameter.ToString();

            // Only true maps back to an enum value, parsed into the binding's target type from the
            // last dotted segment or from the whole parameter; false gives null.
            if (boolVal)
            {
                if (checkValue.Contains("."))
                {
                    var enumTypeName = checkValue.Split('.').Last();
                    var enumType = targetType; // No es necesario hacer Type.GetType, el tipo ya es conocido
                    var enumValue = Enum.Parse(enumType, enumTypeName);
                    return enumValue;
                }

                return Enum.Parse(targetType, checkValue);
            }

            return null;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
