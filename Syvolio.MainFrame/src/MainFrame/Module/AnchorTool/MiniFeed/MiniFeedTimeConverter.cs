/*
 * Formats a count of seconds as a short age label, using the largest unit that fits and truncating
 * the division; the shared instance is created lazily on the first read of Instance.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Syvolio.MainFrame.Module.AnchorTool.MiniFeed
{
    public class MiniFeedTimeConverter : IValueConverter
    {
        private static readonly Lazy<MiniFeedTimeConverter> lazy = new Lazy<MiniFeedTimeConverter>(() => new MiniFeedTimeConverter());

        public static MiniFeedTimeConverter Instance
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
                if (value != null)
                {
                    long lTime = long.Parse(value.ToString());
                    // 86400 seconds make a day, so 90000 gives 1d, and 730 days (63072000) gives
                    // 2Y because years are whole 365-day spans.
                    if(lTime >= 24 * 60*60)
                    {
                        long lDay = lTime / (24 * 60*60);
                        if(lDay >= 365)
                        {
                            long lYear = lDay / 365;
                            return $"{lYear}Y";
                        }
                        return $"{lDay}d";
                    }

                    // 7200 gives 2h here, and 150 falls through to the minute branch as 2m.
                    if (lTime >= 60 * 60)
                    {
                        long lHour = lTime / (60 * 60);
                         
                        return $"{lHour}h";
                    }


                   

                    if (lTime >= 1 * 60)
                    {
                        long lMinute = lTime / (1 * 60);

                        return $"{lMinute}m";
                    }
                    // Any value from 30 to 59 shows the fixed label 30s; anything below 30,
                    // negatives included, reads NEW.
                    if( lTime >= 30)
                    {
                        return "30s";
                    }
                    return $"NEW";


                }
            }
            catch
            {
            }
            // Returned for a null value or text that does not parse as a long.
            return "#302F30";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
