/*
 * Pairs create data holding a map table id with an item that shows that map's mini icon. The Map
 * row is read once, in initialize. The class overrides no refresh, so the sprite is set only when
 * the item is initialized.
 */
using UnityEngine;
using UnityEngine.UI;
using NLib;

//---------------------------------------------------------------------------------------

public class UIMapMiniLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
    //---------------------------------------------------------------------------------------

    public int mapTableId;
}

//---------------------------------------------------------------------------------------

public class UIMapMiniLayoutGroupItem : UILayoutGroupItem
{
    [SerializeField]
    private Image m_imgMapMiniIcon = null;

    void Awake()
    {
        Console.assert(m_imgMapMiniIcon != null);
    }

    //---------------------------------------------------------------------------------------

    public override void initialize(UILayoutGroupItemCreateData createData)
    {
        base.initialize(createData);
        var uiMapMiniLayoutGroupItemCreateData = createData as UIMapMiniLayoutGroupItemCreateData;
        // The create data must be UIMapMiniLayoutGroupItemCreateData; the row for its map id
        // supplies the icon name that is used.
        var mapRow = GameTableManager.instance.getRow<MapRow>((int)eTable.Map, uiMapMiniLayoutGroupItemCreateData.mapTableId);
        m_imgMapMiniIcon.sprite = ResourceManager.instance.getSprite(mapRow.iconMiniName);
    }
}
