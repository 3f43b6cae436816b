/*
 * Unit tests for run outcomes and the string protector: overall success needs a successful login
 * and a post-login status other than Failed, and full completion also needs VerifiedComplete when
 * the steps include VERIFY_COMPLETE. DpapiProtector must round-trip text, map empty to empty, and
 * throw on bad input.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Xunit;

namespace Web_MassUpdater_Tool.Tests
{
    public class OutcomeAndProtectorTests
    {
        [Fact]
        public void ScriptRunOutcome_SucceedsOnLoginWithPassingOrNoPostLoginActions()
        {
            // A fresh outcome fails because LoginStatus defaults to Failed, the zero member; the
            // default post-login status NotApplicable does not count against success.
            Assert.False(new ScriptRunOutcome().OverallSuccess);
            Assert.True(new ScriptRunOutcome { LoginStatus = LoginAttemptResult.Succeeded }.OverallSuccess);
            Assert.True(new ScriptRunOutcome { LoginStatus = LoginAttemptResult.Succeeded, PostLoginStatus = PostLoginActionResult.Succeeded }.OverallSuccess);
            Assert.False(new ScriptRunOutcome { LoginStatus = LoginAttemptResult.Succeeded, PostLoginStatus = PostLoginActionResult.Failed }.OverallSuccess);
            Assert.False(new ScriptRunOutcome { LoginStatus = LoginAttemptResult.Failed, PostLoginStatus = PostLoginActionResult.Succeeded }.OverallSuccess);
        }

        [Fact]
        public void DidScriptFullyComplete_NeedsVerifiedCompleteOnlyWhenTheScriptHasThatStep()
        {
            var plain = new List<ScriptStep> { new ScriptStep { Action = ScriptActionType.CLICK } };
            var verified = new List<ScriptStep> { new ScriptStep { Action = ScriptActionType.CLICK }, new ScriptStep { Action = ScriptActionType.VERIFY_COMPLETE } };
            var loggedIn = new ScriptRunOutcome { LoginStatus = LoginAttemptResult.Succeeded };

            Assert.True(loggedIn.DidScriptFullyComplete(plain));
            Assert.False(loggedIn.DidScriptFullyComplete(verified));
            loggedIn.VerifiedComplete = true;
            Assert.True(loggedIn.DidScriptFullyComplete(verified));
            // VerifiedComplete alone is not enough without a successful login.
            Assert.False(new ScriptRunOutcome { VerifiedComplete = true }.DidScriptFullyComplete(verified));
        }

        [Fact]
        public void DpapiProtector_RoundTrips_GivesEmptyForEmpty_AndThrowsOnBadInput()
        {
            // The non-ASCII character checks that the text encoding survives the round trip.
            string secret = DpapiProtector.Protect("pässword 1");
            Assert.NotEqual("pässword 1", secret);
            Assert.Equal("pässword 1", DpapiProtector.Unprotect(secret));
            Assert.Equal("", DpapiProtector.Protect(""));
            Assert.Equal("", DpapiProtector.Unprotect(""));
            Assert.Throws<FormatException>(() => DpapiProtector.Unprotect("not base64!"));
            byte[] corrupted = Convert.FromBase64String(secret);
            // XOR with 0xFF inverts every bit of the last byte, so the data no longer matches and
            // unprotecting throws.
            corrupted[corrupted.Length - 1] ^= 0xFF;
            Assert.Throws<CryptographicException>(() => DpapiProtector.Unprotect(Convert.ToBase64String(corrupted)));
        }
    }
}
