/*
 * Declares an empty message type that has only a parameterless constructor.
 */
namespace Syvolio.MsgMgr.MsgProtocal
{
    public class toExitAppCmd
    {
        public toExitAppCmd()
        {

        }
    }
}
