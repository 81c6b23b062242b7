/*
 * Shows a message with one of four button layouts picked by the create data's message type. All
 * closing goes through the base onClose overload with a stored callback. initialize copies the
 * callbacks, toast duration and text from the UIMessageWindowCreateData, then switches on the
 * buttons for that type. The Toast type hides every button and closes itself after the duration
 * through a coroutine. Yes and No pass their own callbacks, while closing, including the toast
 * timeout, passes the close callback.
 */
using NLib;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Console = NLib.Console;

public class UIMessageWindow : UIGameWindow
{
    [SerializeField]
    private Button m_btnClose = null;       //!< 닫기버튼.
    [SerializeField]
    private Button m_btnOk = null;      //!< Ok버튼.
    [SerializeField]
    private Button m_btnYes = null;     //!< Yes버튼.
    [SerializeField] 
    private Button m_btnNo = null;      //!< No버튼.
    [SerializeField]
    private Text m_desc = null;    //!< 설명 텍스트.
    
    /// <summary>
    /// Seconds a toast waits before closing itself; only the Toast path reads it.
    /// </summary>
    private float m_closeToastDuration;
    /// <summary>
    /// Set in initialize and later handed to the base onClose overload when the matching button or
    /// the toast timer ends the window.
    /// </summary>
    private Action m_yesCallback = null;
    private Action m_noCallback = null;
    private Action m_closeCallback = null;
    
    public enum eType
    {
        None = 0,
        Ok = 1,
        YesNo = 2,
        Toast = 3
    }
    
    void Awake()
    {
        // Checks every serialized reference that initialize and the layout methods use.
        Console.assert(m_btnClose != null);
        Console.assert(m_btnOk != null);
        Console.assert(m_btnYes != null);
        Console.assert(m_btnNo != null);
        Console.assert(m_desc != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);
        
        // The create data must be a UIMessageWindowCreateData; its members are read directly with
        // no check.
        UIMessageWindowCreateData castedCreateData = createData as UIMessageWindowCreateData;
        m_yesCallback = castedCreateData.yesCallback;
        m_noCallback = castedCreateData.noCallback;
        m_closeCallback = castedCreateData.closeCallback;
        m_closeToastDuration = castedCreateData.closeToastDuration;
        m_desc.setText(castedCreateData.desc);
        
        // A value outside the four cases sets the text but leaves each button's active state as it
        // was.
        switch(castedCreateData.messageType)
        {
            case eType.None:
                initializeTypeNone();
                break;
            case eType.Ok:
                initializeTypeOk();
                break;
            case eType.YesNo:
                initializeTypeYesNo();
                break;
            case eType.Toast:
                initializeTypeToast();
                // Started after the layout hides all buttons, so a toast with duration 2.0 closes
                // itself two seconds later.
                StartCoroutine(coCloseToast());
                break;
        }
    }
    
    /// <summary>
    /// 닫기버튼만 활성화.
    /// </summary>
    private void initializeTypeNone()
    {
        m_btnYes.gameObject.SetActive(false);
        m_btnNo.gameObject.SetActive(false);
        m_btnOk.gameObject.SetActive(false);
        m_btnClose.gameObject.SetActive(true);
    }
    
    /// <summary>
    /// Ok버튼만 활성화.
    /// </summary>
    private void initializeTypeOk()
    {
        m_btnYes.gameObject.SetActive(false);
        m_btnNo.gameObject.SetActive(false);
        m_btnOk.gameObject.SetActive(true);
        m_btnClose.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Yes, No버튼만 활성화.
    /// </summary>
    private void initializeTypeYesNo()
    {
        m_btnYes.gameObject.SetActive(true);
        m_btnNo.gameObject.SetActive(true);
        m_btnOk.gameObject.SetActive(false);
        m_btnClose.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Toast는 버튼 모두 비활성화.
    /// </summary>
    private void initializeTypeToast()
    {
        m_btnYes.gameObject.SetActive(false);
        m_btnNo.gameObject.SetActive(false);
        m_btnOk.gameObject.SetActive(false);
        m_btnClose.gameObject.SetActive(false);
    }
    
    private IEnumerator coCloseToast()
    {
        // WaitForSeconds counts scaled time, so a lower Time.timeScale stretches the wait.
        yield return new WaitForSeconds(m_closeToastDuration);
        // The timeout uses the plain close path, so closeCallback runs, not yesCallback or
        // noCallback.
        onClose();
    }
    
    public void onClickYes()
    {
        // Hands yesCallback, instead of closeCallback, to the base close.
        onClose(m_yesCallback);
    }
    
    public void onClickNo()
    {
        onClose(m_noCallback);
    }

    /// <summary>
    /// Every close that reaches this override, including the toast timer, runs closeCallback.
    /// </summary>
    public override void onClose()
    {
        onClose(m_closeCallback);
    }
}
