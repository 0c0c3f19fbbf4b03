/*
 * The outcome of a logon as the authentication server reports it. LOGIN_ERROR comes first, so a
 * user that no logon has answered for is never taken as logged on.
 */
namespace Platform.Core.Authentication
{
    /// <summary>
    /// Result of a user logon.
    /// </summary>
    public enum LoginResult
    {
        LOGIN_ERROR,
        LOGIN_OK,
        LOGIN_BAD_PASSWORD,
        LOGIN_USER_DOESNT_EXIST,
        LOGIN_USER_ACCOUNT_INACTIVE,
        SERVER_ERROR
    }
}
