/*
 * Replays a flock's Spine animation each time it completes, waiting m_delay seconds between runs.
 */
using System.Collections;
using UnityEngine;
using Spine;
using Spine.Unity;

public class FishFlockMapObject: MonoBehaviour
{
    [SerializeField]
    private float m_delay;
    [SerializeField]
    private SkeletonAnimation m_spine;

    void Awake()
    {
        NLib.Console.assert(m_spine != null);
    }

    void Start()
    {
        m_spine.state.Complete += delegate { StartCoroutine(coDelay()); };
    }

    IEnumerator coDelay()
    {
        yield return new WaitForSeconds(m_delay);
        setAnimation();
    }

    void setAnimation()
    {
        // Playing non-looping on track 0 makes Complete fire again, which restarts the wait.
        m_spine.state.SetAnimation(0, m_spine.AnimationName, false);
    }
}
