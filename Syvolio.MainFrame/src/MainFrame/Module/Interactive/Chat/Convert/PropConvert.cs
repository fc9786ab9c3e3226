using Syvolio.MainFrame.Module.Interactive.Chat.Model;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Syvolio.MainFrame.Module.Interactive.Chat.Convert
{
    /// <summary>
    /// Converts a prop id to its icon from the props list. Anything that is not a non-zero integer,
    /// including null, or an id the list does not hold, returns null.
    /// </summary>
    public class PropConvert : IValueConverter
    {
        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                int propId = 0;
                // TryParse leaves propId at 0 on failure, so text that is not a number skips the
                // locked section.
                int.TryParse(value.ToString(), out propId);
                if (propId != 0)
                {
                    lock (InteractiveVM.mapLock)
                    {
                        if (InteractiveVM.mapPropItem.TryGetValue(propId, out PropItem prop))
                        {
                            return prop.sIocn;
                        }
                    }
                }
            }
            catch
            {

            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
