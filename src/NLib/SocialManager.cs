using System;
using System.Collections.Generic;
using UnityEngine;

namespace NLib
{
    /// <summary>
    /// The social platforms, one per ePlatform.
    /// </summary>
    public class SocialManager<T> : MonoSingleton<T> where T : MonoBehaviour
    {
        Dictionary<SocialPlatform.ePlatform, SocialPlatform> m_platforms = new Dictionary<SocialPlatform.ePlatform, SocialPlatform>();

        /// <summary>
        /// Makes the platform, keeps it under its type and initializes it.
        /// </summary>
        public void createPlatform<P>(Action<bool, bool> callback) where P : SocialPlatform, new()
        {
            P platform = new P();

            m_platforms[platform.type] = platform;

            platform.initialize(callback);
        }

        public P getPlatform<P>(SocialPlatform.ePlatform type) where P : SocialPlatform
        {
            SocialPlatform platform;

            return m_platforms.TryGetValue(type, out platform) ? platform as P : null;
        }

        public bool isLoggedIn(SocialPlatform.ePlatform type)
        {
            SocialPlatform platform = getPlatform<SocialPlatform>(type);

            return platform != null && platform.isLoggedIn;
        }

        /// <summary>
        /// Signs in on the platform; without that platform the callback gets a failure at once.
        /// </summary>
        public void login(SocialPlatform.ePlatform type, Action<bool, string> callback)
        {
            SocialPlatform platform = getPlatform<SocialPlatform>(type);

            if (platform == null)
            {
                if (callback != null)
                {
                    callback(false, "no platform " + type);
                }

                return;
            }

            platform.login(callback);
        }
    }
}
