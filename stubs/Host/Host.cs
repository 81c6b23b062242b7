// The engine host (no Unity counterpart): makes a fresh world, loads scenes, runs frames and plays the player's hand
// (click, press, release, key, mouse); it can also tell what is on screen and what was logged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Everything Debug printed (errors too), one entry a call.</summary>
		public static readonly List<string> log = new List<string>();
		/// <summary>What Debug.LogError / LogException printed, including exceptions caught from the game's code.</summary>
		public static readonly List<string> errors = new List<string>();
		/// <summary>Per-frame hooks (tweens, animations, SDK callbacks): run once a frame after LateUpdate.</summary>
		public static readonly List<Action> onFrame = new List<Action>();
		/// <summary>When false, log lines are kept but not printed.</summary>
		public static bool echo = true;

		public static string sceneName => World.s_sceneName;
		public static float frameTime => Time.c_frame;

		internal static string defaultDataPath() => Path.Combine(Path.GetTempPath(), "FishingGame-" + Environment.UserName);

		/// <summary>A fresh world: no objects, clocks at 0, timeScale 1, PlayerPrefs kept under that folder.</summary>
		public static void reset(string persistentDataPath)
		{
			World.reset();
			SdkHost.reset();
			Social.Active = null;
			Time.reset();
			Input.reset();
			PlayerPrefs.reset();
			Resources.reset();
			ViewLoader.reset();
			log.Clear();
			errors.Clear();
			Application.s_persistentDataPath = persistentDataPath;
			Directory.CreateDirectory(persistentDataPath);
		}

		public static void loadScene(string name) => SceneManagement.SceneManager.LoadScene(name);

		/// <summary>One frame of 1/30 s unscaled time.</summary>
		public static void step() => World.frame();

		/// <summary>Frames for that many unscaled seconds.</summary>
		public static void wait(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / Time.c_frame - 1e-4);
			for (int i = 0; i < frames; ++i) step();
		}

		internal static void runFrameHooks()
		{
			foreach (Action a in onFrame.ToArray())
			{
				try { a(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}

		internal static void write(string prefix, object message)
		{
			string line = prefix + (message is Exception e ? e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace : message?.ToString() ?? "Null");
			log.Add(line);
			if (prefix == "Error: " || prefix == "Exception: ") errors.Add(line);
			if (echo) System.Console.WriteLine(line);
		}

		/// <summary>An active object whose full path ("Root/Child/Grandchild") ends with `path`.</summary>
		public static GameObject find(string path)
		{
			path = path.Trim('/');
			foreach (GameObject go in World.allObjects())
			{
				if (!go.activeInHierarchy) continue;
				string p = World.pathOf(go);
				if (p == path || p.EndsWith("/" + path)) return go;
			}
			return null;
		}

		static GameObject need(string path)
		{
			GameObject go = find(path);
			if (go == null) Debug.LogError("Host: no active object " + path);
			return go;
		}

		// The nearest object, from `go` up, with a handler of that kind (as the EventSystem sends pointer events).
		static List<T> handlers<T>(GameObject go) where T : class
		{
			List<T> r = new List<T>();
			for (Transform t = go.transform; t != null && r.Count == 0; t = t.parent)
				foreach (Component c in t.gameObject.m_components.ToArray())
					if (c is T h && c is Behaviour b && b.isActiveAndEnabled) r.Add(h);
			return r;
		}

		static bool interactable(GameObject go)
		{
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				CanvasGroup g = t.gameObject.GetComponent<CanvasGroup>();
				if (g != null && g.enabled && !g.interactable) return false;
				if (g != null && g.ignoreParentGroups) break;
			}
			Selectable s = go.GetComponent<Selectable>();
			return s == null || s.interactable;
		}

		/// <summary>Clicks the object: its Button's onClick (if active and interactable) and any IPointerClickHandler. False if nothing took it.</summary>
		public static bool click(string path)
		{
			GameObject go = need(path);
			if (go == null) return false;
			pointAt(go);
			if (!interactable(go)) { Debug.LogWarning("Host: " + path + " is not interactable"); return false; }
			List<IPointerClickHandler> hs = handlers<IPointerClickHandler>(go);
			if (hs.Count == 0) { Debug.LogWarning("Host: nothing to click on " + path); return false; }
			PointerEventData data = new PointerEventData(EventSystem.current);
			foreach (IPointerClickHandler h in hs) pointer(() => h.OnPointerClick(data));
			return true;
		}

		/// <summary>Pointer down on the object: its wired press handlers and IPointerDownHandlers.</summary>
		public static bool press(string path)
		{
			GameObject go = need(path);
			if (go == null) return false;
			pointAt(go);
			List<IPointerDownHandler> hs = handlers<IPointerDownHandler>(go);
			PointerEventData data = new PointerEventData(EventSystem.current);
			foreach (IPointerDownHandler h in hs) pointer(() => h.OnPointerDown(data));
			return hs.Count > 0;
		}

		/// <summary>Pointer up on the object: its wired release handlers and IPointerUpHandlers.</summary>
		public static bool release(string path)
		{
			GameObject go = need(path);
			if (go == null) return false;
			pointAt(go);
			List<IPointerUpHandler> hs = handlers<IPointerUpHandler>(go);
			PointerEventData data = new PointerEventData(EventSystem.current);
			foreach (IPointerUpHandler h in hs) pointer(() => h.OnPointerUp(data));
			return hs.Count > 0;
		}

		/// <summary>The pointer goes where the object is: a UI object's canvas position (the canvas centred on the screen), or a world object's point through the main camera.</summary>
		static void pointAt(GameObject go)
		{
			Vector3 p = go.transform.position;
			if (go.transform is RectTransform) Input.mousePosition = new Vector3(p.x + Screen.width * 0.5f, p.y + Screen.height * 0.5f, 0f);
			else if (Camera.main != null) Input.mousePosition = Camera.main.WorldToScreenPoint(p);
		}

		static void pointer(Action a)
		{
			try { a(); }
			catch (Exception e) { Debug.LogException(e); }
		}

		/// <summary>A key tap: Input.GetKeyUp(k) is true during the next frame, which runs now.</summary>
		public static void key(KeyCode k)
		{
			Input.s_pendingKeys.Add(k);
			step();
		}

		/// <summary>Moves the mouse and sets button 0; a press is seen as an edge on the next frame.</summary>
		public static void mouse(Vector3 screenPos, bool down)
		{
			Input.mousePosition = screenPos;
			if (down && !Input.s_mouseHeld) Input.s_pendingDown = true;
			Input.s_mouseHeld = down;
		}

		/// <summary>What is on screen: the scene, active root objects, windows and tutorials, the text of every active Text, the clickable buttons.</summary>
		public static string screen()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("scene: ").Append(sceneName).Append('\n');
			List<GameObject> all = World.allObjects();
			foreach (GameObject go in all)
			{
				if (!go.activeInHierarchy) continue;
				if (go.transform.parent == null) sb.Append("root: ").Append(go.name).Append('\n');
				foreach (Component c in go.m_components)
					if (c is MonoBehaviour mb && mb.enabled && (c.GetType().Name.EndsWith("Window") || c.GetType().Name.EndsWith("Tutorial")))
						sb.Append(c.GetType().Name.EndsWith("Window") ? "window: " : "tutorial: ").Append(c.GetType().Name).Append(" at ").Append(World.pathOf(go)).Append('\n');
			}
			foreach (GameObject go in all)
			{
				if (!go.activeInHierarchy) continue;
				Text t = go.GetComponent<Text>();
				if (t != null && t.enabled && !string.IsNullOrEmpty(t.text)) sb.Append("text: ").Append(t.text.Replace("\n", " ")).Append('\n');
			}
			foreach (GameObject go in all)
			{
				if (!go.activeInHierarchy) continue;
				Button b = go.GetComponent<Button>();
				if (b != null && b.enabled && interactable(go)) sb.Append("button: ").Append(World.pathOf(go)).Append('\n');
			}
			return sb.ToString();
		}
	}
}
