/*
 * One piece of a chat message, either plain text or an emoji, whose value is held in content.
 */
namespace Syvolio.MainFrame.Module.Interactive.Chat.Model
{
    public class chatContentItem
    {
        public enum ContentKind
        {
            IsText = 1, //文本内容
            IsEmo = 2, //表情内容
        }
        public ContentKind kContentKind { get; set; } = ContentKind.IsText;
        public string content { get; set; }
    }
}
