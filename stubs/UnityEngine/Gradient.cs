// Stand-in for UnityEngine.Gradient, GradientColorKey and GradientAlphaKey (Unity engine): linear blend, white with no keys.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct GradientColorKey
	{
		public Color color;
		public float time;

		public GradientColorKey(Color col, float time) { color = col; this.time = time; }
	}

	[Serializable]
	public struct GradientAlphaKey
	{
		public float alpha;
		public float time;

		public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
	}

	[Serializable]
	public class Gradient
	{
		/// <summary>
		/// These are the live arrays, so changing an element changes the gradient, while Unity's
		/// colorKeys and alphaKeys hand back copies that must be assigned back.
		/// </summary>
		public GradientColorKey[] colorKeys = new GradientColorKey[0];
		public GradientAlphaKey[] alphaKeys = new GradientAlphaKey[0];

		public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
		{
			this.colorKeys = colorKeys ?? new GradientColorKey[0];
			this.alphaKeys = alphaKeys ?? new GradientAlphaKey[0];
		}

		public Color Evaluate(float time)
		{
			Color c = Color.white;
			int n = colorKeys.Length;
			if (n > 0)
			{
				int i = 0;
				while (i < n && colorKeys[i].time < time) ++i;
				if (i == 0) c = colorKeys[0].color;
				else if (i == n) c = colorKeys[n - 1].color;
				else
				{
					GradientColorKey a = colorKeys[i - 1], b = colorKeys[i];
					c = Color.Lerp(a.color, b.color, b.time > a.time ? (time - a.time) / (b.time - a.time) : 1f);
				}
			}
			int m = alphaKeys.Length;
			if (m > 0)
			{
				int i = 0;
				while (i < m && alphaKeys[i].time < time) ++i;
				if (i == 0) c.a = alphaKeys[0].alpha;
				else if (i == m) c.a = alphaKeys[m - 1].alpha;
				else
				{
					GradientAlphaKey a = alphaKeys[i - 1], b = alphaKeys[i];
					c.a = Mathf.Lerp(a.alpha, b.alpha, b.time > a.time ? (time - a.time) / (b.time - a.time) : 1f);
				}
			}
			return c;
		}
	}
}
