/*
 * Fan badge data attached to a rank entry: badge name and level.
 */
namespace Syvolio.MainFrame.Module.Interactive.TopList.Model
{
    class FanCard
    {
        public string badgeName { get; set; } = "";
        public int level { get; set; }
    }
}
