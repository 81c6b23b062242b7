/*
 * Base for tutorial overlays driven by a table row. initialize stores the row and the close
 * callback, may stop time, and starts coOpenDelay. That coroutine waits the row's open delay,
 * fades the canvas group in and calls the subclass's begin. Subclasses call complete to record the
 * tutorial for the user and log an analytics event, then call close, which fades out. When that
 * fade ends, coCloseDelay waits the close delay, restores the time scale and passes this object to
 * the close callback. Dispose invokes the serialized dispose event and destroys the game object.
 */
using DG.Tweening;
using NLib;
using System;
using UnityEngine;
using UnityEngine.Events;

public class TutorialCreateData
{
    public Action<Tutorial> closeCallback;
    public TutorialRow tutorialRow;
}

public class Tutorial : MonoBehaviour, System.IDisposable
{
    [SerializeField]
    private CanvasGroup m_canvasGroup = null;           // 색 조절용
    [SerializeField]
    private RectTransform m_blockCircle = null;
    [SerializeField]
    private UnityEvent m_disposeEvent = null;           // dispose시 실행할 이벤트
    [SerializeField]
    private GameObject m_objSkip = null;

    //-------------------------------------------------------------------------------------------
    //  member field.
    //-------------------------------------------------------------------------------------------
    protected TutorialRow m_tutorialRow;                // 테이블데이터
    private Action<Tutorial> m_closeCallback;

    private bool m_isTweening;                          // 직접 만들어 트윈중인지 판단
    private bool m_isDelay;
    /// <summary>
    /// True when time was already stopped before this tutorial opened, so coCloseDelay leaves the
    /// time scale at 0 for whatever stopped it.
    /// </summary>
    private bool m_isPrevTimeStop;
    //-------------------------------------------------------------------------------------------
    //  member property.
    //-------------------------------------------------------------------------------------------
    protected RectTransform blockCircle { get { return m_blockCircle; } }
    protected TutorialRow tutorialRow { get { return m_tutorialRow; } }
    protected bool isTweening { get { return m_isTweening; } }
    protected bool isDelay { get { return m_isDelay; } }
    /// <summary>
    /// Both ids read the row directly, so they need initialize to have run first.
    /// </summary>
    public int tableId { get { return m_tutorialRow.id; } }
    public int nextTableId { get { return m_tutorialRow.nextId; } }

    //-------------------------------------------------------------------------------------------
    //  member method.
    //-------------------------------------------------------------------------------------------
    private void Awake()
    {
        NLib.Console.assert(m_blockCircle != null);
        NLib.Console.assert(m_canvasGroup != null);
    }

    public virtual void initialize(TutorialCreateData createData)
    {
        m_tutorialRow = createData.tutorialRow;
        m_closeCallback = createData.closeCallback;
        // The skip object is optional; when it is assigned, its visibility follows the row's
        // useSkip flag.
        if(m_objSkip != null)
        {
            m_objSkip.SetActive(m_tutorialRow.useSkip);
        }

        // Must be checked before the row's isTimeStop is applied, or this tutorial's own pause
        // would look like an earlier one.
        if (Time.timeScale <= 0f)
            m_isPrevTimeStop = true;
        if (m_tutorialRow.isTimeStop == true)
        {
            Time.timeScale = 0f;
        }

        StartCoroutine(coOpenDelay());
    }

    public void setCanvasAlpha(float alpha)
    {
        m_canvasGroup.alpha = alpha;
    }

    protected virtual void begin()
    {
    }

    System.Collections.IEnumerator coOpenDelay()
    {
        m_canvasGroup.alpha = 0f;
        // m_isDelay is true during both the open and close waits; subclasses read it through
        // isDelay to ignore input then.
        m_isDelay = true;
        // Real-time waits keep running after isTimeStop has set the time scale to 0.
        yield return new WaitForSecondsRealtime(m_tutorialRow.openDelayTime);
        m_isDelay = false;
        fadeOpen();
        begin();
    }

    System.Collections.IEnumerator coCloseDelay()
    {
        m_isDelay = true;
        yield return new WaitForSecondsRealtime(m_tutorialRow.closeDelayTime);
        m_isDelay = false;

        // Example: time was running at initialize and the row stopped it, so the scale goes back
        // to 1 here; had it already been 0 at initialize, it stays 0.
        if(m_isPrevTimeStop == false)
        {
            Time.timeScale = 1f;
        }

        // The callback cannot be null here, because fadeClose starts this coroutine only after
        // checking it.
        m_closeCallback(this);
    }

    public void complete()
    {
        // The row is null until initialize runs, so calling complete early records and logs
        // nothing.
        if (m_tutorialRow != null)
        {
            NonMonoSingleton<User>.instance.userTutorial.complete(m_tutorialRow.id);
            FirebaseAnalytics.logEvent("EventTutorialComplete_" + m_tutorialRow.id);
        }
    }

    public virtual void close()
    {
        fadeClose();
    }

    void fadeOpen()
    {
        m_isTweening = true;
        TweenHelper.fadeCanvasGroup(m_canvasGroup, 0f, 1f, m_tutorialRow.fadeOpenTime, true, Ease.Linear, null,
            () => { m_isTweening = false; });
    }

    void fadeClose()
    {
        m_isTweening = true;
        TweenHelper.fadeCanvasGroup(m_canvasGroup, 1f, 0f, m_tutorialRow.fadeCloseTime, true, Ease.Linear, null,
            () => { m_isTweening = false;
                // Without a close callback or a row, the fade simply ends: no close delay, no
                // time-scale restore and no callback.
                if (m_closeCallback != null && m_tutorialRow != null)
                {
                    StartCoroutine(coCloseDelay());
                }
            });
    }
    /// <summary>
    /// 인게임 오픈한 윈도우 닫기 이벤트.
    /// </summary>
    public void onEventCloseWindow()
    {
        var window = MonoSingleton<GameUIManager>.instance.getLastWindow<UIGameWindow>();
        if (window != null)
        {
            window.onClose();
        }
    }
    /// <summary>
    /// 예약 서비스 오픈
    /// </summary>
    public void onEventOpenReserveWindow()
    {
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgOpenReserveWindow());
    }
    /// <summary>
    /// 낚시하기 버튼 활성화
    /// </summary>
    public void onEventActiveFishingButton()
    {
        PlayScene playScene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out playScene))
        {
            UIPlayScene ui = playScene.getUI<UIPlayScene>();
            ui.uiPlayBottom.uiPlayFishingButton.setActive(true);
        }
    }
    /// <summary>
    /// 메인 ui 활성화
    /// </summary>
    public void onEventActiveMainUI()
    {
        PlayScene playScene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out playScene))
        {
            UIPlayScene ui = playScene.getUI<UIPlayScene>();
            ui.uiPlayBottom.setActivePanel(true, true, 0.5f);
            ui.uiPlayTop.setActivePanel(true, true, 0.5f);
        }
    }

    public void onSkipAll()
    {
        MonoSingleton<GameUIManager>.instance.openTutorialSkipWindow(new UIGameWindowCreateData());
    }

    public void Dispose()
    {
        Dispose(true);
    }

    protected virtual void Dispose(bool disposing)
    {
        // Only the public Dispose path passes true, so only it runs the dispose event and destroys
        // the object.
        if (disposing == false) return;

        forceDisposeEvent();
        GameObject.Destroy(gameObject);
    }

    public void forceDisposeEvent()
    {
        if (m_disposeEvent != null)
            m_disposeEvent.Invoke();
    }
}
