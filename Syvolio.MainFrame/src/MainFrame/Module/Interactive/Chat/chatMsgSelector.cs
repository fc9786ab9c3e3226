/*
 * Picks the WPF template for a chat content segment: TextMsg for text pieces and EmoMsg for emoji
 * pieces, both assigned through its properties.
 */
using Syvolio.MainFrame.Module.Interactive.Chat.Model;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Syvolio.MainFrame.Module.Interactive.Chat
{
    public class chatMsgSelector : DataTemplateSelector
    {
        public DataTemplate TextMsg { get; set; }
        public DataTemplate EmoMsg { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            try
            {
                if (item is chatContentItem)
                {
                    switch (((chatContentItem)item).kContentKind)
                    {
                        case chatContentItem.ContentKind.IsText:
                            return TextMsg;
                        case chatContentItem.ContentKind.IsEmo:
                            return EmoMsg;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // Reached for null items, other types, or a kind outside the two cases; the base
            // selector then returns its default of null.
            return base.SelectTemplate(item, container);
        }       
    }
}
