/*
 * Places a timed effect object and disposes it once its duration has elapsed. initialize sets
 * position, rotation and scale; when the object has a RectTransform, it is parented to the game
 * canvas and the world position is converted through the canvas camera. Each enable starts a fresh
 * timer coroutine that adds frame time and calls Dispose when the total reaches m_duration.
 * Dispose stops that coroutine before passing on to the base class.
 */
using NLib;
using UnityEngine;
using Stores;
using System.Collections;

public class CommonEffect : GameBasePool
{
    [SerializeField]
    protected GameObject m_effect;

    [SerializeField]
    float m_duration;

    float m_sumDelta;
    Coroutine m_coUpdate;
    /// <summary>
    /// Waiting on a zero-second WaitForSeconds resumes the loop on the next frame. One instance is
    /// shared by every pass instead of allocating a new one each frame.
    /// </summary>
    WaitForSeconds m_WFSZero = new WaitForSeconds(0f);

    //------------------------------------------
    // Properties
    //------------------------------------------
    public GameObject effect { get { return m_effect; } }
    public float duration { get { return m_duration; } }

    //------------------------------------------
    // Method
    //------------------------------------------	
    void Awake()
    {
        NLib.Console.assert(m_effect != null);
    }

    public virtual void initialize(Vector3 pos, Vector3 rotation, Vector3 scale)
    {
        var rt = GetComponent<RectTransform>();

        if (rt != null)
        {
            var canvas = GameUIManager.instance.getCanvas();
            var canvasRt = canvas.GetComponent<RectTransform>();
            rt.SetParent(canvasRt);

            rt.anchoredPosition = NLib.UGUIHelper.worldToCanvasPosition(canvas.worldCamera, canvasRt, pos);
            rt.localEulerAngles = rotation;
            rt.localScale = scale;
        }
        else
        {
            transform.position = pos;
            transform.localEulerAngles = rotation;
            transform.localScale = scale;
        }
    }

    void OnEnable()
    {
        if (m_coUpdate == null)
        {
            m_coUpdate = StartCoroutine(coUpdate());
        }
        else
        {
            // A coroutine left from an earlier enable is stopped before a new one starts, so the
            // timer always counts from zero again.
            StopCoroutine(m_coUpdate);
            m_coUpdate = StartCoroutine(coUpdate());
        }
    }

    IEnumerator coUpdate()
    {
        m_sumDelta = 0;

        while (true)
        {
            // A negative duration never triggers disposal here, so the effect lasts until
            // something else disposes it. Example: with m_duration 1.5 at 60 fps, m_sumDelta
            // reaches 1.5 after about 90 frames, and then Dispose runs.
            if (m_duration >= 0)
            {
                m_sumDelta += Time.deltaTime;
                if (m_sumDelta >= m_duration)
                {
                    StopCoroutine(m_coUpdate);
                    Dispose();
                }
            }

            yield return m_WFSZero;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            {
                if (m_coUpdate != null)
                {
                    StopCoroutine(m_coUpdate);
                }
                else
                {
                    StopCoroutine(coUpdate());
                }
            }
            base.Dispose(disposing);
        }
    }
}
