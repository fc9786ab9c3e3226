/*
 * Holds one chat message row: its kind, sender nick, text, prop icon and count, and a list of text
 * and emoji segments for display.
 */
using BelvaTra.Log;
using System.Collections.ObjectModel;

namespace Syvolio.MainFrame.Module.Interactive.Chat.Model
{
    public class MsgItem
    {
        /// <summary>
        /// Values start at 1, so a default of 0 matches no kind; new items start as IsTalk.
        /// </summary>
        public enum MsgKind
        {
            IsTalk = 1,
            IsProp = 2,
            IsEnter = 3,
            IsVipEntry = 4, //贵族用户弹幕入场
            IsFanNotice = 5, //推送粉丝等级升级消息
            IsSubscrip = 6, //推送关注消息
            IsSubscripLevelChangeNotice = 7 // 推送贵族升级消息

        }

        public int iPropId { get; set; } //礼物道具id
        public MsgKind kMsgKind { get; set; } = MsgKind.IsTalk;
        public string sNick { get; set; } = "";
        public string sContent { get; set; } = "";
        public string sPropIcon { get; set; } = "";
        public string sPropCount { get; set; } = "";
        public bool bShowIcon { get; set; } = false;
        public string sIcon { get; set; } = "";
        /// <summary>
        /// Starts as an empty collection, so it is never null on a new item.
        /// </summary>
        public ObservableCollection<chatContentItem> contentList { get; set; } = new ObservableCollection<chatContentItem>();
        public int iLevelType { get; set; } = 0; 
    }
}
