using System;
using System.Runtime.InteropServices;
using Zenterix.WebView.Core;

namespace Zenterix.WebView.UI
{
	// Engine callback arguments for the browser host. The engine's strings and buffers are valid
	// only during the callback, so what the host reads is taken out at once and the rest is not
	// kept.

	public class TitleChangeEventArgs : EventArgs
	{
		public TitleChangeEventArgs(IntPtr title)
		{
			Title = Marshal.PtrToStringUni(MBApi.wkeGetStringW(title));
		}

		public string Title { get; }
	}

	public class DocumentReadyEventArgs : EventArgs
	{
		public DocumentReadyEventArgs(string url, IntPtr frame)
		{
			Url = url;
		}

		public string Url { get; }
	}

	public class LoadUrlBeginEventArgs : EventArgs
	{
		public LoadUrlBeginEventArgs(IntPtr webView, IntPtr url, IntPtr job)
		{
		}

		/// <summary>
		/// Set to stop the request.
		/// </summary>
		public bool Cancel { get; set; }
	}

	public class LoadUrlEndEventArgs : EventArgs
	{
		public LoadUrlEndEventArgs(IntPtr url, IntPtr job, IntPtr buf, int len)
		{
		}
	}

	public class LoadingFinishEventArgs : EventArgs
	{
		public LoadingFinishEventArgs(IntPtr url, wkeLoadingResult result, IntPtr failedReason)
		{
		}
	}

	public class NetResponseEventArgs : EventArgs
	{
		public NetResponseEventArgs(IntPtr url, IntPtr job)
		{
		}

		/// <summary>
		/// Set to stop the response.
		/// </summary>
		public bool Cancel { get; set; }
	}

	/// <summary>
	/// A navigation the page is about to make; setting Cancel stops it.
	/// </summary>
	public class NavigateEventArgs : EventArgs
	{
		public string URL { get; set; }

		public bool Cancel { get; set; }
	}

	/// <summary>
	/// A request to close the browser window; it closes only when WindowCloseAllowed is set.
	/// </summary>
	public class WindowClosingEventArgs : EventArgs
	{
		public bool WindowCloseAllowed { get; set; }
	}
}
