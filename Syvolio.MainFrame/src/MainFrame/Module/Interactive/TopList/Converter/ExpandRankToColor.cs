/*
 * Binding converter that turns a boolean-like value into a color string: any text that bool.Parse
 * accepts gives #ff171717.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Syvolio.MainFrame.Module.Interactive.TopList.Converter
{
    public class ExpandRankToColor : IValueConverter
    {
        /// <summary>
        /// Lazy creates the shared instance once, on first access, in a thread-safe way.
        /// </summary>
        private static readonly Lazy<ExpandRankToColor> lazy = new Lazy<ExpandRankToColor>(() => new ExpandRankToColor());

        public static ExpandRankToColor Instance
        {
            get { return lazy.Value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    return bool.Parse(value.ToString()) ? "#ff171717" : "#ff171717";
                }
            }
            catch (Exception)
            {

            }
            // Null input, or text bool.Parse rejects such as "yes", falls through to #302F30.
            return "#302F30";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
