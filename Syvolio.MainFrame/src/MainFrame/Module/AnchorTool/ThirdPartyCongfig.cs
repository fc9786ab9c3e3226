/*
 * Holds an integer state and a platform string.
 */
namespace Syvolio.MainFrame.Module.AnchorTool
{
    public class ThirdPartyCongfig
    {
        public int iState
        {
            get;set;
        }
        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        public string sPlatform
        {
            get;set;
        } = "";
    }
}
