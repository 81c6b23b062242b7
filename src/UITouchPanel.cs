/*
 * Turns pointer events into flags that other code polls each frame. isPointerDown and isPointerUp
 * are one-frame pulses, and isPointerDowned stays true while the pointer is held. Each event
 * starts a coroutine that clears its pulse on the following frame.
 */
using System;
using System.Collections;
using NLib;

public class UITouchPanel : UIPanel
{
    bool m_isPointerDown;
    bool m_isPointerUp;
    /// <summary>
    /// The held state; only pointer-up or reset clears it.
    /// </summary>
    bool m_isPointerDowned;

    public bool isPointerDown
    {
        get { return m_isPointerDown; }
    }

    public bool isPointerUp
    {
        get { return m_isPointerUp; }
    }


    public bool isPointerDowned
    {
        get { return m_isPointerDowned; }
    }

    public void onPointerDown()
    {
        m_isPointerDown = true;
        m_isPointerUp = false;
        m_isPointerDowned = true;

        NLib.Console.trace("PointerDown : " + m_isPointerDown);

        StartCoroutine(coPointerDowned());
    }

    IEnumerator coPointerDowned()
    {
        // After one frame the down pulse ends but the held flag stays set.
        yield return null;

        m_isPointerDown = false;
        m_isPointerUp = false;

        NLib.Console.trace("PointerDowned : " + m_isPointerDowned);
    
    }

    public void onPointerUp()
    {
        m_isPointerUp = true;
        m_isPointerDown = false;
        m_isPointerDowned = false;
        
        NLib.Console.trace("PointerUp : " + m_isPointerUp);

        StartCoroutine(coPoinetrUpEnd());
    }

    public IEnumerator coPoinetrUpEnd()
    {
        // One frame after release, every flag goes back to false.
        yield return null;

        reset();
    }

    public void reset()
    {
        m_isPointerUp = false;
        m_isPointerDown = false;
        m_isPointerDowned = false;

        StopCoroutine("coPointerDowned");
    }
}
