#nullable enable
using System.Collections.Generic;
using System.Linq;

namespace Web_MassUpdater_Tool
{
    public class ScriptRunOutcome
    {
        public LoginAttemptResult LoginStatus { get; set; }
        public PostLoginActionResult PostLoginStatus { get; set; }
        public bool VerifiedComplete { get; set; } = false; // If VERIFY_COMPLETE step was found and passed
        public int LastSuccessfulStepNumber { get; set; } // Line number of the last successfully executed step
        /// <summary>
        /// Keys are column names taken from GET_VALUE_CREATE_COLUMN steps; a repeated name writes
        /// over the earlier value.
        /// </summary>
        public Dictionary<string, string> ScrapedData { get; set; } = new Dictionary<string, string>(); // For GET_VALUE_CREATE_COLUMN

        /// <summary>
        /// NotApplicable counts as success, so a login with no post-login actions still passes.
        /// </summary>
        public bool OverallSuccess => LoginStatus == LoginAttemptResult.Succeeded &&
                                      (PostLoginStatus == PostLoginActionResult.Succeeded || PostLoginStatus == PostLoginActionResult.NotApplicable);

        /// <summary>
        /// With a VERIFY_COMPLETE step in the list, a run that logged in and did every step still
        /// fails unless VerifiedComplete was set; without that step, login and post-login status
        /// decide alone.
        /// </summary>
        public bool DidScriptFullyComplete(List<ScriptStep> executedSteps)
        {
            // VERIFY_COMPLETE present: it must have passed and all preceding steps must have succeeded.
            if (executedSteps.Any(s => s.Action == ScriptActionType.VERIFY_COMPLETE))
            {
                return VerifiedComplete && OverallSuccess;
            }
            // If no VERIFY_COMPLETE, success is just about login + post_login not critically failing
            return OverallSuccess;
        }
    }
}
