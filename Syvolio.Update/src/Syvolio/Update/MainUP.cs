/*
 * Checks a server for a newer app version and, when asked, starts a separate elevated update tool.
 * _reqUpdateInfo wraps a JSON request in an HttpProxyReq and sends it through MsgServer. Its reply
 * callback parses JSON that is nested twice into a ZENTERIX.GetMobileUpdateInfoRsp, updates the
 * cached _updateInfo, iUpdateType and sTargetVersion, and passes the reply to an action supplied
 * by the caller. ShowUpdate uses that action to open the update window through UpdateViewModel.
 * ExecUpdate uses the cached reply when there is one and otherwise requests one first; _update
 * then writes an UpdateArgs to Base64 and puts it on the tool's command line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using BelvaTra.Kit;
using BelvaTra.Log;
using BelvaTra.NetService.Net;
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Login;
using Syvolio.MsgMgr.Report;
using Syvolio.Update.ViewModel;
using Wup;
using Wup.Jce;

namespace Syvolio.Update
{
    /// <summary>
    /// Singleton whose state is written by the reply callback of _reqUpdateInfo and read by
    /// ShowUpdate and ExecUpdate; callers get no return value and no callback when a reply is
    /// missing or fails to parse.
    /// </summary>
    public class MainUP
    {
        /// <summary>
        /// Lazy&lt;T&gt; built with only a factory creates the instance once, even when the first
        /// accesses happen on several threads at once; the private constructor prevents any other
        /// instance.
        /// </summary>
        private static Lazy<MainUP> _lazy = new Lazy<MainUP>(() => { return new MainUP(); });

        public static MainUP Instance => _lazy.Value;

        private MainUP()
        {
            // Read only once, here, while each request reads m_sAppVersion again, so a later
            // change to m_sAppVersion reaches the server but not the version comparisons in
            // _showUpdate and ExecUpdate.
            _srcVersion = MsgServer.Instance.m_sAppVersion;

        }

        public string sTargetVersion { get; set; } = "0.0.0.0";

        ////   更新类型 0无需更新 1增量 2强制 3推荐
        public int iUpdateType { get; set; }
        /// <summary>
        /// Sent as the JSON language field; setLCID changes it, and only requests made after that
        /// change carry the new value.
        /// </summary>
        public string sLCID = "1033";
        /// <summary>
        /// Null until a reply goes through the non-forced branch of the callback; after that
        /// ExecUpdate uses it without asking the server again, and bExistUPInfo becomes true.
        /// </summary>
        private ZENTERIX.GetMobileUpdateInfoRsp _updateInfo;

        private string _srcVersion;
        /// <summary>
        /// Derived from operationCode and upgradeDesc, but the flag handed to callers is
        /// operationCode != 1, so the two can differ: operationCode 2 with an empty upgradeDesc
        /// sets this to false while callers receive true.
        /// </summary>
        private bool bHasNewVersion = false;

        public bool bExistUPInfo
        {
            get { return _updateInfo != null; }
        }

        /// <summary>
        /// 请求更新信息
        /// </summary>
        private void _reqUpdateInfo(Action<ZENTERIX.GetMobileUpdateInfoRsp, bool> act)
        {
            try
            {
                // versionCode is never assigned, so it is serialized as 0; System.Text.Json with
                // default options uses the property names exactly as declared for the JSON keys.
                UpdateInfoReq upData = new UpdateInfoReq()
                {
                    deviceType = 9,
                    terminalType = 2,
                    appVersion = MsgServer.Instance.m_sAppVersion,
                    channel = "official",
                    language = sLCID
                };

                HttpProxyReq req = new HttpProxyReq
                {
                    sProxyName = "upgrade",
                    sContent = JsonSerializer.Serialize(upData)
                };

                // The handler is attached below, before MsgServer.Req sends the packet, so it is
                // already in place whenever the reply is raised.
                var pack = new TafReq
                {
                    reqPack = req.MakeupPacket("nimoui", "httpProxy")
                };

                // Exceptions in this handler are caught and logged by its own catch, and act is
                // then not called.
                pack.OnCallRsp +=
                    (rspPack) =>
                    {
                        try
                        {
                            // A null reply ends the callback with no log entry and no call to act.
                            if (rspPack == null)
                            {
                                return;
                            }

                            var tOutRsp = rspPack.retPack.PacketToResp<HttpProxyRsp>();
                            if (tOutRsp == null)
                            {
                                Logging.Impl.Error("getAppUpdateInfo is Null");
                                return;
                            }

                            // An empty string is logged and dropped here, because
                            // JsonSerializer.Deserialize throws on empty input.
                            if (tOutRsp.sRsp.Length == 0)
                            {
                                Logging.Impl.Error("getAppUpdateInfo tOutRsp.sRsp is ''");
                                return;
                            }

                            // The reply is nested JSON: this outer object carries data.result, a
                            // string that is parsed a second time into UpdateInfoRsp. Property
                            // matching is case-sensitive by default, so the server's keys must
                            // match these property names exactly.
                            HttpRsp httpRsp = JsonSerializer.Deserialize<HttpRsp>(tOutRsp.sRsp);
                            if (httpRsp == null)
                            {
                                Logging.Impl.Error("getAppUpdateInfo tOutRsp.sRsp is null");
                                return;
                            }

                            // httpRsp.data is not checked. A null data or result throws here and
                            // is logged by the catch, and act never runs.
                            UpdateInfoRsp updateInfoRsp = JsonSerializer.Deserialize<UpdateInfoRsp>(httpRsp.data.result);
                            

                            // Every reply built here has iIsUpdate 1 and iTipType 0, so the checks
                            // callers make on it depend on sNewVersion; the JSON md5 goes into
                            // sFileMd5, and sMd5 and both link lists keep their defaults.
                            ZENTERIX.GetMobileUpdateInfoRsp rsp = new ZENTERIX.GetMobileUpdateInfoRsp();
                            rsp.iIsUpdate = 1;
                            rsp.iTipType = 0;
                            rsp.sAppUrl = updateInfoRsp.homePageUrl;
                            rsp.sFileMd5 = updateInfoRsp.md5;

                            int updateType = 0;
                            // With no description and an operationCode other than 1, the reply is
                            // forced to "no update". In that branch _updateInfo, iUpdateType and
                            // sTargetVersion are left as they were, and rsp.sNewVersion is the
                            // current version.
                            if (updateInfoRsp.upgradeDesc == null && updateInfoRsp.operationCode != 1)
                            {
                                updateInfoRsp.operationCode = 1; // 如果服务器没有返回更新说明，修改操作码为无需更新
                                updateInfoRsp.versionName = MsgServer.Instance.m_sAppVersion; // 当前版本
                                rsp.sNewVersion = updateInfoRsp.versionName;
                                bHasNewVersion = false;
                            }
                            else
                            {
                                // Worked cases: operationCode 5 with two description lines gives
                                // updateType 3 and bHasNewVersion true; operationCode 1 with
                                // descriptions gives updateType 0 and versionName reset to the
                                // current version; operationCode 2 with an empty list also ends at
                                // updateType 0.
                                updateType = updateInfoRsp.operationCode;
                                if (updateType == 5)
                                {
                                    updateType = 3;
                                }

                                if (updateInfoRsp.operationCode == 1 || updateInfoRsp.upgradeDesc == null ||
                                    updateInfoRsp.upgradeDesc.Count == 0)
                                {
                                    updateInfoRsp.versionName = MsgServer.Instance.m_sAppVersion; // 当前版本
                                    bHasNewVersion = false;
                                }
                                else
                                {
                                    bHasNewVersion = true;
                                }


                                // Each line is followed by Environment.NewLine, so ["a","b"] gives
                                // "a", newline, "b", newline. sInfo starts as "", so no null check
                                // is needed, and lines are added even when there is no new
                                // version.
                                if (updateInfoRsp.upgradeDesc != null)
                                {
                                    foreach (string desc in updateInfoRsp.upgradeDesc)
                                    {
                                        rsp.sInfo = rsp.sInfo + desc + Environment.NewLine;
                                    }
                                }

                                if (!bHasNewVersion)
                                {
                                    updateType = 0;
                                }

                                rsp.sNewVersion = updateInfoRsp.versionName;

                                // These three are assigned together, so after this branch the
                                // cache, the type and the target version all describe the same
                                // reply.
                                _updateInfo = rsp;
                                iUpdateType = updateType;
                                sTargetVersion = rsp.sNewVersion;
                            }

                            // True for any operationCode other than 1; the forced branch sets the
                            // code to 1, so it always passes false.
                            act?.Invoke(rsp, (updateInfoRsp.operationCode != 1));
                            
                            string msg = "GetMobileUpdateInfoRsp NewVersion=" +
                                         rsp.sNewVersion + ", sAppUrl=" + rsp.sAppUrl;
                            Logging.Impl.Info(msg);

                        }
                        catch (Exception ex)
                        {
                            Logging.Impl.Exception("getAppUpdateInfo failed: " + ex.Message);
                        }
                    };

                MsgServer.Instance.Req(pack);

                Logging.Impl.Info("Req UA:" + MsgServer.Instance.m_sExeUa + ",");
            }
            catch (Exception ex)
            {
            }
        }

        /// 切换多语言
        public void setLCID(string lcid)
        {
            // _updateInfo is not cleared, so ExecUpdate can still use a reply fetched in the
            // earlier language.
            sLCID = lcid;
        }



        /// <summary>
        /// 获取更新状态信息
        /// bShowNotNewVersion是否显示已经是最新版本提示
        /// </summary>
        public void ShowUpdate(bool bShowNotNewVersion)
        {
            // Sends a new request every time, even when _updateInfo is cached; the lambda's
            // bHasNewVersion is the operationCode != 1 flag and hides the field of the same name.
            _reqUpdateInfo((rsp, bHasNewVersion) =>
            {
                if (rsp != null)
                {
                    _showUpdate(rsp, bShowNotNewVersion, bHasNewVersion, this.iUpdateType);
                }
            });
        }

        private void _showUpdate(ZENTERIX.GetMobileUpdateInfoRsp rsp, bool bShowNotNewVersion, bool bHasNewVersion, int iUpdateType)
        {
            if (rsp == null)
            {
                return;
            }

            // If the server reports no update and the caller did not ask for the up-to-date
            // notice, nothing is shown.
            if (!bHasNewVersion && !bShowNotNewVersion)
            {
                return;
            }

            if (rsp.iIsUpdate == 0 || rsp.sNewVersion == _srcVersion ||
                rsp.sNewVersion.Length == 0)
            {
                if (bShowNotNewVersion)
                {
                    UpdateViewModel.Instance.ShowUpdateWindow(UpdateViewModel.UpdateStep.UPDATE_STEP_NOUPDATE, _srcVersion, "", iUpdateType);
                }
            }
            else
            {
                UpdateViewModel.Instance.ShowUpdateWindow(UpdateViewModel.UpdateStep.UPDATE_STEP_INIT, rsp.sNewVersion, rsp.sInfo, iUpdateType);
            }
        }

        /// <summary>
        /// 执行更新
        /// </summary>
        public void ExecUpdate()
        {
            // Without a cached reply the update starts from the request's callback; with one, no
            // request is sent.
            if (_updateInfo == null)
            {
                _reqUpdateInfo((rsp, bHasNewVersion) =>
                {
                    // sNewVersion is the current version in the forced no-update branch, so
                    // _update does not run.
                    if (rsp != null && rsp.sNewVersion != _srcVersion)
                    {
                        _update(rsp, iUpdateType);
                    }
                    else
                    {
                        // These two versions come from UpdateViewModel, not from this reply.
                        if (UpdateViewModel.Instance.CurrentVersion != UpdateViewModel.Instance.UpdateVersion)
                        {
                            List<Tuple<string, string>> list = new List<Tuple<string, string>>();
                            list.Add(new Tuple<string, string>("oldversion", UpdateViewModel.Instance.CurrentVersion));
                            list.Add(new Tuple<string, string>("newversion", UpdateViewModel.Instance.UpdateVersion));
                            list.Add(new Tuple<string, string>("result", "-1"));
                            ReportModule.Hillsee.HiiseeEventWithPropParam("usr/show/update", "升级完成结果", list);
                        }

                    }
                });
            }
            else
            {
                // A cached reply that carries the running version, as left by operationCode 1,
                // starts nothing and sends no report, unlike the uncached path.
                if (_updateInfo.sNewVersion != _srcVersion)
                {
                    _update(_updateInfo, iUpdateType);
                }
            }
        }

        private void _update(ZENTERIX.GetMobileUpdateInfoRsp rsp, int iUpdateType)
        {
            try
            {
                ZENTERIX.UpdateArgs args = new ZENTERIX.UpdateArgs();

                // GetOTP is called twice, once for the token value and once for its type.
                var uid = new ZENTERIX.UserId()
                {
                    sZenteRixUA = MsgServer.Instance.m_sExeUa,
                    lUid = LoginImpl.Instance.m_lUid,
                    sToken = LoginImpl.Instance.GetOTP().Value,
                    iTokenType = LoginImpl.Instance.GetOTP().Key
                };

                args.tId = uid;
                args.tUpdateInfoRsp = rsp;
                args.iTestMode = Config.Impl.IsInTestEnvironment() ? 1 : 0;
                args.iUpdateType = iUpdateType; //更新类型 0无需更新 1增量 2强制 3推荐

                // The tool is looked up directly in the application base directory, joined with a
                // backslash.
                String pluginPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.WorkingDirectory = pluginPath;
                startInfo.FileName = pluginPath + "\\Syvolio.UpdateTool.exe";
                if (!File.Exists(startInfo.FileName))
                {
                    Logging.Impl.Error(string.Format("Update file {0} not exists.",
                        startInfo.FileName));
                   
                    return;
                }

                // Verb "runas" takes effect only with UseShellExecute set to true, and asks
                // Windows to start the tool elevated, which can show a consent prompt.
                startInfo.UseShellExecute = true;
                startInfo.Verb = "runas";
                startInfo.CreateNoWindow = false;
                // Three space-separated arguments: the plugin name, the Base64 payload and the
                // running version. Base64 text contains no spaces, so the payload stays a single
                // argument.
                startInfo.Arguments = "Syvolio.UpdatePlugin.dll " +
                                      this._getUpdateInfoBase64(args) + " " +
                                      this._srcVersion;
                using Process proc = Process.Start(startInfo);
                // With shell execution, Process.Start can return null when no new process is
                // started; the using declaration disposes only the Process object, not the tool it
                // started.
                if (proc == null || proc.HasExited)
                {
                    Logging.Impl.Error(string.Format("create process file {0} failt.",
                        startInfo.FileName));
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception("start update tool failed: " + e.Message);
            }

        }

        /// <summary>
        /// Jce-serializes the arguments and Base64-encodes the bytes so they can go on a command
        /// line; returns "" if writing throws.
        /// </summary>
        private String _getUpdateInfoBase64(ZENTERIX.UpdateArgs ctx)
        {
            try
            {
                JceOutputStream os = new JceOutputStream();
                ctx.WriteTo(os);
                byte[] bytes = os.toByteArray();
                return Convert.ToBase64String(bytes);
            }
            catch (Exception ex)
            {
                
            }

            return "";
        }

        private class UpdateInfoReq
        {
            public int deviceType { get; set; }
            public int terminalType { get; set; }

            public int versionCode { get; set; }
            public string appVersion { get; set; }
            public string channel { get; set; }
            public string language { get; set; }
        }

        /// <summary>
        /// Shape of the JSON in data.result; the callback reads operationCode, homePageUrl, md5,
        /// upgradeDesc and versionName. versionCode is a string here, but an int in the request.
        /// </summary>
        private class UpdateInfoRsp
        {
            public int operationCode { get; set; }

            public string protocolUrl { get; set; }
            public string homePageUrl { get; set; }

            public List<string> upgradeDesc { get; set; }

            public string versionName { get; set; }
            public string versionCode { get; set; }
            public string marketPackageName { get; set; }
            public string remark { get; set; }

            public string curVersionName { get; set; }

            public string md5 { get; set; }
        }


        /// <summary>
        /// Outer envelope of the proxy reply; the callback reads only data.result from it.
        /// </summary>
        private class HttpRsp
        {
            public int code { get; set; }

            public string message { get; set; }

            public HttpContent data { get; set; }
        }

        private class HttpContent
        {
            public string result { get; set; }

            public int keyType { get; set; }
        }
    }
}
