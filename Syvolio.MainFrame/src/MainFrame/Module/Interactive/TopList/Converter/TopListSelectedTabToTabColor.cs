/*
 * Binding converter that colors a tab #FFC002 when the bound selected tab equals the tab's
 * converter parameter, and grey otherwise.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Syvolio.MainFrame.Module.Interactive.TopList.Converter
{
    public class TopListSelectedTabToTabColor : IValueConverter
    {
        private static readonly Lazy<TopListSelectedTabToTabColor> lazy = new Lazy<TopListSelectedTabToTabColor>(() => new TopListSelectedTabToTabColor());

        public static TopListSelectedTabToTabColor Instance
        {
            get { return lazy.Value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || parameter == null)
                {
                    return "#aaB4B4B4";
                }
                // Values are compared as text, so a selected value of the number 2 matches a
                // parameter of "2"; a missing value or parameter has already returned grey above.
                if (value.ToString() == parameter.ToString())
                {
                    return "#FFC002";
                }
            }
            catch
            {

            }
            return "#aaB4B4B4";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
