/*
 * Defines an image button that adds four ImageSource dependency properties to Button, one per
 * visual state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Syvolio.UpdatePlugin.Ui
{
    /// <summary>
    /// A button that is only an image, one for each state: normal, under the mouse, pressed and
    /// disabled.
    /// </summary>
    public class IconButon : Button
    {
        /// <summary>
        /// Registered without metadata, so each image is null until set.
        /// </summary>
        public static readonly DependencyProperty NormalImageProperty =
            DependencyProperty.Register(nameof(NormalImage), typeof(ImageSource), typeof(IconButon));

        public static readonly DependencyProperty HoverImageProperty =
            DependencyProperty.Register(nameof(HoverImage), typeof(ImageSource), typeof(IconButon));

        public static readonly DependencyProperty PushedImageProperty =
            DependencyProperty.Register(nameof(PushedImage), typeof(ImageSource), typeof(IconButon));

        public static readonly DependencyProperty DisabledImageProperty =
            DependencyProperty.Register(nameof(DisabledImage), typeof(ImageSource), typeof(IconButon));

        static IconButon()
        {
            // Points the default style lookup at IconButon instead of Button. Nothing in this
            // class uses the images, so they take effect only if that style's template reads them.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButon), new FrameworkPropertyMetadata(typeof(IconButon)));
        }

        /// <summary>
        /// The wrappers only forward to GetValue and SetValue. XAML and bindings set the dependency
        /// property directly, so any logic added here would be skipped.
        /// </summary>
        public ImageSource NormalImage
        {
            get { return (ImageSource)GetValue(NormalImageProperty); }
            set { SetValue(NormalImageProperty, value); }
        }

        public ImageSource HoverImage
        {
            get { return (ImageSource)GetValue(HoverImageProperty); }
            set { SetValue(HoverImageProperty, value); }
        }

        public ImageSource PushedImage
        {
            get { return (ImageSource)GetValue(PushedImageProperty); }
            set { SetValue(PushedImageProperty, value); }
        }

        public ImageSource DisabledImage
        {
            get { return (ImageSource)GetValue(DisabledImageProperty); }
            set { SetValue(DisabledImageProperty, value); }
        }
    }
}
