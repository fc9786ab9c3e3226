/*
 * Adds three image properties (Icon, HoverIcon and PushIcon) to a WPF Button, each held in a
 * registered dependency property so that styles, templates and bindings can set and read it; the
 * class only stores the images and switches none of them itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Syvolio.UpdatePlugin.Ui
{
    /// <summary>
    /// A button drawn by images: Icon normally, HoverIcon under the mouse, PushIcon while pressed;
    /// its content (if any) over the image.
    /// </summary>
    public class IconTextButtonBase : Button
    {
        /// <summary>
        /// Registered without metadata, so each image defaults to null and nothing runs when it
        /// changes.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register(nameof(Icon), typeof(ImageSource), typeof(IconTextButtonBase));

        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.Register(nameof(HoverIcon), typeof(ImageSource), typeof(IconTextButtonBase));

        public static readonly DependencyProperty PushIconProperty =
            DependencyProperty.Register(nameof(PushIcon), typeof(ImageSource), typeof(IconTextButtonBase));

        /// <summary>
        /// XAML and bindings set the dependency property directly rather than through these
        /// wrappers, so code added to a setter would be bypassed.
        /// </summary>
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public ImageSource HoverIcon
        {
            get { return (ImageSource)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        public ImageSource PushIcon
        {
            get { return (ImageSource)GetValue(PushIconProperty); }
            set { SetValue(PushIconProperty, value); }
        }
    }
}
