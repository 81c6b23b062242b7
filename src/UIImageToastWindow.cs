/*
 * Toast window whose icon sprite is looked up by name through ResourceManager after the base toast
 * setup.
 */
using DG.Tweening;
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIImageToastWindowCreateData : UIToastWindowCreateData
{
	public string spriteName;
}

public class UIImageToastWindow : UIToastWindow
{
	[SerializeField]
	Image m_imgIcon;

	public override void initialize(NLib.UIWindowCreateData createData)
	{
		base.initialize(createData);
		var data = createData as UIImageToastWindowCreateData;
		// createData must be a UIImageToastWindowCreateData, and the sprite name is passed through
		// unchanged.
		m_imgIcon.sprite = MonoSingleton<ResourceManager>.instance.getSprite(data.spriteName);
	}
}
