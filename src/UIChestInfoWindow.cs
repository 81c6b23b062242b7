/*
 * Shows one chest's reward and lets the player claim it, either directly or after a rewarded ad.
 * initialize copies the chest uid and table id from the create data. refresh looks up the chest
 * and reward table rows, sets the icons and texts, and shows the ad button only for Ads chests
 * while ads are on. Claiming grants gold or an option item from the user's chest entry, and then
 * onDelete removes the chest and closes the window.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// uid selects the user's chest instance, and tableId selects its Chest table row.
/// </summary>
public class UIChestInfoWindowCreateData : UIGameWindowCreateData
{
    public int uid = 0;
    public int tableId = 0;
}

public class UIChestInfoWindow : UIGameWindow
{
    [SerializeField]
    private Button m_btnAdsGet = null;
    [SerializeField]
    private Button m_btnGet = null;
    [SerializeField]
    private Image m_itemIcon = null;
    [SerializeField]
    private Text m_textPieces = null;
    [SerializeField]
    private Text m_textName = null;
    [SerializeField]
    private Image m_imgChestIcon = null;

    private int m_uid;
    private int m_tableId;

    public UIChestInfoWindow()
    {

    }

    void Awake()
    {
        NLib.Console.assert(m_textPieces != null);
        NLib.Console.assert(m_textName != null);
        NLib.Console.assert(m_btnAdsGet != null);
        NLib.Console.assert(m_btnGet != null);
        NLib.Console.assert(m_itemIcon != null);
        NLib.Console.assert(m_imgChestIcon != null);
    }

    public override void initialize(NLib.UIWindowCreateData createData)
    {
        base.initialize(createData);

        // The create data must be a UIChestInfoWindowCreateData; the as-cast gives null for any
        // other type.
        UIChestInfoWindowCreateData uiChestInfoWindowCreateData = createData as UIChestInfoWindowCreateData;

        m_uid = uiChestInfoWindowCreateData.uid;
        m_tableId = uiChestInfoWindowCreateData.tableId;

        refresh();
    }

    /// <summary>
    /// Both buttons are hidden first, then one is shown again. Get shows for Normal chests, and for
    /// Ads chests when ads are removed; AdsGet shows for Ads chests otherwise. For any other chest
    /// type, neither button shows.
    /// </summary>
    public override void refresh()
    {
        base.refresh();

        m_btnAdsGet.gameObject.SetActive(false);
        m_btnGet.gameObject.SetActive(false);

        ChestRow chestRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<ChestRow>((int)eTable.Chest, m_tableId);
        RewardRow rewardRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>((int)eTable.Reward, chestRow.rewardId);
        UserChest.Chest chest = NLib.NonMonoSingleton<User>.instance.userChest.getChest(m_uid);

        m_imgChestIcon.sprite = NLib.MonoSingleton<ResourceManager>.instance.getSprite(chestRow.openSpriteName);
        m_itemIcon.sprite = NLib.MonoSingleton<ResourceManager>.instance.getSprite(rewardRow.spriteName);
        
        if (chestRow.chestType == eChestType.Normal)
        {
            refreshByRewardType(rewardRow.rewardType);
            m_btnGet.gameObject.SetActive(true);
        }
        else if(chestRow.chestType == eChestType.Ads)
        {
            refreshByRewardType(rewardRow.rewardType);

            if (!NLib.NonMonoSingleton<User>.instance.userInfo.isNoAds)
            {
                m_btnAdsGet.gameObject.SetActive(true);        
            }
            else
            {
                m_btnGet.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Gold shows the chest's name and the amount with thousands separators, and sizes the icon to
    /// its sprite. An option item shows the item's own name and "x" plus its count, such as "x3".
    /// Other reward types leave the texts as they were.
    /// </summary>
    private void refreshByRewardType(eRewardType rewardType)
    {
        ChestRow chestRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<ChestRow>((int)eTable.Chest, m_tableId);        
        UserChest.Chest chest = NLib.NonMonoSingleton<User>.instance.userChest.getChest(m_uid);

        if (rewardType == eRewardType.Gold)
        {
            m_textName.setText(StringHelper.get(chestRow.nameId));
            m_textPieces.setText(ExtensionHelper.intComma(chest.rewardCount));
            m_itemIcon.SetNativeSize();
        }
        else if (rewardType == eRewardType.OptionItem)
        {
            OptionItemRow optionItemRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<OptionItemRow>((int)eTable.OptionItem, chest.itemId);

            m_textName.setText(StringHelper.get(optionItemRow.nameId));
            m_textPieces.setText(string.Format("x{0}", chest.rewardCount));
        }
    }

    /// <summary>
    /// Claims only if the OpenGoldChest ad reports success; otherwise the window stays open.
    /// </summary>
    public void onGetAds()
    {
        NLib.MonoSingleton<GameAdsManager>.instance.showAds(eAdsSystem.OpenGoldChest, (bool result) =>
        {
            if (result)
            {
                FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardChestOpen");
                getReward();
            }
        });
    }

    public void onGet()
    {
        getReward();
    }

    /// <summary>
    /// Does nothing if the uid is no longer in the user's chest list, so a claim after removal
    /// grants nothing. Gold is added and announced with a toast, and option items are acquired by
    /// id. For any reward type, a found chest is then removed and the window closed.
    /// </summary>
    private void getReward()
    {
        ChestRow chestRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<ChestRow>((int)eTable.Chest, m_tableId);
        UserChest.Chest chest = NLib.NonMonoSingleton<User>.instance.userChest.getChest(m_uid);

        if (chest != null)
        {
            RewardRow rewardRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>((int)eTable.Reward, chestRow.rewardId);

            if (rewardRow.rewardType == eRewardType.Gold)
            {
                int price = chest.rewardCount;
                NLib.NonMonoSingleton<User>.instance.userCurrency.increaseGold(price);
                NLib.MonoSingleton<GameUIManager>.instance.openGoldToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Gold)), price);
            }
            else if (rewardRow.rewardType == eRewardType.OptionItem)
            {
                NLib.NonMonoSingleton<User>.instance.userOptionItem.acquire(chest.itemId);
            }

            onDelete();
        }
    }

    /// <summary>
    /// Removes the chest and closes the window without granting anything when called on its own.
    /// </summary>
    public void onDelete()
    {
        NLib.NonMonoSingleton<User>.instance.userChest.removeChest(m_uid);
        onClose();
    }

    protected override void open()
    {
        base.open();

    }

    public override void onClose()
    {
        base.onClose();
    }
}
