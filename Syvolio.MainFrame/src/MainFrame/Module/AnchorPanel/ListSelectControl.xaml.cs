/*
 * A ComboBox whose template supplies a TextBox named Temp_Label. Every change to that box's text
 * is copied into the sCodeText dependency property, which callers read as the chosen value. Two
 * brush dependency properties are exposed as well, and a static dark red brush is built once when
 * the type is first used.
 */
using BelvaTra.Log;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace Syvolio.MainFrame.Module.AnchorPanel
{


    public class ListSelectControl : ComboBox
    {
        static ListSelectControl()
        {

            // Makes WPF look up the style keyed by ListSelectControl, so the template containing
            // Temp_Label comes from that style rather than the ComboBox one.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ListSelectControl)
                , new FrameworkPropertyMetadata(typeof(ListSelectControl)));

            try
            {
                g_toggleBrush = new SolidColorBrush(Colors.DarkRed);
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(
                    String.Format("Exception: {0}", e),
                    null);
            }
        }

        /// <summary>
        /// Created once in the static constructor and shared by every instance. It stays null if
        /// creating it threw.
        /// </summary>
        public static SolidColorBrush g_toggleBrush;

        /// <summary>
        /// Registered without metadata, so its value is null until the template text box or a
        /// caller sets it.
        /// </summary>
        public static readonly DependencyProperty sCodeTextProperty =
            DependencyProperty.Register(
            "sCodeText",
            typeof(string),
            typeof(ListSelectControl));

        public static readonly DependencyProperty CodeForgroundProperty =
            DependencyProperty.Register(
            "CodeForground",
            typeof(SolidColorBrush),
            typeof(ListSelectControl));

        public static readonly DependencyProperty PopupBackBrushProperty =
         DependencyProperty.Register(
         "PopupBackBrush",
         typeof(SolidColorBrush),
         typeof(ListSelectControl));

        private TextBox? m_tempLabel;

        public string sCodeText
        {
            get
            {
                return (string)this.GetValue(sCodeTextProperty);
            }
            set
            {
                this.SetValue(sCodeTextProperty, value);
            }
        }

        public SolidColorBrush CodeForground
        {
            get
            {
                return (SolidColorBrush)this.GetValue(CodeForgroundProperty);
            }
            set
            {
                this.SetValue(CodeForgroundProperty, value);
            }
        }



        public SolidColorBrush PopupBackBrush
        {
            get
            {
                return (SolidColorBrush)this.GetValue(PopupBackBrushProperty);
            }
            set
            {
                this.SetValue(PopupBackBrushProperty, value);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // OnApplyTemplate runs again whenever the template is reapplied, and each time the
            // handler is attached to the new text box. If the template has no Temp_Label TextBox,
            // sCodeText changes only when set from outside.
            this.m_tempLabel = this.GetTemplateChild("Temp_Label") as TextBox;

            if (this.m_tempLabel != null)
            {
                this.m_tempLabel.TextChanged += (s, e) =>
                {
                    try
                    {
                        this.sCodeText = this.m_tempLabel.Text;
                    }
                    catch
                    {
                    }
                };

            }
        }
    }
}
