using System;

namespace com.torvinex.social
{
    /// <summary>
    /// Singleton manager and static entry point for the ApeSocial library.
    /// </summary>
    public static class ApeSocial
    {
        /// <summary>
        /// Log channel name used for sign-in messages.
        /// </summary>
        public const string LOGCH = "login"; // log channel

        private static IApeSocial platform;
        /// <summary>
        /// The first read creates the platform through the reflection scan, so this getter can
        /// return null when no implementation is loaded.
        /// </summary>
        public static IApeSocial Platform
        {
            get
            {
                // Create with default platform if null.
                if (platform == null)
                    Create();

                return platform;
            }
        }

        public static bool IsCreated
        {
            get { return platform != null; }
        }

        /// <summary>
        /// Use this overload to pick the implementation explicitly and skip the assembly scan.
        /// </summary>
        public static T Create<T>(IApeSocialHandler handler = null) where T : IApeSocial, new()
        {
            // The new instance replaces any existing platform without checking, so the previous
            // one is simply dropped.
            T value = new T();
            platform = value;
            if (handler != null)
                value.SetHandler(handler);
            return value;
        }

        public static IApeSocial Create(IApeSocialHandler handler = null)
        {
            Type concreteSocialType = GetConcreteSocialType();
            // When no concrete type is found, platform keeps its previous value, which may still
            // be null, and then null is returned without setting the handler.
            if (concreteSocialType != null)
                platform = (IApeSocial)Activator.CreateInstance(concreteSocialType);
            if (handler != null && platform != null)
                platform.SetHandler(handler);
            return platform;
        }

        private static Type GetConcreteSocialType()
        {
            Type targetType = typeof(IApeSocial);
            // Scans every loaded assembly in load order and returns the first concrete IApeSocial
            // found, so when several are loaded the choice depends on that order.
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // GetTypes throws ReflectionTypeLoadException when an assembly has types that
                // fail to load; the types that did load are still scanned.
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type type in types)
                {
                    if (type != null && !type.IsAbstract && !type.IsInterface && targetType.IsAssignableFrom(type))
                        return type;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The configuration for ApeSocial plugin.
    /// </summary>
    public class ApeSocialConfig : IApeSocialConfig
    {
        /// <summary>
        /// IPrefsStorage used for persistance.
        /// </summary>
        private com.torvinex.prefs.IPrefsStorage prefsStorage;

        /// <summary>
        /// Gets or sets the google play games server client identifier.
        /// </summary>
        /// <value>The google play games server client identifier.</value>
        public string GooglePlayGamesServerClientId { get; set; }

        /// <summary>
        /// Gets the google play games server client identifier.
        /// </summary>
        /// <returns>The google play games server client identifier.</returns>
		public string GetGooglePlayGamesServerClientId()
        {
            return GooglePlayGamesServerClientId;
        }

        /// <summary>
        /// Get login timeout interval.
        /// </summary>
        /// <returns>The login timeout interval in seconds.</returns>
        public float GetLoginTimeoutSeconds()
        {
            // Fixed at five seconds, and the GooglePlayGamesServerClientId setting has no effect
            // on it.
            return 5f;
        }

        /// <summary>
        /// Should the id token be requested.
        /// </summary>
        /// <returns><c>true</c>, if id token should be requested, <c>false</c> otherwise.</returns>
		public bool ShouldRequestIdToken()
        {
            // Only the id token is requested by default, while auth code, email and profile all
            // stay off.
            return true;
        }

        /// <summary>
        /// Should the auth code be requested.
        /// </summary>
        /// <returns><c>true</c>, if auth code should be requested, <c>false</c> otherwise.</returns>
		public bool ShouldRequestAuthCode()
        {
            return false;
        }

        /// <summary>
        /// Should the email be requested.
        /// </summary>
        /// <returns><c>true</c>, if email should be requested, <c>false</c> otherwise.</returns>
		public bool ShouldRequestEmail()
        {
            return false;
        }

        /// <summary>
        /// Should the profile be requested.
        /// </summary>
        /// <returns><c>true</c>, if profile should be requested, <c>false</c> otherwise.</returns>
		public bool ShouldRequestProfile()
        {
            return false;
        }


        /// <summary>
        /// Get IPrefsStorage used for persistence.
        /// </summary>
        /// <returns>The prefs storage.</returns>
		public com.torvinex.prefs.IPrefsStorage GetPrefsStorage()
        {
            // The storage is created lazily on first use and the same instance is reused after
            // that.
            if (prefsStorage == null)
                prefsStorage = new com.torvinex.prefs.unity.UnityPlayerPrefsStorage();

            return prefsStorage;
        }

    }
}
