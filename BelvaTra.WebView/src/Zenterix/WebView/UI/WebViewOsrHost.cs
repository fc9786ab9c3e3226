/*
 * Adds the off-screen input path to the base host. Messages from the main application carrying
 * mouse, wheel and keyboard input become events that the code driving the browser subscribes to.
 * In the other direction, the host posts cursor changes and painted frames back over the same
 * messenger. Incoming messages are raised through the base host's Dispatcher, so subscribers run
 * there.
 */
using System;
using Syvolio.IPC.WebView.Args;
using Syvolio.IPC.WebView.Enums;
using Syvolio.IPC.WebView.Rpc;
using Zenterix.WebView.Core;

namespace Zenterix.WebView.UI
{
	/// <summary>
	/// Host of the off-screen browser: the main application draws the frames and forwards the
	/// mouse and keyboard input it receives.
	/// </summary>
	public class WebViewOsrHost : WebViewBaseHost
	{
		public event EventHandler<FireMouseWheelEventToMbArgs> OnFireMouseWheelEventToMb;

		public event EventHandler<FireMouseEventToMbArgs> OnFireMouseEventToMb;

		public event EventHandler<FireKeyEventToMbArgs> OnFireKeyUpEventToMb;

		public event EventHandler<FireKeyEventToMbArgs> OnFireKeyDownEventToMb;

		public event EventHandler<FireKeyPressEventToMbArgs> OnFireKeyPressEventToMb;

		protected override void InitMessenger()
		{
			// Runs the base registrations first; the input handlers are then chained onto the same
			// handler.
			base.InitMessenger();
			// Each lambda reads the event field when a message arrives, so subscribers added after
			// this call are still reached; a message with no subscribers does nothing.
			_messenger.Handler
				.OnHandle(MessageType.FireMouseEventToMb, new EventHandlers.EventHandler<FireMouseEventToMbArgs>(args => Raise(OnFireMouseEventToMb, args)))
				.OnHandle(MessageType.FireMouseWheelEventToMb, new EventHandlers.EventHandler<FireMouseWheelEventToMbArgs>(args => Raise(OnFireMouseWheelEventToMb, args)))
				.OnHandle(MessageType.FireKeyDownEventToMb, new EventHandlers.EventHandler<FireKeyEventToMbArgs>(args => Raise(OnFireKeyDownEventToMb, args)))
				.OnHandle(MessageType.FireKeyUpEventToMb, new EventHandlers.EventHandler<FireKeyEventToMbArgs>(args => Raise(OnFireKeyUpEventToMb, args)))
				.OnHandle(MessageType.FireKeyPressEventToMb, new EventHandlers.EventHandler<FireKeyPressEventToMbArgs>(args => Raise(OnFireKeyPressEventToMb, args)));
		}

		private void Raise<T>(EventHandler<T> handler, T args)
		{
			// If there is no Dispatcher, the event is not raised at all.
			base.Dispatcher?.Invoke(delegate
			{
				handler?.Invoke(this, args);
			});
		}

		public void OnChangeCursor(wkeCursorInfo cursorInfo)
		{
			_messenger.PostMessage(EventMessage.OfSimpleMessage(MessageType.CursorChanged, (int)cursorInfo));
		}

		/// <summary>
		/// Each frame goes to the main application as a message of its own.
		/// </summary>
		public void OnPaintBitUpdated(PaintBitUpdatedArgs args)
		{
			_messenger.PostMessage(EventMessage.OfMessage(MessageType.PaintBitUpdated, args));
		}
	}
}
