/*
 * Turns a star particle system with the day cycle, rotating it on z from 360 to 0 degrees and
 * setting its emission rate from a curve as the day value runs. Because of ExecuteInEditMode, it
 * also updates in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Star : MonoBehaviour
{
    [SerializeField] private ParticleSystem m_partcle;
    [SerializeField] private AnimationCurve m_curveParticle;

    private PlayScene m_playScene;

    private void Start()
    {
        m_playScene = NLib.MonoSingleton<GameSceneManager>.instance.getCurrentScene<PlayScene>();
    }

    private void Update()
    {
        updateRotation();
        updateLightStrength();
    }

    private void updateRotation()
    {
        if (!Application.isPlaying)
        {
            // Outside play mode the DayController is found by a scene search every frame rather
            // than through the play scene; with none found, nothing changes.
            var dayController = GameObject.FindObjectOfType<DayController>();
            if (dayController != null)
            {
                // Vector3.Lerp clamps the day value to 0..1; 0.25 gives 270 degrees and 1 gives 0.
                transform.eulerAngles = Vector3.Lerp(new Vector3(0, 0, 360), Vector3.zero, dayController.dayEvaluate);
            }   
        }
        else
        {
            transform.eulerAngles = Vector3.Lerp(new Vector3(0, 0, 360), Vector3.zero, m_playScene.dayController.dayEvaluate);
        }
    }

    private void updateLightStrength()
    {
        var psEmissionModule = m_partcle.emission;

        if (!Application.isPlaying)
        {
            var dayController = GameObject.FindObjectOfType<DayController>();
            if (dayController != null)
            {
                psEmissionModule.rateOverTime = m_curveParticle.Evaluate(dayController.dayEvaluate);
            }
        }
        else
        {
            psEmissionModule.rateOverTime = m_curveParticle.Evaluate(m_playScene.dayController.dayEvaluate);
        } 
    }
}
