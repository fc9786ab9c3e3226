/*
 * Process-wide login controller between the app and LoginProxyService. LoginInitAsync initialises
 * the proxy, subscribes to its success, failure, logout and anonymous callbacks, and starts a
 * one-second timer. The timer's single tick tries a credit login with the account saved in
 * LoginVM, and shows the login window when that is not possible. The proxy callbacks update
 * m_lUid, close the login window and re-raise the results as the EventLoginSuccess, EventFailed
 * and EventLogout events that LoginVM listens to. IsLogined, ShowLoginWnd and CheckAndShow all
 * decide from m_lUid.
 */
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.LoginProxy;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Report;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Syvolio.MsgMgr.Login
{
    public class LoginImpl
    {
        private static LoginImpl _impl = new LoginImpl();
        /// <summary>
        /// One shared instance, created together with the class; LoginVM and the views reach it
        /// through Instance.
        /// </summary>
        public static LoginImpl Instance => _impl;

        /// <summary>
        /// Set from the success callback and cleared by the logout callback; zero means not logged
        /// in.
        /// </summary>
        public long m_lUid { get; set; }

        public long m_lAnonymous { get; set; }

        private bool m_bIsDev;
        private bool m_bAutoLogin;

        /// <summary>
        /// Allows at most one login window at a time: ShowLoginWnd creates one only while this is
        /// null, and the Closed handler sets it back to null.
        /// </summary>
        private LoginWnd m_loginWnd;

        public event EventHandler<KeyValuePair<string, long>> EventLoginSuccess;

        public event EventHandler<long> EventLogout;

        public event EventHandler<string> EventFailed;

        private const string _registerUrl = "https://www.streamsite.example/?_pop=2";
        private const string _registerUrlTest = "https://www-test.streamsite.example/?_pop=2";
        private const string _forgetPwdUrl = "https://www.streamsite.example/?_pop=1";
        private const string _forgetPwdUrlTest = "https://www-test.streamsite.example/?_pop=1";

        /// <summary>
        /// Limits the auto-login attempt to one per process, even if the timer is started again.
        /// </summary>
        private bool _tryAutoLogined = false;
        private System.Timers.Timer _autoLoginTimer;

        public LoginImpl()
        {
            // Used as a one-shot delay: the tick handler stops the timer first, so it fires once
            // per Start.
            _autoLoginTimer = new System.Timers.Timer();
            _autoLoginTimer.Interval = 1000;
            _autoLoginTimer.Elapsed += AutoLoginTimer_Tick;
        }

        private void AutoLoginTimer_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread, so the window is opened through the UI
            // dispatcher. A false result opens the non-modal login window; that happens when an
            // attempt was already made, no account is saved, auto-login is off, or the request
            // threw.
            _autoLoginTimer.Stop();

            Task.Factory.StartNew(async () =>
            {
                if(false == await TryAutoLogin())
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        this.ShowLoginWnd(Application.Current.MainWindow, false);
                    });
                }
            });
        }

        private async Task<bool> TryAutoLogin()
        {
            try
            {
                // The flag is set before any other check, so a skipped or failed attempt still
                // uses up the single try.
                if (_tryAutoLogined) { return false; }
                _tryAutoLogined = true;

                // A saved uid of zero means no account was stored; AutoLogin is off after a logout.
                if (LoginVM.Instance.loginConfig.AutoLoginUid == 0 || !LoginVM.Instance.loginConfig.AutoLogin) { return false; }

                // Reaching the return means the request did not throw; whether the login succeeded
                // is reported through the proxy callbacks.
                await LoginProxyService.Instance.SendCreditLoginReq(LoginVM.Instance.loginConfig.AutoLoginUid, LoginVM.Instance.loginConfig.LoginType);
                ReportModule.Hillsee.HiiseeEventWithPropParam("user/click/login", "用户点击登陆", new List<Tuple<string, string>>() { new Tuple<string, string>("type", "auto") });
                return true;
            }
            catch (System.Exception x)
            {
                Logging.Impl.Exception($"Exception: {x}");
            }
            return false;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it. The timer starts only after InitAsync
        /// has finished and the callbacks are attached. If InitAsync throws, no callbacks are
        /// attached, no auto-login runs and the exception is only logged.
        /// </summary>
        public async void LoginInitAsync()
        {
            try
            {
                string sVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                string sAppid = "YOUR_APP_ID";
                string sAppKey = "YOUR_APP_KEY";
                await LoginProxyService.Instance.InitAsync(sVersion, sAppid, sAppKey, false, MsgMgr.MsgServer.Instance.m_bDevEnv);

                LoginProxyService.Instance.OnCallSuccess += OnCallSuccess;
                LoginProxyService.Instance.OnCallFailed += OnCallFailed;
                LoginProxyService.Instance.OnCallLogout += OnCallLogout;
                LoginProxyService.Instance.OnCallAnonymous += OnCallAnonymous;

                // Stopping first means a running timer starts its full one-second delay over
                // again.
                if (_autoLoginTimer.Enabled) { _autoLoginTimer.Stop(); }
                _autoLoginTimer.Start();
            }
            catch (System.Exception x)
            {
                Logging.Impl.Exception($"Exception: {x}");
            }
        }

        public bool IsLogined()
        {
            return m_lUid != 0;
        }

        /// <summary>
        /// Does nothing when already logged in or when a login window is already open. The work is
        /// queued on the UI dispatcher, so this can be called from any thread and returns before
        /// the window appears.
        /// </summary>
        public void ShowLoginWnd(Window parent, bool bIsMode = true)
        {
            if (false == this.IsLogined())
            {
                Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    try
                    {
                        if (this.m_loginWnd == null)
                        {
                            this.m_loginWnd = new LoginWnd();
                            this.m_loginWnd.Owner = parent;
                            this.m_loginWnd.Closed += this.LoginWnd_Closed;

                            LoginProxyService.Instance.SetLoginWndData(this.m_loginWnd, "Notice");
                            if (bIsMode)
                            {
                                // ShowDialog blocks this dispatcher callback until the window
                                // closes, so in modal mode the report below is sent only after
                                // closing.
                                this.m_loginWnd.ShowDialog();
                            }
                            else
                            {
                                this.m_loginWnd.Show();
                            }

                            ReportModule.Hillsee.HiiseeEventWithPropParam("user/click/login", "用户点击登陆", new List<Tuple<string, string>>() { new Tuple<string, string>("type", "show") });
                        }
                    }
                    catch (Exception x)
                    {
                        Logging.Impl.Exception($"Exception: {x}");
                    }
                });
            } 
        }

        /// <summary>
        /// m_lUid is read here only for the log line; it is cleared by OnCallLogout when the proxy
        /// reports the logout, not by this method.
        /// </summary>
        public void Logout()
        {
            try
            {
                long uid = m_lUid;
                LoginProxyService.Instance.Logout();
                Logging.Impl.Info($"{uid} login out");
                ReportModule.Hillsee.HiiseeEventWithPropParam("user/click/login", "用户点击登陆", new List<Tuple<string, string>>() { new Tuple<string, string>("type", "loginout") });
            }
            catch (System.Exception x)
            {
                Logging.Impl.Exception($"Exception: {x}");
            }
        }

        /// <summary>
        /// Returns the proxy's code and text as a pair; if the proxy throws, the default pair (0,
        /// null) is returned.
        /// </summary>
        public KeyValuePair<int, string> GetOTP()
        {
            KeyValuePair<int, string> kvp = new KeyValuePair<int, string>();
            try
            {
                int iCode = 0;
                string strText = "";
                LoginProxyService.Instance.GetOTP(ref iCode, ref strText);
                kvp = new KeyValuePair<int, string>(iCode, strText);
            }
            catch (System.Exception x)
            {
                Logging.Impl.Exception($"Exception: {x}");
            }
            return kvp;
        }

        private void LoginWnd_Closed(object sender, EventArgs e)
        {
            try
            {
                this.m_loginWnd = null;
            }
            catch (Exception x)
            {
                Logging.Impl.Exception($"Exception: {x}");
            }
        }

        /// <summary>
        /// Returns the login state from before the call, and when not logged in also opens the
        /// non-modal login window; a true result means nothing was shown.
        /// </summary>
        public bool CheckAndShow(Window parent)
        {
            bool bIsLogined = this.IsLogined();
            try
            {
                this.ShowLoginWnd(parent, false);
            }
            catch (Exception x)
            {
                Logging.Impl.Exception($"Exception: {x}");
            }
            return bIsLogined;
        }

        private void LoadConfig()
        {
            try
            {
                m_bIsDev = false;
                m_bAutoLogin = false;
            }
            catch
            {
            }
        }

        private void OnCallAnonymous(long uid)
        {
            try
            {
                // Records the anonymous uid reported by the proxy; IsLogined does not look at it.
                m_lAnonymous = uid;
            }
            catch
            {
            }
        }

        private void OnCallFailed(string sLoginType, string sDesc, int iCode)
        {
            try
            {
                // The description goes to EventFailed, which LoginVM shows as failDesc.
                EventFailed?.Invoke(this, sDesc);
                ReportModule.Hillsee.HiiseeEventWithPropParam("usr/login/failt", "login failed", new List<Tuple<string, string>>() { new Tuple<string, string>("code", iCode.ToString()), new Tuple<string, string>("desc", sDesc) });
                Logging.Impl.Error(string.Format("login failed"));
            }
            catch
            {
            }
        }

        private void OnCallSuccess(string sType, string sUid)
        {
            try
            {
                // A uid that does not parse is stored as 0, which IsLogined treats as not logged
                // in.
                long uid = 0;
                long.TryParse(sUid, out uid);
                m_lUid = uid;

                // Closing is queued on the UI thread while the event below is raised at once on
                // the callback's thread, so handlers may run before the window has closed.
                Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    try
                    {
                        this.m_loginWnd?.Close();
                    }
                    catch (Exception x)
                    {
                        Logging.Impl.Exception($"Exception: {x}");
                    }
                });
                // LoginVM handles this by saving the uid and login type as the auto-login account.
                EventLoginSuccess?.Invoke(this, new KeyValuePair<string, long>(sType, m_lUid));
                ReportModule.Hillsee.HiiseeEvent("usr/login/success", "用户登陆成功");
                Logging.Impl.Info($"{m_lUid} login success");
            }
            catch
            {
            }
        }

        private void OnCallLogout()
        {
            try
            {
                // The old uid is captured before clearing, so EventLogout can still pass it to
                // listeners.
                long uid = m_lUid;
                m_lUid = 0;
                EventLogout?.Invoke(this, uid);
            }
            catch
            {
            }
        }

        public string GetForgetUrl()
        {
            // The test or production base is chosen by the server's dev flag; callers must handle
            // an empty string returned by GenerateUrl.
            return GenerateUrl(Syvolio.MsgMgr.MsgServer.Instance.m_bDevEnv ? _forgetPwdUrlTest : _forgetPwdUrl);
        }

        public string GetRegisterUrl()
        {
            return GenerateUrl(Syvolio.MsgMgr.MsgServer.Instance.m_bDevEnv ? _registerUrlTest : _registerUrl);
        }

        private static string GenerateUrl(string baseUrl)
        {
            string s = "";
            try
            {
                // Appends the UI language id and a fixed theme value of 2, giving base +
                // "&_lang=X&_theme=2"; '&' is used because the base already has a query. An
                // exception leaves the result empty.
                s = string.Format("{0}&_lang={1}&_theme={2}", baseUrl, DataCenter.Instance.sUILcid, 2);
                Logging.Impl.Info($"url=" + s);
            }
            catch (Exception x)
            {
                Logging.Impl.Exception($"Exception: {x}");
            }
            return s;
        }
    }
}
