/*
 * Option bags passed to message-box windows. The base type's title and button captions default to
 * Tools.getLanguange lookups, which run each time an instance is constructed.
 */
using System;
using System.Windows;
using Syvolio.MsgMgr;

namespace Syvolio.MsgBox.Option
{
    /// <summary>
    /// 窗口参数
    /// </summary>
    public class MessageBoxOption
    {
        public string MsgText { get; set; } = "";
        public string TitleText { get; set; } = Tools.getLanguange("MsgBox_Tittle", "Notice");

        public bool CancelVisible { get; set; } = true;
        public string OkContent { get; set; } = Tools.getLanguange("MsgBox_Ok", "Ok");
        public string CancelContent { get; set; } = Tools.getLanguange("MsgBox_Cancel", "Cancel");

        public bool IconVisible { get; set; } = true;
        public BoxIconType IconType { get; set; }
        public int TextLineHeight { get; set; } = 0;
        public Action<bool> act { get; set; } = null;

        /// <summary>
        /// These are public fields rather than properties, so they cannot be the target of WPF data
        /// binding.
        /// </summary>
        public Window pWnd = null;
        public bool HasOwner = true;
    }

    public class MessageBoxTimeOutOption : MessageBoxOption
    {
        public int iTimeOut { get; set; } = 0;
        public bool bShowNewWnd { get; set; } = false;
        /// <summary>
        /// new hides the inherited Action&lt;bool&gt; act, so code holding the object as
        /// MessageBoxOption reads and writes the base property instead.
        /// </summary>
        public new Action<int> act { get; set; } = null;
    }

    public class MessageBoxOnceOption
    {
        public string MsgText { get; set; } = "";

        /// <summary>
        /// 100毫秒后执行,回传是否显示
        /// </summary>
        public Action<bool> act { get; set; } = null;
    }

    public class MessageBoxOnceExOption
    {
        public string MsgText { get; set; } = "";

        /// <summary>
        /// 100毫秒后执行,回传输入值
        /// </summary>
        public Action<int> act { get; set; } = null;
    }
}
