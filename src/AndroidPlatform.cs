using System;
using System.Collections;
using GooglePlayGames;

namespace com.torvinex.social
{
    /// <summary>
    /// ApeSocial plugin for Android, signing the player in with Google Play Games.
    /// </summary>
    public class AndroidPlatform : BaseApeSocial<AndroidPlatform>
    {
        /// <summary>
        /// Prefs key that remembers a sign-in, so that the next start signs in silently.
        /// </summary>
        private const string SIGNED_IN_KEY = "ApeSocial.SignedIn";

        private IApeSocialHandler handler;
        private IApeSocialConfig config;

        /// <summary>
        /// Auth provider bound to an AndroidPlatform.
        /// </summary>
        public class AndroidAuthProvider : BaseSocialAuthProvider<AndroidPlatform>
        {
            /// <summary>
            /// Binds the provider to the platform.
            /// </summary>
            public AndroidAuthProvider(AndroidPlatform platform) : base(platform)
            {
            }
        }

        /// <summary>
        /// Builds the auth provider bound to this platform.
        /// </summary>
        public override BaseSocialAuthProvider<AndroidPlatform> GetAuthTokenProviderImpl()
        {
            return new AndroidAuthProvider(this);
        }

        /// <summary>
        /// Sets up Google Play Games from the config and signs in silently when an earlier
        /// sign-in is remembered.
        /// </summary>
        /// <returns>Coroutine.</returns>
        public override IEnumerator Init(IApeSocialConfig config)
        {
            this.config = config;
            PlayGamesSignIn.Configure(config.GetGooglePlayGamesServerClientId(), config.ShouldRequestIdToken(),
                config.ShouldRequestAuthCode(), config.ShouldRequestEmail(), config.ShouldRequestProfile());
            if (config.GetPrefsStorage().GetInt(SIGNED_IN_KEY, 0) != 0)
            {
                IEnumerator signIn = SignIn(true);
                while (signIn.MoveNext())
                    yield return signIn.Current;
            }
        }

        /// <summary>
        /// Sets the ApeSocialHandler implementation which will receive callbacks.
        /// </summary>
        public override void SetHandler(IApeSocialHandler handler)
        {
            this.handler = handler;
        }

        /// <summary>
        /// Signs in interactively.
        /// </summary>
        /// <returns>Coroutine.</returns>
        public override IEnumerator UserRequestedLogin()
        {
            return SignIn(false);
        }

        /// <summary>
        /// Signs out as a coroutine.
        /// </summary>
        /// <returns>Coroutine.</returns>
        public override IEnumerator UserRequestedLogout()
        {
            ServerRequestedLogout();
            yield break;
        }

        /// <summary>
        /// Signs out of Google Play Games at once and forgets the remembered sign-in.
        /// </summary>
        public override void ServerRequestedLogout()
        {
            PlayGamesSignIn.SignOut();
            config.GetPrefsStorage().SetInt(SIGNED_IN_KEY, 0);
            LocalUser = null;
            if (handler != null)
                handler.HandleLoggedOut();
        }

        /// <summary>
        /// Waits for the answer of Google Play Games at most the config's login timeout; on
        /// success sets LocalUser, remembers the sign-in and tells the handler.
        /// </summary>
        private IEnumerator SignIn(bool silent)
        {
            bool? answer = null;
            PlayGamesSignIn.SignIn(silent, success => answer = success);
            DateTime deadline = DateTime.UtcNow.AddSeconds(config.GetLoginTimeoutSeconds());
            while (answer == null && DateTime.UtcNow < deadline)
                yield return null;
            if (answer != true)
                yield break;

            LocalUser = new ApeSocialUser
            {
                id = PlayGamesSignIn.PlayerId,
                displayName = PlayGamesSignIn.DisplayName,
                idToken = PlayGamesSignIn.IdToken
            };
            config.GetPrefsStorage().SetInt(SIGNED_IN_KEY, 1);
            if (handler != null)
                handler.HandleLoggedIn(LocalUser, !silent);
        }
    }
}
