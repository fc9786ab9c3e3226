// Part of the stand-in for the maker's web-view control (see WebViewWindow.cs), the part that
// needs no WPF: it starts the web-view helper BelvaTra.WebView with LaunchArgs, serves the pipe
// the helper connects back to, sends the helper the control's commands, answers the page's calls
// on the script objects by reflection and reports the page's navigations.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Syvolio.IPC.WebView.Args;
using Syvolio.IPC.WebView.Enums;
using Syvolio.IPC.WebView.Jce;
using Syvolio.IPC.WebView.Js;
using Syvolio.IPC.WebView.Pipe;
using Syvolio.IPC.WebView.Rpc;
using Wup.Jce;

namespace BelvaTra.WebViewCtrl
{
    public class WebViewProcess
    {
        /// <summary>The helper, installed beside the main program.</summary>
        public const string HelperFileName = "BelvaTra.WebView.exe";

        private readonly object _lock = new object();
        private readonly Dictionary<string, object> _scriptObjects = new Dictionary<string, object>();
        private readonly Messenger _messenger = new Messenger();
        private ServerPipe _pipe;
        private bool _created;
        private NavigateToUrlArgs _navigate;
        private bool _visible = true;
        private int _width;
        private int _height;

        /// <summary>Runs the calls onto the script objects; the control hands in its UI thread.</summary>
        public Action<Action> Invoke { get; set; } = action => action();

        /// <summary>Raised with the URL each time the page navigates; the page does not wait for it.</summary>
        public event EventHandler<string> Navigated;

        public WebViewProcess()
        {
            _messenger.Handler
                .OnHandleSimple<int>(MessageType.SyncWindowHandle, OnHandleCreated)
                .OnHandle<Syvolio.IPC.WebView.Args.NavigateEventArgs>(MessageType.NavigateToUrl, args => Navigated?.Invoke(this, args.Url))
                .OnHandle<RpcCall>(MessageType.RpcCall, OnHandlePageCall)
                .OnHandle<GetJsObjectPropertyArgs>(MessageType.ScriptGetProperty, OnHandleGetProperty);
        }

        /// <summary>
        /// The helper's launch arguments: a new launch guid names the pipe, and the page is loaded
        /// by Navigate once the helper has its browser.
        /// </summary>
        public static LaunchArgs NewLaunchArgs(IntPtr parentWindow, int width, int height)
        {
            return new LaunchArgs
            {
                Url = "",
                ParentWindow = parentWindow,
                Width = width,
                Height = height,
                UserAgent = "",
                InspectorPath = "",
                LaunchGuid = Guid.NewGuid().ToString("N"),
                MainProcessId = Environment.ProcessId
            };
        }

        /// <summary>Serves the pipe a helper started with these arguments connects back to.</summary>
        public void Listen(LaunchArgs launchArgs)
        {
            _width = launchArgs.Width;
            _height = launchArgs.Height;
            _pipe = new ServerPipe(launchArgs.LaunchGuid + "_pipe", 0);
            _messenger.Pipe = _pipe;
        }

