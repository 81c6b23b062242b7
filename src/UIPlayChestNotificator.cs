/*
 * Row of chest icons on the play screen, one per chest the user owns. The container builds an item
 * for each chest from the user's chest list and the chest table, and can remove an item by uid or
 * make all items interactive or dimmed together. Each item shows a closed or open icon from the
 * user's opened state, runs the open-then-info window flow on click, and can play a gain effect
 * flying from a point to its icon.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using NLib;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Carries the chest's user uid and table id into an item; the container also sets itemPrefabIndex
/// on it.
/// </summary>
public class UIPlayChestNotificatorItemCreateData : UILayoutGroupItemCreateData
{
    public int uid;
    public int tableId;
}

public class UIPlayChestNotificatorItem : UILayoutGroupItem
{
    [SerializeField] private Image m_closeIcon;
    [SerializeField] private Image m_openIcon;
    [SerializeField] private CanvasGroup m_canvsGroup;
    [SerializeField] private Button m_button;
    [SerializeField] private GameObject m_objParticle;
    private int m_uid;
    private int m_tableId;

    public int uid { get { return m_uid; } }
    public int tableId { get { return m_tableId; } }
    /// <summary>
    /// Setter ties the particle effect to the button, so a non-clickable item shows no particles.
    /// </summary>
    public bool interactable
    {
        get { return m_button.interactable; }
        set
        {
            m_button.interactable = value;
            m_objParticle.SetActive(m_button.interactable);
        }
    }

    private void Awake()
    {
        Console.assert(m_closeIcon != null);
        Console.assert(m_openIcon != null);
        Console.assert(m_canvsGroup != null);
        Console.assert(m_button != null);
        Console.assert(m_objParticle != null);
    }

    public override void initialize(UILayoutGroupItemCreateData createData)
    {
        base.initialize(createData);

        UIPlayChestNotificatorItemCreateData data = createData as UIPlayChestNotificatorItemCreateData;
        m_uid = data.uid;
        m_tableId = data.tableId;

        refresh();
    }

    public override void refresh()
    {
        if (User.instance.userChest.isOpened(m_uid))
        {
            m_openIcon.gameObject.SetActive(true);
            m_closeIcon.gameObject.SetActive(false);

            // Opened chests look up their reward through the chest row; only a Gold reward swaps
            // the open icon's sprite, other rewards keep the sprite already set.
            ChestRow chestRow = GameTableManager.instance.getRow<ChestRow>(eTable.Chest, m_tableId);
            RewardRow rewardRow = GameTableManager.instance.getRow<RewardRow>(eTable.Reward, chestRow.rewardId);

            if (rewardRow.rewardType == eRewardType.Gold)
            {
                m_openIcon.sprite = ResourceManager.instance.getSprite(rewardRow.spriteName);
            }
        }
        else
        {
            m_openIcon.gameObject.SetActive(false);
            m_closeIcon.gameObject.SetActive(true);
        }
    }

    public void runGainEvent(Vector3 pos)
    {
        // Coroutine starts only when the item's own GameObject is active.
        if(gameObject.activeSelf == true)
        {
            StartCoroutine(coGainEffect(pos));
        }
    }

    private IEnumerator coGainEffect(Vector3 pos)
    {
        // Hides the item while the gain effect flies; the close icon's position is read only after
        // one frame has passed.
        m_canvsGroup.alpha = 0.0f;
        m_objParticle.SetActive(false);

        yield return null;

        // Effect flies from pos to the close icon with count 1, and its callback shows the item
        // and its particles again.
        UIChestGainEvent.create(pos, m_closeIcon.transform.position, tableId, 1, () => 
        {
            m_canvsGroup.alpha = 1.0f;
            m_objParticle.SetActive(true);
        });
    }

    public override void onClick()
    {
        UIChestInfoWindowCreateData createData = new UIChestInfoWindowCreateData();
        createData.uid = m_uid;
        createData.tableId = m_tableId;

        // Unopened chest: the open window comes first, with the table id cast to eChest; its close
        // callback marks the chest opened, then opens the info window and refreshes the icon.
        // Opened chests go straight to the info window.
        if (!User.instance.userChest.isOpened(m_uid))
        {
            UIChestOpenWindowCreateData windowCreateData = new UIChestOpenWindowCreateData();
            windowCreateData.chestType = (eChest)m_tableId;
            windowCreateData.closeCallback = () =>
            {
                User.instance.userChest.setOpened(m_uid, true);
                MonoSingleton<GameUIManager>.instance.openChestInfoWindow(createData);
                refresh();
            };

            MonoSingleton<GameUIManager>.instance.openChestOpenWindow(windowCreateData);
        }
        else
        {
            MonoSingleton<GameUIManager>.instance.openChestInfoWindow(createData);
        }
    }
}

public class UIPlayChestNotificator : UILayoutGroup
{
    [SerializeField] private CanvasGroup m_canvasGroup;

    private void Awake()
    {
        Console.assert(m_canvasGroup != null);
    }

	public override void initialize(UILayoutGroupCreateData createData)
	{
        base.initialize(createData);

        // Items are added in the order the user's chest list enumerates; the prefab variant comes
        // from the chest table row.
        for (var e = User.instance.userChest.getEnumerator(); e.MoveNext() && e.Current is var item;)
        {
            ChestRow row = GameTableManager.instance.getRow<ChestRow>(eTable.Chest, item.Value.tableId);

            UIPlayChestNotificatorItemCreateData inputData = new UIPlayChestNotificatorItemCreateData();
            inputData.uid = item.Value.uid;
            inputData.tableId = item.Value.tableId;
            inputData.itemPrefabIndex = row.notificatorPrefabIndex;

            this.addItem<UIPlayChestNotificatorItem>(inputData);
        }
	}

    public void removeItem(int uid)
    {
        // Removes only the first item whose uid matches and stops; an unknown uid does nothing.
        for(var e = getEnumerator(); e.MoveNext() && e.Current is var item;)
        {
            UIPlayChestNotificatorItem notificator = item as UIPlayChestNotificatorItem;
            if(notificator.uid == uid)
            {
                removeItem(notificator);
                break;
            }
        }
    }

    /// <summary>
    /// Applies to every item, then fades the whole row between alpha 0.3 and 1, or sets it at once
    /// when isFade is false.
    /// </summary>
    public void interactable(bool active, bool isFade, float fadeTime = 0.2f)
    {
		for (var e = getEnumerator(); e.MoveNext() && e.Current is var item;)
		{
			UIPlayChestNotificatorItem notificator = item as UIPlayChestNotificatorItem;
            notificator.interactable = active;
		}

		if (active && isFade)
		{
			TweenHelper.fadeCanvasGroup(m_canvasGroup, 0.3f, 1.0f, fadeTime, false, Ease.Linear, null, null);
		}
		else if (!active && isFade)
		{
			TweenHelper.fadeCanvasGroup(m_canvasGroup, 1.0f, 0.3f, fadeTime, false, Ease.Linear, null, null);
		}
		else
		{
			m_canvasGroup.alpha = active == true ? 1.0f : 0.3f;
		}
    }
}
