/// <summary>
/// The pause menu (GameUIManager.openPauseWindow). Its content (resume, quit) comes with the issue
/// that opens it.
/// </summary>
public class UIPauseWindow : UIGameWindow
{
}
