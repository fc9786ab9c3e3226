namespace Syvolio
{
    /***
    员工类型状态 - 员工状态（包括员工身份和登录态）
    */
    public enum EUserStatus
    {
        /// <summary>
        /// Here 0 is the normal state, so an unset or default EUserStatus reads as OK rather than
        /// as cancelled.
        /// </summary>
        kUSER_STATUS_OK = 0,      // 正常
        kUSER_STATUS_CANCEL = 1,  // 注销
    }
}
