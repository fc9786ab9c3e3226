/*
 * One ranking entry as read from the rank reply JSON, with user ids, nick, avatar URLs,
 * consumption, royal level and an optional fan card. ToString gives a one-line text summary.
 */
namespace Syvolio.MainFrame.Module.Interactive.TopList.Model
{
    class RankItem
    {
        public long userId { get; set; }
        public long udbUserId { get; set; }
        public int rank { get; set; }
        public string nickName { get; set; } = "";
        public string avatarUrl { get; set; } = "";
        public string avatarBoxUrl { get; set; } = "";
        public long consumption { get; set; }
        public FanCard fanCard { get; set; }
        public int royalLevel { get; set; }
        public override string ToString()
        {
            string text = string.Format("rank={0},userId={1},udbUserId={2},nickName={3},avatarUrl={4},consumption={5}",
                rank, userId, udbUserId, nickName, avatarUrl, consumption);
            // Fan card fields are appended only when a card is present, so entries without one end
            // at consumption.
            if (fanCard != null)
            {
                text += string.Format("badgeName={0},level={1}", fanCard.badgeName, fanCard.level);
            }
            return text;
        }
    }
}
