using System;
using Syvolio.IPC.WebView.Enums;

namespace Zenterix.WebView.UI
{
	/// <summary>
	/// Host of the browser in its own native window: it adds the show/hide command of the main
	/// application and answers the window's close requests.
	/// </summary>
	public class WebViewWindowHost : WebViewBaseHost
	{
		public event EventHandler<bool> OnShowWindow;

		protected override void InitMessenger()
		{
			base.InitMessenger();
			_messenger.Handler.OnHandleSimple<bool>(MessageType.ShowWindow, OnHandleShowWindow);
		}

		private void OnHandleShowWindow(bool windowVisible)
		{
			base.Dispatcher?.Invoke(delegate
			{
				this.OnShowWindow?.Invoke(this, windowVisible);
			});
		}

		/// <summary>
		/// A close asked of the window itself is let through; destroying the window then ends the
		/// helper, and the main application sees its pipe close.
		/// </summary>
		public void OnHandleWindowClosingEvent(WindowClosingEventArgs args)
		{
			args.WindowCloseAllowed = true;
		}
	}
}
