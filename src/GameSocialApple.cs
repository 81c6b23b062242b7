using NLib;

/// <summary>
/// Sign in with Apple (iOS). The Android build never registers it; GameSocialManager.isLogining
/// asks it only for the Apple platform.
/// </summary>
public class GameSocialApple : SocialPlatform
{
    private bool m_isLogining;

    public override ePlatform type { get { return ePlatform.Apple; } }

    public bool isLogining { get { return m_isLogining; } }
}
