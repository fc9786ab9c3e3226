/*
 * Default window size, 640 wide by 480 high, kept in mutable static fields.
 */
namespace Zenterix.WebView.Util
{
    class WindowDefaultAttributes
    {
        public static int DefaultWindowWidth = 640;
        public static int DefaultWindowHeight = 480;
    }
}
