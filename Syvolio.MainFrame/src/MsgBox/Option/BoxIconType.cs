namespace Syvolio.MsgBox.Option
{
    /// <summary>
    /// 提示框Icon类型
    /// </summary>
    public enum BoxIconType
    {
        /// <summary>
        /// An unset BoxIconType field holds 0, which reads as Success.
        /// </summary>
        Success = 0,
        Notice = 1,
        Warning = 2,
        // 003 asks for the error icon under these names; it is the red one Warning shows.
        Error = Warning, ERROR = Warning, error = Warning
    }
}
