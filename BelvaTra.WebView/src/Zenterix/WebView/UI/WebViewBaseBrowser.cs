/*
 * Drives one embedded browser view for a host process that controls it through events on a
 * WebViewBaseHost. Create subscribes handlers to the host; the host's create event makes the
 * native view through a subclass's CreateBrowser, registers the engine callbacks, applies storage,
 * agent, debug and view settings, then loads the launch URL. Host events then drive navigation,
 * reloads, resizes, cookie clearing, script calls and named script objects, while the engine
 * callbacks report navigation, loading, titles and console output back to the host. Closing by
 * either side runs Exit, which unhooks the host and ends the application.
 */
using Zenterix.WebView.Core;
using Zenterix.WebView.Js;
using Zenterix.WebView.Util;
using BelvaTra.Log;
using BelvaTra.WebView.Js;
using BelvaTra.WebView.Util;
using Syvolio.IPC.WebView.Args;
using Syvolio.IPC.WebView.Js;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;

namespace Zenterix.WebView.UI
{
    public abstract partial class WebViewBaseBrowser : DispatcherObject
    {
        protected IntPtr _parentWindow = IntPtr.Zero;
        protected IntPtr _wkeWebView = IntPtr.Zero;
        protected WebViewBaseHost _browserHost;
        /// <summary>
        /// Script objects by name; touched only inside Dispatcher.Invoke here, and every object is
        /// set as a global again in each new script context.
        /// </summary>
        private readonly IDictionary<string, Zenterix.WebView.Js.JsExternalObject> _jsExternalObjects =
            new Dictionary<string, Zenterix.WebView.Js.JsExternalObject>();
        protected DebugConfigSetter _debugConfigSetter;
        /// <summary>
        /// Type initializer: deletes any cookie file left by an earlier run, so each process starts
        /// with an empty jar shared by every browser instance.
        /// </summary>
        private static readonly string _cookiePath = GetCookieJarFullPath();
        /// <summary>
        /// The delegates are kept in fields so the garbage collector cannot reclaim them while the
        /// native engine still holds them as callbacks.
        /// </summary>
        private wkeCreateViewCallback _wkeCreateViewCallback;
        private wkeNavigationCallback _wkeNavigationCallback;
        private wkeWindowDestroyCallback _wkeWindowDestroyCallback;
        private wkeTitleChangedCallback _wkeTitleChangedCallback;
        private wkeDocumentReady2Callback _wkeDocumentReadyCallback;
        private wkeLoadUrlBeginCallback _wkeLoadUrlBeginCallback;
        private wkeLoadUrlEndCallback _wkeLoadUrlEndCallback;
        private wkeLoadingFinishCallback _wkeLoadingFinishCallback;
        private wkeNetResponseCallback _wkeNetResponseCallback;
        private wkeConsoleCallback _wkeConsoleCallback;
        private wkeDidCreateScriptContextCallback _wkeDidCreateScriptContextCallback;
        private wkeWindowClosingCallback _wkeWindowClosingCallback;

        /// <summary>
        /// Set by Create and read later when the host raises its create event, so Create must run
        /// before the view can be built.
        /// </summary>
        protected LaunchArgs _launchArgs;

        public WebViewBaseBrowser()
        {
            _debugConfigSetter = new DebugConfigSetter();
        }

        /// <summary>
        /// Returns what the host's Init returned, or false when initialisation throws; the view
        /// itself is made later, when the host raises OnCreate.
        /// </summary>
        public virtual bool Create(LaunchArgs args)
        {
            Logging.Impl.Info("Enter");
            _launchArgs = args;

            var bResult = InitBrowserHost();
            Logging.Impl.Info("Leave");
            return bResult;
        }

        /// <summary>
        /// Only detaches from the host; the native view is not destroyed here.
        /// </summary>
        public virtual void Destroy()
        {
            Logging.Impl.Info("Enter");
            UninitBrowserHost();
            Logging.Impl.Info("Leave");
        }

