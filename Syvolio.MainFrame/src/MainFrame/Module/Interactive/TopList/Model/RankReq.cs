/*
 * Fields for a rank query: user ids, room id, device type and anchor id.
 */
namespace Syvolio.MainFrame.Module.Interactive.TopList.Model
{
    internal class RankReq
    {
        public long userId { get; set; }
        public long udbUserId { get; set; }
        public long roomId { get; set; }
        public int deviceType { get; set; }
        public long anchorId { get; set; }
    }
}
