/*
 * Runs one sign-in and sign-out from the command line by stepping the platform's coroutines to
 * their end. Main takes the device account from two optional arguments, creates the platform with
 * a handler that prints each callback, runs Init and then an interactive login, prints the user
 * and login id, and signs out through the auth token provider.
 */
using System;
using System.Collections;
using GooglePlayGames;

namespace com.torvinex.social.example
{
    /// <summary>
    /// Plays the Unity host's part: steps the coroutines that sign a player in and out again.
    /// Usage: dotnet run --project example -- [playerId displayName]
    /// </summary>
    public static class Program
    {
        private class PrintingHandler : IApeSocialHandler
        {
            public void HandleLoggedIn(ApeSocialUser user, bool interactive)
            {
                Console.WriteLine("HandleLoggedIn " + user + " interactive=" + interactive);
            }

            public void HandleLoggedOut()
            {
                Console.WriteLine("HandleLoggedOut");
            }
        }

        /// <summary>
        /// Calls MoveNext until the coroutine ends and discards every yielded value, so a wait loop
        /// that yields null keeps spinning here until its answer arrives or its deadline passes.
        /// </summary>
        private static void Run(IEnumerator coroutine)
        {
            while (coroutine.MoveNext())
            {
            }
        }

        public static int Main(string[] args)
        {
            // With any other argument count the device account stays unset, so the login below is
            // refused and Main returns 1.
            if (args.Length == 2)
            {
                PlayGamesSignIn.DeviceAccountId = args[0];
                PlayGamesSignIn.DeviceAccountName = args[1];
            }

            IApeSocial platform = ApeSocial.Create(new PrintingHandler());
            Run(platform.Init(new ApeSocialConfig { GooglePlayGamesServerClientId = "example-server-client-id" }));
            Run(platform.UserRequestedLogin());
            Console.WriteLine("LocalUser: " + platform.LocalUser);
            Console.WriteLine("Login id: " + platform.GetAuthTokenProvider().GetCurrentLoginId());
            if (platform.LocalUser == null)
            {
                Console.WriteLine("Sign-in refused: no player account is set (give a player id and display name).");
                return 1;
            }

            // Signing out through the provider clears LocalUser, so the next print shows no user.
            platform.GetAuthTokenProvider().SignOut();
            Console.WriteLine("LocalUser: " + platform.LocalUser);
            return 0;
        }
    }
}
