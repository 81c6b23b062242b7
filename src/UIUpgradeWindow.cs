/*
 * Lets the player raise the fishing rod's level, either for gold or by watching a rewarded ad.
 * initialize resets the window to its pre-upgrade state, chooses which buttons to show, and
 * refresh fills level, power and price from userRod. A successful upgrade swaps the description
 * for the completion text, hides both upgrade buttons and shows only OK, so one upgrade is done
 * per opening. Closing may open the failed-fishing window when a failure flag is pending.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIUpgradeWindow : UIGameWindow
{
    #region SerializeField

    [SerializeField] private Image m_imgItemIcon;
    [SerializeField] private Text m_textItemName;
    [SerializeField] private Text m_textItemLevel;
    [SerializeField] private Text m_textItemValue;
    [SerializeField] private Text m_textItemValueName;
    [SerializeField] private GameObject m_objUpgradeDesc;
    [SerializeField] private GameObject m_objUpgradeCompleteDesc;
    [SerializeField] private GameObject m_objUpgradeEffect;
    [SerializeField] private Text m_textPrice;
    [SerializeField] private Button m_btnAdsUpgrade;
    [SerializeField] private Button m_btnUpgrade;
    [SerializeField] private Button m_btnOk;


    #endregion SerializeField

    #region Private



    #endregion Private

    #region Protected



    #endregion Protected

    #region UnityEvent

    private void Awake()
    {
        NLib.Console.assert(m_imgItemIcon != null);
        NLib.Console.assert(m_textItemName != null);
        NLib.Console.assert(m_textItemLevel != null);
        NLib.Console.assert(m_textItemValue != null);
        NLib.Console.assert(m_textItemValueName != null);
        NLib.Console.assert(m_objUpgradeDesc != null);
        NLib.Console.assert(m_objUpgradeCompleteDesc != null);
        NLib.Console.assert(m_btnAdsUpgrade != null);
        NLib.Console.assert(m_btnUpgrade != null);
        NLib.Console.assert(m_btnOk != null);
        NLib.Console.assert(m_objUpgradeEffect != null);
        NLib.Console.assert(m_textPrice != null);
    }

    #endregion UnityEvent

    #region UIGameWindow

    public override void initialize(NLib.UIWindowCreateData createData)
    {
        base.initialize(createData);

        m_objUpgradeDesc.SetActive(true);
        m_objUpgradeCompleteDesc.SetActive(false);

        // When ads are off, only the gold button remains, moved to x = 0 so it sits centred where
        // the pair was.
        if (User.instance.userInfo.isNoAds == false)
        {
            m_btnAdsUpgrade.gameObject.SetActive(true);
            m_btnUpgrade.gameObject.SetActive(true);
        }
        else
        {
            m_btnAdsUpgrade.gameObject.SetActive(false);
            m_btnUpgrade.gameObject.SetActive(true);
            var upgradeButtonRectTransform = m_btnUpgrade.GetComponent<RectTransform>();
            var v = upgradeButtonRectTransform.anchoredPosition;
            v.x = 0;
            upgradeButtonRectTransform.anchoredPosition = v;
        }

        // OK appears only after an upgrade succeeds.
        m_btnOk.gameObject.SetActive(false);

        // Icon and name are always the rod's; only the level, power and price texts change, in
        // refresh.
        m_imgItemIcon.sprite = NLib.MonoSingleton<ResourceManager>.instance.getSprite(eSprite.IconRod);
        m_textItemName.setText(StringHelper.get(eString.Rod));

        refresh();
    }

    #endregion UIGameWindow

    #region Public Function

    public void onAdsUpgrade()
    {
        GameAdsManager.instance.showAds(eAdsSystem.Upgrade, (bool result) =>
        {
            // Only a true result upgrades, and no gold is spent on this path. At max level the ad
            // is still shown but nothing changes.
            if (result == true)
            {
                FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardUpgrade");

                if (User.instance.userRod.isMaxLevel() == false)
                {
                    User.instance.userRod.upgrade();
                    SoundManager.instance.play(eResource.SeUpgrade, SoundType.SE, 0f, 0f, false, 3);
                    NLib.MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());
                    m_objUpgradeEffect.SetActive(true);

                    m_objUpgradeDesc.SetActive(false);
                    m_objUpgradeCompleteDesc.SetActive(true);

                    m_btnAdsUpgrade.gameObject.SetActive(false);
                    m_btnUpgrade.gameObject.SetActive(false);
                    m_btnOk.gameObject.SetActive(true);

                    refresh();
                }
            }
        });
    }

    public void onUpgrade()
    {
        // At max level this button does nothing.
        if (User.instance.userRod.isMaxLevel() == false)
        {
            var needGold = User.instance.userRod.upgradePrice;
            if (User.instance.userCurrency.canDecreaseGold(needGold))
            {
                m_objUpgradeEffect.SetActive(true);
                User.instance.userCurrency.decreaseGold(needGold);
                User.instance.userRod.upgrade();
                SoundManager.instance.play(eResource.SeUpgrade, SoundType.SE, 0f, 0f, false, 3);
                NLib.MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());
                m_objUpgradeEffect.SetActive(true);
                m_objUpgradeDesc.SetActive(false);
                m_objUpgradeCompleteDesc.SetActive(true);

                m_btnAdsUpgrade.gameObject.SetActive(false);
                m_btnUpgrade.gameObject.SetActive(false);
                m_btnOk.gameObject.SetActive(true);

                refresh();
            }
            else
            {
                // Math.Abs of cost minus gold gives the shortfall: a cost of 500 with 320 gold
                // reports 180.
                var lackGoldValue = System.Math.Abs(needGold - User.instance.userCurrency.gold);
                GameUIManager.instance.openNotEnoughGoldWindow(lackGoldValue);
            }
        }
    }

    /// <summary>
    /// Reads everything from userRod, so after an upgrade it shows the new level and power and the
    /// next upgrade price.
    /// </summary>
    public override void refresh()
    {
        base.refresh();

        m_textItemLevel.setText(string.Format("Lv {0}", User.instance.userRod.level.ToString()));
        m_textItemValueName.setText(StringHelper.get(eString.Power));
        m_textItemValue.setText(User.instance.userRod.power.ToString());
        m_textPrice.setText(User.instance.userRod.upgradePrice.intComma());
    }

    public override void onClose()
    {
        // Closes with closeCallback instead of a caller-supplied one, so every close of this
        // window runs the failure check.
        onClose(closeCallback);
    }

    private void closeCallback()
    {
        // fishingFailed is cleared before the bait check, so the failed window opens at most once
        // per failure and never when the bait is Bronze.
        if (User.instance.userInfo.fishingFailed == true)
        {
            User.instance.userInfo.fishingFailed = false;
            if(User.instance.userStatus.eBaitSize != eSizeType.Bronze)
            {
                GameUIManager.instance.openFailedWindow(new UIGameWindowCreateData());
            }
        }
    }

    #endregion Public Function

    #region Private Function

    #endregion Private Function
}
