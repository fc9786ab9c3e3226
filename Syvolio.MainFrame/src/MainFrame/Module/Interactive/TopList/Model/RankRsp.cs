/*
 * Top of a rank reply: status code, message and the data block.
 */
namespace Syvolio.MainFrame.Module.Interactive.TopList.Model
{
    class RankRsp
    {
        public int code { get; set; }
        public string message { get; set; } = "";
        public RankRspData data { get; set; }
    }
}
