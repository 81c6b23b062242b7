/*
 * Create data that carries a single table row id, tableId, into a window's initialize.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIFishInfoWindowCreateData : UIGameWindowCreateData
{
    public int tableId;
}
