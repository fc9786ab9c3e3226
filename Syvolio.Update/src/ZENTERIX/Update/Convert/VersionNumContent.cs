/*
 * Formats a bound value as a label taken from the converter parameter, then a full-width colon,
 * then "v" and the value; converting back gives null.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace Zenterix.Update.Convert
{
    public class VersionNumContent : IValueConverter
    {
        /// <summary>
        /// Lazy builds one shared instance on first access, though the implicit public constructor
        /// still lets XAML create separate ones.
        /// </summary>
        static readonly Lazy<VersionNumContent> lazy = new(() => new VersionNumContent());
        public static VersionNumContent Instance => lazy.Value;

        /// <summary>
        /// 帮定的时候用的方法
        /// </summary>
        public object Convert(object value,
                               Type targetType,
                               object parameter,
                               System.Globalization.CultureInfo culture)
        {


            try
            {
                // A null value or parameter throws here and yields an empty string.
                string version =value.ToString();
                
                string label = parameter.ToString();
                return $"{label}：v{version}";
            }
            catch (Exception)
            {

            }

            // Reached only after a caught exception, so any failure shows as blank text.
            return "";
        }

        /// <summary>
        /// 从Style回调到control
        /// </summary>
        public object ConvertBack(object value,
                                   Type targetType,
                                   object parameter,
                                   System.Globalization.CultureInfo culture)
        {
            // back不用填写直接返回null
            return null;
        }
    }
}
