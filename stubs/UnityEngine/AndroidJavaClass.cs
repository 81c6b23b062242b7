// Stand-in for UnityEngine.AndroidJavaClass (Unity engine): off-device there is no Java VM, so it throws.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { throw new AndroidJavaException("No Java VM: " + className); }
	}
}
