using NLib;

/// <summary>
/// Debug switches; all off in a release build.
/// </summary>
public class DebugSettings : NonMonoSingleton<DebugSettings>
{
    bool m_isDebugMode;

    public bool isDebugMode
    {
        get { return m_isDebugMode; }
    }

    public void initialize()
    {
        m_isDebugMode = false;
    }
}
