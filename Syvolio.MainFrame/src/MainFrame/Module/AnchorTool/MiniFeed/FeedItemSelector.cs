/*
 * Chooses a WPF DataTemplate for each feed entry by its MsgKind, returning one of five settable
 * template properties; anything it cannot map falls through to the base DataTemplateSelector.
 */
using System;
using System.Windows;

namespace Syvolio.MainFrame.Module.AnchorTool.MiniFeed
{
    public class FeedItemSelector : System.Windows.Controls.DataTemplateSelector
    {

        public DataTemplate FollowMsg { get; set; }
        public DataTemplate SubMsg { get; set; }
        public DataTemplate PropMsg { get; set; }
        public DataTemplate FanMsg { get; set; }
        public DataTemplate ShareMsg { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            try
            {
                if (item is FeedItem)
                {
                    // If the matching template property was never set, this returns null rather
                    // than falling back to the base result.
                    switch ((item as FeedItem).kMsgKind)
                    {
                        case FeedItem.MsgKind.IsFollow:
                            return FollowMsg;
                        case FeedItem.MsgKind.IsSub:
                            return SubMsg;
                        case FeedItem.MsgKind.IsProp:
                            return PropMsg;
                        case FeedItem.MsgKind.IsFan:
                            return FanMsg;
                        case FeedItem.MsgKind.IsShare:
                            return ShareMsg;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached for items that are not FeedItem, for kinds outside the five cases, or after
            // a swallowed exception.
            return base.SelectTemplate(item, container);
        }
    }
}
