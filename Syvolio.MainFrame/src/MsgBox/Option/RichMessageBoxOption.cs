/*
 * Carries the message text, Cancel visibility and button captions that RichWnd.ShowWndNormal
 * copies onto its controls.
 */
using System;

namespace Syvolio.MsgBox.Option
{
    public class RichMessageBoxOption
    {
        public string MsgText { get; set; } = "";

        public bool CancelVisible { get; set; } = true;
        public string OkContent { get; set; } = "Ok";
        public string CancelContent { get; set; } = "Cancel";

        public int IconType { get; set; } = 1;
        public Action<bool> act { get; set; } = null;

    }
}
