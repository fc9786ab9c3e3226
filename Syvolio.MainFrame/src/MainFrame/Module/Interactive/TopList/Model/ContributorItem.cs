/*
 * Display row for a top contributor: nick, avatar, royal level, consumption and rank, with flags
 * that control whether the row and its rank text are shown.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syvolio.MainFrame.Module.Interactive.TopList.Model
{
    public class ContributorItem
    {
        public string sNick { get; set; } = "";
        public string sAvatarUrl { get; set; } = "/Syvolio.MainFrame;component/Module/AnchorInteractive/Resources/toplist_contributor_default_avatar.png";//默认头像
        public int iRoyalLevel { get; set; } = 0;//用户等级
        public long iConsumption { get; set; } = 0; //积分个数
        public int iRank { get; set; } = 0; //排行
        public bool bShow { get; set; } = false;
        public bool bShowRankDesc { get; set; } = false;
    }
}
