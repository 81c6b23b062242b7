/*
 * Layout group with only an empty constructor; all behavior comes from UILayoutGroup.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UISummonMapLayoutGroup : UILayoutGroup
{
    public UISummonMapLayoutGroup()
    {
    }
}
