/*
 * Shows a shooting-star effect only while the play scene's dayEvaluate lies strictly between
 * m_activeStartEvaluate and m_activeEndEvaluate, reading the scene once in Start and checking
 * every frame in Update.
 */
using UnityEngine;

public class ShootingStarMapObject : MonoBehaviour
{
    [SerializeField]
    private GameObject m_objEffect;

    private PlayScene m_playScene;
    [SerializeField, Range(0f, 1f)]
    private float m_activeStartEvaluate;
    [SerializeField, Range(0f, 1f)]
    private float m_activeEndEvaluate;

    void Awake()
    {
        NLib.Console.assert(m_objEffect != null);
    }

    // Start is called before the first frame update
    void Start()
    {
        m_playScene = NLib.MonoSingleton<GameSceneManager>.instance.getCurrentScene<PlayScene>();
    }

    // Update is called once per frame
    void Update()
    {
        if (m_playScene != null)
        {
            if (m_activeStartEvaluate < m_playScene.dayController.dayEvaluate && m_playScene.dayController.dayEvaluate < m_activeEndEvaluate)
            {
                // Checking activeSelf instead of a stored flag means the effect starts in its
                // saved state and is corrected on the first Update.
                if (!m_objEffect.activeSelf)
                {
                    m_objEffect.SetActive(true);
                }
            }
            else
            {
                if (m_objEffect.activeSelf)
                {
                    m_objEffect.SetActive(false);
                }
            }
        }
    }
}
