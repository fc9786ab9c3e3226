// Stand-in for the browser engine (node.dll) behind the MBApi binding: a plain managed renderer
// that draws nothing. It keeps views. wkeLoadURLW "loads" a URL without fetching it: it asks the
// navigation callback, starts a new script context (raising the script-context callback, so the
// host injects its objects), sets the title to the URL and raises the title, document-ready and
// loading-finished callbacks, then paints a blank frame. The script values of each view's current
// context live in a handle table, so objects and functions made from jsData can be set as globals,
// read and called the way page script would; wkeRunJSW runs no script. Strings it hands out
// (wkeString, temp strings, keys, the URL) are native memory it owns.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

namespace Zenterix.WebView.Core
{
    /// <summary>
    /// Unlike the engine, which loads a page asynchronously and raises its callbacks later from its
    /// message loop, this stub raises the navigation, script-context, title, document-ready and
    /// loading-finished callbacks synchronously on the caller's thread before wkeLoadURLW or
    /// wkeReload returns. A handler that calls back into MBApi therefore runs nested inside the
    /// load, and the script context it injects into already exists when wkeLoadURLW returns.
    /// </summary>
    public static class MBApi
    {
        private class View
        {
            public IntPtr Window;
            public IntPtr Frame;
            public string Url = "";
            public IntPtr UrlUtf8 = Marshal.StringToCoTaskMemUTF8("");
            public string Title = "";
            public int Width;
            public int Height;
            public bool Visible;
            public wkeCursorInfo Cursor = wkeCursorInfo.Pointer;
            public ExecState Context;
            public readonly Dictionary<string, object> Settings = new Dictionary<string, object>();
            public readonly Dictionary<Type, KeyValuePair<Delegate, IntPtr>> Callbacks = new Dictionary<Type, KeyValuePair<Delegate, IntPtr>>();
        }

        /// <summary>A script context: its globals, the values made in it and its native strings.</summary>
        private class ExecState
        {
            public IntPtr Handle;
            public readonly Dictionary<string, long> Globals = new Dictionary<string, long>();
            public readonly List<long> Values = new List<long>();
            public readonly List<IntPtr> Temp = new List<IntPtr>();
            public long[] Args = new long[0];
            public string Exception;
        }

        private class JsItem
        {
            public jsType Type;
            public object Value;
            public List<long> Items;
            public Dictionary<string, long> Properties;
            public IntPtr Data;
            public jsData Native;
        }

        private static readonly object Lock = new object();
        private static readonly Dictionary<IntPtr, View> Views = new Dictionary<IntPtr, View>();
        private static readonly Dictionary<IntPtr, ExecState> States = new Dictionary<IntPtr, ExecState>();
        private static readonly Dictionary<long, JsItem> Values = new Dictionary<long, JsItem>();
        private static readonly Dictionary<double, long> Numbers = new Dictionary<double, long>();
        private static long _lastHandle = 0x1000;
        private static readonly long Undefined = Add(null, new JsItem { Type = jsType.UNDEFINED });
        private static readonly long Null = Add(null, new JsItem { Type = jsType.NULL });
        private static readonly long True = Add(null, new JsItem { Type = jsType.BOOLEAN, Value = true });
        private static readonly long False = Add(null, new JsItem { Type = jsType.BOOLEAN, Value = false });

        /// <summary>The stand-in has nothing to load or start.</summary>
        public static void wkeInitialize()
        {
        }

        public static IntPtr wkeCreateWebView()
        {
            lock (Lock)
            {
                var view = new View { Frame = new IntPtr(++_lastHandle) };
                var webView = new IntPtr(++_lastHandle);
                Views[webView] = view;
                // An empty page has a script context from the start.
                NewContext(view);
                return webView;
            }
        }

        /// <summary>
        /// The engine opens a real native window of the given type, parent, position and size; here
        /// the window handle is only the next counter value, and type, parent, x and y are ignored.
        /// </summary>
        public static IntPtr wkeCreateWebWindow(int type, IntPtr parent, int x, int y, int width, int height)
        {
            var webView = wkeCreateWebView();
            var view = FindView(webView);
            lock (Lock)
            {
                view.Window = new IntPtr(++_lastHandle);
                view.Width = width;
                view.Height = height;
            }
            return webView;
        }

