// Stand-in for UnityEngine.Input (Unity engine): mouse and keys, fed by the host; edges last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static readonly HashSet<KeyCode> s_pendingKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_keysUp = new HashSet<KeyCode>();
		internal static bool s_mouseHeld, s_pendingDown;
		static bool s_downThisFrame;

		public static Vector3 mousePosition { get; internal set; }
		public static bool multiTouchEnabled { get; set; } = true;

		public static bool GetKeyUp(KeyCode key) => s_keysUp.Contains(key);
		public static bool GetMouseButton(int button) => button == 0 && (s_mouseHeld || s_downThisFrame);
		public static bool GetMouseButtonDown(int button) => button == 0 && s_downThisFrame;

		// At the start of a frame: what the host queued becomes this frame's edges.
		internal static void beginFrame()
		{
			s_keysUp.Clear();
			s_keysUp.UnionWith(s_pendingKeys);
			s_pendingKeys.Clear();
			s_downThisFrame = s_pendingDown;
			s_pendingDown = false;
		}

		internal static void reset()
		{
			s_pendingKeys.Clear(); s_keysUp.Clear();
			s_mouseHeld = s_pendingDown = s_downThisFrame = false;
			mousePosition = Vector3.zero;
			multiTouchEnabled = true;
		}
	}
}
