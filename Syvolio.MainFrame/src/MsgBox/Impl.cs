/*
 * Shows modal message boxes on the WPF application's dispatcher and hands each result to the
 * caller or to the option's act callback. Show queues ShowWnd on the dispatcher and blocks until
 * it returns; ShowAsync queues the work and returns at once, sending timeout options to
 * ShowTimeOut and the rest to Show. The static _msgBox field is set while a NormalWnd dialog is
 * open, so a further guarded request in that time returns false or 0 without showing anything.
 * _richMsgBox does the same for RichWnd.
 */
using BelvaTra.Dispatcher;
using Syvolio.MsgBox;
using Syvolio.MsgBox.Option;
using Syvolio.MsgMgr;
using System;
using System.Windows;
namespace Syvolio.MsgBox
{
    public class Impl
    {
        /// <summary>
        /// Lets Show pass ShowWnd to Dispatcher.BeginInvoke with an object array of arguments and
        /// read its bool back from the operation's Result.
        /// </summary>
        delegate bool ShowWndDelegate(MessageBoxOption opt);
        /// <summary>
        /// Non-null only while ShowDialog runs; each method clears it before invoking act, so a
        /// callback may open the next box.
        /// </summary>
        static NormalWnd _msgBox = null; //同时只能弹出一个窗口
        static RichWnd _richMsgBox = null; //同时只能弹出一个富文本窗口

        /// <summary>
        /// Builds a two-line error text: reqName "Login", code 5, name "Timeout" and details "busy"
        /// give "Login\r\n" + code label + ":5(Timeout)\r\n" + reason label + ":busy", with both
        /// labels taken from Tools.getLanguange.
        /// </summary>
        public static string serverErrorCode(string reqName,int errorCode, string SyvolioRspName, string details)
        {
            return reqName + "\r\n" + Tools.getLanguange("faild_reason_code", "code")
                + string.Format(":{0}({1})\r\n{2}:{3}", errorCode, SyvolioRspName, Tools.getLanguange("faild_reason_detail", "reason"), details);
        }
        public static void ShowAsync(MessageBoxOption opt)
        {
            try
            {
                if (opt == null)
                    return;
				// InvokeAsync only queues the work, so ShowAsync returns before any box appears
				// and its caller gets no result.
				System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
				{
					try
					{
                        if (opt is MessageBoxTimeOutOption)
						{
						    // The timeout result (-1 timed out, 1 OK, 0 otherwise) goes to the
						    // option's int callback instead of back to the caller.
						    int nRe = ShowTimeOut((MessageBoxTimeOutOption)opt);
						    ((MessageBoxTimeOutOption)opt).act?.Invoke(nRe);
						}
                        else
						{
							Impl.Show(opt);
						}
                    }
					catch(Exception ex)
					{

					}
				}
				);

            }
            catch (Exception ex)
            {
            }
        }

        private static bool ShowWnd(MessageBoxOption opt)
        {
            bool bret = false;
            try
            {
                if (opt == null || opt.MsgText.Length == 0)
                {
                    bret = false;
                    return bret;
                }
                if (_msgBox == null)
                {
                    _msgBox = new NormalWnd();
                    bool Re = _msgBox.ShowWndNormal(opt);
                    _msgBox = null;
                    opt.act?.Invoke(Re);
                    bret = Re;
                    // Switching Topmost on and then off brings the main window to the front
                    // without leaving it topmost.
                    System.Windows.Application.Current.MainWindow.ShowActivated = true;
                    System.Windows.Application.Current.MainWindow.Topmost = true;
                    System.Windows.Application.Current.MainWindow.Topmost = false;
                }
                return bret;
            }
            catch (Exception ex)
            {
                return bret;
            }

        }

        public static bool Show(MessageBoxOption opt)
        {
            bool iRe = false;
            try
            {
                ShowWndDelegate showWndDele = new ShowWndDelegate(ShowWnd);
                object[] param = { opt };
                System.Windows.Threading.DispatcherOperation dispatcherOperation = System.Windows.Application.Current.Dispatcher.BeginInvoke(showWndDele, param);
                
                // Wait blocks the caller until ShowWnd has returned, which is after the dialog has
                // closed.
                dispatcherOperation.Wait();

                iRe = (bool)dispatcherOperation.Result;
            }
            catch(Exception ex)
            {
            }
            return iRe;
        }

        /// <summary>
        /// Unlike Show, this creates the window on the calling thread, and its result is whether
        /// NormalWnd's NoMoreCkeckBox was ticked, not which button closed the box.
        /// </summary>
        public static bool ShowWithOnce(MessageBoxOnceOption opt)
        {
            try
            {
                if (opt == null || opt.MsgText.Length == 0)
                {
                    return false;
                }
                if (_msgBox == null)
                {
                    _msgBox = new NormalWnd();
                    bool bRe = _msgBox.ShowWndWithOnce(opt);
                    _msgBox = null;
                    opt.act?.Invoke(bRe);
                    System.Windows.Application.Current.MainWindow.ShowActivated = true;
                    System.Windows.Application.Current.MainWindow.Topmost = true;
                    System.Windows.Application.Current.MainWindow.Topmost = false;
                    return bRe;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return false;

        }

        /// <summary>
        /// Returns NormalWnd's flags: 1 when OK closed the dialog, plus 2 when NoMoreCkeckBoxEx was
        /// ticked, so OK with the box ticked gives 3; 0 also means empty text or another box
        /// already open.
        /// </summary>
        public static int ShowWithOnceEx(MessageBoxOnceExOption opt)
        {
            try
            {
                if (opt == null || opt.MsgText.Length == 0)
                {
                    return 0;
                }

                if (_msgBox == null)
                {
                    _msgBox = new NormalWnd();
                    int iRe = _msgBox.ShowWndWithOnceEx(opt);
                    _msgBox = null;
                    opt.act?.Invoke(iRe);
                    System.Windows.Application.Current.MainWindow.ShowActivated = true;
                    System.Windows.Application.Current.MainWindow.Topmost = true;
                    System.Windows.Application.Current.MainWindow.Topmost = false;
                    return iRe;
                }
            }
            catch (Exception ex)
            {
                return 0;
            }
            return 0;

        }

        private static int ShowTimeOut(MessageBoxTimeOutOption opt)
        {
            int iRe = 0;
            if (opt == null)
            {
                return -1;
            }

            try
            {
                // A bShowNewWnd request opens its own window outside the _msgBox guard, so it can
                // appear while another box is open.
                if (opt.bShowNewWnd)
                {
                    NormalWnd msgBoxNew = new NormalWnd();
                    iRe = msgBoxNew.ShowWndMsgTimeOut(opt);
                }
                else if (_msgBox == null)
                {
                    _msgBox = new NormalWnd();
                    iRe = _msgBox.ShowWndMsgTimeOut(opt);
                    _msgBox = null;
                }

            }
            catch (Exception ex)
            {
            }
            return iRe;
        }

		/// <summary>
		/// Uses its own guard, so a rich box can open while a normal box is shown; it has no
		/// empty-text check, no callback and does not raise the main window.
		/// </summary>
		public static bool ShowRichBox(RichMessageBoxOption opt)
		{
            try
            {
                if (opt == null)
                {
                    return false;
                }

                if (_richMsgBox == null)
                {
                    _richMsgBox = new RichWnd();
                    bool bRe = _richMsgBox.ShowWndNormal(opt);
                    _richMsgBox = null;
                    return bRe;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return false;


        }
    }
}
