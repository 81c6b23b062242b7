using UnityEngine;

/// <summary>
/// The pause menu (GameUIManager.openPauseWindow; the back key opens it in the Play scene). Time
/// stands still while it is open, as UITutorialSkipWindow does; resume closes it, quit ends the app.
/// </summary>
public class UIPauseWindow : UIGameWindow
{
    private bool m_isPrevTimeStop;

    public override void initialize(NLib.UIWindowCreateData createData)
    {
        base.initialize(createData);

        if (Time.timeScale <= 0f)
        {
            m_isPrevTimeStop = true;
        }
        else
        {
            Time.timeScale = 0;
        }
    }

    public void onResume()
    {
        onClose();
    }

    public void onQuit()
    {
        Application.Quit();
    }

    public override void onClose()
    {
        if (m_isPrevTimeStop == false)
        {
            Time.timeScale = 1;
        }

        base.onClose();
    }
}
