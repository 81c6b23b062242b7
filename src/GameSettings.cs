using NLib;

/// <summary>
/// Game-wide settings: the text language (the device's) and the message manager's per-frame count.
/// </summary>
public class GameSettings : NonMonoSingleton<GameSettings>
{
    public class AppSettings
    {
        public eLanguage language = eLanguage.En;
    }

    public class MsgSettings
    {
        public int oneTimeProcessCount = 10;
    }

    public AppSettings app = new AppSettings();
    public MsgSettings msg = new MsgSettings();

    public void initialize()
    {
        app.language = LanguageHelper.getDeviceLanguage();
    }
}
