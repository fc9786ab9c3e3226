/*
 * Binding converter that shows an element only when a TextBlock's text, measured in that block's
 * own font, is wider than the block's MaxWidth. It measures the full string with FormattedText
 * rather than reading the rendered layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Syvolio.MainFrame.Module.Interactive.TopList.Converter
{
    public class TrimmedTextBlockVisibilityConverter : IValueConverter
    {
        private static readonly Lazy<TrimmedTextBlockVisibilityConverter> lazy = new Lazy<TrimmedTextBlockVisibilityConverter>(() => new TrimmedTextBlockVisibilityConverter());

        public static TrimmedTextBlockVisibilityConverter Instance
        {
            get { return lazy.Value; }
        }
        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return Visibility.Collapsed;
                }
                // The bound value must be the TextBlock itself; any other type throws here and
                // yields Collapsed.
                TextBlock textBlock = (TextBlock)value;
                Typeface typeface = new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight,textBlock.FontStretch);
                // Uses the current thread culture and the block's font settings; a null Text
                // throws and also yields Collapsed.
                System.Windows.Media.FormattedText formattedText = new System.Windows.Media.FormattedText(textBlock.Text, 
                    System.Threading.Thread.CurrentThread.CurrentCulture, 
                    textBlock.FlowDirection, typeface, textBlock.FontSize, textBlock.Foreground);
                // MaxWidth defaults to infinity, so an unset MaxWidth never shows the element;
                // text 180 wide with MaxWidth 150 gives Visible.
                if (formattedText.Width > textBlock.MaxWidth)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
            catch (Exception ex)
            {

            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
