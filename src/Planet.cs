/*
 * Drives a sun and moon object from the day controller's dayEvaluate. Each frame it rotates this
 * transform and writes the Power property of the sun and moon glow and flare materials from their
 * curves. ExecuteInEditMode lets it run in the editor, where it looks for a DayController with
 * FindObjectOfType every frame. In play mode it uses the PlayScene cached in Start and does
 * nothing when that scene was not current at Start.
 */
using UnityEngine;
using NLib;

[ExecuteInEditMode]
public class Planet : MonoBehaviour
{
    [SerializeField] private Material m_matSunGlow = null;
    [SerializeField] private Material m_matSunFlare = null;
    [SerializeField] private AnimationCurve m_curveSunGlowPower = null;
    [SerializeField] private AnimationCurve m_curveSunFlarePower = null;


    [Space]
    [SerializeField] private Material m_matMoonGlow = null;
    [SerializeField] private Material m_matMoonFlare = null;
    [SerializeField] private AnimationCurve m_curveMoonGlowPower = null;
    [SerializeField] private AnimationCurve m_curveMoonFlarePower = null;

    private PlayScene m_playScene;

    private void Awake()
    {
        Console.assert(m_matSunGlow != null);
        Console.assert(m_matSunFlare != null);

        Console.assert(m_matMoonGlow != null);
        Console.assert(m_matMoonFlare != null);
    }

    private void Start()
    {
        m_playScene = MonoSingleton<GameSceneManager>.instance.getCurrentScene<PlayScene>();
    }

    private void Update()
    {
        updateRotation();
        updateLightStrength();

    }

    private void updateRotation()
    {
        if (Application.isPlaying == false)
        {
            var dayController = FindObjectOfType<DayController>();
            if (dayController != null)
            {
                // Vector3.Lerp clamps t to 0..1, so dayEvaluate 0 gives z 360, 0.5 gives 180 and 1
                // gives 0: one full turn across the day.
                transform.eulerAngles = Vector3.Lerp(new Vector3(0f, 0f, 360f), Vector3.zero, dayController.dayEvaluate);
            }

            return;
        }

        if (m_playScene != null)
        {
            transform.eulerAngles = Vector3.Lerp(new Vector3(0f, 0f, 360f), Vector3.zero, m_playScene.dayController.dayEvaluate);
        }
    }

    private void updateLightStrength()
    {
        if (Application.isPlaying == false)
        {
            var dayController = FindObjectOfType<DayController>();
            if (dayController != null)
            {
                // Each curve maps dayEvaluate to a Power value written into the referenced
                // Material, so every renderer using that material sees the change.
                m_matSunGlow.SetFloat(eShaderPropertyName.Power, m_curveSunGlowPower.Evaluate(dayController.dayEvaluate));
                m_matSunFlare.SetFloat(eShaderPropertyName.Power, m_curveSunFlarePower.Evaluate(dayController.dayEvaluate));

                m_matMoonGlow.SetFloat(eShaderPropertyName.Power, m_curveMoonGlowPower.Evaluate(dayController.dayEvaluate));
                m_matMoonFlare.SetFloat(eShaderPropertyName.Power, m_curveMoonFlarePower.Evaluate(dayController.dayEvaluate));
            }

            return;
        }

        if (m_playScene != null)
        {
            // Same as the editor branch, but dayEvaluate is read through the cached play scene's
            // day controller.
            m_matSunGlow.SetFloat(eShaderPropertyName.Power, m_curveSunGlowPower.Evaluate(m_playScene.dayController.dayEvaluate));
            m_matSunFlare.SetFloat(eShaderPropertyName.Power, m_curveSunFlarePower.Evaluate(m_playScene.dayController.dayEvaluate));

            m_matMoonGlow.SetFloat(eShaderPropertyName.Power, m_curveMoonGlowPower.Evaluate(m_playScene.dayController.dayEvaluate));
            m_matMoonFlare.SetFloat(eShaderPropertyName.Power, m_curveMoonFlarePower.Evaluate(m_playScene.dayController.dayEvaluate));
        }
    }
}
