namespace com.torvinex.social
{
    /// <summary>
    /// Base of the providers that hand the current login on to the game's backend.
    /// </summary>
    public abstract class AuthProvider
    {
        /// <summary>
        /// Signs the current login out. The base keeps no login of its own to clear.
        /// </summary>
        public virtual void SignOut()
        {
        }

        /// <summary>
        /// Gets the id of the current login.
        /// </summary>
        /// <returns>The login id, or null when nobody is signed in.</returns>
        public abstract string GetCurrentLoginId();
    }
}
