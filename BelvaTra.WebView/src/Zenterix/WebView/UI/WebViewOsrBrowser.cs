/*
 * Runs the engine's web view off-screen: CreateBrowser makes a windowless view attached to the
 * parent handle, and the host then supplies input and receives pixels. Mouse, wheel and key events
 * raised by the OSR host are replayed into the view through MBApi, each skipped while no view
 * exists. Every paint notification from the engine is copied into a managed byte array and handed
 * to the host together with the updated rectangle. InitBrowserHost subscribes the input handlers
 * after the base setup, and UninitBrowserHost removes them.
 */
using Zenterix.WebView.Core;
using Zenterix.WebView.Js;
using BelvaTra.Log;
using Syvolio.IPC.WebView.Args;
using Syvolio.IPC.WebView.Js;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;

namespace Zenterix.WebView.UI
{
	public class WebViewOsrBrowser : WebViewBaseBrowser
	{
		/// <summary>
		/// The same object as the base _browserHost, typed so that events only the OSR host has can
		/// be subscribed.
		/// </summary>
		protected WebViewOsrHost _browserOsrHost;

		/// <summary>
		/// Last cursor reported to the host. It starts as Pointer, so a view that keeps the pointer
		/// cursor never triggers OnChangeCursor.
		/// </summary>
		private Zenterix.WebView.Core.wkeCursorInfo _cursorCache;

		private bool _bIsDebugOutputFile;

		private static int iFileIndex;

		/// <summary>
		/// Kept in a field so the delegate passed to native code stays referenced and is not
		/// collected while the engine can still call it.
		/// </summary>
		private wkePaintBitUpdatedCallback _wkePaintBitUpdatedCallback;

		private wkePaintBitUpdatedCallback _wkePaintBitUpdatedCallback_dirty;

		public WebViewOsrBrowser()
		{
			_browserHost = new WebViewOsrHost();
			_browserOsrHost = _browserHost as WebViewOsrHost;
			_cursorCache = Zenterix.WebView.Core.wkeCursorInfo.Pointer;
		}

		protected override bool InitBrowserHost()
		{
			var initialized = base.InitBrowserHost();
			_browserOsrHost.OnFireMouseWheelEventToMb += OnHandleFireMouseWheelEventToMb;
			_browserOsrHost.OnFireMouseEventToMb += OnHandleFireMouseEventToMb;
			_browserOsrHost.OnFireKeyUpEventToMb += OnHandleFireKeyUpEventToMb;
			_browserOsrHost.OnFireKeyDownEventToMb += OnHandleFireKeyDownEventToMb;
			_browserOsrHost.OnFireKeyPressEventToMb += OnHandleFireKeyPressEventToMb;
			return initialized;
		}

		protected override void UninitBrowserHost()
		{
			base.UninitBrowserHost();
			_browserOsrHost.OnFireMouseWheelEventToMb -= OnHandleFireMouseWheelEventToMb;
			_browserOsrHost.OnFireMouseEventToMb -= OnHandleFireMouseEventToMb;
			_browserOsrHost.OnFireKeyUpEventToMb -= OnHandleFireKeyUpEventToMb;
			_browserOsrHost.OnFireKeyDownEventToMb -= OnHandleFireKeyDownEventToMb;
			_browserOsrHost.OnFireKeyPressEventToMb -= OnHandleFireKeyPressEventToMb;
		}

		private void OnHandleFireMouseWheelEventToMb(object sender, FireMouseWheelEventToMbArgs args)
		{
			if (_wkeWebView != IntPtr.Zero)
			{
				MBApi.wkeFireMouseWheelEvent(_wkeWebView, args.X, args.Y, args.Delta, args.Flags);
			}
		}

		private void OnHandleFireMouseEventToMb(object sender, FireMouseEventToMbArgs args)
		{
			if (_wkeWebView != IntPtr.Zero)
			{
				MBApi.wkeFireMouseEvent(_wkeWebView, args.Message, args.X, args.Y, args.Flags);
				// Only after message 512 is the cursor queried. The host is told only when it
				// differs from the cached value, so repeated events with an unchanged cursor send
				// nothing.
				if (args.Message == 512)
				{
					var cursorInfoType = CursorInfoType;
					if (_cursorCache != cursorInfoType)
					{
						_cursorCache = cursorInfoType;
						_browserOsrHost.OnChangeCursor(cursorInfoType);
					}
				}
			}
		}

