/*
 * A one-way WPF binding converter that negates booleans, shared through a static Instance created
 * once in the static constructor.
 */
using System;
using System.Windows.Data;

namespace Syvolio.MainFrame.Converter
{
    public class ConverterReverseBool : IValueConverter
    {
        public static ConverterReverseBool Instance { get; private set; }
        static ConverterReverseBool()
        {
            Instance = new ConverterReverseBool();
        }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool val;
            // bool.TryParse accepts "True" or "false" in any letter case; null and unparsable
            // values pass through unchanged.
            if (bool.TryParse(value?.ToString(), out val)) return !val;
            return value;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
