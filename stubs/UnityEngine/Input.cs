// Stand-in for UnityEngine.Input (Unity engine): mouse and keys, fed by the host; edges last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static readonly HashSet<KeyCode> s_pendingKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_keysUp = new HashSet<KeyCode>();
		internal static bool s_mouseHeld, s_pendingDown, s_pendingUp;
		static bool s_downThisFrame, s_upThisFrame;

		public static Vector3 mousePosition { get; internal set; }
		public static bool multiTouchEnabled { get; set; } = true;
		public static int touchCount => 0;
		public static bool anyKeyDown => s_keysUp.Count > 0 || s_downThisFrame;

		public static bool GetKeyUp(KeyCode key) => s_keysUp.Contains(key);
		public static bool GetKeyDown(KeyCode key) => s_keysUp.Contains(key);
		public static bool GetKey(KeyCode key) => s_keysUp.Contains(key);
		public static bool GetMouseButton(int button) => button == 0 && (s_mouseHeld || s_downThisFrame);
		public static bool GetMouseButtonDown(int button) => button == 0 && s_downThisFrame;
		public static bool GetMouseButtonUp(int button) => button == 0 && s_upThisFrame;

		// At the start of a frame: what the host queued becomes this frame's edges.
		internal static void beginFrame()
		{
			s_keysUp.Clear();
			s_keysUp.UnionWith(s_pendingKeys);
			s_pendingKeys.Clear();
			s_downThisFrame = s_pendingDown;
			s_upThisFrame = s_pendingUp;
			s_pendingDown = s_pendingUp = false;
		}

		internal static void reset()
		{
			s_pendingKeys.Clear(); s_keysUp.Clear();
			s_mouseHeld = s_pendingDown = s_pendingUp = s_downThisFrame = s_upThisFrame = false;
			mousePosition = Vector3.zero;
			multiTouchEnabled = true;
		}
	}
}
