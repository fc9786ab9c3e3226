// Stand-in for the maker's UI library: the borderless window of the client and its close command.
using System.Windows;
using System.Windows.Input;
using BelvaTra.UILibrary.Ctrl;

namespace BelvaTra.UILibrary.Wnd
{
    public class SWWindow : Window
    {
        public SWWindow()
        {
            WindowStyle = WindowStyle.None;
            // The window's own resources hold the library's styles, so SWWindowStyle resolves.
            Resources.MergedDictionaries.Add(new StyleDictionary());
            CommandBindings.Add(new CommandBinding(SWWindowHelper.CloseCommand, (s, e) => Close()));
        }
    }

    public static class SWWindowHelper
    {
        /// <summary>Closes the window it is raised in.</summary>
        public static RoutedCommand CloseCommand { get; } = new RoutedCommand("Close", typeof(SWWindowHelper));
    }
}
