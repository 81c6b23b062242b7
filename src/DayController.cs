/*
 * Runs a day cycle. While playing and not paused, Update adds frame time to m_delta and turns it
 * into a fraction of m_daySec. It samples the current Day's gradients at that fraction to color
 * the directional light, the ambient light, the fog, and the sky, light-ray and water materials.
 * In edit mode it only re-samples at the inspector value. setDay, reached through initialize,
 * swaps in the Day named by the map table row.
 */
using NLib;
using Stores;
using UnityEngine;

/// <summary>
/// DayController.
/// </summary>
[ExecuteInEditMode]
public class DayController : MonoBehaviour
{
    [SerializeField]
    private Day m_day;
    [Range(0.0f, 1.0f)]
    [SerializeField]
    private float m_dayEvaluate;
    [SerializeField]
    private float m_daySec = 600f;
    [Space]
    [SerializeField]
    private Light m_dirLight;
    [SerializeField]
    private bool m_pause = false;
    private float m_delta = 0f;
    
    //------------------------------------------
    // Properties
    //------------------------------------------	
    public bool pause { get { return m_pause; } set { m_pause = value; } }
    
    public float dayEvaluate
    {
        get { return m_dayEvaluate; }
        set
        {
            float de = Mathf.Clamp(value, 0f, 1f);
            // The setter only moves m_delta. The next unpaused Update in play mode then derives
            // m_dayEvaluate from it. Example: with m_daySec 600, setting 0.25 gives m_delta 150.
            m_delta = m_daySec * de;
        }
    }

    public float daySec { get { return m_daySec; } }
    
    //------------------------------------------
    // Method
    //------------------------------------------
    private void Awake()
    {
        NLib.Console.assert(0f < m_daySec);
        NLib.Console.assert(m_dirLight != null);
    }

    public void initialize(int mapId)
    {
        setDay(mapId);
    }

    public void Update()
    {
        if (Application.isPlaying)
        {
            if (false == m_pause)
            {
                m_delta += Time.deltaTime;
                
                // When nothing has accumulated, m_dayEvaluate keeps its current value.
                if (0f != m_delta)
                {
                    float dayEv = m_delta / m_daySec;
                    
                    // Past one full day, one day length is subtracted to wrap around. Example:
                    // with m_daySec 600 and m_delta 603, m_delta becomes 3 and the evaluation
                    // 0.005. A value of exactly 1 is kept.
                    if (1f < dayEv)
                    {
                        m_delta -= m_daySec;
                        m_dayEvaluate = m_delta / m_daySec;
                    }
                    else
                    {
                        m_dayEvaluate = dayEv;
                    }
                }

                updateGradient();
            }
            else
            {
                // Pause.
            }
        }
        else
        {
            updateGradient();
        }
    }
    
    public void setDay(int mapId)
    {
        if (m_day != null)
        {
            // The previous Day is destroyed before the new one is instantiated under this
            // transform, so the old one does not stay behind.
            m_day.Dispose();
            m_day = null;
        }

        MapRow mapRow = GameTableManager.instance.getRow<MapRow>(eTable.Map, mapId);
        m_day = ResourceManager.instance.instantiate<Day>(mapRow.dayResId, transform);
    }

    private void updateGradient()
    {
        // With no Day loaded, nothing is recolored.
        if (m_day != null)
        {
            m_dirLight.color = m_day.graDirLight.Evaluate(m_dayEvaluate);
            RenderSettings.ambientLight = m_day.graAmbient.Evaluate(m_dayEvaluate);
            
            // Sky
            m_day.matSky.SetColor(eShaderPropertyName.Color2, m_day.graSkyTop.Evaluate(m_dayEvaluate));
            m_day.matSky.SetColor(eShaderPropertyName.Color, m_day.graSkyBottom.Evaluate(m_dayEvaluate));
            RenderSettings.fogColor = m_day.graFog.Evaluate(m_dayEvaluate);
            RenderSettings.fogEndDistance = m_day.curveFogEnd.Evaluate(m_dayEvaluate);
            
            // LightRay
            m_day.matLightRay.SetColor(eShaderPropertyName.Color1, m_day.graLightRay.Evaluate(m_dayEvaluate));

            // WaterBack
            m_day.matWaterBack.SetColor(eShaderPropertyName.Color2, m_day.graWaterBackTop.Evaluate(m_dayEvaluate));
            m_day.matWaterBack.SetColor(eShaderPropertyName.Color, m_day.graWaterBackBottom.Evaluate(m_dayEvaluate));
            
            // WaterFront
            m_day.matWaterFront.SetColor(eShaderPropertyName.WaterColorGradientStart, m_day.graWaterFrontTop.Evaluate(m_dayEvaluate));
            m_day.matWaterFront.SetColor(eShaderPropertyName.WaterColorGradientEnd, m_day.graWaterFrontBottom.Evaluate(m_dayEvaluate));
        }
    }
}
