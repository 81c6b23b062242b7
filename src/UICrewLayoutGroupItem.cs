/*
 * Displays one crew entry in one of three states, chosen from the user's crew data: not acquired,
 * acquired but not equipped, or equipped. initialize asserts the serialized references and passes
 * the create data to refreshData. refreshData stores the table id and calls refresh, which reads
 * the crew row to fill in the icon, name, price and gold bonus. onBuy and onEquip change user
 * state without calling refresh, so the shown state changes only when refresh runs again.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 코스튬 정보 아이템.
/// </summary>
public class UICrewLayoutGroupItem : UILayoutGroupItem
{
	[SerializeField]
	private Button m_btnEquip;

	[SerializeField]
	private Button m_btnBuy;

	[SerializeField]
	private Image m_imgCrewIcon;

	[SerializeField]
	private Text m_textName;

	[SerializeField]
	private Text m_textRate;

	[SerializeField]
	private Text m_textPrice;

	[SerializeField]
	private GameObject m_equippedPanel;

	[SerializeField]
	private GameObject m_defaultBg;

	[SerializeField]
	private GameObject m_objLockImage;

	[SerializeField]
	private Color m_colorIconLock;

	[Space]
	[SerializeField]
	private Image m_imgRateBg;

	[SerializeField]
	private Color m_colorEquippedRateBg;

	[SerializeField]
	private Color m_colorUnequippedRateBg;

	/// <summary>
	/// Set only by refreshData, and refresh treats only positive ids as valid rows.
	/// </summary>
	private int m_tableId;

	/////////////////////////////////////////////////<Public Functions>

	public int tableId { get { return m_tableId; } }

	/// <summary>
	/// 초기화.
	/// </summary>
	/// <param name="createData"> 생성 정보. </param>
	public override void initialize(UILayoutGroupItemCreateData createData)
	{
		base.initialize(createData);


		Console.assert(m_imgCrewIcon != null);
		Console.assert(m_textName != null);
		Console.assert(m_textRate != null);
		Console.assert(m_btnEquip != null);
		Console.assert(m_btnBuy != null);
		Console.assert(m_textPrice != null);
		Console.assert(m_equippedPanel != null);
		Console.assert(m_defaultBg != null);
		Console.assert(m_objLockImage != null);
		Console.assert(true);
		Console.assert(m_imgRateBg != null);

		refreshData(createData);
	}

	/// <summary>
	/// 데이터 갱신.
	/// </summary>
	/// <param name="createData"> 생성 정보. </param>
	public void refreshData(UILayoutGroupItemCreateData createData)
	{
		// createData must be a UICrewLayoutGroupItemCreateData; any other type makes the cast
		// null, and reading tableId then throws.
		UICrewLayoutGroupItemCreateData castCreateData = createData as UICrewLayoutGroupItemCreateData;
		m_tableId = castCreateData.tableId;

		refresh();
	}

	public override void refresh()
	{
		base.refresh();

		// A zero or negative id skips every widget update and only logs an error, so the item
		// keeps whatever it showed before.
		if (0 < m_tableId)
		{
			string spriteName = NonMonoSingleton<GameTableManager>.instance.getRow<CrewRow>(eTable.Crew, m_tableId).spriteName;
			Sprite sprite = MonoSingleton<ResourceManager>.instance.getSprite(spriteName);
			m_imgCrewIcon.sprite = sprite;
			m_imgCrewIcon.SetNativeSize();

			CrewRow row = NonMonoSingleton<GameTableManager>.instance.getRow<CrewRow>(eTable.Crew, m_tableId);
			m_textName.setText(StringHelper.get(row.nameId));
			m_textPrice.setText(row.price.intComma());

			// The rate is multiplied by 100 before formatting, so 0.15 is passed as 15. A zero or
			// negative rate clears the text and hides the badge background.
			if (0 < row.goldBonusRate)
			{
				m_textRate.setText(StringHelper.get(eString.GoldRate, row.goldBonusRate * 100f));
				m_imgRateBg.gameObject.SetActive(true);
			}
			else
			{
				m_textRate.setText(string.Empty);
				m_imgRateBg.gameObject.SetActive(false);
			}


			// An acquired crew member always gets a white icon with the lock and buy button
			// hidden. Only the equip button, the panel and the badge colour depend on whether it
			// is the equipped one.
			if (NonMonoSingleton<User>.instance.userCrew.isAcquired(m_tableId))
			{
				m_imgCrewIcon.color = Color.white;
				m_objLockImage.gameObject.SetActive(false);
				m_btnBuy.gameObject.SetActive(false);

				if (m_tableId == NonMonoSingleton<User>.instance.userCrew.equipId)
				{
					m_defaultBg.SetActive(false);
					m_equippedPanel.SetActive(true);
					m_btnEquip.gameObject.SetActive(false);
					m_imgRateBg.color = m_colorEquippedRateBg;
				}
				else
				{
					m_defaultBg.SetActive(true);
					m_equippedPanel.SetActive(false);
					m_btnEquip.gameObject.SetActive(true);
					m_imgRateBg.color = m_colorUnequippedRateBg;
				}
			}
			else
			{
				// For a crew member that is not acquired, the buy button is the only action shown.
				// The icon is tinted with the lock colour, and the badge uses the unequipped
				// colour.
				m_defaultBg.SetActive(true);
				m_equippedPanel.SetActive(false);
				m_btnBuy.gameObject.SetActive(true);
				m_btnEquip.gameObject.SetActive(false);
				m_imgCrewIcon.color = m_colorIconLock;
				m_objLockImage.gameObject.SetActive(true);
				m_imgRateBg.color = m_colorUnequippedRateBg;
			}
		}
		else
		{
			Console.error("Unmatched table Id : " + m_tableId);
		}
	}

	/// <summary>
	/// 장착 버튼 이벤트.
	/// </summary>
	public void onEquip()
    {
		// 장착
		NonMonoSingleton<User>.instance.userCrew.equip(m_tableId);
	}

	/// <summary>
	/// 구입 버튼 이벤트.
	/// </summary>
	public void onBuy()
    {
        CrewRow row = NonMonoSingleton<GameTableManager>.instance.getRow<CrewRow>(eTable.Crew, m_tableId);
        // Gold is deducted only after the check passes, and acquisition follows. Otherwise the
        // shortfall is passed on, for example a price of 500 with 320 gold opens the window with
        // 180.
        if (NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold(row.price))
        {
            // 골드 소비
            NonMonoSingleton<User>.instance.userCurrency.decreaseGold(row.price);

            // 코스튬 획득
            NonMonoSingleton<User>.instance.userCrew.acquire(m_tableId);

            // 토스트 호출
            MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Costume)), null, 1f);
        }
        else
        {
            // NOT ENOUGH GOLD 창 호출
            MonoSingleton<GameUIManager>.instance.openNotEnoughGoldWindow(System.Math.Abs(row.price - NonMonoSingleton<User>.instance.userCurrency.gold));
        }
    }

	/// <summary>
	/// 클릭 이벤트 호출.
	/// </summary>
	public override void onClick()
	{
		base.onClick();
	}
}
