/*
 * Shared Newtonsoft.Json settings: null members are left out of the output and HTML-sensitive
 * characters are escaped. Default can be replaced, and Settings reads it on each access, so
 * callers see the replacement.
 */
using Newtonsoft.Json;

namespace Syvolio.IPC.WebView.Util
{
    internal class JsonSettingsStrategy
    {
        public static JsonSerializerSettings Default { get; set; } = new JsonSerializerSettings
                                                                     {
                                                                         NullValueHandling = NullValueHandling.Ignore,
                                                                         StringEscapeHandling = StringEscapeHandling.EscapeHtml
                                                                     };
    }

    internal class WebViewJson
    {
        public static JsonSerializerSettings Settings => JsonSettingsStrategy.Default;
    }
}