        public static IntPtr wkeGetWindowHandle(IntPtr webView) => FindView(webView).Window;

        /// <summary>
        /// Only the stored flag changes here; nothing is shown or hidden, unlike the engine, which
        /// shows or hides the native window.
        /// </summary>
        public static void wkeShowWindow(IntPtr webView, bool show) => FindView(webView).Visible = show;

        /// <summary>
        /// Only the stored Title changes; no native window caption is set, and the next load
        /// overwrites Title with the URL.
        /// </summary>
        public static void wkeSetWindowTitle(IntPtr webView, string title) => FindView(webView).Title = title;

        /// <summary>
        /// These setters only record their value in the view's Settings, and nothing in the stub
        /// reads them back; the engine applies them, for example the user agent, transparency and
        /// the cookie and storage paths.
        /// </summary>
        public static void wkeSetHandle(IntPtr webView, IntPtr wnd) => Set(webView, nameof(wkeSetHandle), wnd);

        public static void wkeSetTransparent(IntPtr webView, bool transparent) => Set(webView, nameof(wkeSetTransparent), transparent);

        public static void wkeSetDragEnable(IntPtr webView, bool enable) => Set(webView, nameof(wkeSetDragEnable), enable);

        public static void wkeSetDragDropEnable(IntPtr webView, bool enable) => Set(webView, nameof(wkeSetDragDropEnable), enable);

        public static void wkeSetOverlayScrollbarsEnabled(IntPtr webView, bool enable) => Set(webView, nameof(wkeSetOverlayScrollbarsEnabled), enable);

        public static void wkeSetNavigationToNewWindowEnable(IntPtr webView, bool enable) => Set(webView, nameof(wkeSetNavigationToNewWindowEnable), enable);

        public static void wkeSetCspCheckEnable(IntPtr webView, bool enable) => Set(webView, nameof(wkeSetCspCheckEnable), enable);

        public static void wkeSetLanguage(IntPtr webView, string language) => Set(webView, nameof(wkeSetLanguage), language);

        public static void wkeSetUserAgentW(IntPtr webView, string userAgent) => Set(webView, nameof(wkeSetUserAgentW), userAgent);

        public static void wkeSetCookieJarFullPath(IntPtr webView, string path) => Set(webView, nameof(wkeSetCookieJarFullPath), path);

        public static void wkeSetLocalStorageFullPath(IntPtr webView, string path) => Set(webView, nameof(wkeSetLocalStorageFullPath), path);

        public static void wkeSetDebugConfig(IntPtr webView, string name, byte[] param) => Set(webView, name, param);

        /// <summary>Blank pages set no cookies, so there are none to clear.</summary>
        public static void wkeClearCookie(IntPtr webView) => FindView(webView);

        /// <summary>
        /// The create-view, window-destroy, load-url-begin, load-url-end, net-response, console and
        /// window-closing callbacks are stored here but never raised by the stub, since it makes no
        /// requests, writes no console messages and has no window events.
        /// </summary>
        public static void wkeOnCreateView(IntPtr webView, wkeCreateViewCallback callback, IntPtr param) => On(webView, callback, param);

        public static void wkeOnNavigation(IntPtr webView, wkeNavigationCallback callback, IntPtr param) => On(webView, callback, param);

        public static void wkeOnWindowDestroy(IntPtr webView, wkeWindowDestroyCallback callback, IntPtr param) => On(webView, callback, param);

        public static void wkeOnTitleChanged(IntPtr webView, wkeTitleChangedCallback callback, IntPtr param) => On(webView, callback, param);

        public static void wkeOnDocumentReady2(IntPtr webView, wkeDocumentReady2Callback callback, IntPtr param) => On(webView, callback, param);

        public static void wkeOnLoadUrlBegin(IntPtr webView, wkeLoadUrlBeginCallback callback, IntPtr param) => On(webView, callback, param);

