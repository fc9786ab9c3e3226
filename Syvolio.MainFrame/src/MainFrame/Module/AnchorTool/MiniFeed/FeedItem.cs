/*
 * Holds one mini-feed entry: display strings for nick, content, prop icon and count, numeric
 * fields, and a MsgKind that FeedItemSelector reads to pick a template. Only lFeedTime routes its
 * setter through the base Set helper; every other property is a plain auto-property.
 */
using BelvaTra.UILibrary.Helper;

namespace Syvolio.MainFrame.Module.AnchorTool.MiniFeed
{
    public class FeedItem : ViewModelBase
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        public enum MsgKind
        {
            IsFollow = 1,
            IsSub = 2,
            IsProp = 3,
            IsFan = 4,
            IsShare =5,
        }
        public string sNick { get; set; } = "";
        public string sContent { get; set; } = "";
        public string sPropIcon { get; set; } = "";
        public string sPropCount { get; set; } = "";
        public string sIcon { get; set; } = "";
        public string sSubMsg { get; set; } = "";
        public int iPropId { get; set; }
        public bool bShowIcon { get; set; }
        public int iCombo { get; set; }
        private long _lFeedTime;
        public long lFeedTime
        {
            get
            {
                return _lFeedTime;
            }
            set
            {
                Set<long>(nameof(lFeedTime), ref _lFeedTime, value);
            }
        }
        public int iLevelType { get; set; }
        /// <summary>
        /// Defaults to IsFollow, so an item whose kind is never set renders with the follow
        /// template.
        /// </summary>
        public MsgKind kMsgKind { get; set; } = MsgKind.IsFollow;
    }
}
