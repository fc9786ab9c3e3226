/*
 * ComboBox with a placeholder TextBlock, the template part Local_TipText. The placeholder is
 * hidden while the editable text box has focus or holds text, and shown again when focus leaves
 * with the box empty. OnApplyTemplate finds the template parts and hooks the text box's focus and
 * text events; the handlers share m_bTextBoxFocus to decide when a text change should hide the
 * placeholder. The default-text and brush dependency properties have no logic here and take effect
 * only through the control's style.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Media;


namespace Syvolio.MsgMgr.UI
{
    public class AreaCodeCombobox : ComboBox
    {
        /// <summary>
        /// Points the default style key at this type, so WPF looks up a style keyed to
        /// AreaCodeCombobox instead of the ComboBox style.
        /// </summary>
        static AreaCodeCombobox()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AreaCodeCombobox), new FrameworkPropertyMetadata(typeof(AreaCodeCombobox)));
            try
            {
                g_toggleBrush = new SolidColorBrush(Colors.DarkRed);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Shared by all instances and set to dark red once, by the static constructor.
        /// </summary>
        public static SolidColorBrush g_toggleBrush;


        public static readonly DependencyProperty sDefaultTextProperty =
            DependencyProperty.Register("sDefaultText", typeof(string), typeof(AreaCodeCombobox));

        public string sDefaultText
        {
            get { return (string)GetValue(sDefaultTextProperty); }
            set { SetValue(sDefaultTextProperty, value); }
        }

        public static readonly DependencyProperty DefaultTextColorBrushProperty =
            DependencyProperty.Register("DefaultTextColorBrush", typeof(SolidColorBrush), typeof(AreaCodeCombobox));

        public SolidColorBrush DefaultTextColorBrush
        {
            get { return (SolidColorBrush)GetValue(DefaultTextColorBrushProperty); }
            set { SetValue(DefaultTextColorBrushProperty, value); }
        }

        public static readonly DependencyProperty TextBoxColorBrushProperty =
            DependencyProperty.Register("TextBoxColorBrush", typeof(SolidColorBrush), typeof(AreaCodeCombobox));

        public SolidColorBrush TextBoxColorBrush
        {
            get { return (SolidColorBrush)GetValue(TextBoxColorBrushProperty); }
            set { SetValue(TextBoxColorBrushProperty, value); }
        }

        public static readonly DependencyProperty TextBoxCaretBrushProperty =
            DependencyProperty.Register("TextBoxCaretBrush", typeof(SolidColorBrush), typeof(AreaCodeCombobox));


        public SolidColorBrush TextBoxCaretBrush
        {
            get { return (SolidColorBrush)GetValue(TextBoxCaretBrushProperty); }
            set { SetValue(TextBoxCaretBrushProperty, value); }
        }

        public static readonly DependencyProperty PopupBackBrushProperty =
            DependencyProperty.Register("PopupBackBrush", typeof(SolidColorBrush), typeof(AreaCodeCombobox));

        public SolidColorBrush PopupBackBrush
        {
            get { return (SolidColorBrush)GetValue(PopupBackBrushProperty); }
            set { SetValue(PopupBackBrushProperty, value); }
        }

        TextBox m_textBox = null;
        TextBlock m_tipText = null;
        bool m_bTextBoxFocus = false;


        /// <summary>
        /// Template part lookups return null when a part is missing; without PART_EditableTextBox
        /// no handlers are attached, and a null m_tipText makes the handlers throw, which their
        /// catch blocks swallow.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            m_tipText = base.GetTemplateChild("Local_TipText") as TextBlock;
            m_textBox = base.GetTemplateChild("PART_EditableTextBox") as TextBox;
            if (m_textBox != null)
            {
                m_textBox.TextChanged += M_textBox_TextChanged;
                m_textBox.GotFocus += M_textBox_GotFocus;
                m_textBox.LostFocus += M_textBox_LostFocus;
            }


        }

        private void M_textBox_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Checks the ComboBox Text, so the text of a selected item also counts as content.
                if (Text.Length == 0)
                {
                    m_tipText.Visibility = Visibility.Visible;
                }
                m_bTextBoxFocus = false;
            }
            catch
            {

            }
        }

        private void M_textBox_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                m_tipText.Visibility = Visibility.Hidden;
                m_bTextBoxFocus = true;
            }
            catch
            {

            }
        }

        private void M_textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Acts only while unfocused, for example when a selection or code sets the text;
                // typed text arrives with focus, after GotFocus has already hidden the
                // placeholder. This handler only hides the placeholder and never shows it.
                if (m_bTextBoxFocus == false)
                {
                    if (Text.Length > 0)
                    {
                        m_tipText.Visibility = Visibility.Hidden;
                    }
                }
            }
            catch
            {

            }
        }

    }
}
