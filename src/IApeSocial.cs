using System.Collections;

namespace com.torvinex.social
{
    /// <summary>
    /// Abstraction of an ApeSocial plugin.
    /// </summary>
    public interface IApeSocial
    {
        /// <summary>
        /// Initializes the plugin.
        /// </summary>
        /// <returns>Coroutine.</returns>
        IEnumerator Init(IApeSocialConfig config);

        /// <summary>
        /// Sets the ApeSocialHandler implementation which will receive callbacks.
        /// </summary>
        /// <param name="handler">The ApeSocialHandler implementation.</param>
        void SetHandler(IApeSocialHandler handler);

        /// <summary>
        /// Initiates non-silent login workflow.
        /// </summary>
        /// <returns>Coroutine.</returns>
        IEnumerator UserRequestedLogin();

        /// <summary>
        /// Initiates non-silent logout workflow.
        /// </summary>
        /// <returns>Coroutine.</returns>
        IEnumerator UserRequestedLogout();

        /// <summary>
        /// Forces local user to exit.
        /// </summary>
        void ServerRequestedLogout();

        /// <summary>
        /// Gets the local user (if login has succeeded).
        /// </summary>
        /// <value>The local user, or null.</value>
        ApeSocialUser LocalUser { get; }

        /// <summary>
        /// Handles obtaining auth tokens fro the social backend.
        /// </summary>
        /// <returns>The auth token provider.</returns>
        SocialAuthProvider GetAuthTokenProvider();
    }
}
