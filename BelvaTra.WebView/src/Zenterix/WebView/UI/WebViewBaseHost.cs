/*
 * Bridges a browser process and its controlling peer over a named client pipe. Init stores the id,
 * builds the pipe, registers one handler per incoming message type, then connects. Each handler
 * re-raises its message as a .NET event on this object's dispatcher thread. In the other
 * direction, the public On* methods turn browser notifications into messages: PostMessage for
 * one-way events, and SendEvent where a reply is copied back into the caller's arguments. Uninit
 * closes the pipe and shuts the messenger down.
 */
using Syvolio.IPC.WebView.Args;
using Syvolio.IPC.WebView.Pipe;
using Syvolio.IPC.WebView.Rpc;
using System;
using System.Diagnostics;
using System.Windows.Threading;
using Syvolio.IPC.WebView.Jce;
using Zenterix.WebView.Js;
using Syvolio.IPC.WebView.Js;
using BelvaTra.Log;
using Syvolio.IPC.WebView.Enums;

namespace Zenterix.WebView.UI
{
	/// <summary>
	/// Derives from DispatcherObject, so Dispatcher is the thread that created the host, and every
	/// incoming message is raised on that thread.
	/// </summary>
	public abstract class WebViewBaseHost : DispatcherObject
	{
		public event EventHandler OnCreate;

		/// <summary>
		/// Raised both when the pipe closes and on an E_CLOSE message, so subscribers can see it
		/// twice for one shutdown.
		/// </summary>
		public event EventHandler OnClose;

		public event EventHandler<NavigateToUrlArgs> OnNavigate;

		public event EventHandler<JavascriptRpcCall> OnExecuteJsFunction;

		public event EventHandler<ScriptObjectOperateArgs> OnScriptObject;

		public event EventHandler OnReloadUrl;

		public event EventHandler<FireResizeToMbArgs> OnFireResizeEventToMb;

		public event EventHandler OnClearCookie;

		protected string _communicatorId = "";

		protected WebViewBaseBrowser _browser;

		protected Messenger _messenger;

		protected ClientPipe _pipe;

		/// <summary>
		/// The messenger exists from construction but has no pipe until InitMessenger attaches one.
		/// </summary>
		public WebViewBaseHost()
		{
			_messenger = new Messenger();
		}

		/// <summary>
		/// Returns false and logs when any step throws, including a failed Connect. _communicatorId
		/// is stored first because InitMessenger names the pipe from it.
		/// </summary>
		public virtual bool Init(string communicatorId)
		{
			var result = false;
			try
			{
				_communicatorId = communicatorId;
				InitMessenger();
				// Connects only once every handler, a subclass's too, is registered, so no message
				// arrives before its handler.
				_pipe.Connect();
				return true;
			}
			catch (Exception e)
			{
				Logging.Impl.Exception("Init exception : " + e.Message, null);
				Trace.WriteLine("[Jdm] WebViewBaseHost Init exception：" + e.Message);
			}
			return result;
		}

		public virtual void Uninit()
		{
			// UninitMessenger closes _pipe, so Uninit needs an earlier Init that got as far as
			// InitMessenger.
			UninitMessenger();
		}

		protected virtual void InitMessenger()
		{
			// The pipe name is the id plus "_pipe" on the local machine, e.g. id "abc" gives
			// "abc_pipe".
			_pipe = new ClientPipe(".", _communicatorId + "_pipe");
			_pipe.EventPipeConnect += OnHandlePipeConnected;
			_pipe.EventPipeClosed += OnHandlePipeClosed;
			_messenger.Pipe = _pipe;
			// Each OnHandle call returns a handler, so the registrations chain. An override should
			// call this base first, because this is where _pipe is created.
			_messenger.Handler
				.OnHandle(MessageType.C_GO_TO, new Syvolio.IPC.WebView.Rpc.EventHandlers.EventHandler<NavigateToUrlArgs>(OnHandleNavigate))
				.OnHandle(MessageType.E_CLOSE, new Action(OnHandleClose))
				.OnHandle(MessageType.C_EXECUTE_JAVASCRIPT_FUNCTION, new Syvolio.IPC.WebView.Rpc.EventHandlers.EventHandler<JavascriptRpcCall>(OnHandleExecuteJsFunction))
				.OnHandle(MessageType.C_SCRIPT_OPERATE, new Syvolio.IPC.WebView.Rpc.EventHandlers.EventHandler<ScriptObjectOperateArgs>(OnHandleScriptObject))
				.OnHandle(MessageType.E_RELOAD_URL, new Action(OnHandleReloadUrl))
				.OnHandle(MessageType.E_RESIZE, new Syvolio.IPC.WebView.Rpc.EventHandlers.EventHandler<FireResizeToMbArgs>(OnHandleFireResizeEventToMb))
				.OnHandle(MessageType.C_MB_CLEAR_COOKIE, new Action(OnHandleClearCookie));
		}

		protected virtual void UninitMessenger()
		{
			_pipe.Close();
			_messenger.Shutdown();
		}

		private void OnHandlePipeConnected(object sender, EventArgs e)
		{
			// Invoke runs the event on the thread that owns this object and returns only after the
			// handlers finish; the ?. skips raising if Dispatcher is null.
			base.Dispatcher?.Invoke(delegate
			{
				this.OnCreate?.Invoke(this, null);
			});
		}

