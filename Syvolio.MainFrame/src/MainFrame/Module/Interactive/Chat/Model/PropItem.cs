/*
 * Maps a prop id to its icon string, which defaults to empty.
 */
namespace Syvolio.MainFrame.Module.Interactive.Chat.Model
{
    public class PropItem
    {
        public int iPropId { get; set; }
        public string sIocn { get; set; } = "";
    }
}
