/*
 * Function IDs that a whitelist entry can apply to; only the dirty-word check, 10001, is defined.
 */
namespace Syvolio
{
    /*
     * 白名单支持的功能ID
     * 
     */
    public enum EWhiteListFunctionId
    {
        EWhiteListSenWord = 10001, // 脏字
    }
}
