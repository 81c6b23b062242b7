/*
 * Displays a water depth with a unit suffix: yards when the app language is English, meters
 * otherwise.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIWaterDepth : NLib.UIPanel
{
    [SerializeField] Text m_textWaterDepth = null;

    void Awake()
    {
        NLib.Console.assert(null != m_textWaterDepth);
    }

    public void setDepth(float depth)
    {
        // The depth is cast to int first, so "0.#" never shows a decimal: 12.7 becomes "12". The
        // suffix is the enum member's name.
        if(GameSettings.instance.app.language == eLanguage.En)
            m_textWaterDepth.setText(string.Format("{0:0.#}{1}", (int)depth, eStringDistance.Yard));
        else
            m_textWaterDepth.setText(string.Format("{0:0.#}{1}", (int)depth, eStringDistance.Meter));
    }

    public void setActive(bool active)
    {
        gameObject.SetActive(active);
    }
}
