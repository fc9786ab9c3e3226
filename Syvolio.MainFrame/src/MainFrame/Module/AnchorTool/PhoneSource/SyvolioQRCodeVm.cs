/*
 * Singleton view model for the phone screen projection QR flow. ShowQRWindow first asks ObsManager
 * for an RTSP phone source and shows its QR window. If that returns nothing, it starts the local
 * RTMP server through SourceServerProcessMgr and shows the RTMP address instead. Connection
 * changes arrive as iConnectError: a non-zero value closes the QR window, and 0 runs ShowQRWindow
 * again. Setting sContext also derives ip from the address. On application exit the server process
 * is shut down through unInit.
 */
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using System;
using System.Threading.Tasks;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using Syvolio.MsgMgr;
using Syvolio.MsgBox;
using BelvaTra.UILibrary.Helper;
using Syvolio.MsgBox.Option;
using Syvolio.MsgMgr.Report;
using System.Windows;
using System.Net.Sockets;
using Syvolio.MsgMgr.Info;

namespace Syvolio.MainFrame.Module.AnchorTool.PhoneSource
{
    public class SyvolioQRCodeVm : ViewModelBase
    {
        private static readonly Lazy<SyvolioQRCodeVm> lazy = new Lazy<SyvolioQRCodeVm>(() => { return new SyvolioQRCodeVm(); });
        public static SyvolioQRCodeVm Instance => lazy.Value;

        private string _sContext = "";
        public string sContext
        {
            get { return _sContext; }
            set
            {
                Set("sContext", ref _sContext, value);
                if (value.Length > 0)
                {
                    string s = value;
                    int index = s.LastIndexOf(@":\\");
                    if (index == -1)
                    {
                        index = s.LastIndexOf("://");
                    }
                    if (index != -1)
                    {
                        // Both separators are three characters long, so index + 3 lands on the
                        // first host character.
                        s = s.Substring(index + 3);
                    }
                    index = s.IndexOf(":");
                    s = s.Substring(0, index);
                    ip = s;
                }
            }
        }

        //QR宽度
        private int _iQRBackLayoutSize = 182;
        public int iQRBackLayoutSize
        {
            get { return _iQRBackLayoutSize; }
            set { Set("iQRBackLayoutSize", ref _iQRBackLayoutSize, value); }
        }


        //连接状态
        private int _iConnectError = -1;
        public int iConnectError
        {
            get { return _iConnectError; }
            set
            {
                // 182 for any non-zero state (connected, or the initial -1) and 180 for 0.
                iQRBackLayoutSize = value != 0 ? 182 : 180;
                Set("iConnectError", ref _iConnectError, value);
                MyLiveInfo.Instance.iPhoneSourceConnect = iConnectError;
                // This runs on every assignment, even an unchanged one; for example, setting 0
                // twice starts ShowQRWindow twice.
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    if(value != 0)
                    {
                        SyvolioQRCodeWnd.CloseWnd();
                        Application.Current.MainWindow.ShowActivated = true;
                        ReportModule.Hillsee.HiiseeEvent("usr/projection/stream", "投屏成功连接上来");
                    }
                    else
                    {
                        ShowQRWindow();
                    }

                });
            }
        }

        //服务进程状态
        private bool _bServerProcessIsOk = true;
        public bool bServerProcessIsOk
        {
            get { return _bServerProcessIsOk; }
            set { Set("bServerProcessIsOk", ref _bServerProcessIsOk, value); }
        }

        private string _ip = "";
        public string ip
        {
            get { return _ip; }
            set { Set("ip", ref _ip, value); }
        }
        public string sRtmpUrl { get; set; } = "";
        public string sRtmpKey { get; set; } = "";

        public bool bServiceIsOk = false;

        public SyvolioQRCodeVm()
        {
            // Ties the server process's lifetime to the application: on exit, the process is
            // killed if it is still running.
            MsgServer.Instance.EventAppExit += (s, e) =>
            {
                try
                {
                    unInit();
                }
                catch { }
            };
        }
        public void ShowQRWindow()
        {
            // Runs on a pool thread. Nothing awaits this task, and failures end in the catch,
            // which logs them.
            Task.Factory.StartNew(async () =>
            {
                try
                {
                    // A non-empty result means the RTSP source was created, and the QR window
                    // shows that address.
                    sContext = ObsManager.Instance.AddRtspPhoneSource();
                    if (sContext.Length > 0)
                    {
                        SyvolioQRCodeWnd.ShowWnd(sContext, false);
                        ReportModule.Hillsee.HiiseeEvent("usr/click/projection/stream/obs_create_success", "创建投屏成功");
                    }
                    else
                    {
                        // The fallback is the local RTMP server: it is there once it has sent its
                        // address (sRtmpUrl, sRtmpKey).
                        int result = await SourceServerProcessMgr.Instance.StartProcess() ? 1 : 0;
                        // This event is reported whenever the RTSP attempt returns empty, whether
                        // or not the RTMP fallback then succeeds.
                        ReportModule.Hillsee.HiiseeEvent("usr/click/projection/stream/obs_create_failed", "创建投屏失败或是超时");
                        if (result == 0)
                        {
                            MsgBox.Impl.Show(new MessageBoxOption
                            {
                                MsgText = Tools.getLanguange("Create_Rtsp_PhoneSource_Failed", "Create phone source failed,please try again!"),
                                IconVisible = true,
                                CancelVisible = false,
                                IconType = BoxIconType.Warning
                            });
                        }
                        else
                        {
                            // When StartProcess returned after the address message, sContext holds
                            // the URL plus key that doWndProc built.
                            SyvolioQRCodeWnd.ShowWnd(sContext, true);
                            // Registers the local RTMP address and key with ObsManager as the
                            // phone source.
                            ObsManager.Instance.AddPhoneSource(sRtmpUrl, sRtmpKey);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logging.Impl.Exception($"Exception: {e}");
                }
            });
            
        }
        /// <summary>
        /// From now on the phone sources' connect and address messages reach this view model.
        /// </summary>
        public void init()
        {
            try
            {
                SourceServerProcessMgr.Instance.init();
            }
            catch
            { }
        }

        public void unInit()
        {
            try
            {
                SourceServerProcessMgr.Instance.unInit();
            }
            catch
            { }
        }

    }
}
