/*
 * Code-behind for the phone-and-password login panel. It binds to the shared LoginVM singleton and
 * checks that both fields are filled. It then builds the account string from the dialing code and
 * the phone number, and passes it with the password to LoginProxyService. The login button and the
 * Enter key take the same path. Loading the panel clears the old error text, and unloading it
 * resets the shared password length.
 */
using BelvaTra.LoginProxy;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Syvolio.MsgMgr.Login.Account
{
    /// <summary>
    /// AccountChildView.xaml 的交互逻辑
    /// </summary>
    public partial class AccountChildView : UserControl
    {
        LoginVM _vm;

        public AccountChildView()
        {
            this.InitializeComponent();

            // LoginVM is one shared instance, so its state outlives this control; Loaded and
            // Unloaded reset the parts this panel changes.
            this.DataContext = _vm = LoginVM.Instance;

            this.Loaded += this.OnLoaded;
            this.Unloaded += this.OnUnloaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            _vm.failDesc = "";
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            LoginVM.Instance.passwordLength = 0;
        }

        private void OnLoginClick(object sender, RoutedEventArgs e)
        {
            this.PerformLogin();
        }

        /// <summary>
        /// Declared async void because it is called from event handlers; the empty catch stops an
        /// exception from the proxy call from reaching the dispatcher.
        /// </summary>
        private async void PerformLogin()
        {
            try
            {
                if (false == this.VerifyAccount())
                {
                    return;
                }

                // Everything after the plus sign is taken as the dialing code; with no plus sign
                // IndexOf gives -1, Substring(0) keeps the whole text, and "852" becomes "00852".
                int pos = this.tbAccount.sCodeText.IndexOf('+');
                string code = this.tbAccount.sCodeText.Substring(pos + 1);

                // Code 86 gets one leading zero and every other code gets two: "+86" gives "086"
                // followed by the number, "+44" gives "0044" followed by the number.
                if (code == "86")
                {
                    code = "0" + code;
                }
                else
                {
                    code = "00" + code;
                }

                string account = code + this.tbAccount.sMobileText;

                string password = this.tbPassword.Password;

                await LoginProxyService.Instance.LoginAsync(account, password);
            }
            catch
            {
            }
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox passbox = sender as PasswordBox;
            // Only the length is copied to the shared view model; the password text itself stays
            // in the PasswordBox.
            LoginVM.Instance.passwordLength = passbox.Password.Length;
        }

        private void OnForgetPasswordClick(object sender, MouseButtonEventArgs e)
        {
            // GetForgetUrl returns an empty string when building the link fails, and this check
            // then skips the launch; UseShellExecute lets the shell open the URL with the default
            // handler.
            string url = LoginImpl.Instance.GetForgetUrl();
            if (!string.IsNullOrEmpty(url) && Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                var ps = new System.Diagnostics.ProcessStartInfo(url)
                {
                    UseShellExecute = true
                };
                System.Diagnostics.Process.Start(ps);
                BelvaTra.Log.Logging.Impl.Info(url);
            }
        }

        /// <summary>
        /// Returns true only when both the phone number and the password are non-empty. It clears
        /// failDesc first, then sets it to the message for the first missing field, so the phone
        /// message wins when both are empty.
        /// </summary>
        bool VerifyAccount()
        {
            bool vret = false;
            _vm.failDesc = "";
            if (string.IsNullOrEmpty(this.tbAccount.sMobileText))
            {
                _vm.failDesc = "Please enter phone number!";
            }
            else if (string.IsNullOrEmpty(this.tbPassword.Password))
            {
                _vm.failDesc = "Please enter password!";
            }
            else
            {
                vret = true;
            }
            return vret;
        }

        /// <summary>
        /// Pressing Enter anywhere in the panel runs the same login as the button.
        /// </summary>
        private void AccountLoginView_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.PerformLogin();
            }
        }
    }
}
