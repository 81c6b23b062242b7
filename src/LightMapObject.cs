/*
 * Turns a light object on while the play scene's dayEvaluate lies strictly between
 * m_nightStartEvaluate and m_nightEndEvaluate and off otherwise. Start sets the state once from
 * the current value; Update toggles it only when the result differs from m_isNight, so SetActive
 * is not called every frame.
 */
using UnityEngine;

public class LightMapObject : MonoBehaviour
{
    [SerializeField]
    private GameObject m_objLight;
    private PlayScene m_playScene;
    private bool m_isNight;
    [SerializeField, Range(0f, 1f)]
    private float m_nightStartEvaluate;
    [SerializeField, Range(0f, 1f)]
    private float m_nightEndEvaluate;

    void Awake()
    {
        NLib.Console.assert(m_objLight != null);
    }

    // Start is called before the first frame update
    void Start()
    {
        m_playScene = NLib.MonoSingleton<GameSceneManager>.instance.getCurrentScene<PlayScene>();
        // With start 0.2 and end 0.9, a dayEvaluate of 0.95 or exactly 0.9 turns the light off;
        // both bounds are exclusive.
        if (m_nightStartEvaluate < m_playScene.dayController.dayEvaluate && m_playScene.dayController.dayEvaluate < m_nightEndEvaluate)
        {
            m_objLight.SetActive(true);
            m_isNight = true;
        }
        else
        {
            m_isNight = false;
            m_objLight.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (m_playScene != null)
        {
            if(m_nightStartEvaluate < m_playScene.dayController.dayEvaluate && m_playScene.dayController.dayEvaluate < m_nightEndEvaluate)
            {
                if(!m_isNight)
                {
                    m_isNight = true;
                    m_objLight.SetActive(true);
                }
            }
            else
            {
                if (m_isNight)
                {
                    m_isNight = false;
                    m_objLight.SetActive(false);
                }
            }
        }
    }
}
