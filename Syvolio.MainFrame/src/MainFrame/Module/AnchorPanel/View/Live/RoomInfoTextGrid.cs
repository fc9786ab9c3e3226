/*
 * A templated control around a TextBox part named roomTitle that it exposes through small helper
 * methods. Until OnApplyTemplate has found that part, every method does nothing and GetString
 * returns an empty string.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;

namespace Syvolio.MainFrame.Module.AnchorPanel.View.Live
{
    public class RoomInfoTextGrid : UserControl
    {
        public TextBox roomTitle;

        public RoomInfoTextGrid()
        {

        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // as returns null if the template has no TextBox with this name.
            roomTitle = this.GetTemplateChild("roomTitle") as TextBox;
        }

        public void setEditText(string text)
        {
            if (roomTitle != null)
            {
                roomTitle.Text = text;
            }

        }
        public string GetString()
        {
            if (roomTitle == null)
            {
                return "";
            }
            return roomTitle.Text;
        }
        public void removeBoxFocus()
        {
            if (roomTitle != null)
            {
                // Moves focus to the next element in tab order rather than clearing it.
                roomTitle.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
        public void BoxGetFocus()
        {
            if (roomTitle != null)
            {
                // Keyboard focus is deferred to Background priority, after pending layout and
                // input work, while SelectAll runs at once on the current text.
                Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                {
                    Keyboard.Focus(roomTitle);
                }));
                roomTitle.SelectAll();
            }
        }
    }
}
