// Stand-in for UnityEngine.AudioClip (Unity engine): a silent placeholder of a fixed length (1 s unless set).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; set; } = 1f;
		public int frequency => 44100;
		public int samples => (int)(length * frequency);
	}
}
