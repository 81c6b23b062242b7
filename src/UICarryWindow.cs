/*
 * Shows the carried fish and lets the player either sell them for gold or send them to the current
 * aquarium, switching between a sell panel and a send panel. initialize sets up the fish list,
 * enters sell mode and fills the gauges and price. refresh recomputes those values from the User
 * singleton after each sale. Selling always goes through sell(), which onSell calls directly and
 * onAdsSell calls after a rewarded ad. After a plain sale away from port, onSell starts an
 * AdsCarryFish schedule. While that schedule runs, refreshSellMode offers the ad-sell button
 * instead of the plain one, and Update shows the time left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UICarryWindow : UIGameWindow
{
    /// <summary>
    /// Which panel is showing; setMode stores the value and fades the matching panel in.
    /// </summary>
    public enum eMode
    {
        Sell = 0,
        Send
    }

    [SerializeField]
    private GameObject m_objSellPanel = null;
    [SerializeField]
    private GameObject m_objSendPanel = null;
    [SerializeField]
    private Text m_textCarryGauge = null;
    [SerializeField]
    private Image m_imgCarryGauge = null;
    [SerializeField]
    private Text m_textSendCarryGauge = null;
    [SerializeField]
    private Image m_imgSendCarryGauge = null;
    [SerializeField]
    private Text m_textSendAquriumGauge = null;
    [SerializeField]
    private Image m_imgSendAquariumGauge = null;
    [SerializeField]
    private Text m_textPrice = null;
    [SerializeField]
    private Text m_textBonusPrice = null;
    [SerializeField]
    private Text m_textEmpty = null;
    [SerializeField]
    private Button m_btnSell = null;
    /// <summary>
    /// Shown in place of m_btnSell while a sell cooldown runs away from port; refreshSellMode
    /// decides which one is active.
    /// </summary>
    [SerializeField]
    private Button m_btnAdsSell = null;
    /// <summary>
    /// Written each frame by Update with the cooldown time left, as MM:SS.
    /// </summary>
    [SerializeField]
    private Text m_textRemainSell = null;

    /// <summary>
    /// List of carried-fish items. initialize gives it the Carry type, and onSendAquarium and
    /// onCancel switch each item between its send look and its fishnet look.
    /// </summary>
    [SerializeField]
    private UIFishLayoutGroup m_uiFishLayoutGroup = null;
    /// <summary>
    /// refreshMarker shows this marker when the current aquarium holds fish and the FishingAquarium
    /// scheduler has no work running.
    /// </summary>
    [SerializeField]
    private GameObject m_objAquariumMarker = null;

    /// <summary>
    /// Current mode; only setMode writes it.
    /// </summary>
    private eMode m_eMode = eMode.Sell;


    public UICarryWindow()
    {

    }

    /// <summary>
    /// Asserts that each serialized reference was assigned in the inspector before initialize and
    /// the refresh methods use it.
    /// </summary>
    void Awake()
    {
        NLib.Console.assert(m_objSellPanel != null);
        NLib.Console.assert(m_objSendPanel != null);
        NLib.Console.assert(m_uiFishLayoutGroup != null);
        NLib.Console.assert(m_textCarryGauge != null);
        NLib.Console.assert(m_imgCarryGauge != null);
        NLib.Console.assert(m_textSendCarryGauge != null);
        NLib.Console.assert(m_imgSendCarryGauge != null);
        NLib.Console.assert(m_textSendAquriumGauge != null);
        NLib.Console.assert(m_imgSendAquariumGauge != null);
        NLib.Console.assert(m_textPrice != null);
        NLib.Console.assert(m_textEmpty != null);
        NLib.Console.assert(m_btnSell != null);
        NLib.Console.assert(m_btnAdsSell != null);
        NLib.Console.assert(m_textBonusPrice != null);
        NLib.Console.assert(m_imgSendAquariumGauge != null);
        NLib.Console.assert(m_imgSendCarryGauge != null);
        NLib.Console.assert(m_objAquariumMarker != null);
        NLib.Console.assert(m_textRemainSell != null);
    }

    public override void initialize(NLib.UIWindowCreateData createData)
    {
        base.initialize(createData);
              

        UIFishLayoutGroupCreateData fishLayoutGroupCreateData = new UIFishLayoutGroupCreateData();

        fishLayoutGroupCreateData.type = UIFishLayoutGroup.eType.Carry;

        m_uiFishLayoutGroup.initialize(fishLayoutGroupCreateData);

        // setMode(Sell) also runs refreshSellMode, so the sell and ad-sell buttons are set before
        // the first refresh.
        setMode(eMode.Sell);
        
        refresh();

        refreshMarker();

        // The tutorial with id 700 starts only when at least one fish is carried.
        if (0 < NLib.NonMonoSingleton<User>.instance.userCarry.count)
        {
            NLib.NonMonoSingleton<TutorialManager>.instance.runTutorial(700, false);
        }
    }
    
    /// <summary>
    /// If the current aquarium has fish, the marker is shown only while the FishingAquarium
    /// scheduler exists with zero work, and hidden while work is pending. If that scheduler is
    /// missing, the marker is left as it was. With an empty aquarium the marker is always hidden.
    /// </summary>
    public void refreshMarker()
    {
        bool isEmpty = NLib.NonMonoSingleton<User>.instance.userAquarium.isFishEmpty(NLib.NonMonoSingleton<User>.instance.userInfo.curAquariumId);
        if (!isEmpty)
        {
            Scheduler autoScheduler = NLib.MonoSingleton<GameSchedulerManager>.instance.GetScheduler(eScheduleType.FishingAquarium);
            if(autoScheduler != null)
            {
                // A work count of 2 hides the marker; a count of 0 shows it.
                m_objAquariumMarker.SetActive(autoScheduler.GetScheduleWorkCount() > 0 ? false : true);
            }
        }
        else
        {
            if(m_objAquariumMarker.activeSelf)
            {
                m_objAquariumMarker.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fades the chosen panel from alpha 0 to 1 and the other panel from 1 to 0, over 0.25 seconds
    /// with linear easing. The incoming panel is activated through the callback in the first slot,
    /// and the outgoing panel is deactivated through the callback in the second slot. Only entering
    /// Sell mode recomputes the sell buttons.
    /// </summary>
    private void setMode(eMode mode)
    {
        m_eMode = mode;

        if (m_eMode == eMode.Sell)
        {
            TweenHelper.fadeCanvasGroup(m_objSellPanel, 0f, 1f, 0.25f, true, Ease.Linear, () => {
                m_objSellPanel.SetActive(true);
            });

            TweenHelper.fadeCanvasGroup(m_objSendPanel, 1f, 0f, 0.25f, true, Ease.Linear, null, () => {
                m_objSendPanel.SetActive(false);
            });

            refreshSellMode();
        }
        else if (m_eMode == eMode.Send)
        {
            TweenHelper.fadeCanvasGroup(m_objSendPanel, 0f, 1f, 0.25f, true, Ease.Linear, () => {
                m_objSendPanel.SetActive(true);
            });

            TweenHelper.fadeCanvasGroup(m_objSellPanel, 1f, 0f, 0.25f, true, Ease.Linear, null, () => {
                m_objSellPanel.SetActive(false);
            });

        }
    }

    /// <summary>
    /// Runs each frame unless ads are removed, and shows the AdsCarryFish cooldown's remaining
    /// time. When no such work exists, the label keeps its last text.
    /// </summary>
    void Update()
    {        
        if(NLib.NonMonoSingleton<User>.instance.userInfo.isNoAds)
        {
            return;
        }

        ScheduleWork work = NLib.MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork(eScheduleType.AdsCarryFish, eAdsSystem.SellCarryFish);

        if (work != null)
        {
            m_textRemainSell.setText(TimeHelper.timeSpan_MMSS(work.RemainingTime));
        }
    }

    /// <summary>
    /// Clears the fish list items; sell calls it after the carried fish are sold, so the list
    /// matches the carry.
    /// </summary>
    public void removeItems()
    {
        m_uiFishLayoutGroup.removeAll();
    }

    /// <summary>
    /// Gold is added from getPrice before sellFish is called, so the price reflects the fish still
    /// held. After that, the list is cleared, a MsgUIRefreshCarry message is queued and the gauges
    /// and price are redrawn.
    /// </summary>
    private void sell()
    {
        CrewRow crewRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<CrewRow>((int)eTable.Crew, NLib.NonMonoSingleton<User>.instance.userCrew.equipId);
        int price = NLib.NonMonoSingleton<User>.instance.userCarry.getPrice();
        // The crew bonus is added to the base price, and the cast drops any fraction. For example,
        // 1,000 gold at a goldBonusRate of 0.15 gives (int)(1000 + 150) = 1,150.
        price = (int)(price + (price * crewRow.goldBonusRate));

        NLib.NonMonoSingleton<User>.instance.userCurrency.increaseGold(price);

        NLib.NonMonoSingleton<User>.instance.userCarry.sellFish();

        removeItems();

        NLib.MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCarry());

        refresh();
    }

    /// <summary>
    /// Does nothing on an empty carry. After selling, a cooldown starts only if all of these hold:
    /// ads are not removed, no AdsCarryFish work is already running, and the boat does not
    /// intersect the port area or the Play scene is not current. The cooldown length is
    /// intervalTime seconds, taken from the AdsSystem row for SellCarryFish.
    /// </summary>
    public void onSell()
    {
        if (0 < NLib.NonMonoSingleton<User>.instance.userCarry.count)
        {
            sell();

            if (NLib.NonMonoSingleton<User>.instance.userInfo.isNoAds)
            {
                return;
            }

            if (NLib.MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork(eScheduleType.AdsCarryFish, eAdsSystem.SellCarryFish) != null)
            {
                return;
            }

            PlayScene playScene;

            if (NLib.MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out playScene))
            {
                PortAreaTrigger portAreaTrigger = playScene.fishingMgr.portAreaTrigger;
                Boat boat = playScene.fishingMgr.player.boat;

                if (portAreaTrigger.bounds.Intersects(boat.bounds))
                {
                    return;
                }
            }

            AdsSystemRow timeRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<AdsSystemRow>((int)eTable.AdsSystem, (int)eAdsSystem.SellCarryFish);

            if(timeRow != null)
            {
                // When the scheduler invokes the callback, the buttons are redrawn only if this
                // window is still open under its resource path.
                NLib.MonoSingleton<GameSchedulerManager>.instance.CreateScheduler(
                    eScheduleType.AdsCarryFish,
                    eAdsSystem.SellCarryFish,
                    DateTime.Now,
                    TimeSpan.FromSeconds(timeRow.intervalTime),
                    (int result) =>
                    {
                        if(NLib.MonoSingleton<GameUIManager>.instance.isOpenedByPath("UI/Window/UICarryWindow/UICarryWindow") == false)
                        {
                            return;
                        }

                        refreshSellMode();
                    });
            }

            // Redrawn at once so the buttons reflect a cooldown that was just created.
            refreshSellMode();
        }
    }

    /// <summary>
    /// Chooses between the plain sell button and the ad-sell button. The ad button shows only when
    /// ads are enabled, the boat is outside the port area and an AdsCarryFish work exists that has
    /// not ended. In port, with ads removed, or with no cooldown or an ended one, the plain button
    /// shows. If the Play scene is not current while ads are on, neither button changes.
    /// </summary>
    private void refreshSellMode()
    {
        if(NLib.NonMonoSingleton<User>.instance.userInfo.isNoAds == false)
        {
            PlayScene palyScene;

            if (NLib.MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out palyScene))
            {
                PortAreaTrigger portAreaTrigger = palyScene.fishingMgr.portAreaTrigger;
                Boat boat = palyScene.fishingMgr.player.boat;

                if (portAreaTrigger.bounds.Intersects(boat.bounds))
                {
                    m_btnSell.gameObject.SetActive(true);
                    m_btnAdsSell.gameObject.SetActive(false);
                }
                else
                {
                    ScheduleWork schedulerWork = NLib.MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork(eScheduleType.AdsCarryFish, eAdsSystem.SellCarryFish);

                    if (schedulerWork != null)
                    {
                        if (schedulerWork.IsEnd)
                        {
                            m_btnSell.gameObject.SetActive(true);
                            m_btnAdsSell.gameObject.SetActive(false);
                        }
                        else
                        {
                            m_btnSell.gameObject.SetActive(false);
                            m_btnAdsSell.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        m_btnSell.gameObject.SetActive(true);
                        m_btnAdsSell.gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            m_btnSell.gameObject.SetActive(true);
            m_btnAdsSell.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// With fish carried, plays the SellCarryFish rewarded ad and sells only on a true result,
    /// logging an analytics event first. A false result sells nothing, and unlike onSell this path
    /// starts no new cooldown.
    /// </summary>
    public void onAdsSell()
    {
        if (0 < NLib.NonMonoSingleton<User>.instance.userCarry.count)
        {
            NLib.MonoSingleton<GameAdsManager>.instance.showAds(eAdsSystem.SellCarryFish, (bool result) =>
            {
                if (result)
                {
                    FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardFishnetSell");
                    sell();
                }
            });
        }
    }

    /// <summary>
    /// Gives each list item its SendAquarium look and fades in the send panel. With an empty carry
    /// it only shows the FishnetEmpty toast.
    /// </summary>
    public void onSendAquarium()
    {
        if (0 < NLib.NonMonoSingleton<User>.instance.userCarry.count)
        {
            List<UILayoutGroupItem>.Enumerator enumerator = m_uiFishLayoutGroup.getEnumerator();
            while (enumerator.MoveNext())
            {
                UIFishLayoutGroupItem item = enumerator.Current as UIFishLayoutGroupItem;
                item.refreshByItemType(UIFishLayoutGroupItem.ItemType.SendAquarium);
            }

            setMode(eMode.Send);
        }
        else
        {
            NLib.MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.FishnetEmpty));
        }
    }

    /// <summary>
    /// Reverses onSendAquarium: items return to the Fishnet look and the window returns to Sell
    /// mode, which also redraws the sell buttons. Unlike onSendAquarium, it has no empty-carry
    /// check.
    /// </summary>
    public void onCancel()
    {
        List<UILayoutGroupItem>.Enumerator enumerator = m_uiFishLayoutGroup.getEnumerator();
        while (enumerator.MoveNext())
        {
            UIFishLayoutGroupItem item = enumerator.Current as UIFishLayoutGroupItem;
            item.refreshByItemType(UIFishLayoutGroupItem.ItemType.Fishnet);
        }

        setMode(eMode.Sell);
    }

    /// <summary>
    /// Only queues a message to load the aquarium scene; this method does not close the window.
    /// </summary>
    public void onOpenAquarium()
    {
        NLib.MonoSingleton<GameMsgManager>.instance.addMsg(new MsgLoadScenePlayToAquarium());
    }

    /// <summary>
    /// Recomputes the gauges and price, and shows the empty-net text when the carry count is zero
    /// or below.
    /// </summary>
    public override void refresh()
    {
        base.refresh();

        refreshGauge();
        refreshPrice();

        if (NLib.NonMonoSingleton<User>.instance.userCarry.count <= 0)
        {
            m_textEmpty.gameObject.SetActive(true);
        }
        else
        {
            m_textEmpty.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Both carry gauges show count over maxCarry, and the send panel's aquarium gauge shows the
    /// current aquarium's fish count over its slot count. The values are floats so the division
    /// keeps fractions: 3 of 10 fills 0.3 and reads "3/10".
    /// </summary>
    private void refreshGauge()
    {
        float count = NLib.NonMonoSingleton<User>.instance.userCarry.count;
        float max = NLib.NonMonoSingleton<User>.instance.userStatus.maxCarry;

        m_imgCarryGauge.fillAmount = m_imgSendCarryGauge.fillAmount = count / max;
        m_textSendCarryGauge.setText(string.Format("{0}/{1}", count, max));
        m_textCarryGauge.setText(string.Format("{0}/{1}", count, max));

        float aquariumCount = NLib.NonMonoSingleton<User>.instance.userAquarium.getFishcount(NLib.NonMonoSingleton<User>.instance.userInfo.curAquariumId);
        float maxSlotCount = NLib.NonMonoSingleton<User>.instance.userAquarium.getSlotCount(NLib.NonMonoSingleton<User>.instance.userInfo.curAquariumId);

        m_imgSendAquariumGauge.fillAmount = aquariumCount / maxSlotCount;
        m_textSendAquriumGauge.setText(string.Format("{0}/{1}", aquariumCount, maxSlotCount));
    }

    /// <summary>
    /// Shows the base price and, separately, the crew bonus computed the same way as in sell; 2,000
    /// at a 0.1 rate shows "+200". A bonus that truncates to zero or below clears the bonus text.
    /// </summary>
    private void refreshPrice()
    {
        int price = NLib.NonMonoSingleton<User>.instance.userCarry.getPrice();
        m_textPrice.setText(ExtensionHelper.intComma(price));

        CrewRow crewRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<CrewRow>((int)eTable.Crew, NLib.NonMonoSingleton<User>.instance.userCrew.equipId);
        int sellBonusPrice = (int)(price * crewRow.goldBonusRate);

        if (sellBonusPrice <= 0)
        {
            m_textBonusPrice.setText(string.Empty);
        }
        else
        {
            m_textBonusPrice.setText(string.Format("+{0}", ExtensionHelper.intComma(sellBonusPrice)));
        }
    }

    public override void onClose()
    {
        base.onClose();
    }
}
