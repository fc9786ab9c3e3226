// Stand-in for the maker's sign-in client and the sign-in service behind it. Accounts come from
// the data the run supplies: a text file named by the SYVOLIO_SIGNIN_ACCOUNTS environment
// variable, one "account password uid" per line. A sign-in issues a fresh token and raises the
// callbacks the real client raises.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace BelvaTra.LoginProxy
{
    public class LoginProxyService
    {
        public enum ThirdType
        {
            facebook,
            google,
            twitter,
            instagram,
            line,
        }

        public const string AccountsVariable = "SYVOLIO_SIGNIN_ACCOUNTS";
        public const string PasswordError = "Account or password error";
        public const string NotRegistered = "The user account is not yet registered";
        public const int TokenType = 1;

        public static LoginProxyService Instance { get; } = new LoginProxyService();

        public event Action<string, string> OnCallSuccess;
        public event Action<string, string, int> OnCallFailed;
        public event Action OnCallLogout;
        public event Action<long> OnCallAnonymous;

        private readonly object _lock = new object();
        private string _token = "";
        private long _uid;
        private Window _loginWnd;

        public bool IsDev { get; private set; }

        public Task InitAsync(string sVersion, string sAppId, string sAppKey, bool bUseIpv6, bool bDev)
        {
            IsDev = bDev;
            return Task.CompletedTask;
        }

        // (account, password, uid) of every account the service knows.
        private static List<Tuple<string, string, long>> Accounts()
        {
            string path = Environment.GetEnvironmentVariable(AccountsVariable);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return new List<Tuple<string, string, long>>();
            }
            return File.ReadAllLines(path)
                .Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(p => p.Length == 3 && long.TryParse(p[2], out _))
                .Select(p => Tuple.Create(p[0], p[1], long.Parse(p[2])))
                .ToList();
        }

        public Task LoginAsync(string sAccount, string sPassword)
        {
            return Task.Run(() =>
            {
                var account = Accounts().FirstOrDefault(a => a.Item1 == sAccount);
                if (account == null)
                {
                    OnCallFailed?.Invoke("account", NotRegistered, 404);
                }
                else if (account.Item2 != sPassword)
                {
                    OnCallFailed?.Invoke("account", PasswordError, 401);
                }
                else
                {
                    SignIn("account", account.Item3);
                }
            });
        }

        /// <summary>Signs in again with the uid of an earlier sign-in.</summary>
        public Task SendCreditLoginReq(ulong uid, string sLoginType)
        {
            return Task.Run(() =>
            {
                if (Accounts().Any(a => a.Item3 == (long)uid))
                {
                    SignIn(sLoginType, (long)uid);
                }
                else
                {
                    OnCallFailed?.Invoke(sLoginType, NotRegistered, 404);
                }
            });
        }

        private void SignIn(string sType, long uid)
        {
            lock (_lock)
            {
                _uid = uid;
                _token = Guid.NewGuid().ToString("N");
            }
            OnCallSuccess?.Invoke(sType, uid.ToString());
        }

        /// <summary>Calls back while the token is still held (the logout unverifies it), then forgets it.</summary>
        public void Logout()
        {
            lock (_lock)
            {
                if (_uid == 0)
                {
                    return;
                }
            }
            OnCallLogout?.Invoke();
            lock (_lock)
            {
                _uid = 0;
                _token = "";
            }
        }

        /// <summary>The token of the signed-in user and its type; empty when signed out.</summary>
        public void GetOTP(ref int iTokenType, ref string sToken)
        {
            lock (_lock)
            {
                iTokenType = _uid == 0 ? 0 : TokenType;
                sToken = _token;
            }
        }

        /// <summary>Takes the login window that sign-in dialogs belong to, and its notice text.</summary>
        public void SetLoginWndData(Window wnd, string sNotice)
        {
            _loginWnd = wnd;
            wnd.Title = sNotice;
        }

        /// <summary>The third-party sign-in pages are not served here: the attempt fails.</summary>
        public void ShowThirdWnd(ThirdType type, Window owner, bool bModal)
        {
            OnCallFailed?.Invoke(type.ToString(), NotRegistered, 404);
        }
    }
}