        public static void wkeOnLoadUrlEnd(IntPtr webView, wkeLoadUrlEndCallback callback, IntPtr param) => On(webView, callback, param);

        public static void wkeOnLoadingFinish(IntPtr webView, wkeLoadingFinishCallback callback, IntPtr param) => On(webView, callback, param);

        public static void wkeNetOnResponse(IntPtr webView, wkeNetResponseCallback callback, IntPtr param) => On(webView, callback, param);

        public static void wkeOnConsole(IntPtr webView, wkeConsoleCallback callback, IntPtr param) => On(webView, callback, param);

        public static void wkeOnDidCreateScriptContext(IntPtr webView, wkeDidCreateScriptContextCallback callback, IntPtr param) => On(webView, callback, param);

        public static void wkeOnWindowClosing(IntPtr webView, wkeWindowClosingCallback callback, IntPtr param) => On(webView, callback, param);

        public static void wkeOnPaintBitUpdated(IntPtr webView, wkePaintBitUpdatedCallback callback, IntPtr param) => On(webView, callback, param);

        public static void wkeLoadURLW(IntPtr webView, string url) => Load(webView, url, wkeNavigationType.Other);

        public static void wkeReload(IntPtr webView) => Load(webView, FindView(webView).Url, wkeNavigationType.Reload);

        /// <summary>The current URL as UTF-8, valid until the next load.</summary>
        public static IntPtr wkeGetURL(IntPtr webView) => FindView(webView).UrlUtf8;

        /// <summary>A wkeString handed to a callback is its UTF-16 text.</summary>
        public static IntPtr wkeGetStringW(IntPtr str) => str;

        public static void wkeResize(IntPtr webView, int width, int height)
        {
            var view = FindView(webView);
            lock (Lock)
            {
                view.Width = width;
                view.Height = height;
            }
            Paint(webView, view);
        }

        /// <summary>No script runs here, so every script gives undefined.</summary>
        public static long wkeRunJSW(IntPtr webView, string script)
        {
            FindView(webView);
            return Undefined;
        }

        public static IntPtr wkeGlobalExec(IntPtr webView) => FindView(webView).Context.Handle;

        public static bool wkeFireMouseEvent(IntPtr webView, uint message, int x, int y, uint flags) => TakeInput(webView);

        public static bool wkeFireMouseWheelEvent(IntPtr webView, int x, int y, int delta, uint flags) => TakeInput(webView);

        public static bool wkeFireKeyDownEvent(IntPtr webView, uint virtualKeyCode, uint flags, bool systemKey) => TakeInput(webView);

        public static bool wkeFireKeyUpEvent(IntPtr webView, uint virtualKeyCode, uint flags, bool systemKey) => TakeInput(webView);

        public static bool wkeFireKeyPressEvent(IntPtr webView, uint charCode, uint flags, bool systemKey) => TakeInput(webView);

        public static wkeCursorInfo wkeGetCursorInfoType(IntPtr webView) => FindView(webView).Cursor;

        public static void wkeSetCursorInfoType(IntPtr webView, wkeCursorInfo cursor) => FindView(webView).Cursor = cursor;

        public static long jsUndefined() => Undefined;

        public static long jsNull() => Null;

        public static long jsBoolean(bool value) => value ? True : False;

        public static long jsInt(int value) => jsDouble(value);

        public static long jsDouble(double value)
        {
            lock (Lock)
            {
                // Numbers belong to no context, so each distinct number is kept once.
                if (!Numbers.TryGetValue(value, out var handle))
                {
                    Numbers[value] = handle = Add(null, new JsItem { Type = jsType.NUMBER, Value = value });
                }
                return handle;
            }
        }

        public static long jsStringW(IntPtr es, string value) => Add(FindState(es), new JsItem { Type = jsType.STRING, Value = value ?? "" });

        public static long jsEmptyArray(IntPtr es) => Add(FindState(es), new JsItem { Type = jsType.ARRAY, Items = new List<long>() });

        public static long jsEmptyObject(IntPtr es) => Add(FindState(es), new JsItem { Type = jsType.OBJECT, Properties = new Dictionary<string, long>() });

