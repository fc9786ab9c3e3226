/*
 * Binding converter that maps a fan level to a pack URI for a badge box image inside the
 * Syvolio.MainFrame assembly. It uses the same seven-level bands as the color converter, so a
 * level's image and color come from matching bands. Out-of-range or unreadable input returns the
 * unknown image.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Syvolio.MainFrame.Module.Interactive.TopList.Converter
{
    public class FanLevelToFanBoxImg : IValueConverter
    {
        private static readonly Lazy<FanLevelToFanBoxImg> lazy = new Lazy<FanLevelToFanBoxImg>(() => new FanLevelToFanBoxImg());

        public static FanLevelToFanBoxImg Instance
        {
            get { return lazy.Value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {

                // Each check parses the value again; level 30 fails the first four checks and
                // returns the 29 to 35 image.
                if (int.Parse(value.ToString()) >= 1 && int.Parse(value.ToString()) <= 7)
                {
                    return "/Syvolio.MainFrame;component/Module/AnchorInteractive/Resources/toplist_fanlist_level_1to7.png";
                }
                if (int.Parse(value.ToString()) >= 8 && int.Parse(value.ToString()) <= 14)
                {
                    return "/Syvolio.MainFrame;component/Module/AnchorInteractive/Resources/toplist_fanlist_level_8to14.png";
                }
                if (int.Parse(value.ToString()) >= 15 && int.Parse(value.ToString()) <= 21)
                {
                    return "/Syvolio.MainFrame;component/Module/AnchorInteractive/Resources/toplist_fanlist_level_15to21.png";
                }
                if (int.Parse(value.ToString()) >= 22 && int.Parse(value.ToString()) <= 28)
                {
                    return "/Syvolio.MainFrame;component/Module/AnchorInteractive/Resources/toplist_fanlist_level_22to28.png";
                }
                if (int.Parse(value.ToString()) >= 29 && int.Parse(value.ToString()) <= 35)
                {
                    return "/Syvolio.MainFrame;component/Module/AnchorInteractive/Resources/toplist_fanlist_level_29to35.png";
                }
                // Level 36 and every higher level share one image.
                if (int.Parse(value.ToString()) >= 36)
                {
                    return "/Syvolio.MainFrame;component/Module/AnchorInteractive/Resources/toplist_fanlist_level_36to.png";
                }

            
            }
            catch
            {

            }
            // Zero, negative levels, null input, whose ToString throws, and non-integer text all
            // end here.
            return "/Syvolio.MainFrame;component/Module/AnchorInteractive/Resources/toplist_fanlist_level_unknown.png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
