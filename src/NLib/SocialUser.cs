/*
 * Holds one player's platform, id, name, image URL and invited flag, all set once by the
 * constructor and never exposed; only the profile photo texture can be read or changed later.
 */
using UnityEngine;

namespace NLib
{
    /// <summary>
    /// A player on a social platform.
    /// </summary>
    public class SocialUser
    {
        SocialPlatform.ePlatform m_platform;
        string m_id;
        string m_name;
        string m_imageUrl;
        bool m_isInvited;

        public SocialUser(SocialPlatform.ePlatform platform, string id, string name, string imageUrl, bool isInvited)
        {
            m_platform = platform;
            m_id = id;
            m_name = name;
            m_imageUrl = imageUrl;
            m_isInvited = isInvited;
        }

        public Texture2D profilePhotoTexture2D { get; set; }
    }
}
