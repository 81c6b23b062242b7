using NLib;
using UnityEngine;

/// <summary>
/// Top panel of the aquarium scene, holding the safe (stored gold and feeding), the tip button and
/// the exit button (wired to UIAquariumScene.onExit in the view).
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

    public void onOpenTipWindow()
    {
        MonoSingleton<GameUIManager>.instance.openAquariumTipWindow(new UIGameWindowCreateData());
    }
}
