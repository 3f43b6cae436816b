/*
 * Result of a login attempt; Failed, value zero, is the default.
 */
namespace Web_MassUpdater_Tool
{
    public enum LoginAttemptResult
    {
        Failed,
        Succeeded
    }
}
