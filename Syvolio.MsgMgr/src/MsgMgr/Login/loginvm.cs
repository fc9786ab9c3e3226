/*
 * View model shared by the login views through a lazily created singleton. Creating it subscribes
 * to LoginImpl's success, failure and logout events and loads the saved LocalLoginModule through
 * XmlFunc. So the first access to Instance, for example from TryAutoLogin or a view's constructor,
 * is what reads the settings file. A success records the uid and login type for auto-login, and a
 * failure sets failDesc for display.
 */
using BelvaTra.Log;
using BelvaTra.UILibrary.Helper;
using Syvolio.MsgMgr.Login.Config;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Syvolio.MsgMgr.Login
{
    /// <summary>
    /// Shared view model for the account view; loads the saved account when constructed and
    /// rewrites it after each successful login and after a logout.
    /// </summary>
    public class LoginVM : ViewModelBase
    {
        private static readonly Lazy<LoginVM> lazy = new Lazy<LoginVM>(() => new LoginVM());
        /// <summary>
        /// Lazy builds a single instance per process on first access, and with its default mode
        /// only one thread runs the constructor.
        /// </summary>
        public static LoginVM Instance => lazy.Value;

        /// <summary>
        /// The account view keeps this in step with its PasswordBox and resets it to 0 when it
        /// unloads.
        /// </summary>
        private int _passwordLength = 0;
        public int passwordLength
        {
            get => _passwordLength;
            set => Set(nameof(passwordLength), ref _passwordLength, value);
        }

        private IList<string> _areaCodes = null;
        public IList<string> areaCodes
        {
            get => _areaCodes;
            set => Set(nameof(areaCodes), ref _areaCodes, value);
        }

        private string _failDesc = "";
        public string failDesc
        {
            get => this._failDesc;
            set => this.Set(nameof(failDesc), ref this._failDesc, value);
        }

        /// <summary>
        /// Starts as a default module (AutoLogin true, uid 0) and stays that way when no valid
        /// settings file exists, which TryAutoLogin treats as nothing to sign in.
        /// </summary>
        private LocalLoginModule _loginConfig = new LocalLoginModule();
        public LocalLoginModule loginConfig
        {
            get => this._loginConfig;
            set => this.Set(nameof(loginConfig), ref this._loginConfig, value);
        }

        private Syvolio.MsgMgr.Login.Config.XmlFunc xmlFunc = null;

        public LoginVM()
        {
            // Runs before loading, so the event handlers are attached even if loading fails.
            this.InitAction();
            this.areaCodes = AreaCode.Data;
            this.LoadLoginConfig();
        }

        private void InitAction()
        {
            LoginImpl.Instance.EventLoginSuccess += this.OnLoginSuccess;
            LoginImpl.Instance.EventFailed += this.OnLoginFailed;
            LoginImpl.Instance.EventLogout += this.OnLogout;
        }

        private void OnLoginSuccess(object sender, KeyValuePair<string, long> args)
        {
            // The three profile fields are saved as empty strings on every login, overwriting any
            // earlier values.
            this.SaveAutoLoginInfo(args.Value, args.Key, "", "", "");
        }

        private void OnLoginFailed(object sender, string sDesc)
        {
            this.failDesc = sDesc;
        }

        /// <summary>
        /// After a logout the account stays remembered, but the next start does not sign it in.
        /// </summary>
        private void OnLogout(object sender, long uid)
        {
            this.loginConfig.AutoLogin = false;
            this.FlushLocalLoginConfig();
        }

        private void SaveAutoLoginInfo(long uid, string loginType, string thirdNickName, string thirdGender, string thirdLogoUrl)
        {
            try
            {
                loginConfig.AutoLogin = true;
                // The long uid is cast to ulong to match the module's field.
                loginConfig.AutoLoginUid = (ulong)uid;
                loginConfig.LoginType = loginType;
                loginConfig.ThirdNickName = thirdNickName;
                loginConfig.ThirdGender = thirdGender;
                loginConfig.ThirdLogoUrl = thirdLogoUrl;
                this.FlushLocalLoginConfig();
            }
            catch (Exception x)
            {
                Logging.Impl.Exception($"Exception: {x}");
            }
        }


        private void FlushLocalLoginConfig()
        {
            try
            {
                // xmlFunc exists once LoadLoginConfig has run, even if no file was read, so saving
                // still works after a failed load.
                if(this.xmlFunc == null || this.loginConfig == null){ return; }

                Wup.Jce.JceOutputStream outputStream = new Wup.Jce.JceOutputStream();
                this.loginConfig.WriteTo(outputStream);
                string strBase64 = Convert.ToBase64String(outputStream.toByteArray());

                this.xmlFunc.SaveToXmlFile(strBase64);
            }
            catch (Exception x)
            {
                Logging.Impl.Exception($"Exception: {x}");
            }
        }

        private void LoadLoginConfig()
        {
            try
            {
                // Prevents a second load; the XmlFunc instance is kept for later saves.
                if (this.xmlFunc != null) { return; }
                this.xmlFunc = new XmlFunc();
                // On failure loginConfig keeps its default module.
                if (false == this.xmlFunc.InitializeLoginSetting()) { return; }
                this.loginConfig = this.xmlFunc.LoginSetting;
            }
            catch (Exception x)
            {
                Logging.Impl.Exception($"Exception: {x}");
            }
        }
    }
}
