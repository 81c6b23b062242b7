/*
 * Base shop entry that binds one Shop table row to its title, icon and description. initialize
 * loads the ShopRow and its linked RewardRow, fills the visuals, then calls refresh. refresh
 * decides visibility from the user's no-ads flag. Subclasses read m_shopRow, so they must call
 * base.initialize before using it.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIShopLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
    /// <summary>
    /// Id of the Shop table row that this entry displays.
    /// </summary>
    public int tableId;
}

public class UIShopLayoutGroupItem : UILayoutGroupItem
{
    #region fields
    [SerializeField] protected Button m_button = default;
    [SerializeField] private Text m_textTitle = default;
    [SerializeField] protected Text m_textDesc = default;
    [SerializeField] private Image m_imgIcon = default;

    /// <summary>
    /// Set only in initialize; refresh and subclass clicks assume it is already loaded.
    /// </summary>
    protected ShopRow m_shopRow;
    #endregion

    #region unity callbacks
    private void Awake()
    {
        Console.assert(m_textTitle != null);
        Console.assert(m_textDesc != null);
        Console.assert(m_imgIcon != null);
        Console.assert(m_button != null);
    }

    public override void initialize(UILayoutGroupItemCreateData createData)
    {
        base.initialize(createData);

        UIShopLayoutGroupItemCreateData dt = createData as UIShopLayoutGroupItemCreateData;

        m_shopRow = NonMonoSingleton<GameTableManager>.instance.getRow<ShopRow>(eTable.Shop, dt.tableId);
        m_textTitle.setText(StringHelper.get(m_shopRow.titleId));

        var rewardRow = NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, m_shopRow.rewardId);
        
        m_imgIcon.sprite = MonoSingleton<ResourceManager>.instance.getSprite(rewardRow.spriteName);

        if (rewardRow.rewardType == eRewardType.Gold)
        {
            // Equal counts show a single formatted number. Otherwise a range is inserted, for
            // example min 100 and max 500 gives " 100 ~ 500 ", padded with spaces.
            if (rewardRow.minCount == rewardRow.maxCount)
            {
                m_textDesc.setText(StringHelper.get(m_shopRow.descId, rewardRow.maxCount.intComma()));
            }
            else
            {
                m_textDesc.setText(StringHelper.get(m_shopRow.descId, $" {rewardRow.minCount.intComma()} ~ {rewardRow.maxCount.intComma()} "));
            }
        }
        else
        {
            // Non-gold rewards use the description string with no arguments.
            m_textDesc.setText(StringHelper.get(m_shopRow.descId));
        }
        
        refresh();
    }

    /// <summary>
    /// Only ever deactivates the object and never calls SetActive(true), so a hidden entry stays
    /// hidden. A direct NoAds reward, a package holding any NoAds entry, or an ad-priced row is
    /// hidden once the user has no-ads.
    /// </summary>
    public override void refresh()
    {
        RewardRow rewardRow = NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, m_shopRow.rewardId);
        if(rewardRow.rewardType == eRewardType.NoAds && NonMonoSingleton<User>.instance.userInfo.isNoAds)
        {
            gameObject.SetActive(false);
        }
        else if (rewardRow.rewardType == eRewardType.Package)
        {
            RewardTable rewardTable = NonMonoSingleton<GameTableManager>.instance.getTable<RewardTable>(eTable.Reward);
            RewardPackageRow rewardPackageRow = NonMonoSingleton<GameTableManager>.instance.getRow<RewardPackageRow>(eTable.RewardPackage, rewardRow.rewardPackageId);

            var enumerator = rewardPackageRow.getPackageEnumerator();
            while (enumerator.MoveNext())
            {
                var rewardTemp = rewardTable.getRow<RewardRow>(enumerator.Current.rewardItemId);
                if (rewardTemp.rewardType == eRewardType.NoAds && NonMonoSingleton<User>.instance.userInfo.isNoAds)
                {
                    gameObject.SetActive(false);
                    // One NoAds entry is enough to hide the package, so the scan stops there.
                    break;
                }
            }
        }

        // Checked independently of the reward type, so an ad-priced row is hidden whatever it
        // grants.
        if (m_shopRow.priceType == ePriceType.Ads)
        {
            if(NonMonoSingleton<User>.instance.userInfo.isNoAds)
                gameObject.SetActive(false);
        }

    }
    #endregion
}
