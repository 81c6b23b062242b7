/*
 * Deactivates its own game object when onAnimationEndEvent is called.
 */
using NLib;
using UnityEngine;

public class UITitle : MonoBehaviour
{
    [SerializeField]
    private Animator m_animator;

    public void onAnimationEndEvent()
    {
        gameObject.SetActive(false);
    }
}
