// Stand-in for Unity namespaces the game imports but takes no type from: one placeholder type each (Unity engine).
namespace UnityEngine.U2D { public sealed class SpriteAtlas : UnityEngine.Object { } }
namespace UnityEngine.iOS { public enum DeviceGeneration { } }
namespace UnityEngine.Profiling { public static class Profiler { } }
namespace UnityEngine.Serialization { public class FormerlySerializedAsAttribute : System.Attribute { } }
namespace UnityEngine.Networking { public static class UnityWebRequest { } }
