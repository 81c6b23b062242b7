/*
 * Provides the fish list group, its create data, and the fish list item. In Carry mode the group
 * adds one Fishnet item per carried fish; in Quest mode it adds one Quest item per fish id of the
 * quest in the given slot. Each item copies its data in refreshByData, applies type-specific
 * visuals in refreshByItemType, then sets the icon, stars and tint in refresh. A click dispatches
 * on the item type. sendAquarium moves the fish from carry to the aquarium, tweens the item out,
 * and finally asks the parent group to remove it.
 */
using DG.Tweening;
using NLib;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 물고기 리스트.
/// </summary>
public class UIFishLayoutGroup : UILayoutGroup
{
	// 종류.
	public enum eType
	{
		Carry,
		Quest,
	}

	/// <summary>
	/// Set in initialize; refresh rebinds items only when this is Quest.
	/// </summary>
	private eType m_eGroupType;
	/// <summary>
	/// Assigned only in Quest mode and read again by refresh to look up the slot's current quest.
	/// </summary>
	private eQuestSlot m_eQuestSlot;


	/////////////////////////////////////////////////<Public Function>

	/// <summary>
	/// 초기화.
	/// </summary>
	/// <param name="createData"> 생성 정보. </param>
	public override void initialize(UILayoutGroupCreateData createData)
	{
		base.initialize(createData);

		// createData must be a UIFishLayoutGroupCreateData, or the cast is null and reading type
		// throws.
		UIFishLayoutGroupCreateData castData = createData as UIFishLayoutGroupCreateData;
		m_eGroupType = castData.type;


		if (m_eGroupType == eType.Carry)
		{
			// i is incremented only inside the i == 0 branch, so it becomes 1 after the first item
			// and no later item receives the tag.
			int i = 0;
			List<UserCarry.CarryItem>.Enumerator enumerator = NonMonoSingleton<User>.instance.userCarry.getEnumerator();
			while (enumerator.MoveNext())
			{
				UIFishLayoutGroupItemCreateData createItemData = new UIFishLayoutGroupItemCreateData();
				createItemData.tableId = enumerator.Current.fishTableId;
				createItemData.carryItem = enumerator.Current;
				createItemData.itemType = UIFishLayoutGroupItem.ItemType.Fishnet;

				// 첫번쨰 아이템에게만 특별히 custom tag 부여
				UIFishLayoutGroupItem item = addItem<UIFishLayoutGroupItem>(createItemData);
				if (i == 0)
				{
					item.tag = "TutorialFishnet2"; i++;
				}
			}
		}
		else if (m_eGroupType == eType.Quest)
		{
			m_eQuestSlot = castData._eQuestSlot;
			int eQuestId = NonMonoSingleton<User>.instance.userQuest.getQuestId(m_eQuestSlot);
			QuestRow questRow = NonMonoSingleton<GameTableManager>.instance.getRow<QuestRow>(eTable.Quest, eQuestId);
			List<int>.Enumerator enumerator = questRow.getFishEnumerator();
			while (enumerator.MoveNext())
			{
				UIFishLayoutGroupItemCreateData createData_Item = new UIFishLayoutGroupItemCreateData();
				createData_Item.tableId = enumerator.Current;
				createData_Item._eQuestSlot = m_eQuestSlot;
				createData_Item.itemType = UIFishLayoutGroupItem.ItemType.Quest;
				// forceActiveIcon keeps the icon white whether or not the fish is in the catalog.
				createData_Item.forceActiveIcon = true;
				UIFishLayoutGroupItem item = addItem<UIFishLayoutGroupItem>(createData_Item);
				// Quest items must stay clickable so onClick opens the fish info window for them.
				item.canClick = true;
			}
		}
	}

	/// <summary>
	/// 전체 갱신.
	/// </summary>
	public override void refresh()
	{
		base.refresh();

		// The quest id is read again because the slot may now hold a different quest. Existing
		// items are rebound by index, and none are added or removed: with 3 items and a new quest
		// of 2 fish, the third item keeps its old data, and fish beyond the item count are not
		// shown.
		if (m_eGroupType == eType.Quest)
		{
			int eQuestId = NonMonoSingleton<User>.instance.userQuest.getQuestId(m_eQuestSlot);
			QuestRow questRow = NonMonoSingleton<GameTableManager>.instance.getRow<QuestRow>(eTable.Quest, eQuestId);
			List<int> fishList = questRow.getFishList();
			int i = 0;
			List<UILayoutGroupItem>.Enumerator enumerator = getEnumerator();
			while (enumerator.MoveNext())
			{
				UIFishLayoutGroupItem item = enumerator.Current as UIFishLayoutGroupItem;
				if (i < fishList.Count)
				{
					UIFishLayoutGroupItemCreateData createData_Item = new UIFishLayoutGroupItemCreateData();
					createData_Item.tableId = fishList[i];
					createData_Item._eQuestSlot = m_eQuestSlot;
					createData_Item.itemType = UIFishLayoutGroupItem.ItemType.Quest;
					createData_Item.forceActiveIcon = true;
					// base.refresh already refreshed every item, so rebinding here refreshes each
					// item a second time with the new fish id.
					item.refreshByData(createData_Item);
				}

				i++;
			}
		}
	}
}

