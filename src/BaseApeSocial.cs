using System.Collections;

namespace com.torvinex.social
{
    /// <summary>
    /// Base implementation of an ApeSocial plugin.
    /// 
    /// Type parameter T denotes the concrete class type driving the plugin, eg: AndroidPlatform.
    /// 
    /// </summary>
    public abstract class BaseApeSocial<T> : IApeSocial where T : BaseApeSocial<T>
    {
        /// <summary>
        /// Gets the local user (if login has succeeded).
        /// </summary>
        /// <value>The local user, or null.</value>
        public ApeSocialUser LocalUser { get; protected set; }

        /// <summary>
        /// Non-generic entry point for IApeSocial that forwards to the typed provider built by the
        /// subclass.
        /// </summary>
        public SocialAuthProvider GetAuthTokenProvider()
        {
            return GetAuthTokenProviderImpl();
        }

        /// <summary>
        /// Each concrete platform builds its provider here, typed to that platform.
        /// </summary>
        public abstract BaseSocialAuthProvider<T> GetAuthTokenProviderImpl();

        /// <summary>
        /// Initializes the plugin.
        /// </summary>
        /// <returns>The init.</returns>
        public abstract IEnumerator Init(IApeSocialConfig config);

        /// <summary>
        /// Sets the ApeSocialHandler implementation which will receive callbacks.
        /// </summary>
        /// <param name="handler">The ApeSocialHandler implementation.</param>
        public abstract void SetHandler(IApeSocialHandler handler);

        /// <summary>
        /// Initiates non-silent login workflow.
        /// </summary>
        /// <returns>Coroutine.</returns>
        public abstract IEnumerator UserRequestedLogin();

        /// <summary>
        /// Initiates non-silent logout workflow.
        /// </summary>
        /// <returns>Coroutine.</returns>
        public abstract IEnumerator UserRequestedLogout();

        /// <summary>
        /// Forces the local user to exit.
        /// </summary>
        public abstract void ServerRequestedLogout();
    }

}
