/*
 * Extends the message window with an icon: initialize runs the base setup, then loads the sprite
 * named in the create data into the icon image.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIImageMessageWindowCreateData : UIMessageWindowCreateData
{
	public string						spriteName												;
}

public class UIImageMessageWindow : UIMessageWindow
{
	[SerializeField]
	Image			m_imgIcon;

	public override void initialize( UIWindowCreateData createData )
	{
		base.initialize( createData );

		// createData must be a UIImageMessageWindowCreateData, or the cast yields null and reading
		// spriteName below throws.
		UIImageMessageWindowCreateData createData_ = createData as UIImageMessageWindowCreateData;

		m_imgIcon.sprite = ResourceManager.instance.getSprite( createData_.spriteName );
	}
}
