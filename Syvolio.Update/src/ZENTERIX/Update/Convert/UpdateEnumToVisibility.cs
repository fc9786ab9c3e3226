/*
 * Converts an update step to a visibility by comparing its integer value with the number given as
 * the converter parameter. For example, step value 1 with parameter "1" gives Visible, while with
 * parameter "0" it gives Collapsed.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace Zenterix.Update.Convert
{
    public class UpdateEnumToVisibility : IValueConverter
    {
        static readonly Lazy<UpdateEnumToVisibility> lazy = new(() => new UpdateEnumToVisibility());
        public static UpdateEnumToVisibility Instance => lazy.Value;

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
                int step = System.Convert.ToInt32(value);
                int visibleStep = int.Parse(parameter.ToString()); // parameter 获取值
                return step == visibleStep ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception)
            {

            }

            // Reached when the value cannot be turned into an integer or the parameter is null or
            // not a number, so bad input hides the element.
            return Visibility.Collapsed;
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
