/*
 * Defines the JSON shape of room info and the object that page script calls through the web view.
 * SetRoomInfo uses its argument only as a trigger: when it is non-empty, it fetches the live room
 * info from the server and pushes it into the panel layout, or shows a warning carrying the
 * server's description. DefaultBrowserNavigate opens absolute http or https URLs in the system's
 * default browser. Both methods log exceptions and do not rethrow them.
 */
using System;
using System.Text.Json;
using System.Diagnostics;

using BelvaTra.Log;
using BelvaTra.Dispatcher;
using Syvolio.MainFrame.Module.AnchorPanel;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;

namespace Syvolio.MainFrame.Module.AnchorTool
{
    internal class JsonRoomInfo
    {
        public string   anchorAnnouncement  { get; set; } = "";
        public long     roomType            { get; set; }
        public string   roomTheme           { get; set; } = "";
        public int      lcid                { get; set; }
        public int      businessType        { get; set; }
    }

    public class FeaturesWebInterface
    {
        /// <summary>
        /// async void, so the script caller gets nothing back. The JSON text is never parsed, and
        /// null or "" does nothing.
        /// </summary>
        public async void SetRoomInfo(string jsonRoomInfonStr)
        {
            try
            {
                if(jsonRoomInfonStr != null && jsonRoomInfonStr != "")
                {
                    StreamFunc.ServerRsp sr = await StreamFunc.GetLiveRoomInfo();
                    // A non-empty description or a null payload counts as failure. The warning
                    // shows that description, and the panel is left unchanged.
                    if (sr.sDesc != "" || sr.rsp == null)
                    {
                        MsgBox.Impl.ShowAsync(new MsgBox.Option.MessageBoxOption
                        {
                            MsgText = sr.sDesc,
                            IconVisible = true,
                            IconType = MsgBox.Option.BoxIconType.Warning
                        });
                        return;
                    }
                    PanelLayoutVM.Instance.UpdateRoomInfo(sr.rsp as LiveRoomView);
                }
            }
            catch(Exception e)
            {
                Logging.Impl.Exception($"Exception: {e}");
            }
        }
        public void DefaultBrowserNavigate(string url)
        {
            try
            {
                if (!string.IsNullOrEmpty(url) && Uri.IsWellFormedUriString(url, UriKind.Absolute)
                    && Uri.TryCreate(url, UriKind.Absolute, out Uri uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    // With UseShellExecute, the URL is handed to the shell, which opens it in the
                    // registered default browser.
                    Process.Start(new ProcessStartInfo{ FileName = url, UseShellExecute = true });
                    Logging.Impl.Info(url);
                }
            }
            catch(Exception e)
            {
                Logging.Impl.Exception($"Exception: {e}");
            }
        }        
    }
}
