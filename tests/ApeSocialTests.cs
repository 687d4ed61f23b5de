/*
 * Tests platform selection, sign-in, silent sign-in on a later start, sign-out, config storage and
 * the user's token helpers against the static PlayGamesSignIn and PlayerPrefs. PlatformTests
 * resets that shared state in its constructor, which xUnit runs before each test. Start plays one
 * app start: it sets the device account, creates a platform with the recording handler and runs
 * Init to its end. The handler's list is kept across Starts within a test, so later assertions
 * index into calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.torvinex.social;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The platform, PlayerPrefs and the sign-in stand-in are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace com.torvinex.social.tests
{
    public class PlatformTests
    {
        /// <summary>
        /// Records each callback as a string such as "in p1 True", so tests compare the order of
        /// calls and the interactive flag by value.
        /// </summary>
        private class RecordingHandler : IApeSocialHandler
        {
            public readonly List<string> calls = new List<string>();

            public void HandleLoggedIn(ApeSocialUser user, bool interactive)
            {
                calls.Add("in " + user.id + " " + interactive);
            }

            public void HandleLoggedOut()
            {
                calls.Add("out");
            }
        }

        private readonly RecordingHandler handler = new RecordingHandler();

        /// <summary>
        /// Clears the remembered sign-in key, the signed-in flag and the device account left by the
        /// previous test. Without this, a stored key would make Init sign in silently.
        /// </summary>
        public PlatformTests()
        {
            PlayerPrefs.DeleteAll();
            PlayGamesSignIn.SignOut();
            PlayGamesSignIn.DeviceAccountId = null;
            PlayGamesSignIn.DeviceAccountName = null;
        }

        private static void Run(IEnumerator coroutine)
        {
            while (coroutine.MoveNext())
            {
            }
        }

        private IApeSocial Start(string playerId)
        {
            PlayGamesSignIn.DeviceAccountId = playerId;
            // A null playerId leaves no device account, which makes every sign-in answer false.
            PlayGamesSignIn.DeviceAccountName = playerId == null ? null : "Name of " + playerId;
            IApeSocial platform = ApeSocial.Create(handler);
            Run(platform.Init(new ApeSocialConfig { GooglePlayGamesServerClientId = "client" }));
            return platform;
        }

        [Fact]
        public void ScanCreatesAndroidPlatformAndCreateOfTReplacesIt()
        {
            // The parameterless Create returns an AndroidPlatform and stores it as
            // ApeSocial.Platform. Create<T> then makes a new instance that replaces it.
            IApeSocial scanned = ApeSocial.Create();
            Assert.IsType<AndroidPlatform>(scanned);
            Assert.Same(scanned, ApeSocial.Platform);

            AndroidPlatform chosen = ApeSocial.Create<AndroidPlatform>(handler);
            Assert.NotSame(scanned, chosen);
            Assert.Same(chosen, ApeSocial.Platform);
        }

        [Fact]
        public void SignInGivesUserCallbackAndLoginId()
        {
            IApeSocial platform = Start("p1");
            Run(platform.UserRequestedLogin());

            Assert.Equal("p1", platform.LocalUser.id);
            Assert.Equal("Name of p1", platform.LocalUser.displayName);
            // The token is built as "idtoken." + server client id + "." + player id, so "client"
            // and "p1" give "idtoken.client.p1".
            Assert.Equal("idtoken.client.p1", platform.LocalUser.idToken);
            Assert.Equal(new[] { "in p1 True" }, handler.calls);
            Assert.Equal("p1", platform.GetAuthTokenProvider().GetCurrentLoginId());
        }

        [Fact]
        public void RefusedSignInLeavesNoUserAndNoCallback()
        {
            // With no device account the sign-in answer is false, so SignIn returns before it sets
            // LocalUser or calls the handler.
            IApeSocial platform = Start(null);
            Run(platform.UserRequestedLogin());

            Assert.Null(platform.LocalUser);
            Assert.Empty(handler.calls);
            Assert.Null(platform.GetAuthTokenProvider().GetCurrentLoginId());
        }

        [Fact]
        public void InitSignsInSilentlyAfterSignInButNotAfterLogout()
        {
            // The interactive login stores 1 under the signed-in prefs key and records p1's
            // consent. The next Start finds the key in Init and signs in silently, which the
            // handler logs with interactive False.
            Run(Start("p1").UserRequestedLogin());
            IApeSocial next = Start("p1");
            Assert.Equal("p1", next.LocalUser.id);
            Assert.Equal("in p1 False", handler.calls[1]);

            // Logout writes 0 under the key, so the third Start skips the silent sign-in and adds
            // no callback, leaving three calls.
            Run(next.UserRequestedLogout());
            Assert.Equal("out", handler.calls[2]);
            Assert.Null(Start("p1").LocalUser);
            Assert.Equal(3, handler.calls.Count);
        }

        [Fact]
        public void ProviderSignOutClearsUserAndCallsHandler()
        {
            IApeSocial platform = Start("p1");
            Run(platform.UserRequestedLogin());
            platform.GetAuthTokenProvider().SignOut();

            Assert.Null(platform.LocalUser);
            Assert.Equal("out", handler.calls[1]);
        }
    }

    public class ConfigAndUserTests
    {
        [Fact]
        public void PrefsStorageIsOneInstanceThatKeepsValues()
        {
            ApeSocialConfig config = new ApeSocialConfig();
            config.GetPrefsStorage().SetInt("key", 7);

            // GetPrefsStorage returns the same instance on each call, so a value set through one
            // call is read back through another.
            Assert.Same(config.GetPrefsStorage(), config.GetPrefsStorage());
            Assert.Equal(7, config.GetPrefsStorage().GetInt("key", 0));
        }

        [Fact]
        public void TokenExpiringWithinTheMinuteCountsAsExpired()
        {
            // An expiry 30 seconds ahead counts as expired and one 5 minutes ahead does not. A
            // user whose expiry was never set is not treated as expired.
            Assert.True(new ApeSocialUser { idTokenExpiry = DateTime.UtcNow.AddSeconds(30) }.IsExpiredOrAboutToExpire());
            Assert.False(new ApeSocialUser { idTokenExpiry = DateTime.UtcNow.AddMinutes(5) }.IsExpiredOrAboutToExpire());
            Assert.False(new ApeSocialUser().IsExpiredOrAboutToExpire());
        }

        [Fact]
        public void ToStringNeverShowsTheToken()
        {
            // ToString reports that a token is present without showing its value.
            string text = new ApeSocialUser { id = "p1", idToken = "secret" }.ToString();

            Assert.Contains("has token", text);
            Assert.DoesNotContain("secret", text);
        }
    }
}