/// <summary>
/// 물고리 리스트 생성 정보.
/// </summary>
public class UIFishLayoutGroupCreateData : UILayoutGroupCreateData
{
	public UIFishLayoutGroup.eType type;
	/// <summary>
	/// Read only when type is Quest.
	/// </summary>
	public eQuestSlot _eQuestSlot;
}

/// <summary>
/// 물고기 아이템 생성 정보.
/// </summary>
public class UIFishLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
	public int tableId;
	public eQuestSlot _eQuestSlot;
	public UIFishLayoutGroupItem.ItemType itemType;
	/// <summary>
	/// Used only by Fishnet and SendAquarium items, where sendAquarium passes it to removeFish.
	/// </summary>
	public UserCarry.CarryItem carryItem;
	public bool forceActiveIcon;
}

/// <summary>
/// 물고기 정보 아이템.
/// </summary>
public class UIFishLayoutGroupItem : UILayoutGroupItem
{
	// 탭별 아이템 종류.
	public enum ItemType
	{
		/// <summary>
		/// Opens the info window on click and dims fish that are not catalogued.
		/// </summary>
		None,
		/// <summary>
		/// Opens the send-aquarium window on click, with sendAquarium as its callback.
		/// </summary>
		Fishnet,
		/// <summary>
		/// Sends the fish right away on click and shows the send triangle.
		/// </summary>
		SendAquarium,
		/// <summary>
		/// Shows the check mark and opens the info window on click.
		/// </summary>
		Quest
	}

	private ItemType m_itemType;

	[SerializeField]
	private GameObject m_sendTriangle;

	[SerializeField]
	private UnityEngine.UI.Image m_fishIcon;

	[SerializeField]
	private RectTransform m_rectPanel;

	[SerializeField]
	private CanvasGroup m_canvasGroupPanel;

	[SerializeField]
	private List<UnityEngine.UI.Image> m_imgStars = new List<UnityEngine.UI.Image>();

	[SerializeField]
	private Color m_deactiveFishColor;

	[SerializeField]
	private UnityEngine.UI.Image m_imgCheckMark;

	[SerializeField]
	private Color m_activeMarkColor;

	[SerializeField]
	private Color m_deactiveMarkColor;

	/// <summary>
	/// Serialized with a default of true, so a prefab can turn clicks off; the group sets it for
	/// Quest items.
	/// </summary>
	[SerializeField]
	private bool m_canClick = true;

	public bool canClick { get { return m_canClick; }  set { m_canClick = value; } }

	private bool m_forceActiveIcon;

	private int m_tableId;
	private eQuestSlot m_eQuestSlot;

	private UserCarry.CarryItem m_carryItem;

	/////////////////////////////////////////////////<Public Function>

	/// <summary>
	/// 초기화.
	/// </summary>
	/// <param name="createData"> 생성 정보. </param>
	public override void initialize(UILayoutGroupItemCreateData createData)
	{
		base.initialize(createData);
		Console.assert(m_fishIcon != null);
		Console.assert(m_rectPanel != null);
		Console.assert(m_imgCheckMark != null);
		Console.assert(m_canvasGroupPanel != null);
		Console.assert(m_sendTriangle != null);
		UIFishLayoutGroupItemCreateData castCreateData = createData as UIFishLayoutGroupItemCreateData;
		refreshByData(castCreateData);
	}

	/// <summary>
	/// 클릭 이벤트 호출.
	/// </summary>
	public override void onClick()
	{
		base.onClick();

		// base.onClick still runs when clicks are disabled, so only the type-specific actions are
		// blocked.
		if (!m_canClick)
		{
			return;
		}

		if (m_itemType == ItemType.None || m_itemType == ItemType.Quest)
		{
			UIFishInfoWindowCreateData createData = new UIFishInfoWindowCreateData();
			createData.tableId = m_tableId;
			MonoSingleton<GameUIManager>.instance.openFishInfoWindow(createData);
		}
		else if (m_itemType == ItemType.Fishnet)
		{
			UISendAquariumWindowCreateData createData = new UISendAquariumWindowCreateData();
			createData.tableId = m_tableId;
			// The window can call back into this item's sendAquarium, which applies the same
			// capacity and interactable checks.
			createData.sendAquariumCallback = sendAquarium;
			MonoSingleton<GameUIManager>.instance.openSendAquariumWindow(createData);
		}
		else if (m_itemType == ItemType.SendAquarium)
		{
			sendAquarium();
		}

	}

