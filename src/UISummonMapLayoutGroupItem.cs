/*
 * Layout item holding one serialized name Text, with no behavior of its own.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;
public class UISummonMapLayoutGroupItem : UILayoutGroupItem
{
    [SerializeField]
    private Text m_textName = default;
    public UISummonMapLayoutGroupItem()
    {
    }
}
