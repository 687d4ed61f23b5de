// Stand-in for the Google Play Games sign-in service: the service is not rebuilt. It signs in the
// player account set on it (by the example or a test) and makes the id token from the player id
// and the server client id; with no account set, sign-in is refused, as when the player cancels.
using System;

namespace GooglePlayGames
{
    /// <summary>
    /// Stand-in for the Google Play Games sign-in service.
    /// </summary>
    public static class PlayGamesSignIn
    {
        private static string serverClientId;
        private static bool requestIdToken;
        private static string consentedId;
        private static bool signedIn;

        /// <summary>
        /// Id of the player's account on the device, or null when there is none.
        /// </summary>
        public static string DeviceAccountId { get; set; }

        /// <summary>
        /// Display name of the player's account on the device.
        /// </summary>
        public static string DeviceAccountName { get; set; }

        /// <summary>
        /// Sets the service up. The stand-in gives the id token alone, so the auth code, email
        /// and profile flags have no effect on it.
        /// </summary>
        public static void Configure(string serverClientId, bool requestIdToken, bool requestAuthCode,
            bool requestEmail, bool requestProfile)
        {
            PlayGamesSignIn.serverClientId = serverClientId;
            PlayGamesSignIn.requestIdToken = requestIdToken;
        }

        /// <summary>
        /// Signs the device's account in and answers through the callback. An interactive sign-in
        /// records the player's consent; a silent one succeeds only for an account that gave it.
        /// </summary>
        public static void SignIn(bool silent, Action<bool> callback)
        {
            signedIn = DeviceAccountId != null && (!silent || DeviceAccountId == consentedId);
            if (signedIn)
                consentedId = DeviceAccountId;
            callback(signedIn);
        }

        /// <summary>
        /// Gets the signed-in player's id, or null.
        /// </summary>
        public static string PlayerId
        {
            get { return signedIn ? DeviceAccountId : null; }
        }

        /// <summary>
        /// Gets the signed-in player's display name, or null.
        /// </summary>
        public static string DisplayName
        {
            get { return signedIn ? DeviceAccountName : null; }
        }

        /// <summary>
        /// Gets the signed-in player's id token, or null when none was requested.
        /// </summary>
        public static string IdToken
        {
            get { return signedIn && requestIdToken ? "idtoken." + serverClientId + "." + DeviceAccountId : null; }
        }

        /// <summary>
        /// Signs the player out.
        /// </summary>
        public static void SignOut()
        {
            signedIn = false;
        }
    }
}
