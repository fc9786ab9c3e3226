/*
 * Data block of a rank reply, holding the result and a keyType value.
 */
namespace Syvolio.MainFrame.Module.Interactive.TopList.Model
{
    class RankRspData
    {
        public RankRspDataResult result { get; set; }
        public int keyType { get; set; }
    }
}
