/*
 * Maps each chat message to one of seven DataTemplate properties by its kind. The selector keeps
 * no state of its own, so those properties must be assigned before WPF calls SelectTemplate.
 */
using Syvolio.MainFrame.Module.Interactive.Chat.Model;
using System.Windows;
using System.Windows.Controls;

namespace Syvolio.MainFrame.Module.Interactive.Chat
{
    /// <summary>
    /// Chooses a message row template by kMsgKind. Each kind renders only if its template property
    /// has been set.
    /// </summary>
    public class MsgTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// A new message kind needs both a property here and a case in the switch below, or its
        /// rows fall through to the base selector.
        /// </summary>
        public DataTemplate ChatTemplate { get; set; }
        public DataTemplate PropTemplate { get; set; }
        public DataTemplate EnterTemplate { get; set; }

        public DataTemplate VipEntryTemplate { get; set; }

        public DataTemplate FansNoticeTemplate { get; set; }

        public DataTemplate SubcriptionTemplate { get; set; }

        public DataTemplate SubscripLevelChangeTemplate { get; set; }

        /// <summary>
        /// A kind whose property was never set returns that null directly from its case rather than
        /// reaching the base call.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Any exception in this block is swallowed, and control falls through to the base
            // selector.
            try
            {
                if (item is Model.MsgItem)
                {
                    // A kind without a case, like any item that is not a MsgItem, gets the base
                    // selector's null.
                    switch (((Model.MsgItem)item).kMsgKind)
                    {
                        case Model.MsgItem.MsgKind.IsTalk:
                            return ChatTemplate;
                        case Model.MsgItem.MsgKind.IsProp:
                            return PropTemplate;
                        case Model.MsgItem.MsgKind.IsEnter:
                            return EnterTemplate;
                        case Model.MsgItem.MsgKind.IsVipEntry:
                            return VipEntryTemplate;
                        // Kind and property names differ in spelling here and below, so pair them
                        // by this switch and not by name.
                        case Model.MsgItem.MsgKind.IsFanNotice:
                            return FansNoticeTemplate;
                        case Model.MsgItem.MsgKind.IsSubscrip:
                            return SubcriptionTemplate;
                        case Model.MsgItem.MsgKind.IsSubscripLevelChangeNotice:
                            return SubscripLevelChangeTemplate;
                    }
                }
            }
            catch
            {
            }
            return base.SelectTemplate(item, container);
        }        
    }
}
