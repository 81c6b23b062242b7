/*
 * Shows one map entry: its icon, name, price, a text naming the fish that opens it, and panels
 * chosen by whether the map is active, acquired and current. initialize stores the MapRow from the
 * create data, sets up the embedded fish item with the map's open-condition fish, and then calls
 * refresh. A click on an acquired map that is not the current one asks for confirmation, then
 * starts loading the map scene and sets the play state to MoveScene.
 */
using UnityEngine;
using UnityEngine.UI;
using NLib;
using NLib.Loading;

public class UIMapLayoutGroupItem : UILayoutGroupItem
{
    //---------------------------------------------------------------------------------------

    [SerializeField]
    private Image m_imgMapIcon = null;

    [SerializeField]
    private GameObject m_objLockImage = null;

    [SerializeField]
    private Text m_textName = null;

    [SerializeField]
    private Text m_textPrice = null;

    [SerializeField]
    private GameObject m_objPricePanel = null;

    [SerializeField]
    private GameObject m_objNamePanel = null;

    [SerializeField]
    private GameObject m_objMovePanel = null;

    [SerializeField]
    private GameObject m_objCurPanel = null;

    [SerializeField]
    private GameObject m_objCommingSoonText = null;

    [SerializeField]
    private UIFishLayoutGroupItem m_uiFishLayoutGroupItem = null;

    [SerializeField]
    private GameObject m_objOpenConditionPanel = null;

    [SerializeField]
    private Text m_textOpenCondition = null;

    /// <summary>
    /// Set in initialize; refresh and onClick both read it, so they depend on initialize having run
    /// first.
    /// </summary>
    MapRow m_mapRow = null;

    //---------------------------------------------------------------------------------------

    void Awake()
    {
        Console.assert(m_imgMapIcon != null);
        Console.assert(m_objLockImage != null);
        Console.assert(m_textName != null);
        Console.assert(m_textPrice != null);
        Console.assert(m_objNamePanel != null);
        Console.assert(m_objMovePanel != null);
        Console.assert(m_objCurPanel != null);
        Console.assert(m_objCommingSoonText != null);
        Console.assert(m_objPricePanel != null);
        Console.assert(m_uiFishLayoutGroupItem != null);
        Console.assert(m_objOpenConditionPanel != null);
        Console.assert(m_textOpenCondition != null);
    }

    //---------------------------------------------------------------------------------------

    public override void initialize(UILayoutGroupItemCreateData createData)
    {
        base.initialize(createData);

        var uiMapLayoutGroupItemCreateData = createData as UIMapLayoutGroupItemCreateData;
        m_mapRow = uiMapLayoutGroupItemCreateData.mapRow;

        var fishItemCreateData = new UIFishLayoutGroupItemCreateData();
        fishItemCreateData.itemType = UIFishLayoutGroupItem.ItemType.None;
        // The fish item gets the same open-condition fish id that refresh uses to build the
        // condition text.
        fishItemCreateData.tableId = m_mapRow.openConditionFishId;
        fishItemCreateData.forceActiveIcon = true;
        m_uiFishLayoutGroupItem.initialize(fishItemCreateData);

        refresh();
    }

    //---------------------------------------------------------------------------------------

    public override void refresh()
    {
        base.refresh();
        m_textPrice.setText(m_mapRow.price.intComma());
        m_textName.setText(StringHelper.get(m_mapRow.mapNameId));
        m_imgMapIcon.sprite = ResourceManager.instance.getSprite(m_mapRow.iconName);
        // The fish row is looked up on every refresh, only to get the fish's name for the
        // condition text.
        var fishRow = GameTableManager.instance.getRow<FishRow>((int)eTable.Fish, m_mapRow.openConditionFishId);
        m_textOpenCondition.setText(StringHelper.get(eString.OpenMapCondition, StringHelper.get(fishRow.nameId), StringHelper.get(m_mapRow.mapNameId)));

        // Panel states: an inactive map shows the coming-soon text and the lock image; an active
        // map not yet acquired shows only the open-condition panel beside the name; an acquired
        // map shows the current panel if it is the user's map and the move panel otherwise.
        if(m_mapRow.active)
        {
            m_objCommingSoonText.SetActive(false);
            m_objNamePanel.SetActive(true);
            if(User.instance.userMap.isAcquired(m_mapRow.id))
            {
                m_objPricePanel.SetActive(false);
                m_objLockImage.SetActive(false);
                m_objOpenConditionPanel.SetActive(false);
                // The current and move panels are mutually exclusive, chosen by comparing the map
                // id with the user's current map id.
                if(User.instance.userMap.curMapId == m_mapRow.id)
                {
                    m_objCurPanel.SetActive(true);
                    m_objMovePanel.SetActive(false);
                }
                else
                {
                    m_objCurPanel.SetActive(false);
                    m_objMovePanel.SetActive(true);
                }
            }
            else
            {
                m_objPricePanel.SetActive(false);
                m_objLockImage.SetActive(false);
                m_objMovePanel.SetActive(false);
                m_objCurPanel.SetActive(false);
                m_objOpenConditionPanel.SetActive(true);
            }
        }
        else
        {
            m_objCommingSoonText.SetActive(true);
            m_objLockImage.SetActive(true);
            m_objNamePanel.SetActive(false);
            m_objMovePanel.SetActive(false);
            m_objCurPanel.SetActive(false);
            m_objPricePanel.SetActive(false);
            m_objOpenConditionPanel.SetActive(false);
        }
    }

    //---------------------------------------------------------------------------------------

    public override void onClick()
    {
        // Clicks on inactive maps, and on active maps not yet acquired, fall through and do
        // nothing.
        if(m_mapRow.active)
        {
            // Clicking the map the user is already on does nothing, so the same scene is not
            // reloaded.
            if(User.instance.userMap.curMapId == m_mapRow.id)
            {
                return;
            }

            if(User.instance.userMap.isAcquired(m_mapRow.id))
            {
                var message = StringHelper.get(eString.MsgAskMoveMap, StringHelper.get(m_mapRow.mapNameId));
                // Everything inside the lambda runs only if the user answers yes in the message
                // window.
                GameMsgManager.instance.addMsg(new MsgYesNoMessageWindow(message, () =>
                {
                    // A loading container with a single LoadMap scene item, carrying this map's
                    // id, is started before the play state message is queued.
                    var loadingContainer = new GameSceneLoadingContainer();
                    
                    var loadMapLoadSceneData = new LoadMapLoadSceneData();
                    loadMapLoadSceneData.mapId = m_mapRow.id;
                    var loadSceneLoadingItem = new GameLoadingItemLoadScene(eScene.LoadMap, loadMapLoadSceneData);
                    loadingContainer.add(loadSceneLoadingItem);
                    loadingContainer.start();

                    GameMsgManager.instance.addMsg(new MsgSetPlayState(PlayStateMachine.eCase.MoveScene));
                }));
            }
        }
    }
}