	/// <summary>
	/// 아쿠아리움에 물고기 보내기.
	/// </summary>
	private void sendAquarium()
	{
		UnityEngine.UI.Button button = GetComponent<UnityEngine.UI.Button>();
		// The button's interactable flag guards against sending twice: it is cleared before any
		// state change, so a second call is ignored. Without a Button component, nothing happens.
		if (button != null && button.interactable == true)
		{
			// Capacity is checked before anything changes; when the aquarium is full, only a toast
			// is shown and the item stays.
			if (NonMonoSingleton<User>.instance.userAquarium.canAddFish(1, 1))
			{
				button.interactable = false;
				NonMonoSingleton<User>.instance.userAquarium.addFish(1, m_tableId);
				NonMonoSingleton<User>.instance.userCarry.removeFish(m_carryItem);

				// The panel fades out and moves up 40 units over 0.25 seconds. SetUpdate(true)
				// runs the move on unscaled time. On completion the parent's removeItem disposes
				// the item, which destroys its GameObject.
				TweenHelper.fadeCanvasGroup(m_rectPanel.gameObject, 1f, 0f, 0.25f, true, Ease.Linear, null, null, 0f);
				DOTweenModuleUI.DOAnchorPosY(m_rectPanel, m_rectPanel.anchoredPosition.y + 40f, 0.25f).SetUpdate(true).SetEase(Ease.Linear).OnComplete(delegate ()
				{
					m_parent.removeItem(this);
				});

				// The message is posted so other views of the carried fish can refresh after the
				// removal.
				MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCarry());
			}
			else
			{
				MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.AquariumFull), null, 1f);
			}
		}
	}


	/// <summary>
	/// 전체 갱신.
	/// </summary>
	public override void refresh()
	{
		base.refresh();

		if (0 < m_tableId)
		{
			FishRow row = NonMonoSingleton<GameTableManager>.instance.getRow<FishRow>(eTable.Fish, m_tableId);
			m_fishIcon.sprite = MonoSingleton<ResourceManager>.instance.getSprite(row.spriteName);

			// Stars are lit up to the size type's integer value: a value of 3 with 5 star images
			// activates the first 3 and hides the other 2.
			for (int i = 0; i < m_imgStars.Count; ++i)
			{
				if (i < (int)row.eSizeType)
				{
					m_imgStars[i].gameObject.SetActive(true);
				}
				else
				{
					m_imgStars[i].gameObject.SetActive(false);
				}
			}

			// If not forced, a catalogued fish gets a white icon and any other fish a black
			// silhouette.
			if (m_forceActiveIcon == false)
			{
				if (NonMonoSingleton<User>.instance.userCatalog.containFish(m_tableId))
				{
					m_fishIcon.color = Color.white;
				}
				else
				{
					m_fishIcon.color = Color.black;
				}
			}
			else
			{
				m_fishIcon.color = Color.white;
			}
		}
	}

	/// <summary>
	/// 아이템 타입별 갱신.
	/// </summary>
	/// <param name="type"> 종류. </param>
	public void refreshByItemType(UIFishLayoutGroupItem.ItemType type)
	{
		m_itemType = type;

		// SendAquarium leaves the panel alpha unchanged and only swaps the check mark for the send
		// triangle.
		if (m_itemType == ItemType.SendAquarium)
		{
			// 체크 마크 숨김 여부
			m_imgCheckMark.gameObject.SetActive(false);

			m_sendTriangle.gameObject.SetActive(true);
		}
		else if (m_itemType == ItemType.Quest)
		{
			// 체크 마크 숨김 여부
			m_imgCheckMark.gameObject.SetActive(true);

			m_sendTriangle.gameObject.SetActive(false);

			// Both branches set alpha to 1, so quest progress shows only through the check mark
			// colour.
			if (NonMonoSingleton<User>.instance.userQuest.containFishId(m_eQuestSlot, m_tableId))
			{
				m_canvasGroupPanel.alpha = 1f;

				// 체크 마크 색상.
				m_imgCheckMark.color = m_activeMarkColor;
			}
			else
			{
				m_canvasGroupPanel.alpha = 1f;

				// 체크 마크 색상.
				m_imgCheckMark.color = m_deactiveMarkColor;
			}
		}
		else
		{
			// 체크 마크 숨김 여부
			m_imgCheckMark.gameObject.SetActive(false);

			m_sendTriangle.gameObject.SetActive(false);

			// None and Fishnet items get half alpha for uncatalogued fish unless forceActiveIcon
			// is set.
			if (m_forceActiveIcon == false)
			{
				if (NonMonoSingleton<User>.instance.userCatalog.containFish(m_tableId))
				{
					m_canvasGroupPanel.alpha = 1f;
				}
				else
				{
					m_canvasGroupPanel.alpha = 0.5f;
				}
			}
			else
			{
				m_canvasGroupPanel.alpha = 1f;
			}
		}

	}

	/// <summary>
	/// 데이터별 갱신.
	/// </summary>
	/// <param name="createData"> 생성 정보. </param>
	public void refreshByData(UIFishLayoutGroupItemCreateData createData)
	{
		// The fields must be set before refreshByItemType and refresh, because both read
		// m_tableId, m_eQuestSlot and m_forceActiveIcon.
		m_tableId = createData.tableId;
		m_eQuestSlot = createData._eQuestSlot;
		m_carryItem = createData.carryItem;
		m_forceActiveIcon = createData.forceActiveIcon;
		refreshByItemType(createData.itemType);
		refresh();
	}
}
