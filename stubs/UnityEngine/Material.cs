// Stand-in for UnityEngine.Material (Unity engine): keeps the colors and floats set on it.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps only named colors and floats; Unity's Material has no parameterless constructor.
	/// </summary>
	public class Material : Object
	{
		readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			foreach (var kv in source.m_colors) m_colors[kv.Key] = kv.Value;
			foreach (var kv in source.m_floats) m_floats[kv.Key] = kv.Value;
		}

		internal override Object cloneAsset() => new Material(this);

		public void SetColor(string name, Color value) => m_colors[name] = value;
		public void SetFloat(string name, float value) => m_floats[name] = value;
	}
}
