using NLib;
using UnityEngine;

/// <summary>
/// Top panel of the aquarium scene, holding the safe (stored gold and feeding).
/// </summary>
public class UIAquariumTop : UIPanel
{
    [SerializeField]
    UIAquariumSafe m_uiAquariumSafe;

    public UIAquariumSafe uiAquariumSafe { get { return m_uiAquariumSafe; } }

    private void Awake()
    {
        Console.assert(m_uiAquariumSafe != null);
    }

    public override void initialize()
    {
        base.initialize();

        m_uiAquariumSafe.initialize();
    }
}
