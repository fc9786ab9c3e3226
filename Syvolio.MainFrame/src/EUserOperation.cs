namespace Syvolio
{
    /***
    员工类型操作类型 - 房间操作类型
    */
    public enum EUserOperation
    {
        /// <summary>
        /// The values start at 1, so default(EUserOperation), which is 0, names no operation. A
        /// field that was never set therefore cannot be read as "enter".
        /// </summary>
        OP_USER_IN = 1,    // 进入
        OP_USER_OUT = 2,   // 退出
    }
}