		private void OnHandleFireKeyUpEventToMb(object sender, FireKeyEventToMbArgs args)
		{
			if (_wkeWebView != IntPtr.Zero)
			{
				MBApi.wkeFireKeyUpEvent(_wkeWebView, args.VirtualKey, args.Flags, args.SystemKey);
			}
		}

		private void OnHandleFireKeyDownEventToMb(object sender, FireKeyEventToMbArgs args)
		{
			if (_wkeWebView != IntPtr.Zero)
			{
				MBApi.wkeFireKeyDownEvent(_wkeWebView, args.VirtualKey, args.Flags, args.SystemKey);
			}
		}

		private void OnHandleFireKeyPressEventToMb(object sender, FireKeyPressEventToMbArgs args)
		{
			if (_wkeWebView != IntPtr.Zero)
			{
				// One engine key-press per element of Code, all with the same Flags and SystemKey;
				// an empty Code sends nothing.
				for (var i = 0; i < args.Code.Length; i++)
				{
					MBApi.wkeFireKeyPressEvent(_wkeWebView, args.Code[i], args.Flags, args.SystemKey);
				}
			}
		}

		/// <summary>
		/// Reads the cursor straight from the engine for the current view; nothing is cached here.
		/// </summary>
		private Core.wkeCursorInfo CursorInfoType
		{
			get
			{
				return MBApi.wkeGetCursorInfoType(_wkeWebView);
			}
			set
			{
				MBApi.wkeSetCursorInfoType(_wkeWebView, value);
			}
		}

