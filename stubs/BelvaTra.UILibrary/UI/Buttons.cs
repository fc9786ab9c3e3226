// Stand-in for the maker's UI library: the icon button and the bordered text button.
using System.Windows.Controls;

namespace BelvaTra.UILibrary.UI
{
    public class IconButton : Button
    {
    }

    public class BorderTextButton : Button
    {
    }
}
