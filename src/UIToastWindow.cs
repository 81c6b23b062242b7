/*
 * Shows a short message that closes itself after closeDelay seconds and then passes the stored
 * close callback to the base close. The countdown starts at once when the window does not fade,
 * otherwise when the fade-in finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIToastWindowCreateData : UIGameWindowCreateData
{
    public string desc;
    /// <summary>
    /// Seconds counted in unscaled time; 0 or less closes the window on the coroutine's first step,
    /// before any frame passes.
    /// </summary>
    public float closeDelay = 1f;
}

public class UIToastWindow : UIGameWindow
{
    #region SerializeField

    [SerializeField] protected Text m_desc;

    #endregion SerializeField

    #region Private

    private System.Action m_closeCallback;

    #endregion Private

    #region Protected

    [SerializeField] private float m_closeDelay = 1f;

    #endregion Protected

    #region UnityEvent

    private void Awake()
    {
        NLib.Console.assert(m_desc != null);
    }
    #endregion UnityEvent

    #region UIGameWindow

    public override void initialize(NLib.UIWindowCreateData createData)
    {
        base.initialize(createData);

        var downcastingData = (createData as UIToastWindowCreateData);
        m_desc.setText(downcastingData.desc);
        m_closeDelay = downcastingData.closeDelay;
        // The callback comes from the base create data and is kept so the override of onClose
        // below can pass it on.
        m_closeCallback = downcastingData.closeCallback;


        if(useFade == false)
        {
            StartCoroutine(coCloseDelay());
        }
    }

    protected override void onFadeOpenDone()
    {
        StartCoroutine(coCloseDelay());
    }

    private IEnumerator coCloseDelay()
    {
        var sumDelta = 0f;
        while (sumDelta < m_closeDelay)
        {
            // Unscaled delta time keeps the countdown running while Time.timeScale is 0.
            sumDelta += Time.unscaledDeltaTime;
            yield return null;
        }

        onClose();
    }

    public override void onClose()
    {
        base.onClose(m_closeCallback);
    }
    #endregion UIGameWindow

    #region Private Function


    #endregion Private Function
}
