/*
 * Binding converter that gives each of the top three ranks its own avatar frame image as a pack
 * URI, and no image for any other rank.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Syvolio.MainFrame.Module.Interactive.TopList.Converter
{
    public class RankToFanAvatarBoxImg : IValueConverter
    {
        private static readonly Lazy<RankToFanAvatarBoxImg> lazy = new Lazy<RankToFanAvatarBoxImg>(() => new RankToFanAvatarBoxImg());

        public static RankToFanAvatarBoxImg Instance
        {
            get { return lazy.Value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {

                // Comparison is on the value's text, so the number 1 and the string "1" both
                // match, while "01" or " 1" do not.
                if (value.ToString() == "1")
                {
                    return "/Syvolio.MainFrame;component/Module/AnchorInteractive/Resources/toplist_fanlist_level_first.png";
                }
                if (value.ToString() == "2")
                {
                    return "/Syvolio.MainFrame;component/Module/AnchorInteractive/Resources/toplist_fanlist_level_second.png";
                }
                if (value.ToString() == "3")
                {
                    return "/Syvolio.MainFrame;component/Module/AnchorInteractive/Resources/toplist_fanlist_level_third.png";
                }

            
            }
            catch
            {

            }
            // An empty string is returned for rank 0, ranks above 3, and null input, whose
            // ToString throws.
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
