using UnityEngine;

/// <summary>
/// Asks for a store review (UISuccessWindow.openReviewWindow, which shows it once): rate opens the
/// app's store page, later just closes.
/// </summary>
public class UIReviewWindow : UIGameWindow
{
    public void onRate()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
        onClose();
    }

    public void onLater()
    {
        onClose();
    }
}
