/*
 * Stops game time on initialize and shows the OK button. Five real-time seconds after begin,
 * onClick runs by itself: it sets the time scale back to 1, hides the spine object, records
 * completion and fades out. The wait must be real-time because the time scale is 0.
 */
using NLib;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ReelingTutorial : Tutorial
{
    [SerializeField]
    private Button m_btnOk = null;
    [SerializeField]
    private GameObject m_objSpine = null;

    private void Awake()
    {
        Console.assert(m_btnOk != null);
        Console.assert(m_objSpine != null);
    }

    public override void initialize(TutorialCreateData createData)
    {
        base.initialize(createData);

        Time.timeScale = 0f;

        m_btnOk.gameObject.SetActive(true);
    }

    protected override void begin()
    {
        StartCoroutine(coDelayShowButton());
    }

    IEnumerator coDelayShowButton()
    {
        yield return new WaitForSecondsRealtime(5f);
        onClick();
    }

    public void onClick()
    {
        Time.timeScale = 1f;
        m_objSpine.SetActive(false);

        complete();
        close();
    }
}