        public static long jsObject(IntPtr es, IntPtr data) => Add(FindState(es), new JsItem { Type = jsType.OBJECT, Data = data, Native = Marshal.PtrToStructure<jsData>(data) });

        public static long jsFunction(IntPtr es, IntPtr data) => Add(FindState(es), new JsItem { Type = jsType.FUNCTION, Data = data, Native = Marshal.PtrToStructure<jsData>(data) });

        public static jsType jsTypeOf(long value) => Find(value).Type;

        public static double jsToDouble(IntPtr es, long value)
        {
            var item = Find(value);
            if (item.Type == jsType.BOOLEAN)
            {
                return (bool)item.Value ? 1 : 0;
            }
            return item.Type == jsType.NUMBER ? (double)item.Value : double.NaN;
        }

        public static bool jsToBoolean(IntPtr es, long value)
        {
            var item = Find(value);
            switch (item.Type)
            {
                case jsType.BOOLEAN:
                    return (bool)item.Value;
                case jsType.NUMBER:
                    var number = (double)item.Value;
                    return number != 0 && !double.IsNaN(number);
                case jsType.STRING:
                    return ((string)item.Value).Length > 0;
                case jsType.UNDEFINED:
                case jsType.NULL:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>The value as UTF-16 text, valid while its script context lives.</summary>
        public static IntPtr jsToTempStringW(IntPtr es, long value)
        {
            var item = Find(value);
            // Objects, arrays, functions and other non-primitive types give their lowercased type
            // name, such as "object" or "array", where script conversion gives "[object Object]"
            // or the joined items.
            var text = item.Type == jsType.STRING ? (string)item.Value
                : item.Type == jsType.NUMBER ? ((double)item.Value).ToString(CultureInfo.InvariantCulture)
                : item.Type == jsType.BOOLEAN ? ((bool)item.Value ? "true" : "false")
                : item.Type.ToString().ToLowerInvariant();
            return Temp(FindState(es), Marshal.StringToCoTaskMemUni(text));
        }

        /// <summary>Objects made from jsData answer through their propertyGet.</summary>
        public static long jsGet(IntPtr es, long obj, string name)
        {
            var item = Find(obj);
            if (item.Native.propertyGet != null)
            {
                return item.Native.propertyGet(es, obj, name);
            }
            lock (Lock)
            {
                return item.Properties != null && item.Properties.TryGetValue(name, out var value) ? value : Undefined;
            }
        }

        public static void jsSet(IntPtr es, long obj, string name, long value)
        {
            var item = Find(obj);
            lock (Lock)
            {
                // An object made from jsData has no Properties, so a set on it is dropped here,
                // while the engine hands it to that object's propertySet; jsGet, by contrast, does
                // consult propertyGet.
                if (item.Properties != null)
                {
                    item.Properties[name] = value;
                }
            }
        }

        public static int jsGetLength(IntPtr es, long obj)
        {
            var item = Find(obj);
            lock (Lock)
            {
                return item.Items?.Count ?? 0;
            }
        }

        public static long jsGetAt(IntPtr es, long obj, int index)
        {
            var item = Find(obj);
            lock (Lock)
            {
                return item.Items != null && index >= 0 && index < item.Items.Count ? item.Items[index] : Undefined;
            }
        }

        public static void jsSetAt(IntPtr es, long obj, int index, long value)
        {
            var item = Find(obj);
            lock (Lock)
            {
                if (item.Items == null || index < 0)
                {
                    return;
                }
                while (item.Items.Count <= index)
                {
                    item.Items.Add(Undefined);
                }
                item.Items[index] = value;
            }
        }

        public static IntPtr jsGetKeys(IntPtr es, long obj)
        {
            var state = FindState(es);
            var item = Find(obj);
            string[] names;
            lock (Lock)
            {
                names = item.Properties?.Keys.ToArray() ?? new string[0];
            }
            var keys = Temp(state, Marshal.AllocCoTaskMem(IntPtr.Size * Math.Max(1, names.Length)));
            for (var i = 0; i < names.Length; i++)
            {
                Marshal.WriteIntPtr(keys, i * IntPtr.Size, Temp(state, Marshal.StringToCoTaskMemUTF8(names[i])));
            }
            var result = Temp(state, Marshal.AllocCoTaskMem(Marshal.SizeOf<jsKeys>()));
            Marshal.StructureToPtr(new jsKeys { length = names.Length, keys = keys }, result, false);
            return result;
        }

        public static long jsGetGlobal(IntPtr es, string name)
        {
            var state = FindState(es);
            lock (Lock)
            {
                return state.Globals.TryGetValue(name, out var value) ? value : Undefined;
            }
        }

        public static void jsSetGlobal(IntPtr es, string name, long value)
        {
            var state = FindState(es);
            lock (Lock)
            {
                state.Globals[name] = value;
            }
        }

        /// <summary>An argument of the function being called in this context.</summary>
        public static long jsArg(IntPtr es, int index)
        {
            var state = FindState(es);
            lock (Lock)
            {
                return index >= 0 && index < state.Args.Length ? state.Args[index] : Undefined;
            }
        }

        /// <summary>
        /// Calls a function made from jsData with its callAsFunction; anything else is no function
        /// and leaves a TypeError.
        /// </summary>
        public static long jsCall(IntPtr es, long func, long thisObject, long[] args, int argCount)
        {
            var state = FindState(es);
            var item = Find(func);
            if (item.Type != jsType.FUNCTION || item.Native.callAsFunction == null)
            {
                return jsThrowException(es, "TypeError: not a function");
            }

            var callArgs = new long[argCount];
            Array.Copy(args, callArgs, argCount);
            long[] outerArgs;
            lock (Lock)
            {
                outerArgs = state.Args;
                state.Args = callArgs;
            }
            var pinned = GCHandle.Alloc(callArgs, GCHandleType.Pinned);
            try
            {
                return item.Native.callAsFunction(es, thisObject, pinned.AddrOfPinnedObject(), argCount);
            }
            finally
            {
                pinned.Free();
                lock (Lock)
                {
                    state.Args = outerArgs;
                }
            }
        }

        public static long jsThrowException(IntPtr es, string exception)
        {
            var state = FindState(es);
            lock (Lock)
            {
                state.Exception = exception;
            }
            return Undefined;
        }

        /// <summary>The error the last call in this context ended with, once; zero when none.</summary>
        public static IntPtr jsGetLastErrorIfException(IntPtr es)
        {
            var state = FindState(es);
            string message;
            lock (Lock)
            {
                message = state.Exception;
                state.Exception = null;
            }
            if (message == null)
            {
                return IntPtr.Zero;
            }
            var info = Temp(state, Marshal.AllocCoTaskMem(Marshal.SizeOf<jsExceptionInfo>()));
            Marshal.StructureToPtr(new jsExceptionInfo { message = Temp(state, Marshal.StringToCoTaskMemUTF8(message)) }, info, false);
            return info;
        }

        private static void Load(IntPtr webView, string url, wkeNavigationType navigationType)
        {
            var view = FindView(webView);
            if (TryGet(view, out wkeNavigationCallback navigation, out var param)
                && !WithString(url, s => navigation(webView, param, navigationType, s)))
            {
                return;
            }

            IntPtr context;
            lock (Lock)
            {
                view.Url = url ?? "";
                view.Title = view.Url;
                Marshal.FreeCoTaskMem(view.UrlUtf8);
                view.UrlUtf8 = Marshal.StringToCoTaskMemUTF8(view.Url);
                context = NewContext(view);
            }
            if (TryGet(view, out wkeDidCreateScriptContextCallback scriptContext, out param))
            {
                scriptContext(webView, param, view.Frame, context, 0, 0);
            }
            if (TryGet(view, out wkeTitleChangedCallback titleChanged, out param))
            {
                WithString(view.Title, s => { titleChanged(webView, param, s); return true; });
            }
            if (TryGet(view, out wkeDocumentReady2Callback documentReady, out param))
            {
                documentReady(webView, param, view.Frame);
            }
            if (TryGet(view, out wkeLoadingFinishCallback loadingFinish, out param))
            {
                WithString(view.Url, s => { loadingFinish(webView, param, s, wkeLoadingResult.Succeeded, IntPtr.Zero); return true; });
            }
            Paint(webView, view);
        }

        /// <summary>Hands a blank frame (every pixel transparent black) to the paint callback.</summary>
        private static void Paint(IntPtr webView, View view)
        {
            if (view.Width <= 0 || view.Height <= 0 || !TryGet(view, out wkePaintBitUpdatedCallback paint, out var param))
            {
                return;
            }
            var size = view.Width * view.Height * 4;
            var buffer = Marshal.AllocCoTaskMem(size);
            var rect = Marshal.AllocCoTaskMem(Marshal.SizeOf<wkeRect>());
            try
            {
                Marshal.Copy(new byte[size], 0, buffer, size);
                Marshal.StructureToPtr(new wkeRect { w = view.Width, h = view.Height }, rect, false);
                paint(webView, param, buffer, rect, view.Width, view.Height);
            }
            finally
            {
                Marshal.FreeCoTaskMem(rect);
                Marshal.FreeCoTaskMem(buffer);
            }
        }

        /// <summary>
        /// Replaces the view's script context. Values of the old one go away: those made from jsData
        /// are handed to their finalize, and its native strings are freed.
        /// </summary>
        private static IntPtr NewContext(View view)
        {
            var old = view.Context;
            view.Context = new ExecState { Handle = new IntPtr(++_lastHandle) };
            States[view.Context.Handle] = view.Context;
            if (old != null)
            {
                States.Remove(old.Handle);
                foreach (var handle in old.Values)
                {
                    if (Values.Remove(handle, out var item) && item.Data != IntPtr.Zero)
                    {
                        item.Native.finalize?.Invoke(item.Data);
                    }
                }
                old.Temp.ForEach(Marshal.FreeCoTaskMem);
            }
            return view.Context.Handle;
        }

        /// <summary>Text handed to a callback as a wkeString, valid during the callback only.</summary>
        private static T WithString<T>(string text, Func<IntPtr, T> use)
        {
            var str = Marshal.StringToCoTaskMemUni(text ?? "");
            try
            {
                return use(str);
            }
            finally
            {
                Marshal.FreeCoTaskMem(str);
            }
        }

        private static long Add(ExecState state, JsItem item)
        {
            lock (Lock)
            {
                var handle = ++_lastHandle;
                Values[handle] = item;
                state?.Values.Add(handle);
                return handle;
            }
        }

        private static JsItem Find(long value)
        {
            lock (Lock)
            {
                return Values.TryGetValue(value, out var item) ? item : Values[Undefined];
            }
        }

        private static IntPtr Temp(ExecState state, IntPtr memory)
        {
            lock (Lock)
            {
                state.Temp.Add(memory);
            }
            return memory;
        }

        private static View FindView(IntPtr webView)
        {
            lock (Lock)
            {
                return Views.TryGetValue(webView, out var view) ? view : throw new ArgumentException("Unknown web view " + webView);
            }
        }

        private static ExecState FindState(IntPtr es)
        {
            lock (Lock)
            {
                return States.TryGetValue(es, out var state) ? state : throw new ArgumentException("Unknown script context " + es);
            }
        }

        /// <summary>A blank page has nothing that takes input, so no input event is handled.</summary>
        private static bool TakeInput(IntPtr webView)
        {
            FindView(webView);
            return false;
        }

        private static void Set(IntPtr webView, string name, object value)
        {
            var view = FindView(webView);
            lock (Lock)
            {
                view.Settings[name] = value;
            }
        }

        private static void On<T>(IntPtr webView, T callback, IntPtr param) where T : Delegate
        {
            var view = FindView(webView);
            lock (Lock)
            {
                view.Callbacks[typeof(T)] = new KeyValuePair<Delegate, IntPtr>(callback, param);
            }
        }

        private static bool TryGet<T>(View view, out T callback, out IntPtr param) where T : Delegate
        {
            lock (Lock)
            {
                view.Callbacks.TryGetValue(typeof(T), out var entry);
                callback = entry.Key as T;
                param = entry.Value;
                return callback != null;
            }
        }
    }
}
