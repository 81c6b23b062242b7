/*
 * Caches fonts loaded from Resources by path, so each path is loaded once; a failed load returns
 * null and isn't cached, so later calls try again.
 */
using System.Collections.Generic;
using UnityEngine;
using NLib;

public class FontManager : NonMonoSingleton<FontManager>
{
	private Dictionary<string, Font> m_fonts = new Dictionary<string, Font>();

	public Font getFont(string path)
	{
		Font font;
		if (m_fonts.TryGetValue(path, out font))
		{
			return font;
		}
		Font newFont = Resources.Load<Font>(path);
		if (newFont != null)
		{
			m_fonts.Add(path, newFont);
			return newFont;
		}
		return null;
	}
}
