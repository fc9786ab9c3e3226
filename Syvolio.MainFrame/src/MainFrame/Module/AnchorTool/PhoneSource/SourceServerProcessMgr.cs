/*
 * Manages a single helper process, SourceServer\LocalServer.exe under the application base folder,
 * which serves phone screen projection. It also turns that process's messages, delivered through
 * ObsManager's window-message callback, into SyvolioQRCodeVm state. init subscribes doWndProc
 * once. StartProcess calls init itself, reuses a live process, or launches a new one and waits up
 * to 5 seconds on a ManualResetEvent that doWndProc sets when the RTMP address message arrives.
 * Connect messages set SyvolioQRCodeVm.iConnectError, and that property drives the QR window.
 * unInit unsubscribes, marks the process as exiting so the next StartProcess relaunches it, and
 * kills it if it is still running.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Timers;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;
using System.Threading.Tasks;
using BelvaTra.Log;
using BelvaTra.Dispatcher;
using Syvolio.MsgMgr.Info;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;

namespace Syvolio.MainFrame.Module.AnchorTool.PhoneSource
{
    /// <summary>
    /// Singleton that starts SourceServer\LocalServer.exe and turns its messages into
    /// SyvolioQRCodeVm state.
    /// </summary>
    public class SourceServerProcessMgr
    {
        /// <summary>
        /// Lazy&lt;T&gt; creates the single instance on first access to Instance, thread-safely.
        /// </summary>
        private static readonly Lazy<SourceServerProcessMgr> lazy = new Lazy<SourceServerProcessMgr>(() => { return new SourceServerProcessMgr(); });
        public static SourceServerProcessMgr Instance => lazy.Value;

        private BelvaTra.Dispatcher.FxTaskScheduler WndProcTask = new BelvaTra.Dispatcher.FxTaskScheduler(1, System.Threading.ThreadPriority.Normal);
        private Process process;
        /// <summary>
        /// Set by unInit. While true, StartProcess ignores a still-running process and launches a
        /// fresh one.
        /// </summary>
        private bool bExit = false;
        public EventHandler processStateEvent;

        private IntPtr hWnd = IntPtr.Zero;
        /// <summary>
        /// Guards the subscription, so doWndProc is attached once and does not run twice per
        /// message.
        /// </summary>
        private bool bInit = false;
        /// <summary>
        /// Signalled when the RTMP address arrives or a launch fails, and reset just before each
        /// launch.
        /// </summary>
        private ManualResetEvent m_RtmpPhoneSourceIsBackEvent = new ManualResetEvent(false);
        public void init()
        {
            try
            {
                if(bInit == false)
                {
                    bInit = true;
                    ObsManager.Instance.wndMsgAction += doWndProc;
                }
            }
            catch
            { }
        }
        public void unInit()
        {
            try
            {
                ObsManager.Instance.wndMsgAction -= doWndProc;
                bInit = false;
                bExit = true;
                // An exited process needs no Kill, so the method stops here; unsubscribing and
                // flag changes are already done.
                if (process != null && process.HasExited == true)
                {
                    return;
                }
                process?.Kill();

            }
            catch
            { }
        }

        public void doWndProc(ObsManager.Protocol_OBSMsg obsMsg)
        {
            try
            {
                // Messages are dispatched by sUri. Other URIs are ignored, and a payload that
                // fails to deserialize ends silently in the catch.
                if (obsMsg.sUri == ObsManager.kServer_SourceRTMPConnect)
                {                
                    JsonSerializerOptions jOption = new JsonSerializerOptions();
                    var p = JsonSerializer.Deserialize<ObsManager.Protocal_ServerSourceRtmpConnect>(obsMsg.objData.ToString(), jOption);
                    // Any positive iConnect becomes 1, and anything else becomes 0; for example, 3
                    // gives 1, and 0 or -1 gives 0.
                    SyvolioQRCodeVm.Instance.iConnectError = p.iConnect > 0 ? 1 : 0;
                }
                else if (obsMsg.sUri == ObsManager.kServer_SourceRTSPConnect)
                {
                    JsonSerializerOptions jOption = new JsonSerializerOptions();
                    var p = JsonSerializer.Deserialize<ObsManager.Protocal_ServerSourceRtspConnect>(obsMsg.objData.ToString(), jOption);
                    SyvolioQRCodeVm.Instance.iConnectError = p.iConnect > 0 ? 1 : 0;
                }
                else if (obsMsg.sUri == ObsManager.kServer_SourceRTMPUrl)
                {
                    JsonSerializerOptions jOption = new JsonSerializerOptions();
                    var p = JsonSerializer.Deserialize<ObsManager.Protocal_ServerSourceRtmpUrl>(obsMsg.objData.ToString(), jOption);
                    SyvolioQRCodeVm.Instance.sContext = p.sUrl + (p.sKey.Length > 0 ? "?key=" + p.sKey : "");
                    SyvolioQRCodeVm.Instance.sRtmpUrl = p.sUrl;
                    SyvolioQRCodeVm.Instance.sRtmpKey = p.sKey;
                    // Signalled only after all three fields are written, so the waiter in
                    // StartProcess sees the new address.
                    m_RtmpPhoneSourceIsBackEvent.Set();
                    
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Returns true at once if the process is running and unInit has not been called since it
        /// was launched. Otherwise it launches the process and returns false if no RTMP URL arrives
        /// within 5 seconds; the process keeps running in that case.
        /// </summary>
        public async Task<bool> StartProcess()
        {
            try
            {
                init();
                // A live process that unInit has not marked for exit is reused, and nothing is
                // launched or awaited.
                if (process != null && process.HasExited == false && bExit == false)
                {
                    return true;
                }

                string targetFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                targetFile += "SourceServer\\LocalServer.exe";

                if (!File.Exists(targetFile))
                {
                    Logging.Impl.Error($"{targetFile} not exists.");
                    return false;
                }
                ProcessStartInfo psInfo = new ProcessStartInfo();
                psInfo.UseShellExecute = true;
                psInfo.FileName = targetFile;
                if (!File.Exists(psInfo.FileName))
                {
                    Logging.Impl.Error(string.Format("Obs [{0}] no exist.", psInfo.FileName));
                    return false;
                }

                // The window handle is passed to the helper as a decimal integer argument.
                psInfo.Arguments = string.Format("-hwnd={0}", (int)hWnd);

                // Cleared before launching, so a signal left over from an earlier run cannot
                // satisfy this wait.
                m_RtmpPhoneSourceIsBackEvent.Reset();
                bExit = false;
                process = Process.Start(psInfo);
                if (process == null || process.HasExited == true)
                {
                    // Set on a failed launch so the event is not left unsignalled.
                    m_RtmpPhoneSourceIsBackEvent.Set();
                    Logging.Impl.Error(string.Format("Create process fail.{0} .process={1}", targetFile, process));
                    return false;
                }
                processStateEvent?.Invoke(process, null);
                process.EnableRaisingEvents = true;
                // On exit, the field is cleared before listeners are told, so they receive a null
                // sender; the Process object is then disposed.
                process.Exited += (s, e) =>
                {
                    process = null;
                    processStateEvent?.Invoke(process, null);
                    ((Process)s).Dispose();
                };
                // The method contains no await, so this wait blocks the calling thread for up to
                // 5000 ms. A timeout returns false but leaves the process running.
                if (m_RtmpPhoneSourceIsBackEvent.WaitOne(5000) == false)
                {
                    return false;
                }

                return true;

            }
            catch { }

            // Reached only after an exception; it reports whether a process object is still held.
            return process != null;
        }
    }
}
