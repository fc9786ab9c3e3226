/*
 * Links the host exe and the media SDK proxy. InitAsync queues pipe setup on one single-thread
 * scheduler and SDK setup on another, so every pipe connect and send runs on one thread and every
 * SDK call runs on a second. Incoming JSON messages are dispatched by sUri to SDK calls. Replies
 * and SDK callbacks are wrapped in Protocol_ProxyMsg and sent through PostPipeMessage, which drops
 * them while the pipe is down. The push address is delivered by whichever of the pipe connect and
 * the SDK push-URL callback happens second. A pipe error or an unreadable message ends the process
 * through App.
 */
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Text.Json;
using BelvaTra.Log;
using Base;
using Syvolio.IPC;
using Syvolio.IPC.Taf.MediaSdk;

namespace Syvolio.Media
{
    public class MediaWrapper
    {
        /// <summary>
        /// Lazy with its default mode creates the single instance thread-safely on first access to
        /// Instance.
        /// </summary>
        private static readonly Lazy<MediaWrapper> lazy = new Lazy<MediaWrapper>(() => new MediaWrapper());

        public static MediaWrapper Instance { get { return lazy.Value; } }

        /// <summary>
        /// Returns at once; a new thread queues the pipe task and then the SDK task. Because the
        /// two go to different schedulers, they can run at the same time.
        /// </summary>
        public void InitAsync(MediaProcessLaunchArgs args)
        {
            Logging.Impl.Info("Enter");
            Logging.Impl.Info("launchArgs=" + args.ToString());

            Thread th = new Thread(() =>
            {
                try
                {
                    InitPipeAsync(args.pipeName);
                    InitProxyAsync(args);
                }
                catch(Exception)
                {

                }
            });
            th.Start();

            return;
        }

        #region PROPERTY

        JsonPipeClient m_pipeClient;
        RtmpServerProxy m_rtmpServerProxy;

        /// <summary>
        /// Each scheduler owns one thread, so pipe I/O and SDK calls are each serialized in queue
        /// order.
        /// </summary>
        ProxyTaskScheduler m_pipeProxyTask = new ProxyTaskScheduler(1, ThreadPriority.Normal);
        ProxyTaskScheduler m_baseProxyTask = new ProxyTaskScheduler(1, ThreadPriority.Normal);

        /// <summary>
        /// Set to true only in the connected handler and never reset; a pipe error ends the process
        /// instead.
        /// </summary>
        bool m_bPipeConnected = false;

        /// <summary>
        /// Set once the push address message has been queued; StreamState forwards callbacks only
        /// after that.
        /// </summary>
        bool m_bInitPushUri = false;
        /// <summary>
        /// Set by every PostPushUri, so one made before the pipe was up is sent when it connects.
        /// </summary>
        bool m_bHasPushUri = false;
        /// <summary>
        /// Last push address and key from the SDK callback, kept so the connected handler can
        /// resend them. An empty url means result 0.
        /// </summary>
        string m_sLocalServerUrl = "";
        string m_sLocalServerKey = "";
        readonly object m_pushUriLock = new object();

        /// <summary>
        /// 推流地址锁 
        /// ManualResetEvent(false) :线程调用WaitOne()挂起 等待被其它线程调用Set()激活
        /// ManualResetEvent(true) :线程调用WaitOne()时不挂起 马上返回  
        /// true:信号状态 里面的线程 不被挂起 
        /// </summary>
        private ManualResetEvent m_pipeConnectedEvent = new ManualResetEvent(false);

        #endregion

        #region PIPE MODULE

