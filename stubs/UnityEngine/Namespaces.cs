// Stand-in for Unity namespaces the game imports but takes no type from: one placeholder type each (Unity engine).
namespace UnityEngine.U2D { public sealed class SpriteAtlas : UnityEngine.Object { } }
namespace UnityEngine.iOS { public enum DeviceGeneration { Unknown = 0 } }
namespace UnityEngine.Profiling { public static class Profiler { public static void BeginSample(string name) { } public static void EndSample() { } } }
namespace UnityEngine.Serialization
{
	[System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
	public class FormerlySerializedAsAttribute : System.Attribute
	{
		public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; }
		public string oldName { get; }
	}
}
namespace UnityEngine.Networking { public static class UnityWebRequestPlaceholder { } }
