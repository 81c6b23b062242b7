/*
 * Drives the parallax layers of a background map: initialize collects the ParallaxObject
 * components under this object and binds each to the main camera, update advances them, and
 * Dispose disposes each layer before destroying the whole background.
 */
using System.Collections.Generic;
using UnityEngine;

public class BgMap : MonoBehaviour, System.IDisposable
{
    private List<ParallaxObject> m_parallaxObjs;

    public void initialize()
    {
        initializeParallaxObjects();
    }

    private void initializeParallaxObjects()
    {
        Camera cam = Camera.main;
        m_parallaxObjs = new List<ParallaxObject>(GetComponentsInChildren<ParallaxObject>());
        foreach (ParallaxObject obj in m_parallaxObjs)
        {
            obj.initialize(cam);
        }
    }

    public void update()
    {
        if (m_parallaxObjs != null)
        {
            for (int i = 0; i < m_parallaxObjs.Count; ++i)
            {
                // Entries destroyed elsewhere compare equal to null in Unity and are skipped.
                if (m_parallaxObjs[i] != null)
                {
                    m_parallaxObjs[i].update();
                }
            }
        }
    }

    public void Dispose()
    {
        foreach (ParallaxObject parallaxObj in m_parallaxObjs)
        {
            parallaxObj.Dispose();
        }
        UnityEngine.Object.Destroy(gameObject);
    }
}
