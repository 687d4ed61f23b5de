namespace com.torvinex.social
{
    /// <summary>
    /// Interface for an ApeSocial login callback.
    /// </summary>
    public interface IApeSocialHandler
    {
        /// <summary>
        /// Handles the logged in event.
        /// </summary>
        void HandleLoggedIn(ApeSocialUser user, bool interactive);

        /// <summary>
        /// Handles the logged out event.
        /// </summary>
        void HandleLoggedOut();

    }
}
