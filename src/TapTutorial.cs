/*
 * Handles a single tap, from the block area or a released Escape key. It spawns a pooled tap
 * effect at the pointer, records completion, invokes the serialized tap event and fades out. Input
 * is ignored until 0.3 real-time seconds after the fade-in starts, and also while the base is both
 * tweening and in a delay.
 */
using NLib;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TapTutorial : Tutorial
{
    [SerializeField]
    private UnityEvent m_tapEvent = null;
    [SerializeField]
    private Text m_textDesc = null; 
    [SerializeField]
    private UIWindowBlock m_block = null;

    private bool m_isDoneTapDelay;

    private void Awake()
    {
        Console.assert(m_textDesc != null);
        Console.assert(m_block != null);
    }

    public override void initialize(TutorialCreateData createData)
    {
        base.initialize(createData);

        // A descId of 0 or less means the row has no description, so the text is blanked instead
        // of looked up.
        m_textDesc.setText(0 < m_tutorialRow.descId ? StringHelper.get(m_tutorialRow.descId) : string.Empty);
        m_block.setOnClick(onClick);
    }

    protected override void begin()
    {
        StartCoroutine(coTapDelay());
    }

    void onClick()
    {
        if (m_isDoneTapDelay == false) return;
        if (isTweening == true && isDelay == true) return;

        // Clearing the flag here makes a second tap or Escape during the fade-out return early, so
        // completion and the event run once.
        m_isDoneTapDelay = false;

        // 이펙트
        Vector2 mPos = GUIUtility.ScreenToGUIPoint(Input.mousePosition);
        UICommonEffect effect = MonoSingleton<GamePoolManager>.instance.pop<UICommonEffect>(ePool.TapEffect);
        if (effect != null)
        {
            effect.initialize(UGUIHelper.mouseToScreenSpacePosition(MonoSingleton<GameUIManager>.instance.getCanvas()),
                Vector3.zero, Vector3.one);
        }

        complete();

        if(m_tapEvent != null)
            m_tapEvent.Invoke();
        close();
    }

    IEnumerator coEscapeDelay()
    {
        while(true)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                onClick();
                break;
            }

            yield return null;
        }
    }

    IEnumerator coTapDelay()
    {
        yield return new WaitForSecondsRealtime(0.3f);

        m_isDoneTapDelay = true;

        // Escape polling starts only after the tap delay, so Escape obeys the same delay. The loop
        // stops after the first release it handles.
        StartCoroutine(coEscapeDelay());
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing == false) return;

        base.Dispose(disposing);
    }
}
