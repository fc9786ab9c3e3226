/*
 * Refers to a script function by a numeric id, and prints as that id.
 */
namespace Syvolio.IPC.WebView.Js
{
    public class JsFunction
    {
        public long InternalFunctionId { get; set; }

        public override string ToString()
        {
            return string.Format("{0}", InternalFunctionId);
        }
    }
}
