/*
 * Logout type codes; user cancellation, value 1, is the only one defined.
 */
namespace Syvolio
{
    public enum EUserLogoutType
    {
        LOGOUT_TYPE_USER_CANCELLATION = 1,
    }
}
