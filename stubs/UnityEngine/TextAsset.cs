// Stand-in for UnityEngine.TextAsset (Unity engine): a file's text.
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Stores UTF-8 bytes, decoded on each text read.
	/// </summary>
	public class TextAsset : Object
	{
		readonly byte[] m_bytes;

		public TextAsset() : this("") { }
		public TextAsset(string text) { m_bytes = Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(byte[] bytes) { m_bytes = bytes; }

		public string text => Encoding.UTF8.GetString(m_bytes);
		public override string ToString() => text;
	}
}
