/*
 * Moves an object by a fraction of the camera's movement to give a parallax effect. initialize
 * must run before update, since it caches the camera transform and computes the default position
 * that update works from. update is called by the owner rather than by Unity, and it moves the
 * object only while isScrolling is set. Dispose destroys the GameObject.
 */
using UnityEngine;
using System;
using NLib;

public class ParallaxObject : MonoBehaviour, IDisposable
{
    [SerializeField] private float m_speedX = 1f;
    [SerializeField] private float m_speedY = 1f;

    private Transform m_cashedTransform;
    private Transform m_cameraTransform;

    private Vector2 m_defaultPos;

    private bool m_isScrolling;
    public bool isScrolling
    {
        set { m_isScrolling = value; }
        get { return m_isScrolling; }
    }

    public void initialize(Camera cam)
    {
        m_cashedTransform = base.transform;
        m_cameraTransform = cam.transform;

        m_isScrolling = true;

        initializePos();
    }

    private void initializePos()
    {
        var pos = (Vector2)m_cashedTransform.position;

        var x = m_cameraTransform.position.x - pos.x;
        var y = m_cameraTransform.position.y - pos.y;

        // pos.x + x equals the camera x, so this is pos.x - camX * speedX. Example: pos 10, camera
        // 4 and speed 0.5 give a default of 8.
        pos.x = pos.x + ((pos.x + x) * m_speedX * -1);
        pos.y = pos.y + ((pos.y + y) * m_speedY * -1);

        m_defaultPos = pos;

        m_cashedTransform.setPositionVec2(pos);
    }

    public void update()
    {
        if (m_isScrolling)
        {
            var x = m_cameraTransform.position.x - m_defaultPos.x;
            var y = m_cameraTransform.position.y - m_defaultPos.y;

            var pos = (Vector2)m_cashedTransform.position;
            // Mirrors initializePos as default + camX * speedX. With default 8 and speed 0.5, the
            // object sits at 10 for camera x 4 and at 11 for camera x 6, following half the
            // camera's travel.
            pos.x = m_defaultPos.x + ((m_defaultPos.x + x) * m_speedX);
            pos.y = m_defaultPos.y + ((m_defaultPos.y + y) * m_speedY);
            m_cashedTransform.setPositionVec2(pos);
        }
    }

    public void Dispose()
    {
        Destroy(gameObject);
    }
}