        public void Start(IntPtr parentWindow, int width, int height)
        {
            var launchArgs = NewLaunchArgs(parentWindow, width, height);
            Listen(launchArgs);
            Process.Start(new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, HelperFileName), JceSerializer.ToString(launchArgs)) { UseShellExecute = false });
        }

        public void CreateScriptObject(string objectName, object scriptObject)
        {
            lock (_lock)
            {
                _scriptObjects[objectName] = scriptObject;
                if (!_created)
                {
                    return;
                }
            }
            Post(MessageType.ScriptObject, ScriptObjectOperateArgs.CreateObject(objectName));
        }

        public void Navigate(string url, bool forced)
        {
            var navigate = new NavigateToUrlArgs { Url = url, IsForceLoad = forced };
            lock (_lock)
            {
                _navigate = navigate;
                if (!_created)
                {
                    return;
                }
            }
            Post(MessageType.NavigateToUrl, navigate);
        }

        public void Resize(int width, int height)
        {
            lock (_lock)
            {
                _width = width;
                _height = height;
                if (!_created)
                {
                    return;
                }
            }
            Post(MessageType.FireResizeEventToMb, new FireResizeToMbArgs { Width = width, Height = height });
        }

        public void Show(bool visible)
        {
            lock (_lock)
            {
                _visible = visible;
                if (!_created)
                {
                    return;
                }
            }
            Post(MessageType.ShowWindow, SimpleJceObject<bool>.New(visible));
        }

        /// <summary>
        /// The helper exits on CloseWindow; the pipe closes a moment later, so that message still
        /// goes out.
        /// </summary>
        public void Close()
        {
            Post(MessageType.CloseWindow, null);
            _messenger.Shutdown();
            var pipe = _pipe;
            Task.Delay(1000).ContinueWith(_ => pipe?.Close());
        }

        /// <summary>
        /// The helper has its browser. The script objects go first and each waits for its answer,
        /// since the pipe does not keep messages in order, so the first page already has them.
        /// </summary>
        private void OnHandleCreated(int browserWindow)
        {
            string[] objectNames;
            lock (_lock)
            {
                _created = true;
                objectNames = _scriptObjects.Keys.ToArray();
            }
            foreach (var objectName in objectNames)
            {
                _messenger.SendEvent(MessageType.ScriptObject, ScriptObjectOperateArgs.CreateObject(objectName), _ => { });
            }
            lock (_lock)
            {
                Post(MessageType.FireResizeEventToMb, new FireResizeToMbArgs { Width = _width, Height = _height });
                Post(MessageType.ShowWindow, SimpleJceObject<bool>.New(_visible));
                if (_navigate != null)
                {
                    Post(MessageType.NavigateToUrl, _navigate);
                }
            }
        }

        /// <summary>
        /// The page called Name on the script object registered as Caller: the method of that name
        /// taking as many arguments runs, and the reply carries its return value or the error the
        /// page then sees.
        /// </summary>
        private void OnHandlePageCall(RpcCall call)
        {
            try
            {
                var target = FindScriptObject(call.Caller);
                var args = call.Args ?? new object[0];
                var method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == call.Name && m.GetParameters().Length == args.Length)
                    ?? throw new MissingMethodException(target.GetType().Name, call.Name);
                var parameters = method.GetParameters();
                var values = new object[args.Length];
                for (var i = 0; i < args.Length; i++)
                {
                    values[i] = ToParameter(args[i], parameters[i].ParameterType);
                }
                object result = null;
                Invoke(() => result = method.Invoke(target, values));
                call.RetValue = result;
            }
            catch (Exception e)
            {
                call.Exception = (e as TargetInvocationException)?.InnerException?.Message ?? e.Message;
            }
        }

        /// <summary>
        /// A method of that name is a function; a property or field gives its value; anything else
        /// stays undefined.
        /// </summary>
        private void OnHandleGetProperty(GetJsObjectPropertyArgs args)
        {
            try
            {
                var target = FindScriptObject(args.ObjectName);
                var type = target.GetType();
                var property = type.GetProperty(args.PropertyName);
                var field = type.GetField(args.PropertyName);
                if (type.GetMethods().Any(m => m.Name == args.PropertyName))
                {
                    args.PropertyInfo = JsObjectPropertyInfo.OfFunction(args.PropertyName);
                }
                else if (property != null && property.CanRead)
                {
                    Invoke(() => args.PropertyInfo = JsObjectPropertyInfo.OfProperty(property.GetValue(target)));
                }
                else if (field != null)
                {
                    Invoke(() => args.PropertyInfo = JsObjectPropertyInfo.OfField(field.GetValue(target)));
                }
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception($"Get script property failed! object=>{args.ObjectName}, property=>{args.PropertyName}, exception=>{e}");
            }
        }

        private object FindScriptObject(string objectName)
        {
            lock (_lock)
            {
                return _scriptObjects.TryGetValue(objectName ?? "", out var scriptObject)
                    ? scriptObject
                    : throw new ArgumentException($"No script object [{objectName}]");
            }
        }

        /// <summary>
        /// Page values come as int, double, string, bool, object[] or JSON; each is made the
        /// parameter's type.
        /// </summary>
        private static object ToParameter(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            if (value is JToken token)
            {
                return token.ToObject(type);
            }
            if (value is IConvertible)
            {
                return Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.InvariantCulture);
            }
            return JToken.FromObject(value).ToObject(type);
        }

        private void Post(MessageType messageType, JceStruct content)
        {
            _messenger.PostMessage(EventMessage.OfMessage(messageType, content));
        }
    }
}
