// Part of the stand-in for the maker's web-view control (see WebViewWindow.cs).
using System.Windows;

namespace BelvaTra.WebViewCtrl.Args
{
    /// <summary>The page of a WebViewWindow navigates to Url.</summary>
    public class NavigateToUrlEventArgs : RoutedEventArgs
    {
        public NavigateToUrlEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }

        public string Url { get; set; }
    }
}
