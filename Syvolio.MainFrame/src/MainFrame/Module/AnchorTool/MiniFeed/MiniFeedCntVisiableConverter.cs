/*
 * Turns a count into a Visibility so the bound element shows only for counts above one; the shared
 * instance is created lazily on the first read of Instance.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Syvolio.MainFrame.Module.AnchorTool.MiniFeed
{
    public class MiniFeedCntVisiableConverter : IValueConverter
    {
        private static readonly Lazy<MiniFeedCntVisiableConverter> lazy = new Lazy<MiniFeedCntVisiableConverter>(() => new MiniFeedCntVisiableConverter());

        public static MiniFeedCntVisiableConverter Instance
        {
            get
            {
                return lazy.Value;
            }
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Parses the value's text form, so "3" gives Visible while "1", "0" or negatives
                // give Hidden, which keeps the element's layout space.
                if (int.Parse(value.ToString()) > 1)
                    return Visibility.Visible;
                else
                    return Visibility.Hidden;
            }
            catch (Exception)
            {
            }
            // Reached when the value is null or its text is not an int, so those cases stay Hidden
            // as well.
            return Visibility.Hidden;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
