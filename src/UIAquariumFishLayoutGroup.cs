/*
 * Shows the current aquarium's slots as layout items, one per slot, and hides the items for slots
 * that are not acquired. Each item draws its slot's fish icon and size stars and tracks the slot's
 * scheduled job with a draining gauge. Clicking an item offers to sell the fish. A sale pays gold
 * and removes the fish from the user's aquarium and from the scene. The item then animates away
 * and the group rebuilds all its items from user data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using NLib;
using DG.Tweening;

public class UIAquariumFishLayoutGroup : UILayoutGroup
{
    public override void initialize(UILayoutGroupCreateData createData)
    {
        // Every slot gets an item even when it is not acquired; those items are only hidden, so
        // the items match the slots one to one.
        var slots = NonMonoSingleton<User>.instance.userAquarium.getSlotEnumerator(NonMonoSingleton<User>.instance.userInfo.curAquariumId);
        while (slots.MoveNext())
        {
            var e = slots.Current;
            UIAquariumFishLayoutGroupItemCreateData itemDatas = new UIAquariumFishLayoutGroupItemCreateData();
            itemDatas.aquariumId = NonMonoSingleton<User>.instance.userInfo.curAquariumId;
            itemDatas.slotId = e.Key;
            itemDatas.aquariumSlot = e.Value;
            var item = addItem<UIAquariumFishLayoutGroupItem>(itemDatas);
            if (e.Value.isAquired == false)
            {
                if (item != null)
                    item.gameObject.SetActive(false);
            }
            else
            {
                if (item != null)
                    item.gameObject.SetActive(true);
            }
        }
    }

    public override void refresh()
    {
        base.refresh();
        // Clears the existing items first; otherwise each refresh would append a second set of
        // items for the same slots.
        removeAll();

        var slots = NonMonoSingleton<User>.instance.userAquarium.getSlotEnumerator(NonMonoSingleton<User>.instance.userInfo.curAquariumId);
        while (slots.MoveNext())
        {
            var e = slots.Current;
            UIAquariumFishLayoutGroupItemCreateData itemDatas = new UIAquariumFishLayoutGroupItemCreateData();
            itemDatas.aquariumId = NonMonoSingleton<User>.instance.userInfo.curAquariumId;
            itemDatas.slotId = e.Key;
            itemDatas.aquariumSlot = e.Value;
            var item = addItem<UIAquariumFishLayoutGroupItem>(itemDatas);
            if(e.Value.isAquired == false)
            {
                if (item != null)
                    item.gameObject.SetActive(false);
            }
            else
            {
                if (item != null)
                    item.gameObject.SetActive(true);
            }
        }
    }
}

public class UIAquariumFishLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
    public int aquariumId;
    public int slotId;
    public UserAquarium.Slot aquariumSlot;
}

public class UIAquariumFishLayoutGroupItem : UILayoutGroupItem
{
    [SerializeField]
    private Image m_fishIcon;
    [SerializeField]
    private Image m_imgGaugeBg;
    [SerializeField]
    private Image m_imgGauge;
    [SerializeField]
    private RectTransform m_rectPanel;

    [SerializeField]
    private List<Image> m_imgStars = new List<Image>();

    private int m_aquariumId;
    private int m_slotId;
    private UserAquarium.Slot m_aquariumSlot;

    private ScheduleWork m_scheduleWork;

    public override void initialize(UILayoutGroupItemCreateData createData)
    {
        base.initialize(createData);

        NLib.Console.assert(m_fishIcon != null);
        NLib.Console.assert(m_imgGaugeBg != null);
        NLib.Console.assert(m_imgGauge != null);
        NLib.Console.assert(m_rectPanel != null);

        // refreshByData reads the slot's uid, so the create data must carry a non-null
        // aquariumSlot.
        UIAquariumFishLayoutGroupItemCreateData realData = createData as UIAquariumFishLayoutGroupItemCreateData;
        refreshByData(realData);

        // Started after refreshByData so that m_scheduleWork is already set; with no running job,
        // the loop ends on its first check.
        StartCoroutine(this.coUpdate());
    }

    private IEnumerator coUpdate()
    {
        while (m_scheduleWork != null && m_scheduleWork.IsEnd == false)
        {
            // The gauge drains as the job advances; for example, an Evaluate of 0.25 gives a fill
            // of 0.75. When the fill reaches 0, the work is dropped and the loop stops.
            m_imgGauge.fillAmount = 1f - m_scheduleWork.Evaluate;
            if(m_imgGauge.fillAmount <= 0f)
            {
                m_scheduleWork = null;
                m_imgGauge.fillAmount = 0f;
            }

            yield return null;
        }
    }

    public override void onClick()
    {
        base.onClick();
        // Only a slot holding a fish (fishId above 0) opens the sell window; clicks on empty slots
        // do nothing.
        if (m_aquariumSlot != null && 0 < m_aquariumSlot.fishId)
        {
            var createData = new UISellWindowCreateData();
            createData.tableId = m_aquariumSlot.fishId;
            createData.yesCallback = () =>
            {
                AquariumScene aquariumScene;
                if(MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Aquarium, out aquariumScene))
                {
                    // The slot's uid and fishId are read here and below before m_aquariumSlot is
                    // cleared, so this order has to stay.
                    aquariumScene.mapMgr.removeAquariumFish(m_aquariumSlot.uid);
                }

                var userCreBonusRow = NonMonoSingleton<GameTableManager>.instance.getRow<CrewRow>((int)eTable.Crew, NonMonoSingleton<User>.instance.userCrew.equipId);
                var fishRow = NonMonoSingleton<GameTableManager>.instance.getRow<FishRow>((int)eTable.Fish, m_aquariumSlot.fishId);
                int price = fishRow.price;
                // Adds the equipped crew's bonus and truncates to int; for example, a price of 100
                // with a goldBonusRate of 0.2 pays 120.
                price = (int)(price + price * userCreBonusRow.goldBonusRate);
                NonMonoSingleton<User>.instance.userCurrency.increaseGold(price);
                NonMonoSingleton<User>.instance.userAquarium.removeFish(m_aquariumId, m_slotId);
                m_slotId = 0;
                m_aquariumSlot = null;
                // Disabling the button blocks a second sale while the 0.25-second fade and 40-unit
                // rise play.
                GetComponent<Button>().interactable = false;

                TweenHelper.fadeCanvasGroup(m_rectPanel.gameObject, 1f, 0f, 0.25f, true, Ease.Linear);
                // SetUpdate(true) runs the tween on unscaled time, so it completes even when the
                // time scale is zero.
                m_rectPanel.DOAnchorPosY(m_rectPanel.anchoredPosition.y + 40, 0.25f).SetUpdate(true).SetEase(Ease.Linear).OnComplete(() =>
                {
                    m_parent.removeItem(this);
                    // The parent's refresh removes and rebuilds every item from the current user
                    // data.
                    m_parent.refresh();
                });
            };
            MonoSingleton<GameUIManager>.instance.openSellWindow(createData);
        }
    }

    public override void refresh()
    {
        if (m_aquariumSlot != null)
        {
            if (0 < m_aquariumSlot.fishId)
            {
                var fishRow = NonMonoSingleton<GameTableManager>.instance.getRow<FishRow>((int)eTable.Fish, m_aquariumSlot.fishId);
                m_fishIcon.sprite = MonoSingleton<ResourceManager>.instance.getSprite(fishRow.spriteName);
                m_fishIcon.gameObject.SetActive(true);
                m_imgGaugeBg.gameObject.SetActive(true);

                for(int i = 0; i < m_imgStars.Count; i++)
                {
                    // Shows as many stars as the fish's size type value; a value of 2 turns on the
                    // first two stars and hides the rest.
                    if(i < (int)fishRow.eSizeType)
                    {
                        m_imgStars[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        m_imgStars[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // A slot with no fish hides the icon, the gauge background and all stars.
                m_fishIcon.sprite = null;
                m_fishIcon.gameObject.SetActive(false);
                m_imgGaugeBg.gameObject.SetActive(false);

                for (int i = 0; i < m_imgStars.Count; i++)
                {
                    m_imgStars[i].gameObject.SetActive(false);
                }
            }
        }
    }

    public void refreshByData(UIAquariumFishLayoutGroupItemCreateData createData)
    {
        m_aquariumId = createData.aquariumId;
        m_slotId = createData.slotId;
        m_aquariumSlot = createData.aquariumSlot;

        m_scheduleWork = MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork((int)eScheduleType.FishingAquarium, m_aquariumSlot.uid);
        // With no scheduled job, or a finished one, the panel dims to 0.35 alpha and the gauge is
        // empty. A running job keeps the panel fully opaque and leaves the gauge to coUpdate.
        if (m_scheduleWork == null)
        {
            m_imgGauge.fillAmount = 0f;
            m_rectPanel.GetComponent<CanvasGroup>().alpha = 0.35f;
        }
        else
        {
            if (m_scheduleWork.IsEnd == true)
            {
                m_imgGauge.fillAmount = 0f;
                m_rectPanel.GetComponent<CanvasGroup>().alpha = 0.35f;
            }
            else
            {
                m_rectPanel.GetComponent<CanvasGroup>().alpha = 1f;
            }
        }

        refresh();
    }
}
