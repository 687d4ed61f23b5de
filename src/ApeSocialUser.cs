/*
 * Holds a logged-in user's id, name and identity token, and reports whether that token expires
 * within the next minute.
 */
using System;

namespace com.torvinex.social
{
    public class ApeSocialUser
    {
        public string id;
        public string displayName;
        public string idToken;
        public DateTime idTokenExpiry = DateTime.MaxValue;

        public bool IsExpiredOrAboutToExpire()
        {
            // With expiry 12:00:30 UTC and now 11:59:45, the threshold 12:00:45 is later, so this
            // returns true; the MaxValue default never counts as expired.
            var threshold = DateTime.UtcNow.AddMinutes(1);
            return threshold > this.idTokenExpiry;
        }

        public override string ToString()
        {
            return "{ApeSocialUser id=" + id + " name=" + displayName +
            (!string.IsNullOrEmpty(idToken) ? " has token" : " no token") + "}";
        }
    }
}