        private void InitPipeAsync(string pipeName)
        {
            // Runs on the pipe scheduler thread, so connecting and all later sends share one
            // thread.
            Task.Factory.StartNew(() => 
            {
                try
                {
                    m_pipeClient = new JsonPipeClient();
                    // All handlers are attached before Connect, so the connected event cannot be
                    // missed.
                    m_pipeClient.EventConnected += (s, e) =>
                    {
                        Logging.Impl.Info("Pipe connected.");
                        try
                        {
                            m_bPipeConnected = true;
                            // Releases the SDK push-URL callback if it is blocked in its 5 second
                            // wait.
                            m_pipeConnectedEvent.Set();
                            // A push address (or an init failure) reported while the pipe was
                            // down is sent now.
                            lock (m_pushUriLock)
                            {
                                if (m_bHasPushUri)
                                {
                                    // PostPushUri takes m_pushUriLock again; Monitor locks are
                                    // reentrant, so this does not deadlock. After an SDK init
                                    // failure the saved url is empty, so the resend carries result
                                    // 0.
                                    PostPushUri(m_sLocalServerUrl, m_sLocalServerKey, m_sLocalServerUrl.Length > 0 ? 1 : 0);
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    };

                    m_pipeClient.EventError += (s, e) =>
                    {
                        try
                        {
                            Logging.Impl.Info("Pipe disconnect.");
                            // Any pipe error ends the whole process.
                            ExitApp();
                        }
                        catch (Exception)
                        {

                        }
                    };

                    m_pipeClient.EventBusiness += (s, bytes) =>
                    {
                        try
                        {
                            // Decoded with Encoding.Default to match PostPipeMessage, then NUL
                            // characters are trimmed from both ends before parsing.
                            string jsonData = System.Text.Encoding.Default.GetString(bytes);
                            jsonData = jsonData.Trim('\0');
                            // Invalid JSON throws, and a literal null makes msg.sUri throw; both
                            // reach the outer catch, which ends the process.
                            PipeProtocal.Protocol_ProxyMsg msg = System.Text.Json.JsonSerializer.Deserialize<PipeProtocal.Protocol_ProxyMsg>(jsonData);
                            // An sUri that matches none of the names below is ignored without a
                            // reply.
                            if (msg.sUri == PipeProtocal.kExe_SetUserInfo)
                            {
                                Task.Factory.StartNew(() => 
                                {
                                    try
                                    {
                                        // objData was read as an untyped object, so it holds a
                                        // JsonElement whose ToString gives its raw JSON, which is
                                        // parsed again into the concrete type.
                                        PipeProtocal.Ptil_ExeSetUserInfo userInfo = System.Text.Json.JsonSerializer.Deserialize<PipeProtocal.Ptil_ExeSetUserInfo>(msg.objData.ToString());

                                        Logging.Impl.Info(string.Format("Exe_SetUserInfo event:lUid={0},lRoomId={1},sAppParam={2}", userInfo.lUid, userInfo.lRoomId, userInfo.sAppParam));

                                        // The two ids are joined as decimal text with no
                                        // separator, for example uid 12 and room 345 give "12345".
                                        string sUniqueKey = userInfo.lUid.ToString() + userInfo.lRoomId.ToString();
                                        bool bResult = m_rtmpServerProxy.StartUserInfo(userInfo.lUid, userInfo.lRoomId, sUniqueKey, userInfo.sToken, userInfo.sAppParam);
                                        if (!bResult)
                                        {
                                            Logging.Impl.Error(string.Format("Exe_SetUserInfo event:lUid={0},lRoomId={1},sAppParam={2} ===> return false", userInfo.lUid, userInfo.lRoomId, userInfo.sAppParam));
                                        }

                                        //返回结果
                                        PostSetUserInfoResult(bResult);
                                    }
                                    catch (Exception)
                                    {
                                        // Any failure, including a parse error or a proxy not yet
                                        // created, is answered with false so the exe always gets a
                                        // reply.
                                        PostSetUserInfoResult(false);
                                    }
                                }, CancellationToken.None, TaskCreationOptions.None, m_baseProxyTask);
                            }

                            else if (msg.sUri == PipeProtocal.kExe_SetLiveContext)
                            {
                                Task.Factory.StartNew(() => 
                                {
                                    try
                                    {
                                        PipeProtocal.Ptil_ExeSetLiveContext setLiveContext = System.Text.Json.JsonSerializer.Deserialize<PipeProtocal.Ptil_ExeSetLiveContext>(msg.objData.ToString());

                                        Logging.Impl.Info("Exe_SetLiveContext event:Context=" + setLiveContext.sContext);

                                        // No reply is sent for this message.
                                        m_rtmpServerProxy.SetLivingContext(setLiveContext.sContext);
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }, CancellationToken.None, TaskCreationOptions.None, m_baseProxyTask);                       
                            }

                            else if (msg.sUri == PipeProtocal.kExe_SetEnablePushStream)
                            {
                                try
                                {
                                    Task.Factory.StartNew(() =>
                                    {
                                        try
                                        {
                                            PipeProtocal.Ptil_ExeEnablePushStream enablePushStream = System.Text.Json.JsonSerializer.Deserialize<PipeProtocal.Ptil_ExeEnablePushStream>(msg.objData.ToString());

                                            Logging.Impl.Info(string.Format("Exe_SetEnablePushStream event:bEnable={0}", enablePushStream.bEnable));

                                            m_rtmpServerProxy.EnablePushStream(enablePushStream.bEnable);
                                        }
                                        catch (Exception)
                                        {

                                        }
                                    }, CancellationToken.None, TaskCreationOptions.None, m_baseProxyTask);

                                }
                                catch (Exception)
                                {

                                }
                            }
                            else if (msg.sUri == PipeProtocal.kExe_GetEnablePushStream)
                            {
                                // Queued on the SDK thread like the setters, so the value read
                                // reflects every earlier set request from the pipe.
                                Task.Factory.StartNew(() =>
                                {
                                    try
                                    {
                                        //回发为解析出来的值
                                        bool bEnable = m_rtmpServerProxy.GetPushEnable();
                                        // The reply reuses the request name
                                        // kExe_GetEnablePushStream with a Ptil_ExeEnablePushStream
                                        // payload.
                                        PostEnablePushStream(bEnable);
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }, CancellationToken.None, TaskCreationOptions.None, m_baseProxyTask);
                            }
                        }
                        catch (Exception)
                        {
                            //解析不了Exe传过来的数据，当Exe异常处理
                            try
                            {
                                // The SDK is shut down on a best-effort basis before the process
                                // is killed.
                                m_rtmpServerProxy.Uninit();
                            }
                            catch (Exception)
                            {

                            }
                            ExitApp();
                        }
                    };

                    // If Connect throws, the exception is swallowed and the connected event never
                    // fires, so nothing is ever sent to the exe.
                    m_pipeClient.Connect(pipeName);
                }
                catch (Exception)
                {

                }
            }, CancellationToken.None, TaskCreationOptions.None, m_pipeProxyTask);
        }

        /// <summary>
        /// The WPF App is named only here, so the pipe handlers above compile and run without WPF
        /// loaded until the process really exits.
        /// </summary>
        private static void ExitApp()
        {
            App.Ins.ExitApp();
        }

        #endregion

        #region PROXY MODULE

        private void InitProxyAsync(MediaProcessLaunchArgs args)
        { 
            Task.Factory.StartNew(() => 
            {
                try
                {
                    // Created on the SDK scheduler thread, and every later SDK call is queued
                    // there too.
                    m_rtmpServerProxy = new RtmpServerProxy();

                    m_rtmpServerProxy.OnRtmpPushUrlEvent += (url, key) => 
                    {
                        try
                        {
                            // Blocks the callback for at most 5 seconds waiting for the pipe. The
                            // result is only logged, because the values are saved either way and a
                            // later connect resends them.
                            bool bPipeConnected = m_pipeConnectedEvent.WaitOne(5000);

                            //保存数据
                            m_sLocalServerUrl = url;
                            m_sLocalServerKey = key;

                            Logging.Impl.Info(string.Format("waitPipeConnected={0},url={1},key={2}", bPipeConnected, url, key));

                            //发送数据
                            PostPushUri(url, key, url.Length > 0 ? 1 : 0);
                        }
                        catch(Exception)
                        {

                        }
                    };

                    // Using to start stream
                    m_rtmpServerProxy.OnPublishEvent += (app, playPath) => 
                    {
                        //nothing
                        
                    };

                    // Using to stop stream
                    m_rtmpServerProxy.OnUnPushlihEvent += () => 
                    {
                        //nothing
                    };

                    // SDK stream state callbacks go to StreamState, which forwards them to the
                    // exe.
                    m_rtmpServerProxy.OnDelegateStreamState += StreamState;

                    // Logs go into a per-day folder, for example SyvolioPC\Log\2_digit_date_style
                    // yyyy_MM_dd\MediaSdk under the roaming application data folder.
                    string sLogPath = string.Format(@"SyvolioPC\Log\" + DateTime.Now.ToString("yyyy_MM_dd") + @"\MediaSdk");
                    string sLocalAppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), sLogPath);

                    bool bInitResult = m_rtmpServerProxy.Init(args.appId, args.envType, args.sUa, sLocalAppData, sLocalAppData);
                    if (bInitResult)
                    {
                        Logging.Impl.Info(string.Format("SDK init result \"{0}\"", bInitResult));
                        // After a successful init, pushing stays off until the exe enables it with
                        // Exe_SetEnablePushStream.
                        m_rtmpServerProxy.EnablePushStream(false);
                    }
                    else
                    {
                        Logging.Impl.Error(string.Format("SDK init result \"{0}\"", bInitResult));
                        // A failed init is reported as an empty address with result 0. If the pipe
                        // is not up yet, this still marks a pending push address, so the report
                        // goes out on connect.
                        PostPushUri("", "", 0);
                    }
                }
                catch (Exception e)
                {
                    Logging.Impl.Exception("SDK init exception : " + e.Message);
                    // An exception during SDK setup is reported the same way as a failed init.
                    PostPushUri("", "", 0);
                }

                return false;
            }, CancellationToken.None, TaskCreationOptions.None, m_baseProxyTask);    
        }

        #endregion

        #region POST TO EXE

        /// <summary>
        /// 信令回调
        /// </summary>
        /// <param name="iUri"></param>
        /// <param name="hex"></param>
        private void StreamState(UInt32 iUri, string hex)
        {
            // Callbacks are dropped until the push address has been queued, so the exe receives
            // the push address message before any state callback.
            if (!m_bPipeConnected || !m_bInitPushUri)
            {
                return;
            }

            PipeProtocal.Pts_ProxySetCallBackData data = new PipeProtocal.Pts_ProxySetCallBackData();
            // An unchecked cast: values above int.MaxValue wrap to negative, for example
            // 0x80000001 becomes -2147483647.
            data.iUri = (int)iUri;
            data.sHex = hex;

            PipeProtocal.Protocol_ProxyMsg msg = new PipeProtocal.Protocol_ProxyMsg();
            msg.sUri = PipeProtocal.kProxy_StateCallBack;
            msg.objData = data;

            JsonSerializerOptions option = new JsonSerializerOptions();
            // Because objData is typed object, System.Text.Json serializes it by its runtime type,
            // so the payload's own properties appear in the JSON.
            string jsonStr = JsonSerializer.Serialize(msg, option);
            PostPipeMessage(jsonStr);
        }

        /// <summary>
        /// 发送管道消息
        /// </summary>
        /// <param name="sMsg">JSON消息</param>
        private void PostPipeMessage(string sMsg)
        {
            try
            {
                // Messages posted while the pipe is down are dropped, not queued.
                if (!m_bPipeConnected)
                {
                    return;
                }

                // Queued on the pipe scheduler, so sends go out one at a time in the order they
                // were posted.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        byte[] strdata = System.Text.Encoding.Default.GetBytes(sMsg);
                        if (m_pipeClient != null)
                        {
                            m_pipeClient.Send(strdata);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }, CancellationToken.None, TaskCreationOptions.None, m_pipeProxyTask);
            }
            catch (Exception)
            {

            }
        }

        private void PostEnablePushStream(bool bEnable)
        {
            // Drops the reply if the pipe is down; the same check runs again in PostPipeMessage.
            if (!m_bPipeConnected)
            {
                return;
            }

            PipeProtocal.Ptil_ExeEnablePushStream data = new PipeProtocal.Ptil_ExeEnablePushStream();
            data.bEnable = bEnable;

            PipeProtocal.Protocol_ProxyMsg msg = new PipeProtocal.Protocol_ProxyMsg();
            msg.sUri = PipeProtocal.kExe_GetEnablePushStream;
            msg.objData = data;

            JsonSerializerOptions option = new JsonSerializerOptions();
            string jsonStr = JsonSerializer.Serialize(msg, option);
            PostPipeMessage(jsonStr);
        }

        /// <summary>
        /// 发送管道通知推流地址和Key
        /// </summary>
        /// <param name="url">推流地址</param>
        /// <param name="key">唯一Key</param>
        private void PostPushUri(string url,string key,int iResult)
        {
            Logging.Impl.Info("Enter");

            // The flags are read and set under one lock shared with the connected handler, so
            // exactly one of the two paths sends the address. For example, if SDK init fails
            // before the pipe is up, this call only marks it pending, and the connected handler
            // later calls back here and sends result 0.
            lock (m_pushUriLock)
            {
                // The push address is sent at most once per process; later calls are ignored. One
                // made before the pipe is up is sent when it connects.
                m_bHasPushUri = true;
                if (!m_bPipeConnected || m_bInitPushUri)
                {
                    return;
                }

                m_bInitPushUri = true;
            }

            // The message is built outside the lock because only the flags need guarding.
            PipeProtocal.Prtl_ProxyPushUri data = new PipeProtocal.Prtl_ProxyPushUri();
            data.sPushKey = key;
            data.sPushUri = url;
            data.iResult = iResult;

            PipeProtocal.Protocol_ProxyMsg msg = new PipeProtocal.Protocol_ProxyMsg();
            msg.sUri = PipeProtocal.kProxy_PushUri;
            msg.objData = data;

            JsonSerializerOptions option = new JsonSerializerOptions();
            string jsonStr = JsonSerializer.Serialize(msg, option);
            PostPipeMessage(jsonStr);
        }

        private void PostSetUserInfoResult(bool bResult)
        {
            // Drops the result if the pipe is down; the exe then gets no reply to its request.
            if (!m_bPipeConnected)
            {
                return;
            }

            PipeProtocal.Prtl_ProxyUserInfoBack data = new PipeProtocal.Prtl_ProxyUserInfoBack();
            data.bResult = bResult;

            PipeProtocal.Protocol_ProxyMsg msg = new PipeProtocal.Protocol_ProxyMsg();
            msg.sUri = PipeProtocal.kProxy_SetUserInfo;
            msg.objData = data;

            JsonSerializerOptions option = new JsonSerializerOptions();
            string jsonStr = JsonSerializer.Serialize(msg, option);
            PostPipeMessage(jsonStr);
        }

        #endregion
    }
}