		private void OnHandlePipeClosed(object sender, EventArgs e)
		{
			base.Dispatcher?.Invoke(delegate
			{
				this.OnClose?.Invoke(this, null);
			});
		}

		private void OnHandleNavigate(NavigateToUrlArgs args)
		{
			base.Dispatcher?.Invoke(delegate
			{
				this.OnNavigate?.Invoke(this, args);
			});
		}

		private void OnHandleClose()
		{
			base.Dispatcher?.Invoke(delegate
			{
				this.OnClose?.Invoke(this, null);
			});
		}

		private void OnHandleExecuteJsFunction(JavascriptRpcCall javascriptRpcCall)
		{
			base.Dispatcher?.Invoke(delegate
			{
				this.OnExecuteJsFunction?.Invoke(this, javascriptRpcCall);
			});
		}

		private void OnHandleScriptObject(ScriptObjectOperateArgs scriptObjectOperateArgs)
		{
			base.Dispatcher?.Invoke(delegate
			{
				this.OnScriptObject?.Invoke(this, scriptObjectOperateArgs);
			});
		}

		private void OnHandleReloadUrl()
		{
			base.Dispatcher?.Invoke(delegate
			{
				this.OnReloadUrl?.Invoke(this, null);
			});
		}

		private void OnHandleClearCookie()
		{
			base.Dispatcher?.Invoke(delegate
			{
				this.OnClearCookie?.Invoke(this, null);
			});
		}

		private void OnHandleFireResizeEventToMb(FireResizeToMbArgs args)
		{
			base.Dispatcher?.Invoke(delegate
			{
				this.OnFireResizeEventToMb?.Invoke(this, args);
			});
		}

		/// <summary>
		/// Sends the URL and the current cancel flag. The peer's CancelNavigate is written back
		/// into args.Cancel only for a non-null reply, so a caller reading args.Cancel afterwards
		/// sees either the peer's decision or its own original value.
		/// </summary>
		public void OnNavigation(NavigateEventArgs args)
		{
			_messenger.SendEvent(MessageType.C_GO_TO, new Syvolio.IPC.WebView.Args.NavigateEventArgs
			{
				Url = args.URL,
				CancelNavigate = args.Cancel
			}, delegate (Syvolio.IPC.WebView.Args.NavigateEventArgs navArgs)
			{
				if (navArgs != null)
					args.Cancel = navArgs.CancelNavigate;
			});
		}

		public void OnTitleChange(TitleChangeEventArgs args)
		{
			// One-way notification: the title is wrapped in a SimpleJceObject and no reply is
			// expected.
			_messenger.PostMessage(EventMessage.OfMessage(MessageType.E_TITLE_CHANGE, SimpleJceObject<string>.New(args.Title)));
		}

		public void OnDocumentReady(DocumentReadyEventArgs args)
		{
			_messenger.PostMessage(EventMessage.OfMessage(MessageType.E_DOCUMNET_READY, SimpleJceObject<string>.New(args.Url)));
		}

		public void OnLoadUrlBeginEvent(LoadUrlBeginEventArgs args)
		{
		}

		public void OnLoadUrlEndEvent(LoadUrlEndEventArgs args)
		{
		}

		public void OnLoadingFinishEvent(LoadingFinishEventArgs args)
		{
		}

		public void OnHandleNetResponseEvent(NetResponseEventArgs args)
		{
		}

		public void OnAfterCreatedEvent(int browserWindow)
		{
			// Posts the created window's handle as a plain int value.
			_messenger.PostMessage(EventMessage.OfSimpleMessage(MessageType.E_CREATED, browserWindow));
		}

		public void OnWindowCreateFailedEvent()
		{
			_messenger.PostMessage(EventMessage.OfMessage(MessageType.E_CREATE_FAILED, null));
		}

		/// <summary>
		/// Returns SendEvent's result and folds the reply into the caller's javascriptRpcCall. An
		/// exception string is copied to Exception, otherwise RetValue is copied, and a null reply
		/// only logs and leaves both untouched.
		/// </summary>
		public bool OnJsFunctionCall(JavascriptRpcCall javascriptRpcCall)
		{
			return _messenger.SendEvent(MessageType.C_EXECUTE_JAVASCRIPT_FUNCTION, javascriptRpcCall, delegate (JavascriptRpcCall fun)
			{
				if (fun == null)
				{
					Logging.Impl.Error($"RpcCall Event Error! send=>{javascriptRpcCall}, received=>null", null);
				}
				else if (!string.IsNullOrEmpty(fun.Exception))
				{
					Logging.Impl.Error($"RpcCall Event Exception! send=>{javascriptRpcCall}, exception=>{fun.Exception}", null);
					javascriptRpcCall.Exception = fun.Exception;
				}
				else
				{
					javascriptRpcCall.RetValue = fun.RetValue;
				}
			});
		}

		public JsObjectPropertyInfo OnScriptGetProperty(GetJsObjectPropertyArgs args)
		{
			// Stays UndefinedProperty unless the reply callback sets it before SendEvent returns; a
			// null reply leaves it.
			var propertyInfo = JsObjectPropertyInfo.UndefinedProperty;
			_messenger.SendEvent(MessageType.C_SCRIPT_GET_PROPERTY, args, delegate (GetJsObjectPropertyArgs reply)
			{
				if (reply != null)
					propertyInfo = reply.PropertyInfo;
			});
			return propertyInfo;
		}
	}
}
