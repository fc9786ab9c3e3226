/*
 * Runs the engine in its own native window: CreateBrowser creates and shows a web window, keeps
 * its handle, and later reports that handle to the host. Show and hide requests from the window
 * host are forwarded to the view, and the host is consulted before the engine closes the window.
 */
using Zenterix.WebView.Core;
using Zenterix.WebView.Js;
using BelvaTra.Log;
using Syvolio.IPC.WebView.Args;
using Syvolio.IPC.WebView.Js;
using System;
using System.Diagnostics;
using System.Windows;

namespace Zenterix.WebView.UI
{
	public class WebViewWindowBrowser : WebViewBaseBrowser
	{
		/// <summary>
		/// Held in a field so the delegate given to native code stays referenced while the engine
		/// may call it.
		/// </summary>
		private wkeWindowClosingCallback _wkeWindowClosingCallback;

		/// <summary>
		/// Native handle of the created window. It stays Zero until CreateBrowser succeeds, and it
		/// is what the closing callback destroys and FireOnAfterCreatedEvent reports.
		/// </summary>
		private IntPtr _wkeWindow = IntPtr.Zero;

		protected WebViewWindowHost _browserWindowHost;

		public WebViewWindowBrowser()
		{
			_browserHost = new WebViewWindowHost();
			_browserWindowHost = _browserHost as WebViewWindowHost;
		}

		protected override bool InitBrowserHost()
		{
			var initialized = base.InitBrowserHost();
			_browserWindowHost.OnShowWindow += OnHandleShowWindow;
			return initialized;
		}

		protected override void UninitBrowserHost()
		{
			base.UninitBrowserHost();
			_browserWindowHost.OnShowWindow -= OnHandleShowWindow;
		}

		private void OnHandleShowWindow(object sender, bool windowVisible)
		{
			Logging.Impl.Info("Enter", null);
			try
			{
				if (_wkeWebView != IntPtr.Zero)
				{
					MBApi.wkeShowWindow(_wkeWebView, windowVisible);
				}
			}
			catch (Exception e)
			{
				Logging.Impl.Exception("OnHandleShowWindow exception : " + e.Message, null);
				Trace.WriteLine($"[Jdm] WebViewWindowBrowser OnHandleShowWindow：{e.Message}");
			}
			Logging.Impl.Info("Leave", null);
		}

		protected override void InitBrowserEventCallback()
		{
			base.InitBrowserEventCallback();
			// The host decides whether the close proceeds. The window is destroyed here only when
			// allowed, and a refused close returns false so the engine keeps the window.
			_wkeWindowClosingCallback = (IntPtr webWindow, IntPtr args) =>
			{
				var closingArgs = new WindowClosingEventArgs();
				_browserWindowHost.OnHandleWindowClosingEvent(closingArgs);
				if (closingArgs.WindowCloseAllowed)
					Help.DestroyWindow(_wkeWindow);
				return closingArgs.WindowCloseAllowed;
			};
			MBApi.wkeOnWindowClosing(_wkeWebView, _wkeWindowClosingCallback, IntPtr.Zero);
		}

		protected override bool CreateBrowser(IntPtr hWndParent, int width, int height, wkeWindowType window_type)
		{
			var result = false;
			try
			{
				// window_type selects the engine window kind, and the window is placed at 0,0 with
				// the requested size under hWndParent.
				var webView = MBApi.wkeCreateWebWindow((int)window_type, hWndParent, 0, 0, width, height);
				if (webView == IntPtr.Zero)
				{
					Logging.Impl.Error("Create WebWindow Failed!", null);
					// Returns directly on a null web window, so no fields are set.
					return false;
				}
				_debugConfigSetter.SetWebView(webView);
				_wkeWebView = webView;
				_wkeWindow = MBApi.wkeGetWindowHandle(webView);
				MBApi.wkeShowWindow(_wkeWebView, true);
				result = true;
			}
			catch (Exception e)
			{
				Trace.WriteLine("[Jdm] CreateWebViewWindow exception : " + e.Message);
				Logging.Impl.Exception("CreateWebViewWindow exception : " + e.Message, null);
			}
			return result;
		}

		protected override void FireOnAfterCreatedEvent()
		{
			// Reports the window handle, not the view pointer, as an int.
			_browserWindowHost.OnAfterCreatedEvent(_wkeWindow.ToInt32());
		}
	}
}
