/*
 * Offers to skip the tutorial while hiding the tutorial canvas and pausing game time; closing
 * restores both.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutorialSkipWindow : UIGameWindow
{
    #region SerializeField



    #endregion SerializeField

    #region Private

    /// <summary>
    /// True when time was already stopped at open, so closing leaves Time.timeScale alone instead
    /// of setting it to 1.
    /// </summary>
    private bool m_isPrevTimeStop;

    #endregion Private

    #region Protected



    #endregion Protected

    #region UnityEvent



    #endregion UnityEvent

    #region UIGameWindow

    public override void initialize(NLib.UIWindowCreateData createData)
    {
        base.initialize(createData);

        var tutorial = TutorialManager.instance.current;
        if (tutorial != null)
        {
            tutorial.setCanvasAlpha(0f);
        }

        if (Time.timeScale <= 0f)
        {
            m_isPrevTimeStop = true;
        }
        else
        {
            Time.timeScale = 0;
        }
    }

    #endregion UIGameWindow

    #region Public Function

    public void onSkip()
    {
        // skipAll and Dispose run before onClose, which restores the canvas alpha only if
        // TutorialManager still reports a current tutorial.
        TutorialManager.instance.skipAll();
        TutorialManager.instance.Dispose();
        onClose();
    }

    public override void onClose()
    {
        var tutorial = TutorialManager.instance.current;
        if (tutorial != null)
        {
            tutorial.setCanvasAlpha(1f);
        }

        if (m_isPrevTimeStop == false)
        {
            Time.timeScale = 1;
        }

        base.onClose();
    }
    #endregion Public Function


    #region Private Function



    #endregion Private Function
}
