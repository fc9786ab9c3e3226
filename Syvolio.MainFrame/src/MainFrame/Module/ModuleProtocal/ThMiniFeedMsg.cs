/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace Syvolio.MainFrame.Module.ModuleProtocal
{
    class ThMiniFeedMsg
    {
        public ThMiniFeedMsg()
        {
        }
    }
}
