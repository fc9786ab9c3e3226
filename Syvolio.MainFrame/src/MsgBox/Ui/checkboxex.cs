/*
 * Extends CheckBox with four image slots and two tooltip strings stored as dependency properties,
 * so a control template can bind to them for each state. The static constructor redirects
 * default-style lookup to CheckBoxEx.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Syvolio.MsgBox.Ui
{
    public class CheckBoxEx : CheckBox
    {
        // Dpenpency Property
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(nameof(Icon), typeof(BitmapImage), typeof(CheckBoxEx));
        /// <summary>
        /// These are registered without metadata, so each property defaults to null and a change
        /// raises no callback. Any visual reaction to them must come from the template or from
        /// bindings.
        /// </summary>
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register(nameof(HoverIcon), typeof(BitmapImage), typeof(CheckBoxEx));
        public static readonly DependencyProperty CheckIconProperty = DependencyProperty.Register(nameof(CheckIcon), typeof(BitmapImage), typeof(CheckBoxEx));
        public static readonly DependencyProperty CheckHoverIconProperty = DependencyProperty.Register(nameof(CheckHoverIcon), typeof(BitmapImage), typeof(CheckBoxEx));
        public static readonly DependencyProperty UnCheckToolTipProperty = DependencyProperty.Register(nameof(UnCheckToolTip), typeof(string), typeof(CheckBoxEx));
        public static readonly DependencyProperty CheckToolTipProperty = DependencyProperty.Register(nameof(CheckToolTip), typeof(string), typeof(CheckBoxEx));

        /// <summary>
        /// static ctor
        /// </summary>
        static CheckBoxEx()
        {
            // Without this override WPF keeps applying the plain CheckBox default style, and none
            // of the extra properties are used. A style keyed to typeof(CheckBoxEx) must be
            // present in the theme resources.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CheckBoxEx), new FrameworkPropertyMetadata(typeof(CheckBoxEx)));
        }

        // Properties
        public BitmapImage Icon
        {
            // The wrappers only forward to GetValue/SetValue because XAML and bindings can bypass
            // them. Logic placed here would not run on those paths.
            get => (BitmapImage)this.GetValue(IconProperty);
            set => this.SetValue(IconProperty, value);
        }

        public BitmapImage HoverIcon
        {
            get => (BitmapImage)this.GetValue(HoverIconProperty);
            set => this.SetValue(HoverIconProperty, value);
        }

        public BitmapImage CheckIcon
        {
            get => (BitmapImage)this.GetValue(CheckIconProperty);
            set => this.SetValue(CheckIconProperty, value);
        }

        public BitmapImage CheckHoverIcon
        {
            get => (BitmapImage)this.GetValue(CheckHoverIconProperty);
            set => this.SetValue(CheckHoverIconProperty, value);
        }

        public string UnCheckToolTip
        {
            get => (string)this.GetValue(UnCheckToolTipProperty);
            set => this.SetValue(UnCheckToolTipProperty, value);
        }

        public string CheckToolTip
        {
            get => (string)this.GetValue(CheckToolTipProperty);
            set => this.SetValue(CheckToolTipProperty, value);
        }
    }

    
}
