// Stand-in for the maker's UI library: the icon button, the bordered text button and the text button.
using System.Windows.Controls;

namespace BelvaTra.UILibrary.UI
{
    public class IconButton : Button
    {
    }

    public class BorderTextButton : Button
    {
    }

    public class TextButton : Button
    {
    }
}