        /// <summary>
        /// Init runs before the handlers are subscribed; if it returns false the handlers are still
        /// attached and false is returned, while an exception leaves them off and also yields
        /// false.
        /// </summary>
        protected virtual bool InitBrowserHost()
        {
            try
            {
                var bInit = _browserHost.Init(_launchArgs.LaunchGuid);

                _browserHost.OnCreate += OnHandleCreate;

                _browserHost.OnClose += OnHandleClose;

                _browserHost.OnNavigate += OnHandleNavigate;

                _browserHost.OnExecuteJsFunction += OnHandleExecuteJsFunction;
                _browserHost.OnScriptObject += OnHandleScriptObject;
                _browserHost.OnReloadUrl += OnHandleReloadUrl;
                _browserHost.OnFireResizeEventToMb += OnHandleFireResizeEventToMb;
                _browserHost.OnClearCookie += OnHandleClearCookie;

                return bInit;
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.ToString());
            }

            return false;
        }

        /// <summary>
        /// Uninit runs first, so if it throws, the handlers stay subscribed; the exception is
        /// logged and not rethrown.
        /// </summary>
        protected virtual void UninitBrowserHost()
        {
            try
            {
                _browserHost.Uninit();
                _browserHost.OnCreate -= OnHandleCreate;
                _browserHost.OnClose -= OnHandleClose;
                _browserHost.OnNavigate -= OnHandleNavigate;
                _browserHost.OnExecuteJsFunction -= OnHandleExecuteJsFunction;
                _browserHost.OnScriptObject -= OnHandleScriptObject;

                _browserHost.OnReloadUrl -= OnHandleReloadUrl;
                _browserHost.OnFireResizeEventToMb -= OnHandleFireResizeEventToMb;

                _browserHost.OnClearCookie -= OnHandleClearCookie;
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.ToString());
            }

        }

        /// <summary>
        /// The base version always fails, so a subclass must override it to make the view and set
        /// _wkeWebView, or every create attempt ends in Exit.
        /// </summary>
        protected virtual bool CreateBrowser(IntPtr hWndParent, int width, int height, wkeWindowType window_type)
        {
            return false;
        }

        /// <summary>
        /// Runs when the host asks for the view; any failure, returned or thrown, tells the host
        /// and then ends the application through Exit.
        /// </summary>
        protected virtual void OnHandleCreate(object sender, EventArgs e)
        {
            try
            {
                var bCreateSuccess = false;
                _parentWindow = _launchArgs.ParentWindow;
                // The view is created as a control inside the parent window given in the launch
                // arguments, with the launch width and height.
                if (CreateBrowser(_launchArgs.ParentWindow, _launchArgs.Width, _launchArgs.Height, wkeWindowType.WKE_WINDOW_TYPE_CONTROL))
                {
                    // Callbacks are hooked before anything loads, so the first navigation and its
                    // requests already reach the host.
                    InitBrowserEventCallback();

                    // Cookie and storage paths, the user agent and debug settings are applied
                    // before the first load so that load already uses them.
                    SetBrowserCachePath();

                    SetUseragent(_launchArgs.UserAgent);

                    SetDebugConfig(_launchArgs.InspectorPath);

                    SetScrollbarEnable(false);

                    SetAllowNewWindowPopup(true);

                    SetCspCheckEnable(false);

                    // An empty launch URL creates the view without loading anything.
                    if (IsValidUrl(_launchArgs.Url))
                    {
                        Navigate(_launchArgs.Url);
                    }

                    // The host hears of the created view only after the first navigation has been
                    // started.
                    FireOnAfterCreatedEvent();

                    bCreateSuccess = true;
                }

                if (!bCreateSuccess)
                {
                    Logging.Impl.Error("Create Window Failed!");
                    _browserHost.OnWindowCreateFailedEvent();
                    Exit();
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(string.Format("Create Window Failed! exception=>{0}", ex));
                _browserHost.OnWindowCreateFailedEvent();
                Exit();
            }
        }

        /// <summary>
        /// Same temp folder scheme as the popup windows, so both use one local storage folder but
        /// different cookie files.
        /// </summary>
        private void SetBrowserCachePath()
        {
            try
            {
                if (!string.IsNullOrEmpty(_cookiePath))
                {
                    Logging.Impl.Info("Set Cookie Jar Path. path=" + _cookiePath);
                    MBApi.wkeSetCookieJarFullPath(_wkeWebView, _cookiePath);
                }

                var fileSystemPath = GetFileSystemFullPath("localStorage");
                if (!string.IsNullOrEmpty(fileSystemPath))
                {
                    Logging.Impl.Info("Set Local Storage Path. path=" + fileSystemPath);
                    MBApi.wkeSetLocalStorageFullPath(_wkeWebView, fileSystemPath);
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(string.Format("Set Cookie Path Failed! exception=>{0}", e));
            }

        }

        /// <summary>
        /// Enables the engine's dev tools only when the given inspector file exists; the path is
        /// handed over as UTF-8 bytes.
        /// </summary>
        private void SetDebugConfig(string inspectorPath)
        {
            try
            {
                if (!string.IsNullOrEmpty(inspectorPath) && File.Exists(inspectorPath))
                {
                    MBApi.wkeSetDebugConfig(_wkeWebView, "showDevTools", Encoding.UTF8.GetBytes(inspectorPath));
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(e.ToString());
            }

        }

        private void SetScrollbarEnable(bool enable)
        {
            try
            {
                MBApi.wkeSetOverlayScrollbarsEnabled(_wkeWebView, enable);
            }
            catch (Exception e)
            {
                Logging.Impl.Exception("Disable Scrollbar Failed. exception=>" + e.Message);
            }
        }

        private void SetAllowNewWindowPopup(bool allow)
        {
            try
            {
                MBApi.wkeSetNavigationToNewWindowEnable(_wkeWebView, allow);
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(e.ToString());
            }

        }

        private void SetCspCheckEnable(bool enable)
        {
            try
            {
                MBApi.wkeSetCspCheckEnable(_wkeWebView, enable);
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(e.ToString());
            }

        }

        /// <summary>
        /// Without forced, a load is skipped when the new URL equals the current one as a Uri; new
        /// Uri throws on a relative or malformed address, and callers catch that.
        /// </summary>
        public void Navigate(string url, bool forced = false)
        {
            if (_wkeWebView != IntPtr.Zero)
            {
                var curUrl = GetUrl();

                // The installed UI culture name, for example "en-US", is applied before every
                // load.
                MBApi.wkeSetLanguage(_wkeWebView, CultureInfo.InstalledUICulture.Name);
                if (forced)
                {
                    Logging.Impl.Info("Force or First Navigate to Url. url=>" + url);
                    MBApi.wkeLoadURLW(_wkeWebView, url);
                    return;
                }

                // Before the first load the current URL is empty, so the comparison is skipped and
                // the URL always loads.
                if (!string.IsNullOrEmpty(curUrl))
                {
                    var webUri = new Uri(curUrl);
                    var newUri = new Uri(url);
                    if (webUri == newUri)
                    {
                        return;
                    }
                }

                Logging.Impl.Info("Navigate to Url. url=>" + url);
                MBApi.wkeLoadURLW(_wkeWebView, url);
            }
        }

        /// <summary>
        /// The URL of the loaded page; empty before the first load.
        /// </summary>
        public string GetUrl()
        {
            return Marshal.PtrToStringUTF8(MBApi.wkeGetURL(_wkeWebView));
        }

        /// <summary>
        /// An empty user agent keeps the engine's own.
        /// </summary>
        private void SetUseragent(string userAgent)
        {
            if (!string.IsNullOrEmpty(userAgent))
            {
                MBApi.wkeSetUserAgentW(_wkeWebView, userAgent);
            }
        }

        protected virtual void FireOnAfterCreatedEvent()
        {
            try
            {
                // ToInt32 throws on a 64-bit process when the handle does not fit in 32 bits; the
                // catch logs it and the host is not told.
                _browserHost.OnAfterCreatedEvent(_parentWindow.ToInt32());
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(e.ToString());
            }

        }

        /// <summary>
        /// Returns the fixed jar path after removing the old file, or an empty string when the
        /// folder or file operations throw.
        /// </summary>
        private static string GetCookieJarFullPath()
        {
            try
            {
                var tempPath = GetFileSystemFullPath("cookie");
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }

                var cookieJarPath = Path.Combine(tempPath, "cookie.dat");
                if (File.Exists(cookieJarPath))
                {
                    File.Delete(cookieJarPath);
                }

                return cookieJarPath;
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(e.ToString());
            }
            return "";
        }

        /// <summary>
        /// Removes the jar file and then clears the engine's in-memory cookies; an error in either
        /// is logged and the rest is skipped.
        /// </summary>
        private void ClearCookie()
        {
            try
            {
                if (File.Exists(_cookiePath))
                {
                    File.Delete(_cookiePath);
                }

                MBApi.wkeClearCookie(_wkeWebView);
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(e.ToString());
            }
        }

        /// <summary>
        /// Builds the same path as PopupWebWindow: temp directory, a fixed subfolder, then name; an
        /// empty string means a path error was logged.
        /// </summary>
        private static string GetFileSystemFullPath(string name)
        {
            try
            {
                var path = Path.GetTempPath();
                path = Path.Combine(path, "huyapc/webview");
                return Path.Combine(path, name);
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(e.ToString());
            }

            return "";
        }

        /// <summary>
        /// Host-requested close; Exit unhooks the host and ends the application.
        /// </summary>
        private void OnHandleClose(object sender, System.EventArgs e)
        {

            Logging.Impl.Info("Enter");

            try
            {
                Exit();
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(exception.ToString());
            }
        }

        /// <summary>
        /// An empty URL is only logged; a bad URL string throws in Navigate and is logged here, not
        /// passed back.
        /// </summary>
        private void OnHandleNavigate(object sender, NavigateToUrlArgs args)
        {
            Logging.Impl.Info("Enter");
            try
            {
                if (!IsValidUrl(args.Url))
                {
                    Logging.Impl.Error("invalid url = " + args.Url);
                }
                else
                {
                    Navigate(args.Url, args.IsForceLoad);
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception("Navigate exception : " + ex.Message);
                Trace.WriteLine("[Jlr] WebViewBaseBrowser Navigate：" + ex.Message);
            }
            Logging.Impl.Info("Leave");
        }

        /// <summary>
        /// Results and errors go back through the call object itself: RetValue on success,
        /// Exception on failure; a missing view returns with neither set.
        /// </summary>
        private void OnHandleExecuteJsFunction(object sender, JavascriptRpcCall javascriptRpcCall)
        {
            if (javascriptRpcCall == null)
            {
                Logging.Impl.Error("Invoke Invalid JsFunction!");
                return;
            }

            try
            {
                if (_wkeWebView == IntPtr.Zero)
                {
                    return;
                }

                // The global script state is fetched once and used both to translate values and to
                // make calls.
                var jsExecState = MBApi.wkeGlobalExec(_wkeWebView);

                switch (javascriptRpcCall.Type)
                {
                    // Runs the call's code as script and converts the result into a .NET object
                    // for the host.
                    case RpcCall.CallType.ExecuteJsExpr:
                        {
                            var jsExpress = javascriptRpcCall.GetFunctionCode();
                            var jsValue = (JsValue)MBApi.wkeRunJSW(_wkeWebView, jsExpress);
                            javascriptRpcCall.RetValue = JsValueTranslator.ToObject(jsExecState, jsValue);
                        }
                        break;
                    case RpcCall.CallType.CallId:
                        {
                            // For this type the name holds a number that is turned back into a
                            // script function value, for example "12345" becomes the value 12345;
                            // a non-number throws and sets Exception.
                            var jsFunValue = new JsValue(long.Parse(javascriptRpcCall.Name));
                            var args = JsValueTranslator.ToValues(jsExecState, javascriptRpcCall.Args);
                            // The function value is passed as its own this argument; no return
                            // value is stored.
                            jsFunValue.Call(jsExecState, jsFunValue, args);
                        }
                        break;
                    default:
                        javascriptRpcCall.Exception = string.Format("Invalid Rpc Call Type. type=>{0}", javascriptRpcCall.Type);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Only the message goes back to the host; the full exception is logged.
                javascriptRpcCall.Exception = ex.Message;
                Logging.Impl.Exception(string.Format("Execute Js Function Failed! jsFun=>{0}, exception=>{1}", javascriptRpcCall, ex));
                Trace.WriteLine("[Jlr] WebViewBaseBrowser OnHandleExecuteJsFunction：" + ex.Message);
            }
        }

        /// <summary>
        /// Adds or removes one named script object and reports the outcome in OperateSuccess; null
        /// args are ignored.
        /// </summary>
        private void OnHandleScriptObject(object sender, Syvolio.IPC.WebView.Args.ScriptObjectOperateArgs scriptObjectOperateArgs)
        {
            if (scriptObjectOperateArgs == null)
            {
                return;
            }

            try
            {
                // New objects forward their function calls to the host through OnJsFunctionCall.
                scriptObjectOperateArgs.OperateSuccess = scriptObjectOperateArgs.IsCreateObject
                    ? AddExternalObject(new RpcJsExternalObject(_browserHost)
                    {
                        ObjectName = scriptObjectOperateArgs.ObjectName,
                        OnFunctionCallEvent = OnJsFunctionCall
                    })
                    : RemoveExternalObject(scriptObjectOperateArgs.ObjectName);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.ToString());
            }

        }

        private void OnHandleReloadUrl(object sender, System.EventArgs e)
        {
            if (_wkeWebView == IntPtr.Zero)
            {
                return;
            }

            MBApi.wkeReload(_wkeWebView);
        }

        /// <summary>
        /// Resizes only the engine view to the given size; nothing happens before the view exists.
        /// </summary>
        private void OnHandleFireResizeEventToMb(object sender, FireResizeToMbArgs args)
        {
            if (_wkeWebView == IntPtr.Zero)
            {
                return;
            }

            Logging.Impl.Warning(string.Format("wkeResize width={0} height={1}", args.Width, args.Height));

            MBApi.wkeResize(_wkeWebView, args.Width, args.Height);
        }

        private void OnHandleClearCookie(object sender, System.EventArgs e)
        {
            ClearCookie();
        }

        /// <summary>
        /// A name already present is replaced, so the result is true whenever the dispatcher runs
        /// the action, and false only when Dispatcher is null.
        /// </summary>
        private bool AddExternalObject(Zenterix.WebView.Js.JsExternalObject jsExternalObject)
        {
            var bAddExternalObjectSuccess = false;
            // Invoke blocks until the action has run on the dispatcher thread, so the flag is set
            // before it is returned.
            Dispatcher?.Invoke(
                 new Action(() =>
                 {
                     // The object becomes visible to script when the next script context is
                     // created, through the context callback.
                     if (_jsExternalObjects.ContainsKey(jsExternalObject.ObjectName))
                     {
                         _jsExternalObjects[jsExternalObject.ObjectName] = jsExternalObject;

                         bAddExternalObjectSuccess = true;
                         return;
                     }

                     _jsExternalObjects.Add(jsExternalObject.ObjectName, jsExternalObject);

                     bAddExternalObjectSuccess = true;

                 }));
            return bAddExternalObjectSuccess;
        }

        /// <summary>
        /// Returns false for an unknown name or a null Dispatcher; a known object is first removed
        /// as a global from the view.
        /// </summary>
        private bool RemoveExternalObject(string objectName)
        {
            var bRemoveExternalObjectSuccess = false;
            Dispatcher?.Invoke(
                 new Action(() =>
                 {
                     if (!_jsExternalObjects.ContainsKey(objectName))
                     {
                         bRemoveExternalObjectSuccess = false;
                         return;
                     }

                     _jsExternalObjects[objectName].UnsetGlobalObject(_wkeWebView);

                     bRemoveExternalObjectSuccess = _jsExternalObjects.Remove(objectName);
                 }));

            return bRemoveExternalObjectSuccess;
        }

        /// <summary>
        /// Hands a call made from script to the host and returns the host's answer unchanged.
        /// </summary>
        private bool OnJsFunctionCall(JavascriptRpcCall javascriptRpcCall)
        {
            return _browserHost.OnJsFunctionCall(javascriptRpcCall);
        }

        /// <summary>
        /// Builds every engine callback and registers them with the view; must run after
        /// CreateBrowser has set _wkeWebView.
        /// </summary>
        protected virtual void InitBrowserEventCallback()
        {
            // The pop-up loads in the new window's view; a window that failed gives no view, and the
            // pop-up is dropped.
            _wkeCreateViewCallback = (webView, param, navigationType, url, windowFeatures) =>
            {
                var window = new Zenterix.WebView.UI.PopupWebWindow();
                window.Create(IntPtr.Zero, WindowDefaultAttributes.DefaultWindowWidth, WindowDefaultAttributes.DefaultWindowHeight);
                return window._wkeView;
            };

            // The main application hears of every navigation and may cancel it.
            _wkeNavigationCallback = (webView, param, navigationType, url) =>
            {
                // The URL arrives as a native string handle and is read as UTF-16; returning false
                // stops the navigation.
                var navigateEvent = new NavigateEventArgs { URL = Marshal.PtrToStringUni(MBApi.wkeGetStringW(url)) };
                _browserHost.OnNavigation(navigateEvent);
                return !navigateEvent.Cancel;
            };

            // Closing the native window ends the whole application; errors are logged and the
            // engine still gets true.
            _wkeWindowDestroyCallback = (webWindow, args) =>
            {
                Logging.Impl.Info("Enter");
                try
                {
                    Exit();
                }
                catch (Exception e)
                {
                    Logging.Impl.Exception("_wkeWindowDestroyCallback exception: " + e.Message);
                    Trace.WriteLine("[Jlr] WebViewBaseBrowser _wkeWindowDestroyCallback exception：" + e.Message);
                }

                return true;
            };

            _wkeTitleChangedCallback = (webView, param, title) =>
            {
                Logging.Impl.Info("Enter");
                _browserHost.OnTitleChange(new TitleChangeEventArgs(title));
                Logging.Impl.Info("Leave");
            };

            // Reports the URL current at that moment together with the frame that became ready.
            _wkeDocumentReadyCallback = (webView, param, frame) =>
            {
                Logging.Impl.Info("Enter");
                _browserHost.OnDocumentReady(new DocumentReadyEventArgs(GetUrl(), frame));
                Logging.Impl.Info("Leave");
            };

            // A host that sets Cancel makes this return 1 to the engine, otherwise 0.
            _wkeLoadUrlBeginCallback = (webView, param, url, job) =>
            {
                var loadUrlBeginEvent = new LoadUrlBeginEventArgs(webView, url, job);
                _browserHost.OnLoadUrlBeginEvent(loadUrlBeginEvent);
                return (byte)(loadUrlBeginEvent.Cancel ? 1 : 0);
            };

            _wkeLoadUrlEndCallback = (webView, param, url, job, buf, len) =>
            {
                var loadUrlEndEvent = new LoadUrlEndEventArgs(url, job, buf, len);
                _browserHost.OnLoadUrlEndEvent(loadUrlEndEvent);
            };

            _wkeLoadingFinishCallback = (webView, param, url, result, failedReason) =>
            {
                _browserHost.OnLoadingFinishEvent(new LoadingFinishEventArgs(url, result, failedReason));
            };

            // Same pattern as load begin: the host's Cancel flag becomes 1 or 0 for the engine.
            _wkeNetResponseCallback = (webView, param, url, job) =>
            {
                NetResponseEventArgs netResponseEvent = new NetResponseEventArgs(url, job);
                _browserHost.OnHandleNetResponseEvent(netResponseEvent);

                return (byte)(netResponseEvent.Cancel ? 1 : 0);
            };

            // Page console messages go to the application log at a matching level; only the
            // message text is logged.
            _wkeConsoleCallback = (webView, param, level, message, sourceName, sourceLine, stackTrace) =>
            {
                var messageString = Marshal.PtrToStringUni(MBApi.wkeGetStringW(message));
                var messageStr = string.Format("{0}(Line:{1})     {2}",
                    sourceName, sourceLine, messageString);
                switch (level)
                {
                    case wkeConsoleLevel.Info:
                        Logging.Impl.Info(messageString);
                        break;
                    case wkeConsoleLevel.Warning:
                        Logging.Impl.Warning(messageString);
                        break;
                    case wkeConsoleLevel.Error:
                        Logging.Impl.Error(messageString);
                        break;
                    // Revoked errors go to the exception log; unknown levels go to debug.
                    case wkeConsoleLevel.RevokedError:
                        Logging.Impl.Exception(messageString);
                        break;
                    default:
                        Logging.Impl.Debug(messageString);
                        break;
                }
            };

            // A new context starts without the earlier globals, so every registered object is set
            // again.
            _wkeDidCreateScriptContextCallback = (webView, param, frame, context, extensionGroup, worldId) =>
            {
                foreach (var item in _jsExternalObjects)
                {
                    item.Value.SetGlobalObject(webView);
                }
            };

            // The engine always receives false here, whatever the page is doing.
            _wkeWindowClosingCallback = (webWindow, callbackParams) =>
            {
                return false;
            };

            // The handle is passed as IntPtr.Zero for each callback, so the callbacks rely on this
            // object and its fields instead.
            MBApi.wkeOnCreateView(_wkeWebView, _wkeCreateViewCallback, IntPtr.Zero);
            MBApi.wkeOnNavigation(_wkeWebView, _wkeNavigationCallback, IntPtr.Zero);
            MBApi.wkeOnWindowDestroy(_wkeWebView, _wkeWindowDestroyCallback, IntPtr.Zero);
            MBApi.wkeOnTitleChanged(_wkeWebView, _wkeTitleChangedCallback, IntPtr.Zero);
            MBApi.wkeOnDocumentReady2(_wkeWebView, _wkeDocumentReadyCallback, IntPtr.Zero);
            MBApi.wkeOnLoadUrlBegin(_wkeWebView, _wkeLoadUrlBeginCallback, IntPtr.Zero);
            MBApi.wkeOnLoadUrlEnd(_wkeWebView, _wkeLoadUrlEndCallback, IntPtr.Zero);
            MBApi.wkeOnLoadingFinish(_wkeWebView, _wkeLoadingFinishCallback, IntPtr.Zero);
            MBApi.wkeNetOnResponse(_wkeWebView, _wkeNetResponseCallback, IntPtr.Zero);
            MBApi.wkeOnConsole(_wkeWebView, _wkeConsoleCallback, IntPtr.Zero);
            MBApi.wkeOnDidCreateScriptContext(_wkeWebView, _wkeDidCreateScriptContextCallback, IntPtr.Zero);
            MBApi.wkeOnWindowClosing(_wkeWebView, _wkeWindowClosingCallback, IntPtr.Zero);
        }

        /// <summary>
        /// Detaches from the host first and then ends the application; it is reached from the
        /// host's close event, the native window's destroy, and failed creation.
        /// </summary>
        protected void Exit()
        {
            Destroy();
            App.Ins.ExitApp();
        }

        /// <summary>
        /// A URL is valid when it is non-empty; its format is not checked here.
        /// </summary>
        private bool IsValidUrl(string url)
        {
            var bValid = false;
            if (!string.IsNullOrEmpty(url))
            {
                bValid = true;
            }
            return bValid;
        }
    }
}
