/*
 * Binding converter that maps a fan level to a color string, using bands of seven levels plus one
 * open-ended band from 36 up. The level is parsed again from the value's text for every
 * comparison.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Syvolio.MainFrame.Module.Interactive.TopList.Converter
{
    public class FanLevelToFanBoxColor : IValueConverter
    {
        private static readonly Lazy<FanLevelToFanBoxColor> lazy = new Lazy<FanLevelToFanBoxColor>(() => new FanLevelToFanBoxColor());

        public static FanLevelToFanBoxColor Instance
        {
            get { return lazy.Value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {

                // Bands are inclusive, 1 to 7, 8 to 14 and so on; level 20 fails the first two
                // checks and returns #FF9595 from the 15 to 21 band.
                if (int.Parse(value.ToString()) >= 1 && int.Parse(value.ToString()) <= 7)
                {
                    return "#5BCDFC";
                }

                if (int.Parse(value.ToString()) >= 8 && int.Parse(value.ToString()) <= 14)
                {
                    return "#82DE70";
                }

                if (int.Parse(value.ToString()) >= 15 && int.Parse(value.ToString()) <= 21)
                {
                    return "#FF9595";
                }

                if (int.Parse(value.ToString()) >= 22 && int.Parse(value.ToString()) <= 28)
                {
                    return "#DE79FF";
                }

                if (int.Parse(value.ToString()) >= 29 && int.Parse(value.ToString()) <= 35)
                {
                    return "#FF4444";
                }

                // Level 36 and every higher level share one color.
                if (int.Parse(value.ToString()) >= 36)
                {
                    return "#FBC634";
                }


            }
            catch
            {

            }
            // Level 0 and below, null input and non-numeric text, whose parse throws and is
            // caught, all get this grey.
            return "#B7B7B7";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
