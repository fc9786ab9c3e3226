using Syvolio.MainFrame.Module.AnchorTool;
using Syvolio.MainFrame.Module.AnchorTool.MiniFeed;

namespace Syvolio.MainFrame.Module.Interactive
{
    /// <summary>
    /// The mini feed's share of the room's pushes: gifts, fan level-ups and shares go to
    /// AnchorToolVM as new entries (age 0), which its timer shows under the feed's filters.
    /// </summary>
    public partial class InteractiveVM
    {
        partial void FeedProp(SendItemSubBroadcastPacket gift)
        {
            AnchorToolVM.Instance.addPropFeed(new FeedItem
            {
                kMsgKind = FeedItem.MsgKind.IsProp,
                sNick = gift.sSenderNick,
                iPropId = gift.iItemType,
                sPropIcon = PropIcon(gift.iItemType),
                sPropCount = gift.iItemCount.ToString(),
                iCombo = gift.iComboScore,
            });
        }

        partial void FeedFans(FansLevelUpNotice notice)
        {
            AnchorToolVM.Instance.addFansFeed(new FeedItem
            {
                kMsgKind = FeedItem.MsgKind.IsFan,
                sNick = notice.sUserNick,
                sContent = notice.iFansLevel.ToString(),
            });
        }

        partial void FeedShare(ShareRoomNotice notice)
        {
            AnchorToolVM.Instance.addShareFeed(new FeedItem
            {
                kMsgKind = FeedItem.MsgKind.IsShare,
                sNick = notice.sNickName,
                sContent = notice.sChannelName,
                sIcon = notice.sChannelIcon,
                bShowIcon = notice.sChannelIcon != "",
                iCombo = (int)notice.lComboNum,
            });
        }
    }
}
