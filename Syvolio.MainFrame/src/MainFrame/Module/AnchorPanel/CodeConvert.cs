/*
 * Turns any bound value into its text for display, giving an empty string when the value is null
 * or its ToString throws. Converting back is refused. Instance is one shared converter that
 * bindings can reference statically.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Syvolio.MainFrame.Module.AnchorPanel
{
    public class CodeConvert : IValueConverter
    {
        public static CodeConvert Instance = new CodeConvert();
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string result = "";
            try
            {
                result = value.ToString();
            }
            catch
            {
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
