/*
 * Toast window that shows a gold amount, formatted by longComma, after the base toast setup has
 * run.
 */
using DG.Tweening;
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIGoldToastWindowCreateData : UIToastWindowCreateData
{
	public long gold;
}

public class UIGoldToastWindow : UIToastWindow
{
	[SerializeField]
	Text m_textGold;

	void Awake()
	{
		NLib.Console.assert(m_textGold != null);
	}

	public override void initialize(NLib.UIWindowCreateData createData)
	{
		base.initialize(createData);
		var data = createData as UIGoldToastWindowCreateData;
		m_textGold.setText(data.gold.longComma());
	}
}
