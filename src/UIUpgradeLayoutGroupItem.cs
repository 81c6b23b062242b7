/*
 * One row of the upgrade list. The type from the create data selects which user object every
 * method reads: userRod, userReel or userFishLine. refresh fills the icon, texts and price, then
 * shows exactly one of three button contents: normal, ads or max. onUpgrade spends gold, while
 * onAdsUpgrade upgrades for free after a rewarded ad. After an upgrade, both play the same sound,
 * post a marker-refresh message, replay the effect and refresh the parent group. onTip toggles the
 * tip bubble with a scale tween and dims the icon while it is open.
 */
using DG.Tweening;
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIUpgradeLayoutGroupItem : UILayoutGroupItem
{
    /// <summary>
    /// Each value has its own branch in initializeTutorialTag, refresh, onUpgrade and onAdsUpgrade.
    /// A value without branches would leave the row's texts, tag and buttons unchanged.
    /// </summary>
    public enum eUpgradeType
    {
        Rod,
        FishLine,
        Reel,
    }

    [SerializeField]
    Image               m_imgIcon;
    [SerializeField]
    Text                m_textName;
    [SerializeField]
	GameObject          m_objTipBubble;
    [SerializeField]
	Text                m_textTipDesc;
    [SerializeField]
    Button              m_btnUpgrade;
		/// <summary>
		/// Lives in the ads content; refresh enables it only in the low-level, not-enough-gold
		/// case.
		/// </summary>
		[SerializeField]
    Button              m_btnAdsUpgrade;
    [SerializeField]
    GameObject          m_objUpgradeButtonContent;
    [SerializeField]
    GameObject          m_objUpgradeMaxButtonContent;
    /// <summary>
    /// One of three mutually exclusive contents; each refresh path activates exactly one of normal,
    /// ads and max.
    /// </summary>
    [SerializeField]
    GameObject          m_objUgradeAdsButtonContent;
    /// <summary>
    /// Deactivated and then reactivated on each upgrade so the effect plays again even if it is
    /// still active.
    /// </summary>
    [SerializeField]
    GameObject          m_objUpgradeEffect;
    [SerializeField]
    Text                m_textLevel;
    [SerializeField]
    Text                m_textValue;
    [SerializeField]
    Text                m_textValueName;
    [SerializeField]
    Text                m_textUpgradePrice;
    [SerializeField]
    Transform           m_effectDummy;
    /// <summary>
    /// Set only in the ads path of refresh, showing how much gold is missing.
    /// </summary>
    [SerializeField]
    Text                m_textEnoughGold;



    /// <summary>
    /// Assigned once in initialize. Before that it holds the enum default, Rod.
    /// </summary>
    eUpgradeType        m_type;


    private void Awake()
    {
		Console.assert(m_imgIcon != null);
        Console.assert(m_btnUpgrade != null);
        Console.assert(m_textLevel != null);
        Console.assert(m_textValue != null);
        Console.assert(m_textValueName != null);
        Console.assert(m_textUpgradePrice != null);
        Console.assert(m_textName != null);
        Console.assert(m_objUpgradeButtonContent != null);
        Console.assert(m_objUpgradeMaxButtonContent != null);
        Console.assert(m_objUgradeAdsButtonContent != null);
        Console.assert(m_objUpgradeEffect != null);
        Console.assert(m_effectDummy != null);
        Console.assert(m_textTipDesc != null);
        Console.assert(m_objTipBubble != null);
        Console.assert(m_btnAdsUpgrade != null);
        Console.assert(m_textEnoughGold != null);
    }

    public override void initialize(UILayoutGroupItemCreateData createData)
    {
        base.initialize(createData);

        // createData must be a UIUpgradeLayoutGroupItemCreateData. Otherwise the as-cast yields
        // null and reading type throws.
        var data = createData as UIUpgradeLayoutGroupItemCreateData;
        this.m_type = data.type;

        // Each type gives the upgrade button its own tag; a type matching no branch leaves the tag
        // as it was.
        initializeTutorialTag();
        // The row starts in the closed tip state that onTip expects: bubble hidden and icon alpha
        // 1, undoing the 0.5 dim onTip applies when opening.
        m_objTipBubble.SetActive(false);
        var imgColor = m_imgIcon.color;
        imgColor.a = 1.0f;
        m_imgIcon.color = imgColor;
        this.refresh();
    }

    public void initializeTutorialTag()
    {
        if (m_type == UIUpgradeLayoutGroupItem.eUpgradeType.Rod)
        {
            m_btnUpgrade.tag = "TutorialRodUpgrade";
        }
        else if(m_type == UIUpgradeLayoutGroupItem.eUpgradeType.Reel)
        {
            m_btnUpgrade.tag = "TutorialReelUpgrade";
        }
        else if (m_type == UIUpgradeLayoutGroupItem.eUpgradeType.FishLine)
        {
            m_btnUpgrade.tag = "TutorialFishLineUpgrade";
        }
    }


    public override void refresh()
    {
        // Each type branch repeats the same layout, differing only in the user object, sprite,
        // strings and value format.
        base.refresh();

        if (m_type == eUpgradeType.Rod)
        {
            m_imgIcon.sprite = MonoSingleton<ResourceManager>.instance.getSprite(eSprite.IconRod);
            m_textName.setText(StringHelper.get(eString.Rod));
            m_textValueName.setText(StringHelper.get(eString.Power));
            // Power is cast to int, which truncates, so 12.9 shows as "12".
            m_textValue.setText(((int)NonMonoSingleton<User>.instance.userRod.power).ToString());
            m_textUpgradePrice.setText(NonMonoSingleton<User>.instance.userRod.upgradePrice.intComma());
            m_textLevel.setText(string.Format("Lv {0}", NonMonoSingleton<User>.instance.userRod.level.ToString()));
            m_textTipDesc.setText(StringHelper.get(eString.TipRod));

            // At max level the upgrade button is disabled and only the max content is shown,
            // whatever the gold.
            if (NonMonoSingleton<User>.instance.userRod.isMaxLevel())
            {
                m_btnUpgrade.interactable = false;
                m_objUpgradeButtonContent.SetActive(false);
                m_objUgradeAdsButtonContent.SetActive(false);
                m_objUpgradeMaxButtonContent.SetActive(true);
            }
            else
            {
                // The ads path is considered only for users with ads and a reachable internet.
                // Others always get the normal button, and a failed purchase opens the
                // not-enough-gold window in onUpgrade.
                if (NonMonoSingleton<User>.instance.userInfo.isNoAds == false && SystemHelper.isInternetReachable())
                {
                    // Ads content is shown only at level 12 or below when the price cannot be
                    // paid. Example: level 12, price 500, gold 300 gives ads content; the same
                    // gold at level 13 gives the normal button.
                    if (NonMonoSingleton<User>.instance.userRod.level <= 12 && NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold(NonMonoSingleton<User>.instance.userRod.upgradePrice) == false)
                    {
                        // The shortfall is the absolute difference between price and gold: price
                        // 500 and gold 300 give 200.
                        long lackGold = System.Math.Abs(NonMonoSingleton<User>.instance.userRod.upgradePrice - NonMonoSingleton<User>.instance.userCurrency.gold);  
                        m_textEnoughGold.setText(StringHelper.get(eString.MsgNotEnoughGold, lackGold));

                        // Only the ads button's interactable is set here; m_btnUpgrade keeps
                        // whatever value it last had.
                        m_btnAdsUpgrade.interactable = true;
                        m_objUpgradeButtonContent.SetActive(false);
                        m_objUgradeAdsButtonContent.SetActive(true);
                        m_objUpgradeMaxButtonContent.SetActive(false);
                    }
                    else
                    {
                        // Enough gold, or a level above 12, gives the normal enabled upgrade
                        // button.
                        m_btnUpgrade.interactable = true;
                        m_objUpgradeButtonContent.SetActive(true);
                        m_objUgradeAdsButtonContent.SetActive(false);
                        m_objUpgradeMaxButtonContent.SetActive(false);
                    }
                }
                else
                {
                    m_btnUpgrade.interactable = true;
                    m_objUpgradeButtonContent.SetActive(true);
                    m_objUgradeAdsButtonContent.SetActive(false);
                    m_objUpgradeMaxButtonContent.SetActive(false);
                }
            }
        }
        else if (m_type == eUpgradeType.Reel)
        {
            m_imgIcon.sprite = MonoSingleton<ResourceManager>.instance.getSprite(eSprite.IconReel);
            m_textName.setText(StringHelper.get(eString.Reel));
            m_textValueName.setText(StringHelper.get(eString.Length));
            // The fraction is scaled to a percent: 0.25 displays as "+25%".
            m_textValue.setText(string.Format("+{0}%", NonMonoSingleton<User>.instance.userReel.lengthPercent * 100f));
            m_textUpgradePrice.setText(NonMonoSingleton<User>.instance.userReel.upgradePrice.intComma());
            m_textLevel.setText(string.Format("Lv {0}", NonMonoSingleton<User>.instance.userReel.level.ToString()));
            m_textTipDesc.setText(StringHelper.get(eString.TipReel));

            if (NonMonoSingleton<User>.instance.userReel.isMaxLevel())
            {
                m_btnUpgrade.interactable = false;
                m_objUpgradeButtonContent.SetActive(false);
                m_objUgradeAdsButtonContent.SetActive(false);
                m_objUpgradeMaxButtonContent.SetActive(true);
            }
            else
            {
                if (NonMonoSingleton<User>.instance.userInfo.isNoAds == false && SystemHelper.isInternetReachable())
                {
                    // Same level-12 and affordability rule as the Rod branch, applied to the
                    // reel's level and price.
                    if (NonMonoSingleton<User>.instance.userReel.level <= 12 && NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold(NonMonoSingleton<User>.instance.userReel.upgradePrice) == false)
                    {
                        long lackGold = System.Math.Abs(NonMonoSingleton<User>.instance.userReel.upgradePrice - NonMonoSingleton<User>.instance.userCurrency.gold);
                        m_textEnoughGold.setText(StringHelper.get(eString.MsgNotEnoughGold, lackGold));

                        m_btnAdsUpgrade.interactable = true;
                        m_objUpgradeButtonContent.SetActive(false);
                        m_objUgradeAdsButtonContent.SetActive(true);
                        m_objUpgradeMaxButtonContent.SetActive(false);
                    }
                    else
                    {
                        m_btnUpgrade.interactable = true;
                        m_objUpgradeButtonContent.SetActive(true);
                        m_objUgradeAdsButtonContent.SetActive(false);
                        m_objUpgradeMaxButtonContent.SetActive(false);
                    }
                }
                else
                {
                    m_btnUpgrade.interactable = true;
                    m_objUpgradeButtonContent.SetActive(true);
                    m_objUgradeAdsButtonContent.SetActive(false);
                    m_objUpgradeMaxButtonContent.SetActive(false);
                }
            }
        }
        else if (m_type == eUpgradeType.FishLine)
        {
            m_imgIcon.sprite = MonoSingleton<ResourceManager>.instance.getSprite(eSprite.IconFishLine);
            m_textName.setText(StringHelper.get(eString.FishLine));
            m_textValueName.setText(StringHelper.get(eString.Length));
            // Fish line length is shown as its raw ToString value, without a percent or integer
            // cast.
            m_textValue.setText(NonMonoSingleton<User>.instance.userFishLine.length.ToString());
            m_textUpgradePrice.setText(NonMonoSingleton<User>.instance.userFishLine.upgradePrice.intComma());
            m_textLevel.setText(string.Format("Lv {0}", NonMonoSingleton<User>.instance.userFishLine.level.ToString()));
            m_textTipDesc.setText(StringHelper.get(eString.TipFishLine));

            if (NonMonoSingleton<User>.instance.userFishLine.isMaxLevel())
            {
                m_btnUpgrade.interactable = false;
                m_objUpgradeButtonContent.SetActive(false);
                m_objUgradeAdsButtonContent.SetActive(false);
                m_objUpgradeMaxButtonContent.SetActive(true);
            }
            else
            {
                if (NonMonoSingleton<User>.instance.userInfo.isNoAds == false && SystemHelper.isInternetReachable())
                {
                    // Same rule again, using the fish line's level and price.
                    if (NonMonoSingleton<User>.instance.userFishLine.level <= 12 && NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold(NonMonoSingleton<User>.instance.userFishLine.upgradePrice) == false)
                    {
                        long lackGold = System.Math.Abs(NonMonoSingleton<User>.instance.userFishLine.upgradePrice - NonMonoSingleton<User>.instance.userCurrency.gold);
                        m_textEnoughGold.setText(StringHelper.get(eString.MsgNotEnoughGold, lackGold));

                        m_btnAdsUpgrade.interactable = true;
                        m_objUpgradeButtonContent.SetActive(false);
                        m_objUgradeAdsButtonContent.SetActive(true);
                        m_objUpgradeMaxButtonContent.SetActive(false);
                    }
                    else
                    {
                        m_btnUpgrade.interactable = true;
                        m_objUpgradeButtonContent.SetActive(true);
                        m_objUgradeAdsButtonContent.SetActive(false);
                        m_objUpgradeMaxButtonContent.SetActive(false);
                    }
                }
                else
                {
                    m_btnUpgrade.interactable = true;
                    m_objUpgradeButtonContent.SetActive(true);
                    m_objUgradeAdsButtonContent.SetActive(false);
                    m_objUpgradeMaxButtonContent.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Costs no gold. The max-level check runs inside the callback, when the reward arrives, not
    /// when the ad is requested. If the result is false nothing changes.
    /// </summary>
    public void onAdsUpgrade()
    {
        MonoSingleton<GameAdsManager>.instance.showAds(eAdsSystem.Upgrade, (bool result) =>
        {
            if (result == true)
            {
                //! Analytics
                FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardUpgrade");


                if (m_type == eUpgradeType.Rod)
                {
                    if (NonMonoSingleton<User>.instance.userRod.isMaxLevel() == false)
                    {
                        NonMonoSingleton<User>.instance.userRod.upgrade();
                        MonoSingleton<SoundManager>.instance.play(eResource.SeUpgrade, SoundType.SE, 0.0f, 0.0f, false, 3);
                        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());
                        // Deactivating before activating restarts the effect even when it is
                        // already active.
                        m_objUpgradeEffect.SetActive(false);
                        m_objUpgradeEffect.SetActive(true);

                        // The parent group is refreshed, not just this item, after the upgrade has
                        // changed the user data.
                        m_parent.refresh();
                    }
                }
                else if (m_type == eUpgradeType.Reel)
                {
                    if (NonMonoSingleton<User>.instance.userReel.isMaxLevel() == false)
                    {
                        NonMonoSingleton<User>.instance.userReel.upgrade();
                        MonoSingleton<SoundManager>.instance.play(eResource.SeUpgrade, SoundType.SE, 0.0f, 0.0f, false, 3);
                        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());
                        m_objUpgradeEffect.SetActive(false);
                        m_objUpgradeEffect.SetActive(true);

                        m_parent.refresh();
                    }
                }
                else if (m_type == eUpgradeType.FishLine)
                {
                    if (NonMonoSingleton<User>.instance.userFishLine.isMaxLevel() == false)
                    {
                        NonMonoSingleton<User>.instance.userFishLine.upgrade();
                        MonoSingleton<SoundManager>.instance.play(eResource.SeUpgrade, SoundType.SE, 0.0f, 0.0f, false, 3);
                        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());
                        m_objUpgradeEffect.SetActive(false);
                        m_objUpgradeEffect.SetActive(true);

                        m_parent.refresh();
                    }
                }
            }
        });
    }

    /// <summary>
    /// The price is read once before upgrading, so the charge is the current level's price. Gold is
    /// deducted before upgrade is called. At max level nothing happens, apart from the tutorial
    /// check at the end.
    /// </summary>
    public void onUpgrade()
    {
        if (m_type == eUpgradeType.Rod)
        {
            if (NonMonoSingleton<User>.instance.userRod.isMaxLevel() == false)
            {
                var price = NonMonoSingleton<User>.instance.userRod.upgradePrice;
                if (NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold(price) == true)
                {
                    // The deduction runs only after canDecreaseGold approved the same price.
                    NonMonoSingleton<User>.instance.userCurrency.decreaseGold(price);
                    NonMonoSingleton<User>.instance.userRod.upgrade();
                    MonoSingleton<SoundManager>.instance.play(eResource.SeUpgrade, SoundType.SE, 0.0f, 0.0f, false, 3);
                    MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());
                    m_objUpgradeEffect.SetActive(false);
                    m_objUpgradeEffect.SetActive(true);

                    m_parent.refresh();
                }
                else
                {
                    // The window receives the shortfall, e.g. price 800 and gold 500 pass 300.
                    MonoSingleton<GameUIManager>.instance.openNotEnoughGoldWindow(System.Math.Abs(price - NonMonoSingleton<User>.instance.userCurrency.gold));
                }
            }
        }
        else if (m_type == eUpgradeType.Reel)
        {
            if (NonMonoSingleton<User>.instance.userReel.isMaxLevel() == false)
            {
                var price = NonMonoSingleton<User>.instance.userReel.upgradePrice;
                if (NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold(price) == true)
                {
                    NonMonoSingleton<User>.instance.userCurrency.decreaseGold(price);
                    NonMonoSingleton<User>.instance.userReel.upgrade();
                    MonoSingleton<SoundManager>.instance.play(eResource.SeUpgrade, SoundType.SE, 0.0f, 0.0f, false, 3);
                    MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());
                    m_objUpgradeEffect.SetActive(false);
                    m_objUpgradeEffect.SetActive(true);

                    m_parent.refresh();
                }
                else
                {
                    MonoSingleton<GameUIManager>.instance.openNotEnoughGoldWindow(System.Math.Abs(price - NonMonoSingleton<User>.instance.userCurrency.gold));
                }
            }
        }
        else if (m_type == eUpgradeType.FishLine)
        {
            if (NonMonoSingleton<User>.instance.userFishLine.isMaxLevel() == false)
            {
                var price = NonMonoSingleton<User>.instance.userFishLine.upgradePrice;
                if (NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold(price) == true)
                {
                    NonMonoSingleton<User>.instance.userCurrency.decreaseGold(price);
                    NonMonoSingleton<User>.instance.userFishLine.upgrade();
                    MonoSingleton<SoundManager>.instance.play(eResource.SeUpgrade, SoundType.SE, 0.0f, 0.0f, false, 3);
                    MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());
                    m_objUpgradeEffect.SetActive(false);
                    m_objUpgradeEffect.SetActive(true);

                    m_parent.refresh();
                }
                else
                {
                    MonoSingleton<GameUIManager>.instance.openNotEnoughGoldWindow(System.Math.Abs(price - NonMonoSingleton<User>.instance.userCurrency.gold));
                }
            }
        }

        // This runs after every branch, including max level and not-enough-gold. While a
        // ClickTutorial is current, both buttons are disabled until other code, such as refresh,
        // sets them again.
        if (NonMonoSingleton<TutorialManager>.instance.current != null
            && NonMonoSingleton<TutorialManager>.instance.current is ClickTutorial)
        {
            m_btnUpgrade.interactable = false;
            m_btnAdsUpgrade.interactable = false;
        }
    }

	/// <summary>
	/// Toggles on the bubble's activeSelf. Both tweens last 0.3 seconds with OutQuad, and
	/// SetUpdate(true) keeps them running when Time.timeScale is zero.
	/// </summary>
	public void onTip()
	{
		if (m_objTipBubble.activeSelf == true)
		{
			// Closing restores full icon alpha at once, while the bubble shrinks from scale 1 to
			// 0.
			var imgColor = m_imgIcon.color;
			imgColor.a = 1.0f;
			m_imgIcon.color = imgColor;
			m_objTipBubble.transform.localScale = Vector3.one;
			m_objTipBubble.transform.DOScale(Vector3.zero, 0.3f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(() =>
			{
				// The bubble is deactivated only when the shrink completes, so it stays active
				// during the tween.
				m_objTipBubble.SetActive(false);
			});
		}
		else
		{
			var imgColor = m_imgIcon.color;
			// Opening dims the icon to half alpha while the bubble is shown.
			imgColor.a = 0.5f;
			m_imgIcon.color = imgColor;
			m_objTipBubble.SetActive(true);
			// Scale is zeroed right after activation, so the bubble grows from nothing to full
			// size.
			m_objTipBubble.transform.localScale = Vector3.zero;
			m_objTipBubble.transform.DOScale(Vector3.one, 0.3f).SetUpdate(true).SetEase(Ease.OutQuad);
		}
	}
}