		protected override void InitBrowserEventCallback()
		{
			base.InitBrowserEventCallback();
			_wkePaintBitUpdatedCallback_dirty = delegate(IntPtr webView, IntPtr param, IntPtr buf, IntPtr rectPtr, int width, int height)
			{
				try
				{
					Logging.Impl.Info("Kernel paint update", null);
					if (buf != IntPtr.Zero)
					{
						var wkeRect = (Zenterix.WebView.Core.wkeRect)Marshal.PtrToStructure(rectPtr, typeof(Zenterix.WebView.Core.wkeRect));
						var bytesPerPixel = 4;
						var frameSize = width * height * bytesPerPixel;
						var frame = new byte[frameSize];
						Marshal.Copy(buf, frame, 0, frameSize);
						var stride = width * 4 + (height * 4) % 4;
						if (_bIsDebugOutputFile && Directory.Exists("D:\\t1"))
						{
							using (var bitmap = new Bitmap(width, height, stride, PixelFormat.Format32bppPArgb, buf))
							{
								bitmap.Save(string.Format("D:\\t1\\{0}.png", iFileIndex++), ImageFormat.Png);
							}
						}
						byte[] dirtyFrame = null;
						if (wkeRect.w == width && wkeRect.h == height)
						{
							dirtyFrame = frame;
						}
						else
						{
							dirtyFrame = new byte[wkeRect.w * wkeRect.h * bytesPerPixel];
							var rectStart = wkeRect.y * width + wkeRect.x;
							var dirtyOffset = 0;
							for (var i = 0; i < wkeRect.h; i++)
							{
								for (var j = 0; j < wkeRect.w; j++)
								{
									var frameOffset = (rectStart + width * i + j) * bytesPerPixel;
									for (var k = 0; k < bytesPerPixel; k++)
									{
										dirtyFrame[dirtyOffset++] = frame[frameOffset + k];
									}
								}
							}
						}
						if (dirtyFrame != null)
						{
							if (_bIsDebugOutputFile && Directory.Exists("D:\\t2"))
							{
								var dirtyStride = wkeRect.w * 4 + (wkeRect.h * 4) % 4;
								var dirtyBuf = Marshal.AllocHGlobal(dirtyFrame.Length);
								Marshal.Copy(dirtyFrame, 0, dirtyBuf, dirtyFrame.Length);
								using (var dirtyBitmap = new Bitmap(wkeRect.w, wkeRect.h, dirtyStride, PixelFormat.Format32bppPArgb, dirtyBuf))
								{
									dirtyBitmap.Save(string.Format("D:\\t2\\{0}.png", iFileIndex++), ImageFormat.Png);
								}
							}
							_browserOsrHost.OnPaintBitUpdated(new PaintBitUpdatedArgs(dirtyFrame, width, height, wkeRect.x, wkeRect.y, wkeRect.w, wkeRect.h));
						}
					}
				}
				catch (Exception ex)
				{
					Trace.WriteLine("[Jdm] m_wkePaintBitUpdatedCallback exception : " + ex.Message);
					Logging.Impl.Exception("m_wkePaintBitUpdatedCallback exception : " + ex.Message, null);
				}
			};
			// Engine paint callback: exceptions are caught and logged so none propagate back into
			// the native caller, and a null buffer is ignored.
			_wkePaintBitUpdatedCallback = delegate(IntPtr webView, IntPtr param, IntPtr buf, IntPtr rectPtr, int width, int height)
			{
				try
				{
					Logging.Impl.Info("Kernel paint update", null);
					if (buf != IntPtr.Zero)
					{
						// The rectangle is marshalled from rectPtr as the region the engine
						// reports as updated, and is passed on unchanged as position data.
						var wkeRect = (Zenterix.WebView.Core.wkeRect)Marshal.PtrToStructure(rectPtr, typeof(Zenterix.WebView.Core.wkeRect));
						var bytesPerPixel = 4;
						// The buffer is taken as the whole view at 4 bytes per pixel, e.g. 800 by
						// 600 gives 1,920,000 bytes copied.
						var frameSize = width * height * bytesPerPixel;
						var frame = new byte[frameSize];
						Marshal.Copy(buf, frame, 0, frameSize);
						// The full frame is sent, not only the rectangle's pixels; the rectangle
						// just tells the host where the change lies.
						_browserOsrHost.OnPaintBitUpdated(new PaintBitUpdatedArgs(frame, width, height, wkeRect.x, wkeRect.y, wkeRect.w, wkeRect.h));
						if (_bIsDebugOutputFile && Directory.Exists("D:\\t1"))
						{
							var stride = width * 4 + (height * 4) % 4;
							using (var bitmap = new Bitmap(width, height, stride, PixelFormat.Format32bppPArgb, buf))
							{
								bitmap.Save(string.Format("D:\\t1\\{0}.png", iFileIndex++), ImageFormat.Png);
							}
						}
					}
				}
				catch (Exception ex)
				{
					Trace.WriteLine("[Jdm] m_wkePaintBitUpdatedCallback exception : " + ex.Message);
					Logging.Impl.Exception("m_wkePaintBitUpdatedCallback exception : " + ex.Message, null);
				}
			};
			// The engine gets no user parameter; the callback reaches the host through the
			// captured this.
			MBApi.wkeOnPaintBitUpdated(_wkeWebView, _wkePaintBitUpdatedCallback, IntPtr.Zero);
		}

		/// <summary>
		/// Returns false, leaving _wkeWebView unchanged, when the engine returns a null view or any
		/// call throws. The view is stored only after all setup calls succeed.
		/// </summary>
		protected override bool CreateBrowser(IntPtr hWndParent, int width, int height, wkeWindowType window_type)
		{
			var result = false;
			try
			{
				var webView = MBApi.wkeCreateWebView();
				if (webView == IntPtr.Zero)
				{
					Logging.Impl.Error("Create WebView Failed!", null);
				}
				else
				{
					MBApi.wkeSetHandle(webView, hWndParent);
					// Transparent background and no drag or drag-drop in the view; the view is
					// then sized to the requested width and height.
					MBApi.wkeSetTransparent(webView, true);
					MBApi.wkeSetDragEnable(webView, false);
					MBApi.wkeSetDragDropEnable(webView, false);
					Logging.Impl.Warning(string.Format("wkeResize width={0} height={1}", width, height), null);
					MBApi.wkeResize(webView, width, height);
					_debugConfigSetter.SetWebView(webView);
					_wkeWebView = webView;
					result = true;
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine("[Jdm] CreateWebView exception : " + e.Message);
				Logging.Impl.Exception("CreateWebView exception : " + e.Message, null);
			}
			return result;
		}
	}
}
