/*
 * External object whose property lookups are answered by the browser host. Each name is sent, with
 * this object's name, as GetJsObjectPropertyArgs to OnScriptGetProperty, and the reply is returned
 * unchanged.
 */
using Zenterix.WebView.Js;
using Zenterix.WebView.UI;
using Syvolio.IPC.WebView;
using Syvolio.IPC.WebView.Args;
using Syvolio.IPC.WebView.Js;

namespace BelvaTra.WebView.Js
{
    internal class RpcJsExternalObject : JsExternalObject
    {
        private readonly WebViewBaseHost _browserHost;

        public RpcJsExternalObject(WebViewBaseHost browserHost)
        {
            _browserHost = browserHost;
        }

        public override JsObjectPropertyInfo GetPropertyInfo(string propertyName)
        {
            // Without a host, every property reads as undefined.
            var propertyInfo = JsObjectPropertyInfo.UndefinedProperty;
            
            if (_browserHost != null)
            {
                var args = new GetJsObjectPropertyArgs
                {
                    ObjectName = ObjectName,
                    PropertyName = propertyName
                };

                propertyInfo = _browserHost.OnScriptGetProperty(args);
            }

            return propertyInfo;
        }
    }
}
