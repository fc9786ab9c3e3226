// Stand-in for the browser engine's binding (the node.dll engine behind MBApi): the enums,
// structs and callback types the web-view helper hands to it. See MBApi.cs.
using System;
using System.Runtime.InteropServices;

namespace Zenterix.WebView.Core
{
    public enum wkeWindowType
    {
        WKE_WINDOW_TYPE_POPUP,
        WKE_WINDOW_TYPE_TRANSPARENT,
        WKE_WINDOW_TYPE_CONTROL
    }

    public enum wkeNavigationType
    {
        Reload,
        Other
    }

    public enum wkeLoadingResult
    {
        Succeeded
    }

    public enum wkeConsoleLevel
    {
        Info,
        Warning,
        Error,
        RevokedError
    }

    public enum wkeCursorInfo
    {
        Pointer
    }

    public enum jsType
    {
        NUMBER,
        STRING,
        BOOLEAN,
        OBJECT,
        FUNCTION,
        UNDEFINED,
        ARRAY,
        NULL
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct wkeRect
    {
        public int x;
        public int y;
        public int w;
        public int h;
    }

    /// <summary>
    /// Describes a script object or function made by the host: the engine asks propertyGet for its
    /// properties, runs callAsFunction when it is called and hands the block to finalize when the
    /// value goes away.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct jsData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
        public string typeName;
        public jsGetPropertyCallback propertyGet;
        public jsFinalizeCallback finalize;
        public jsCallAsFunctionCallback callAsFunction;
    }

    /// <summary>Property names of an object: length UTF-8 strings at keys.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct jsKeys
    {
        public int length;
        public IntPtr keys;
    }

    /// <summary>The error a script call ended with; message is UTF-8.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct jsExceptionInfo
    {
        public IntPtr message;
    }

    public delegate long jsGetPropertyCallback(IntPtr es, long obj, string propertyName);
    public delegate void jsFinalizeCallback(IntPtr data);
    public delegate long jsCallAsFunctionCallback(IntPtr es, long obj, IntPtr args, int argCount);

    public delegate IntPtr wkeCreateViewCallback(IntPtr webView, IntPtr param, wkeNavigationType navigationType, IntPtr url, IntPtr windowFeatures);
    public delegate bool wkeNavigationCallback(IntPtr webView, IntPtr param, wkeNavigationType navigationType, IntPtr url);
    public delegate bool wkeWindowDestroyCallback(IntPtr webWindow, IntPtr param);
    public delegate void wkeTitleChangedCallback(IntPtr webView, IntPtr param, IntPtr title);
    public delegate void wkeDocumentReady2Callback(IntPtr webView, IntPtr param, IntPtr frameId);
    public delegate byte wkeLoadUrlBeginCallback(IntPtr webView, IntPtr param, IntPtr url, IntPtr job);
    public delegate void wkeLoadUrlEndCallback(IntPtr webView, IntPtr param, IntPtr url, IntPtr job, IntPtr buf, int len);
    public delegate void wkeLoadingFinishCallback(IntPtr webView, IntPtr param, IntPtr url, wkeLoadingResult result, IntPtr failedReason);
    public delegate byte wkeNetResponseCallback(IntPtr webView, IntPtr param, IntPtr url, IntPtr job);
    public delegate void wkeConsoleCallback(IntPtr webView, IntPtr param, wkeConsoleLevel level, IntPtr message, IntPtr sourceName, uint sourceLine, IntPtr stackTrace);
    public delegate void wkeDidCreateScriptContextCallback(IntPtr webView, IntPtr param, IntPtr frameId, IntPtr context, int extensionGroup, int worldId);
    public delegate bool wkeWindowClosingCallback(IntPtr webWindow, IntPtr param);
    public delegate void wkePaintBitUpdatedCallback(IntPtr webView, IntPtr param, IntPtr buffer, IntPtr rect, int width, int height);
}
