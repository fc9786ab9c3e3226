/*
 * Runs the host side of the media process link. Start opens a uniquely named pipe, then launches
 * the process with the pipe name and settings on its command line. Messages from the process
 * arrive in OnMessage, which records the push address, key and stream state in MyLiveInfo and
 * tracks whether the SDK is ready. SendUserInfo and EnablePushStream send nothing until the SDK is
 * ready. When a push-address message arrives, user info is resent for the user SendUserInfo last
 * recorded, if that user is still logged in.
 */
using BelvaTra.Log;
using Syvolio.IPC;
using Syvolio.IPC.Taf.MediaSdk;
using Syvolio.IPC.WebView.Jce;
using Syvolio.Media;
using Syvolio.MsgMgr.Login;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.Json;

namespace Syvolio.MsgMgr.Info
{
    /// <summary>
    /// 媒体进程（Syvolio.Media）的主程序一侧：启动进程并服务它的 JSON 管道，登录后拿到房间时下发用户信息，
    /// 把它上报的推流地址和推流状态记在 MyLiveInfo 里。
    /// </summary>
    public class MediaHost
    {
        public static MediaHost Instance { get; } = new MediaHost();

        /// <summary>
        /// 与媒体进程约定的环境类型：正式环境 2，测试环境 1
        /// </summary>
        private const int ENV_OFFICIAL = 2;
        private const int ENV_TEST = 1;
        private const int APP_ID = 8000;

        private JsonPipeServer m_pipe;
        /// <summary>
        /// Set from each push-address message, so a later result other than 1 stops further sends.
        /// </summary>
        private bool m_bSdkReady;
        /// <summary>
        /// 房间已知的登录用户：就绪时只给他补发，不带上一位主播的房间
        /// </summary>
        private long m_lRoomUid;

        public void Start()
        {
            // The "N" format gives 32 hex digits without hyphens, so each launch gets its own pipe
            // name.
            string sPipeName = "SyvolioMedia_" + Guid.NewGuid().ToString("N");
            // The pipe is created before the process is launched, so it is already open when the
            // process starts.
            Serve(sPipeName);
            var args = new MediaProcessLaunchArgs
            {
                pipeName = sPipeName,
                hostProcessId = Environment.ProcessId,
                appId = APP_ID,
                envType = MsgServer.Instance.m_bDevEnv ? ENV_TEST : ENV_OFFICIAL,
                sUa = MsgServer.Instance.m_sExeUa
            };
            try
            {
                // A launch failure is only logged; the pipe stays open.
                Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Syvolio.Media.exe"), JceSerializer.ToString(args));
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"media process not started: {e.Message}");
            }
        }

        /// <summary>
        /// 创建管道等媒体进程连接
        /// </summary>
        public void Serve(string sPipeName)
        {
            m_pipe = new JsonPipeServer();
            // Bytes are read as UTF-8, and NUL characters are trimmed from both ends before
            // parsing.
            m_pipe.EventBusiness += (s, bytes) => OnMessage(Encoding.UTF8.GetString(bytes).Trim('\0'));
            m_pipe.CreatePipe(sPipeName);
        }

        public void Stop()
        {
            m_pipe?.ClosePipe();
        }

        private void OnMessage(string sJson)
        {
            try
            {
                var msg = JsonSerializer.Deserialize<PipeProtocal.Protocol_ProxyMsg>(sJson);
                // objData arrives as a JSON element; its text is parsed a second time into the
                // type that sUri names. Messages with other sUri values are ignored.
                string sData = msg.objData?.ToString() ?? "";
                if (msg.sUri == PipeProtocal.kProxy_PushUri)
                {
                    var uri = JsonSerializer.Deserialize<PipeProtocal.Prtl_ProxyPushUri>(sData);
                    MyLiveInfo.Instance.sPushUri = uri.sPushUri;
                    MyLiveInfo.Instance.sPushKey = uri.sPushKey;
                    m_bSdkReady = uri.iResult == 1;
                    // For example, SendUserInfo runs for user A before the SDK is ready, so it
                    // records A and sends nothing. When a ready push address arrives, info is sent
                    // only if A is still logged in; if B has logged in since, nothing goes out
                    // until SendUserInfo runs again.
                    if (LoginImpl.Instance.IsLogined() && m_lRoomUid == LoginImpl.Instance.m_lUid)
                    {
                        SendUserInfo();
                    }
                }
                else if (msg.sUri == PipeProtocal.kProxy_StateCallBack)
                {
                    MyLiveInfo.Instance.iStreamState = JsonSerializer.Deserialize<PipeProtocal.Pts_ProxySetCallBackData>(sData).iUri;
                }
                else if (msg.sUri == PipeProtocal.kProxy_SetUserInfo)
                {
                    Logging.Impl.Info("media user info set: " + sData);
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"media message failed: {e.Message}");
            }
        }

        /// <summary>
        /// 登录后或开播时拿到房间信息时由面板调用，带上本次登录主播自己的房间；媒体 SDK 就绪前不发送，就绪时再补发
        /// </summary>
        public void SendUserInfo()
        {
            // Recorded even when the SDK is not ready, so the resend on readiness knows whose info
            // to send.
            m_lRoomUid = LoginImpl.Instance.m_lUid;
            if (!m_bSdkReady)
            {
                return;
            }
            Send(PipeProtocal.kExe_SetUserInfo, new PipeProtocal.Ptil_ExeSetUserInfo
            {
                lUid = LoginImpl.Instance.m_lUid,
                lRoomId = MyLiveInfo.Instance.lRoomId,
                sToken = LoginImpl.Instance.GetOTP().Value ?? "",
                sAppParam = ""
            });
        }

        /// <summary>
        /// 开播、停播：设置直播上下文并打开或关闭本地中转的推流
        /// </summary>
        public void EnablePushStream(bool bEnable)
        {
            if (!m_bSdkReady)
            {
                return;
            }
            // The live context is sent before the enable flag.
            Send(PipeProtocal.kExe_SetLiveContext, new PipeProtocal.Ptil_ExeSetLiveContext { sContext = DataCenter.Instance.sLiveContext });
            Send(PipeProtocal.kExe_SetEnablePushStream, new PipeProtocal.Ptil_ExeEnablePushStream { bEnable = bEnable });
        }

        private void Send(string sUri, object data)
        {
            var msg = new PipeProtocal.Protocol_ProxyMsg { sUri = sUri, objData = data };
            m_pipe?.Send(Encoding.UTF8.GetBytes(JsonSerializer.Serialize(msg)));
        }
    }
}
