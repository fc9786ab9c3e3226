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
        Warning = 2
    }
}
