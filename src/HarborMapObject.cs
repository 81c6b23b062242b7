/*
 * Lights a harbor at night: while the play scene's dayEvaluate lies strictly between
 * m_nightStartEvaluate and m_nightEndEvaluate, the light object is on and the window material
 * takes the light color; otherwise the light is off and the window uses the default color. Start
 * applies the state once unconditionally, and Update changes it only when m_isNight flips.
 */
using UnityEngine;

public class HarborMapObject : MonoBehaviour
{
    [SerializeField]
    private GameObject m_objLight;
    [SerializeField]
    private Material m_matWindow;
    [SerializeField]
    private Color m_windowDefaultColor;
    [SerializeField]
    private Color m_windowLightColor;
    [SerializeField, Range(0f, 1f)]
    private float m_nightStartEvaluate;
    [SerializeField, Range(0f, 1f)]
    private float m_nightEndEvaluate;

    /// <summary>
    /// Last applied state, so Update touches the light and material only on a change.
    /// </summary>
    private bool m_isNight;
    private PlayScene m_playScene;

    void Awake()
    {
        NLib.Console.assert(m_objLight != null);
        NLib.Console.assert(m_matWindow != null);
    }

    // Start is called before the first frame update
    void Start()
    {
        m_playScene = NLib.MonoSingleton<GameSceneManager>.instance.getCurrentScene<PlayScene>();
        // With start 0.3 and end 0.8, a dayEvaluate of 0.5 is night but exactly 0.8 is not; if
        // start is not below end, night never begins.
        if (m_nightStartEvaluate < m_playScene.dayController.dayEvaluate && m_playScene.dayController.dayEvaluate < m_nightEndEvaluate)
        {
            m_objLight.SetActive(true);
            m_matWindow.SetColor(eShaderPropertyName.Color, m_windowLightColor);
            m_isNight = true;
        }
        else
        {
            m_isNight = false;
            m_objLight.SetActive(false);
            m_matWindow.SetColor(eShaderPropertyName.Color, m_windowDefaultColor);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (m_playScene != null)
        {
            if (m_nightStartEvaluate < m_playScene.dayController.dayEvaluate && m_playScene.dayController.dayEvaluate < m_nightEndEvaluate)
            {
                if (!m_isNight)
                {
                    m_isNight = true;
                    m_objLight.SetActive(true);
                    m_matWindow.SetColor(eShaderPropertyName.Color, m_windowLightColor);
                }
            }
            else
            {
                if (m_isNight)
                {
                    m_isNight = false;
                    m_objLight.SetActive(false);
                    m_matWindow.SetColor(eShaderPropertyName.Color, m_windowDefaultColor);
                }
            }
        }
    }
}
