/*
 * Carry status panel showing carried count against capacity as text and gauge, plus shortcuts that
 * open the shop on its Special tab or the carry window.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIPlayInfo : UIPanel
{
	[SerializeField] Image m_carryGauge = null;
	[SerializeField] Text m_carryText = null;

	public override void initialize()
	{
		base.initialize();

		Console.assert(m_carryGauge != null);
		Console.assert(m_carryText != null);

		refresh();
	}

	public override void refresh()
	{
		base.refresh();

		refreshCarry();
	}

	public void refreshCarry()
	{
		m_carryText.setText($"{User.instance.userCarry.count}/{User.instance.userStatus.maxCarry}");
		// Float cast keeps the ratio fractional, e.g. 3 carried of 10 gives "3/10" and a fill of
		// 0.3.
		m_carryGauge.fillAmount = (float)User.instance.userCarry.count / User.instance.userStatus.maxCarry;
	}

	public void onOpenShopWindow()
	{
		UIShopWindowCreateData createData = new UIShopWindowCreateData();
		createData.tabId = (int)eShopTab.Special;

		MonoSingleton<GameUIManager>.instance.openShopWindow(createData);
	}

	public void onOpenCarryWindow()
	{
		MonoSingleton<GameUIManager>.instance.openCarryWindow(new UIGameWindowCreateData());
	}
}
