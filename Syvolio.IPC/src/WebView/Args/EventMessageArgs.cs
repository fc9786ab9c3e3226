/*
 * Common Jce base for the argument structs that event messages carry; it adds no members.
 */
using Wup.Jce;

namespace Syvolio.IPC.WebView.Args
{
    public abstract class EventMessageArgs : JceStruct
    {
    }
}
