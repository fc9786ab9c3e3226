/*
 * Display row for a fan list entry with nick, avatar, rank, consumption, fan level and badge name,
 * plus a flag for showing the rank text.
 */
namespace Syvolio.MainFrame.Module.Interactive.TopList.Model
{
    public class FanItem
    {
        public string sNick { get; set; } = "";
        public string sAvatarUrl { get; set; } = "/Syvolio.MainFrame;component/Module/AnchorInteractive/Resources/toplist_contributor_default_avatar.png";//默认头像
        public int iRank { get; set; } = 0; //排行
        public long iConsumption { get; set; } = 0; //积分个数
        public int iLevel { get; set; } = 0;//用户等级
        public string sBadgeName { get; set; } = "";
        public bool bShowRankDesc { get; set; } = false;
    }
}
