/*
 * Binds an auth provider to one ApeSocial platform. Signing out runs the inherited sign-out and
 * then forces the platform's local user to exit.
 */
namespace com.torvinex.social
{
    public abstract class SocialAuthProvider : AuthProvider
    {
    }

    public abstract class BaseSocialAuthProvider<TPlatform> : SocialAuthProvider
    where TPlatform : class, IApeSocial
    {
		protected TPlatform platform;

        protected BaseSocialAuthProvider(TPlatform platform)
        {
            this.platform = platform;
        }

		public override void SignOut()
		{
			base.SignOut();

			platform.ServerRequestedLogout();
		}

        public override string GetCurrentLoginId()
        {
            // Returns null until a platform is set and its login has produced a local user.
            if (platform == null || platform.LocalUser == null)
                return null;

            return platform.LocalUser.id;
        }
    }
}
