using System;
using Facebook.Unity;
using UnityEngine;

namespace NLib
{
    /// <summary>
    /// Facebook. The base keeps the callbacks; the game's subclass makes the Graph calls that
    /// answer them.
    /// </summary>
    public class SocialFaceBook : SocialPlatform
    {
        protected Action<bool, bool> m_initCallback;
        protected Action<bool> m_meCallback;
        protected Action<Texture2D> m_profilePhotoCallback;
        protected Action<bool> m_friendsCallback;

        public override ePlatform type
        {
            get { return ePlatform.Facebook; }
        }

        public override void initialize(Action<bool, bool> callback)
        {
            m_initCallback = callback;

            initPlatform();
        }

        protected virtual void initPlatform()
        {
            FB.Init(initCompleteCallback, hideUnityCallback);
        }

        /// <summary>
        /// FB.Init's completion: tells (initialized, logged in).
        /// </summary>
        protected void initCompleteCallback()
        {
            if (m_initCallback != null)
            {
                m_initCallback(FB.IsInitialized, FB.IsLoggedIn);
            }
        }

        /// <summary>
        /// Facebook covers the game: it is paused until shown again.
        /// </summary>
        protected void hideUnityCallback(bool isGameShown)
        {
            Time.timeScale = isGameShown ? 1f : 0f;
        }

        protected virtual void getUser(Action<bool> callback)
        {
            m_meCallback = callback;
        }

        protected virtual void getPofilePhoto(Action<Texture2D> callback)
        {
            m_profilePhotoCallback = callback;
        }

        public virtual void getFriends(int limitCount, Action<bool> callback)
        {
            m_friendsCallback = callback;
        }

        public virtual void getInvitableFriends(Action<bool> callback)
        {
            m_friendsCallback = callback;
        }
    }
}
