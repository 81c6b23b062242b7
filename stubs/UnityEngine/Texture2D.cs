// Stand-in for UnityEngine.Texture2D (Unity engine): keeps the image bytes it was loaded from; size read from a PNG header.
using System;

namespace UnityEngine
{
	public class Texture2D : Texture
	{
		byte[] m_bytes = new byte[0];

		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length == 0) return false;
			m_bytes = (byte[])data.Clone();
			if (data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			}
			return true;
		}
		public byte[] EncodeToPNG() => (byte[])m_bytes.Clone();
	}
}
