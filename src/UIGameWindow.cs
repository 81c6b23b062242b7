using System;
using DG.Tweening;
using UnityEngine;
using NLib;

public class UIGameWindowCreateData : NLib.UIWindowCreateData
{
	public bool useBlur;
	public bool useBlockTouchToClose = true; //!< 창 바깥 배경 터치시 윈도우 닫기.
	public bool isMainWindow;            //!< 메인위도우인가? 메인 윈도우는 기존 윈도우를 현재 윈도우로 닫는다.
	public bool useBlockEscapeKey;
	public bool useFade = true;
	public UIGameWindow prevWindow;        //!< 이 윈도우에 의해 파괴될 윈도우.
	public System.Action closeCallback;
}

public class UIGameWindow : NLib.UIWindow
{
	[SerializeField]
	protected GameObject m_screenBlock;     //!< 윈도우 연출 동안 입력 블록.
	[SerializeField]
	protected UIWindowBlock m_windowBlock;   //!< 창 바깥쪽 컴포넌트. 창 닫기용으로 사용.
	[SerializeField]
	protected RectTransform m_windowTransform;
	protected UIGameWindow m_prevWindow;      //!< 이 윈도우에 의해 파괴될 윈도우.
	protected bool m_isWindowTwenning;         //!< 연출중.
	protected bool m_isPrevWindowTwenning;      //!< 이전 연출중인가?
	bool m_useBlur;
	bool m_useFade;
	bool m_isMainWindow;                  //!< 메인 윈도우인가.
	bool m_isClosed;                       //!< 한번만 호출하기 위한 bool 변수. 연출이 동작중이 아닐동안 escape키 연타로 인해 연출로직이 여러번 호출되는 걸 방지.
	bool m_useBlockEscapeKey;
	public bool isWindowTwenning { get { return m_isWindowTwenning; } }
	public bool isPrevWindowTwenning { get { return m_isPrevWindowTwenning; } }
	public bool isMainWindow { get { return m_isMainWindow; } }
	public bool useBlur { get { return m_useBlur; } }
	public bool useFade { get { return m_useFade; } }
	public bool useBlockEscapeKey { get { return m_useBlockEscapeKey; } }

	void Awake()
	{
		NLib.Console.assert(m_windowTransform != null);
		NLib.Console.assert(m_screenBlock != null);
		m_screenBlock.SetActive(false);
	}

	public override void initialize(NLib.UIWindowCreateData createData)
	{
		base.initialize(createData);
		// Assumes createData is a UIGameWindowCreateData; prevWindow and the flags are read from
		// it with no null check.
		var data = createData as UIGameWindowCreateData;
		m_prevWindow = data.prevWindow;
		m_useFade = data.useFade;
		m_useBlur = data.useBlur;
		m_isMainWindow = data.isMainWindow;
		m_useBlockEscapeKey = data.useBlockEscapeKey;
		if (data.useBlockTouchToClose && m_windowBlock != null)
			m_windowBlock.setOnClick(onClose);

		// Blur is requested only when no window below already blurs, so a stack of blurred windows
		// sends a single blur on.
		if (m_useBlur)
		{
			if (m_prevWindow != null)
			{
				if (m_prevWindow.useBlur == false)
					MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetActiveBlur(true));
			}
			else
				MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetActiveBlur(true));
		}

		// Every opened window hides the main panel; fadeClose shows it again only when at most one
		// window is left.
		MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUISetActiveMainPanel(false, false));

		//연출
		if (m_useFade)
			fadeOpen();

		// A main window closes the previous window at once, while any other window fades the
		// previous one to 0.05 alpha and keeps it.
		if (m_isMainWindow)
		{
			if (m_prevWindow != null)
				m_prevWindow.onCloseImmediate();
		}
		else
			fadeDeactivePrevWindow();
	}

	public void fadeActivePrevWindow()
	{
		if (m_prevWindow == null)
			return;

		// A second fade on the previous window is ignored while one is running, so show and hide
		// never overlap.
		if (m_isPrevWindowTwenning)
			return;

		m_isPrevWindowTwenning = true;
		TweenHelper.fadeCanvasGroup(m_prevWindow.gameObject, 0.05f, 1.0f, 0.28f, true, Ease.Linear, null, () =>
		{
			m_isPrevWindowTwenning = false;
		}, 0.0f);
	}

	public void fadeDeactivePrevWindow()
	{
		if (m_prevWindow == null)
			return;

		if (m_isPrevWindowTwenning)
			return;

		m_isPrevWindowTwenning = true;
		TweenHelper.fadeCanvasGroup(m_prevWindow.gameObject, 1.0f, 0.05f, 0.28f, true, Ease.Linear, null, () =>
		{
			m_isPrevWindowTwenning = false;
		}, 0.0f);
	}

	//! 완료되면 창이 사라지는 연출 실시.
	public override void onClose() { fadeClose(null, 0.0f); }
	public override void onClose(float delay) { fadeClose(null, delay); }
	public override void onClose(System.Action lastCallback, float delay = 0.0f) { fadeClose(lastCallback, delay); }

	//! 바로 창 닫기.
	public virtual void onCloseImmediate() { base.onClose(null); }
	/// <summary>
	/// The delay argument is ignored here; the base close always runs with zero delay.
	/// </summary>
	public virtual void onCloseImmediate(float delay = 0.0f) { base.onClose(null, 0); }
	public virtual void onCloseImmediate(System.Action lastCallback, float delay = 0.0f) { base.onClose(lastCallback, 0); }

	void fadeOpen()
	{
		if (m_isWindowTwenning)
			return;

		m_screenBlock.SetActive(true);
		// The screen block stays active for the 0.3 second fade so input cannot reach the window
		// mid-fade.
		m_isWindowTwenning = true;
		TweenHelper.fadeCanvasGroup(gameObject, 0.0f, 1.0f, 0.3f, true, Ease.Linear, null, () =>
		{
			m_isWindowTwenning = false;
			m_screenBlock.SetActive(false);
			onFadeOpenDone();
		}, 0.0f);
	}

	protected virtual void onFadeOpenDone() { }

	void fadeClose(Action lastCallback, float delay = 0.0f)
	{
		// m_isClosed is set only once the fade starts, so a close during the open fade is dropped
		// and can be made again later.
		if (m_isClosed == false)
		{
			//한번만 호출하기 위함. 연출이 동작중이 아닐 동안 escape키 연타로 인해 연출로직이 여러번 호출되는 걸 방지.
			if (m_isWindowTwenning)
				return;

			m_screenBlock.SetActive(true);
			m_isClosed = true;
			// The previous window fades back to full alpha while this one fades out, both over
			// roughly 0.3 seconds.
			fadeActivePrevWindow();
			m_isWindowTwenning = true;
			TweenHelper.fadeCanvasGroup(gameObject, 1.0f, 0.0f, 0.3f, true, Ease.Linear, null, () =>
			{
				m_isWindowTwenning = false;
				base.onClose(lastCallback, delay);
			}, 0.0f);

			// Blur stays on while the window below still uses it, as initialize left it.
			if (m_useBlur && (m_prevWindow == null || m_prevWindow.useBlur == false))
				MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetActiveBlur(false));

			// Window count is read before this window is removed, so a value of 1 means this is
			// the last window.
			if (MonoSingleton<GameUIManager>.instance.windowCount <= 1)
				MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUISetActiveMainPanel(true, true));
		}
	}
}
