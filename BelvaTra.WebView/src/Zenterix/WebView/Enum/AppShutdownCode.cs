namespace Zenterix.WebView.Enum
{
    /// <summary>
    /// Why the helper shuts down; passed to Application.Shutdown as the exit code.
    /// </summary>
    public enum AppShutdownCode
    {
        EmptyParam = 1,
        InvalidParam,
        InitFailed,
        StartFailed,
        ExceptionOccured,
        MainProcessExit
    }
}
