/*
 * Shows an area title chosen by area type. Port and aquarium use fixed strings; sea uses the name
 * of the user's current map, looked up in the map table. Any other type leaves the text unchanged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using NLib;

public class UIAreaTitle : MonoBehaviour
{
    [SerializeField] Text m_text;

    void Awake()
    {
        NLib.Console.assert(null != m_text);
    }

    public void run(eAreaType type)
    {
        if(eAreaType.Port == type)
        {
            m_text.setText(StringHelper.get(eString.Port));
        }
        else if(eAreaType.Sea == type)
        {
            MapRow iter = NonMonoSingleton<GameTableManager>.instance.getRow<MapRow>( eTable.Map, NLib.NonMonoSingleton<User>.instance.userMap.curMapId);
            m_text.setText(StringHelper.get(iter.mapNameId));
        }
		else if (eAreaType.Aquarium == type)
		{
			m_text.setText(StringHelper.get(eString.Aquarium));
		}

        // Turning the object off before on makes it go through a fresh enable even when it was
        // already active.
        setActive(false);
        setActive(true);
    }

    public void setActive(bool active)
    {
        this.gameObject.SetActive(active);
    }

    public void onEnd()
    {
        setActive(false);
    }
}
