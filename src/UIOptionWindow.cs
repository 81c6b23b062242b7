/// <summary>
/// Options, opened from the top bar's gear (GameUIManager.openOptionWindow). Its content (sound and
/// vibration toggles, cloud save and load, achievements, leaderboard) comes with the options issue.
/// </summary>
public class UIOptionWindow : UIGameWindow
{
}
