/*
 * Forwards named debug settings to the engine for one webview handle through wkeSetDebugConfig.
 * SetWebView must be called first; until then each setter only logs an error. Integer and boolean
 * settings are sent as the raw bytes of an int, while the dev tools setting sends the inspector
 * path as UTF-8 bytes.
 */
using System;
using System.IO;
using System.Text;
using Zenterix.WebView.Core;
using BelvaTra.Log;

namespace BelvaTra.WebView.Util
{
    public class DebugConfigSetter
    {
        private IntPtr _webView;

        public void SetWebView(IntPtr webView)
        {
            _webView = webView;
        }

        public void ShowDevTools(string inspectorPath)
        {
            // A missing inspector file is logged and nothing is sent to the engine.
            if (!File.Exists(inspectorPath))
            {
                BelvaTra.Log.Logging.Impl.Error("Invalid Inspector File Path! path=>" + inspectorPath);
                return;
            }

            UpdateDebugConfig("showDevTools", Encoding.UTF8.GetBytes(inspectorPath));
        }

        public void WakeMinInterval(int wakeInterval)
        {
            UpdateDebugIntConfig("wakeMinInterval", wakeInterval);
        }

        public void DrawMinInterval(int drawInterval)
        {
            UpdateDebugIntConfig("drawMinInterval", drawInterval);
        }

        public void AntiAlias(bool bActivate)
        {
            // true is sent as 1 and false as 0.
            UpdateDebugIntConfig("antiAlias", bActivate ? 1 : 0);
        }

        public void MinimumFontSize(int fontSize)
        {
            UpdateDebugIntConfig("minimumFontSize", fontSize);
        }

        public void MinimumLogicalFontSize(int fontSize)
        {
            UpdateDebugIntConfig("minimumLogicalFontSize", fontSize);
        }

        public void DefaultFontSize(int fontSize)
        {
            UpdateDebugIntConfig("defaultFontSize", fontSize);
        }

        public void DefaultFixedFontSize(int fontSize)
        {
            UpdateDebugIntConfig("defaultFixedFontSize", fontSize);
        }

        private void UpdateDebugConfig(string configName, byte[] configParams)
        {
            // Zero means SetWebView was never called or was given a zero handle.
            if (_webView == IntPtr.Zero)
            {
                BelvaTra.Log.Logging.Impl.Error("Invalid WebView Instance!");
                return;
            }

            MBApi.wkeSetDebugConfig(_webView, configName, configParams);
        }

        private void UpdateDebugIntConfig(string configName, int configValue)
        {
            // BitConverter uses the machine's byte order, so on a little-endian machine such as
            // x86 the value 16 becomes the four bytes 10 00 00 00.
            UpdateDebugConfig(configName, BitConverter.GetBytes(configValue));
        }
    }
}
