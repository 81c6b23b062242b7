using System;
using System.Collections.Generic;

namespace NLib
{
    /// <summary>
    /// A social platform (sign-in, the player, friends). Made and kept by a SocialManager.
    /// </summary>
    public abstract class SocialPlatform
    {
        /// <summary>
        /// Google is the Google Play Games platform: both names are the same value.
        /// </summary>
        public enum ePlatform
        {
            Google = 0,
            GoogleGamePlay = Google,
            Facebook,
            Apple,
            GameCenter,
        }

        protected Action<bool, string> m_loginCallback;

        bool m_isInitialized;
        SocialUser m_user;
        List<SocialUser> m_friends = new List<SocialUser>();
        List<string> m_friendNames = new List<string>();

        public abstract ePlatform type { get; }

        public virtual bool isLoggedIn
        {
            get { return false; }
        }

        public virtual bool isInitialized
        {
            get { return m_isInitialized; }
        }

        /// <summary>
        /// The callback gets (initialized, logged in).
        /// </summary>
        public virtual void initialize(Action<bool, bool> callback)
        {
            m_isInitialized = true;

            if (callback != null)
            {
                callback(true, isLoggedIn);
            }
        }

        /// <summary>
        /// Keeps the callback; the platform calls it with (success, error) when the sign-in ends.
        /// </summary>
        public virtual void login(Action<bool, string> callback)
        {
            m_loginCallback = callback;
        }

        protected virtual string getUserImageUrl()
        {
            return string.Empty;
        }

        protected void setUser(SocialUser user)
        {
            m_user = user;
        }

        protected void setFriends(List<SocialUser> friends, List<string> friendNames)
        {
            m_friends = friends;
            m_friendNames = friendNames;
        }
    }
}
