/*
 * Aquarium tip window that adds nothing to the base window's initialization.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIAquariumTipWindow : UIGameWindow
{
    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);
    }
}
