using com.torvinex.prefs;

namespace com.torvinex.social
{
    /// <summary>
    /// The ApeSocial plugin configuration.
    /// </summary>
    public interface IApeSocialConfig
    {
        /// <summary>
        /// Gets the google play games server client identifier.
        /// </summary>
        /// <returns>The google play games server client identifier.</returns>
        string GetGooglePlayGamesServerClientId();
        /// <summary>
        /// Get login timeout interval.
        /// </summary>
        /// <returns>The login timeout interval in seconds.</returns>
        float GetLoginTimeoutSeconds();
        /// <summary>
        /// Should the id token be requested.
        /// </summary>
        /// <returns><c>true</c>, if id token should be requested, <c>false</c> otherwise.</returns>
        bool ShouldRequestIdToken();
        /// <summary>
        /// Should the auth code be requested.
        /// </summary>
        /// <returns><c>true</c>, if auth code should be requested, <c>false</c> otherwise.</returns>
        bool ShouldRequestAuthCode();
        /// <summary>
        /// Should the email be requested.
        /// </summary>
        /// <returns><c>true</c>, if email should be requested, <c>false</c> otherwise.</returns>
        bool ShouldRequestEmail();
        /// <summary>
        /// Should the profile be requested.
        /// </summary>
        /// <returns><c>true</c>, if profile should be requested, <c>false</c> otherwise.</returns>
        bool ShouldRequestProfile();
        /// <summary>
        /// Get IPrefsStorage used for persistance.
        /// </summary>
        /// <returns>The prefs storage.</returns>
        IPrefsStorage GetPrefsStorage();
    }
}
