/*
 * Button that takes its default style by its own type and adds an Icon image property for that
 * style to display.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Media;

namespace Syvolio.MsgMgr.UI
{
    public class ThirdLoginButton:Button
    {
        static ThirdLoginButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ThirdLoginButton), new FrameworkPropertyMetadata(typeof(ThirdLoginButton)));
        }

        /// <summary>
        /// Being a dependency property, Icon accepts bindings, styles and resources.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ImageSource), typeof(ThirdLoginButton));

        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }
    }
}
