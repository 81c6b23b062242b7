/*
 * Shop entry for items bought with real money. When the row's price type is InApp, initialize
 * reuses the base setup and then shows the store-localized price from InAppManager. A click starts
 * the purchase for the row's product. The grant runs only in the success callback that purchase
 * receives, which vibrates and then calls acquire. acquire reads the reward row and applies gold,
 * ad removal or a package. It then refreshes the shop group and, when the aquarium scene is
 * current, the aquarium safe display, so hidden or changed entries update at once.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIShopInAppLayoutGroupItem : UIShopLayoutGroupItem
{
    #region fields
    /// <summary>
    /// Label for the localized store price; it is only written when the shop row is priced as
    /// InApp.
    /// </summary>
    [SerializeField] private Text m_textInAppPrice = default;
    #endregion

    #region unity callbacks
    private void Awake()
    {
        Console.assert(m_textInAppPrice != null);
    }

    public override void initialize(UILayoutGroupItemCreateData createData)
    {
        // Runs first so that m_shopRow is loaded before the price type is checked.
        base.initialize(createData);

        if(m_shopRow.priceType == ePriceType.InApp)
        {
            InAppRow inAppRow = NonMonoSingleton<GameTableManager>.instance.getRow<InAppRow>(eTable.InApp, m_shopRow.inAppId);

            string productCode;
            string price;
            // productCode is fetched because the out parameter requires it, but only the price
            // string is displayed.
            MonoSingleton<InAppManager>.instance.getLocalizedInfo(inAppRow.productId, out productCode, out price);

            m_textInAppPrice.setText(price);
        }
    }
    #endregion

    #region public methods
    public override void onClick()
    {
        // The InApp row is looked up without checking priceType, so this item is only meaningful
        // for rows that carry a valid inAppId.
        base.onClick();

        InAppRow inAppRow = NonMonoSingleton<GameTableManager>.instance.getRow<InAppRow>(eTable.InApp, m_shopRow.inAppId);

        MonoSingleton<InAppManager>.instance.purchase(inAppRow.productId, ()=>
        {
            VibrationManager.triggerLightImpact();

            // Runs only when the purchase completes through the callback, so a cancelled or failed
            // purchase grants nothing.
            acquire();
        });
    }
    #endregion

    #region private methods
    /// <summary>
    /// Applies the reward row linked to the shop row. Gold always grants maxCount rather than a
    /// value between min and max. Any reward type other than Gold, NoAds or Package does nothing.
    /// </summary>
    private void acquire()
    {
        RewardRow rewardRow = NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, m_shopRow.rewardId);

        if (rewardRow.rewardType == eRewardType.Gold)
        {
            NonMonoSingleton<User>.instance.userCurrency.increaseGold(rewardRow.maxCount);

            MonoSingleton<GameUIManager>.instance.openGoldToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Gold)), rewardRow.maxCount);
        }
        else if(rewardRow.rewardType == eRewardType.NoAds)
        {
            MonoSingleton<GameAdsManager>.instance.noAds();

            MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.NoAds)));

            // Refreshing the parent lets each item rerun its refresh, which hides entries that
            // make no sense once ads are off.
            m_parent.refresh();

            AquariumScene aquariumScene;
            if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Aquarium, out aquariumScene))
            {
                aquariumScene.getUI<UIAquariumScene>().uiAquariumTop.uiAquariumSafe.refresh();
            }
        }
        else if(rewardRow.rewardType == eRewardType.Package)
        {
            RewardTable rewardTable = NonMonoSingleton<GameTableManager>.instance.getTable<RewardTable>(eTable.Reward);
            RewardPackageRow rewardPackageRow = NonMonoSingleton<GameTableManager>.instance.getRow<RewardPackageRow>(eTable.RewardPackage, rewardRow.rewardPackageId);

            var enumerator = rewardPackageRow.getPackageEnumerator();
            // Only NoAds and Gold entries in the package are applied; other reward types are
            // skipped silently. The package toast opens only after every entry has been granted
            // and the UI refreshed.
            while(enumerator.MoveNext())
            {
                var rewardTemp = rewardTable.getRow<RewardRow>(enumerator.Current.rewardItemId);
                if (rewardTemp.rewardType == eRewardType.NoAds)
                {
                    MonoSingleton<GameAdsManager>.instance.noAds();
                }
                else if (rewardTemp.rewardType == eRewardType.Gold)
                {
                    NonMonoSingleton<User>.instance.userCurrency.increaseGold(rewardTemp.maxCount);
                }
            }
            m_parent.refresh();

            AquariumScene aquariumScene;
            if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Aquarium, out aquariumScene))
            {
                aquariumScene.getUI<UIAquariumScene>().uiAquariumTop.uiAquariumSafe.refresh();
            }
            MonoSingleton<GameUIManager>.instance.openPackageToastWindow(rewardRow.rewardPackageId);

        }
    }
    #endregion
}
