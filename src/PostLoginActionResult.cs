/*
 * Result of post-login actions; NotApplicable is zero, so it is the default.
 */
namespace Web_MassUpdater_Tool
{
    public enum PostLoginActionResult
    {
        NotApplicable,
        Succeeded,
        Failed
    }
}
