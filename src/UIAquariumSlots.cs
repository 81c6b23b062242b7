using NLib;
using UnityEngine;

/// <summary>
/// Bottom panel of the aquarium scene: the list of the aquarium's fish slots.
/// </summary>
public class UIAquariumSlots : UIPanel
{
    [SerializeField]
    UIAquariumFishLayoutGroup m_aquariumFishLayoutGroup;

    public UIAquariumFishLayoutGroup aquariumFishLayoutGroup { get { return m_aquariumFishLayoutGroup; } }

    private void Awake()
    {
        Console.assert(m_aquariumFishLayoutGroup != null);
    }

    public override void initialize()
    {
        base.initialize();

        m_aquariumFishLayoutGroup.initialize(new UILayoutGroupCreateData());
    }
}
