// Engine stand-in internals (no Unity counterpart): the object registry, life-cycle messages by reflection, destroy,
// activation, the frame loop and scene loading, driven by UnityEngine.Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		static readonly List<GameObject> s_roots = new List<GameObject>();
		static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		static readonly List<Collider> s_colliders = new List<Collider>();
		static readonly List<Animator> s_animators = new List<Animator>();
		internal static readonly List<CullingGroup> s_cullingGroups = new List<CullingGroup>();
		internal static readonly HashSet<AudioSource> s_playing = new HashSet<AudioSource>();
		static readonly List<Object> s_toDestroy = new List<Object>();
		static Dictionary<long, KeyValuePair<Collider, Collider>> s_touching = new Dictionary<long, KeyValuePair<Collider, Collider>>();
		static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
		internal static int s_suspend;     // > 0 while a view or clone is being built: no life-cycle messages yet
		internal static bool s_inFrame;
		internal static string s_pendingScene;
		internal static string s_sceneName = "";

		internal static void reset()
		{
			foreach (GameObject go in s_roots.ToArray()) markDestroyed(go);
			s_roots.Clear(); s_behaviours.Clear(); s_colliders.Clear(); s_animators.Clear(); s_cullingGroups.Clear();
			s_playing.Clear(); s_toDestroy.Clear(); s_touching.Clear();
			Coroutine.clear();
			s_suspend = 0; s_inFrame = false; s_pendingScene = null; s_sceneName = "";
		}

		// ---- registry ----
		internal static void addRoot(GameObject go) { if (!go.m_template && !s_roots.Contains(go)) s_roots.Add(go); }
		internal static void removeRoot(GameObject go) => s_roots.Remove(go);
		internal static List<Collider> colliders() => new List<Collider>(s_colliders);

		internal static List<GameObject> allObjects()
		{
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject go in s_roots.ToArray()) subtree(go.m_transform, r);
			return r;
		}
		internal static void subtree(Transform t, List<GameObject> r)
		{
			r.Add(t.m_gameObject);
			foreach (Transform c in t.m_children.ToArray()) subtree(c, r);
		}
		internal static List<Object> findObjects(Type type, bool includeInactive)
		{
			List<Object> r = new List<Object>();
			foreach (GameObject go in allObjects())
			{
				if (!includeInactive && !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) r.Add(go);
				foreach (Component c in go.m_components) if (type.IsInstanceOfType(c) && !c.m_destroyed) r.Add(c);
			}
			return r;
		}
		internal static string pathOf(GameObject go)
		{
			string p = go.name;
			for (Transform t = go.m_transform.m_parent; t != null; t = t.m_parent) p = t.m_gameObject.name + "/" + p;
			return p;
		}

		// ---- components ----
		internal static bool isUiType(Type t)
		{
			if (t == typeof(Canvas) || t == typeof(CanvasGroup) || t == typeof(RectTransform)) return true;
			for (; t != null; t = t.BaseType) if (t.Namespace == "UnityEngine.UI") return true;
			return false;
		}

		internal static Component addComponent(GameObject go, Type type)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				Debug.LogError("AddComponent: cannot add " + type);
				return null;
			}
			if (isUiType(type)) ensureRect(go);
			if (typeof(Transform).IsAssignableFrom(type)) return go.m_transform;
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_gameObject = go;
			go.m_components.Add(c);
			if (c is MonoBehaviour mb) s_behaviours.Add(mb);
			if (c is Collider col) s_colliders.Add(col);
			if (c is Animator an) s_animators.Add(an);
			if (s_suspend == 0 && c is MonoBehaviour b && go.activeInHierarchy) awaken(b);
			return c;
		}

		// UI objects get a RectTransform in place of their Transform.
		internal static void ensureRect(GameObject go)
		{
			Transform old = go.m_transform;
			if (old is RectTransform) return;
			RectTransform r = new RectTransform();
			r.m_gameObject = go;
			r.m_parent = old.m_parent;
			r.m_localPosition = old.m_localPosition; r.m_localRotation = old.m_localRotation; r.m_localScale = old.m_localScale;
			foreach (Transform c in old.m_children) { c.m_parent = r; r.m_children.Add(c); }
			if (old.m_parent != null) old.m_parent.m_children[old.m_parent.m_children.IndexOf(old)] = r;
			go.m_components[go.m_components.IndexOf(old)] = r;
			go.m_transform = r;
			old.m_destroyed = true;
		}

		// ---- life cycle ----
		static MethodInfo method(Type type, string name, Type arg)
		{
			string key = type.FullName + ":" + name;
			if (s_methods.TryGetValue(key, out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null,
					arg == null ? Type.EmptyTypes : new[] { arg }, null);
			return s_methods[key] = m;
		}

		internal static void send(MonoBehaviour mb, string name) => send(mb, name, null, null);
		internal static void send(MonoBehaviour mb, string name, Type argType, object arg)
		{
			MethodInfo m = method(mb.GetType(), name, argType);
			if (m == null) return;
			try
			{
				object r = m.Invoke(mb, argType == null ? null : new[] { arg });
				// Any message that returns an IEnumerator is started as a coroutine here, Awake
				// included; Unity cannot run Awake as a coroutine.
				if (r is IEnumerator co) mb.StartCoroutine(co);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (Exception e) { Debug.LogException(e); }
		}

		internal static void awaken(MonoBehaviour mb)
		{
			if (!Object.alive(mb) || !mb.m_gameObject.activeInHierarchy) return;
			if (!mb.m_awoken) { mb.m_awoken = true; send(mb, "Awake"); }
			if (Object.alive(mb) && mb.m_enabled && !mb.m_enableCalled && mb.m_gameObject.activeInHierarchy)
			{
				mb.m_enableCalled = true;
				send(mb, "OnEnable");
			}
		}

		static void disable(MonoBehaviour mb)
		{
			if (!mb.m_enableCalled) return;
			mb.m_enableCalled = false;
			send(mb, "OnDisable");
		}

		internal static void enabledChanged(Behaviour b)
		{
			if (s_suspend > 0 || !(b is MonoBehaviour mb) || !b.m_gameObject.activeInHierarchy) return;
			if (b.m_enabled) awaken(mb); else disable(mb);
		}

		// Runs `change` (SetActive, SetParent) and sends the messages for every object whose activeInHierarchy flipped.
		internal static void changeActivation(GameObject go, Action change)
		{
			if (s_suspend > 0) { change(); return; }
			List<GameObject> objs = new List<GameObject>();
			subtree(go.m_transform, objs);
			bool[] before = new bool[objs.Count];
			for (int i = 0; i < objs.Count; ++i) before[i] = objs[i].activeInHierarchy;
			change();
			for (int i = 0; i < objs.Count; ++i)
			{
				GameObject o = objs[i];
				if (o.m_destroyed || before[i] == o.activeInHierarchy) continue;
				if (before[i])
				{
					foreach (Component c in o.m_components.ToArray()) if (c is MonoBehaviour mb) disable(mb);
					Coroutine.stopAll(o);
				}
				else activate(o);
			}
		}

		// Awake/OnEnable for the components of one object that just became active.
		internal static void activate(GameObject o)
		{
			foreach (Component c in o.m_components.ToArray())
			{
				if (!o.activeInHierarchy) return;
				if (c is MonoBehaviour mb) awaken(mb);
				else if (c is Animator an) an.restart();
			}
		}

		// After building a view or a copy: messages for every active object in it, parents first.
		internal static void activateTree(GameObject root)
		{
			List<GameObject> objs = new List<GameObject>();
			subtree(root.m_transform, objs);
			foreach (GameObject o in objs) if (o.activeInHierarchy) activate(o);
		}

		// ---- destroy ----
		internal static void destroy(Object obj)
		{
			if (!Object.alive(obj) || s_toDestroy.Contains(obj)) return;
			s_toDestroy.Add(obj);
		}

		internal static void destroyNow(Object obj)
		{
			if (!Object.alive(obj)) return;
			if (obj is GameObject go)
			{
				List<GameObject> objs = new List<GameObject>();
				subtree(go.m_transform, objs);
				foreach (GameObject o in objs)
				{
					foreach (Component c in o.m_components.ToArray())
						if (c is MonoBehaviour mb)
						{
							if (o.activeInHierarchy) disable(mb);
							if (mb.m_awoken) send(mb, "OnDestroy");
						}
				}
				Coroutine.stopAll(go);
				foreach (GameObject o in objs) Coroutine.stopAll(o);
				Transform p = go.m_transform.m_parent;
				if (p != null) p.m_children.Remove(go.m_transform); else s_roots.Remove(go);
				markDestroyed(go);
			}
			else if (obj is Component c)
			{
				if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'"); return; }
				if (c is MonoBehaviour mb)
				{
					disable(mb);
					if (mb.m_awoken) send(mb, "OnDestroy");
					Coroutine.stopAll(mb);
				}
				c.m_gameObject.m_components.Remove(c);
				unregister(c);
				c.m_destroyed = true;
			}
			else obj.m_destroyed = true;
		}

		static void unregister(Component c)
		{
			if (c is MonoBehaviour mb) s_behaviours.Remove(mb);
			else if (c is Collider col) s_colliders.Remove(col);
			else if (c is Animator an) s_animators.Remove(an);
			else if (c is AudioSource au) s_playing.Remove(au);
		}

		static void markDestroyed(GameObject go)
		{
			go.m_destroyed = true;
			foreach (Component c in go.m_components) { unregister(c); c.m_destroyed = true; }
			foreach (Transform t in go.m_transform.m_children) markDestroyed(t.m_gameObject);
		}

		static void flushDestroys()
		{
			while (s_toDestroy.Count > 0)
			{
				Object o = s_toDestroy[0];
				s_toDestroy.RemoveAt(0);
				destroyNow(o);
			}
		}

		// ---- frame ----
		internal static void frame()
		{
			s_inFrame = true;
			try
			{
				Time.advance();
				Input.beginFrame();
				MonoBehaviour[] mbs = s_behaviours.ToArray();
				foreach (MonoBehaviour mb in mbs)
					if (live(mb) && !mb.m_started && mb.m_awoken) { mb.m_started = true; send(mb, "Start"); }
				foreach (MonoBehaviour mb in mbs) if (live(mb) && mb.m_started) send(mb, "Update");
				Coroutine.stepAll();
				foreach (MonoBehaviour mb in s_behaviours.ToArray()) if (live(mb) && mb.m_started) send(mb, "LateUpdate");
				triggers();
				// Animators advance after LateUpdate in this stub, so LateUpdate sees the previous
				// frame's animated values; Unity updates animation before LateUpdate.
				foreach (Animator an in s_animators.ToArray()) an.tick(Time.deltaTime);
				foreach (CullingGroup cg in s_cullingGroups.ToArray()) cg.tick();
				foreach (AudioSource au in new List<AudioSource>(s_playing)) if (!au.tick(Time.unscaledDeltaTime)) s_playing.Remove(au);
				Host.runFrameHooks();
				flushDestroys();
			}
			finally { s_inFrame = false; }
			if (s_pendingScene != null) { string n = s_pendingScene; s_pendingScene = null; loadScene(n); }
		}

		static bool live(MonoBehaviour mb) => Object.alive(mb) && mb.m_enabled && mb.m_gameObject.activeInHierarchy;

		static void triggers()
		{
			List<Collider> cols = s_colliders.FindAll(c => c.live);
			Dictionary<long, KeyValuePair<Collider, Collider>> now = new Dictionary<long, KeyValuePair<Collider, Collider>>();
			List<KeyValuePair<Collider, Collider>> enters = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < cols.Count; ++i)
				for (int j = i + 1; j < cols.Count; ++j)
				{
					Collider a = cols[i], b = cols[j];
					// Trigger pairs are found by bounds overlap alone, once a frame after
					// LateUpdate; Unity also needs a Rigidbody on one side and runs triggers in
					// its physics step.
					if ((!a.isTrigger && !b.isTrigger) || a.m_gameObject == b.m_gameObject || !a.bounds.Intersects(b.bounds)) continue;
					long key = ((long)Math.Min(a.m_instanceId, b.m_instanceId) << 32) | (uint)Math.Max(a.m_instanceId, b.m_instanceId);
					now[key] = new KeyValuePair<Collider, Collider>(a, b);
					if (!s_touching.ContainsKey(key)) enters.Add(now[key]);
				}
			List<KeyValuePair<Collider, Collider>> exits = new List<KeyValuePair<Collider, Collider>>();
			foreach (var kv in s_touching)
				if (!now.ContainsKey(kv.Key) && kv.Value.Key.live && kv.Value.Value.live) exits.Add(kv.Value);
			s_touching = now;
			// Only enter and exit messages are sent; Unity also sends OnTriggerStay while a pair
			// overlaps, which never happens here.
			foreach (var p in enters) { sendAll(p.Key.m_gameObject, "OnTriggerEnter", p.Value); sendAll(p.Value.m_gameObject, "OnTriggerEnter", p.Key); }
			foreach (var p in exits) { sendAll(p.Key.m_gameObject, "OnTriggerExit", p.Value); sendAll(p.Value.m_gameObject, "OnTriggerExit", p.Key); }
		}

		static void sendAll(GameObject go, string name, Collider other)
		{
			if (!Object.alive(go)) return;
			foreach (Component c in go.m_components.ToArray())
				if (c is MonoBehaviour mb && Object.alive(mb)) send(mb, name, typeof(Collider), other);
		}

		// ---- scenes ----
		internal static void requestScene(string name)
		{
			// Outside a frame the new scene replaces the current one at once; inside a frame it
			// waits for the frame's end, closer to Unity's LoadScene, which completes in the next
			// frame.
			if (s_inFrame) s_pendingScene = name;
			else loadScene(name);
		}

		internal static void loadScene(string name)
		{
			foreach (GameObject go in s_roots.ToArray()) if (!go.m_keep) destroyNow(go);
			s_sceneName = name;
			GameObject root = ViewLoader.build("Scene/" + name + "Scene", false);
			// With no scene view, a scene is built as one new object carrying the MonoBehaviour
			// named name plus "Scene"; Unity has no such fallback.
			if (root != null) { activateTree(root); return; }
			Type type = ViewLoader.findType(name + "Scene");
			if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type))
			{
				Debug.LogError("Scene '" + name + "': no MonoBehaviour named " + name + "Scene");
				return;
			}
			s_suspend++;
			try
			{
				root = new GameObject(name);
				Component c = root.AddComponent(type);
				ViewLoader.fill(c, new List<Type>(), 0);
			}
			finally { s_suspend--; }
			activateTree(root);
		}

		// ---- Instantiate ----
		internal static Object instantiate(Object original, Transform parent, bool worldStays)
		{
			if (!Object.alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.m_gameObject;
			if (srcGo == null) return original.cloneAsset();
			GameObject copy;
			s_suspend++;
			try
			{
				// An object built from a view is rebuilt from that view, so the copy gets the
				// view's values rather than the source's current field values, which Unity's
				// Instantiate copies.
				copy = srcGo.m_viewPath != null ? ViewLoader.build(srcGo.m_viewPath, false) : ObjectCloner.clone(srcGo);
				if (copy == null) return null;
				copy.name = srcGo.name + "(Clone)";
				copy.m_activeSelf = srcGo.m_activeSelf;
				copy.m_transform.m_localScale = srcGo.m_transform.m_localScale;
				copy.m_transform.m_localRotation = srcGo.m_transform.m_localRotation;
				copy.m_transform.m_localPosition = srcGo.m_transform.m_localPosition;
				if (parent != null) copy.m_transform.SetParent(parent, worldStays);
			}
			finally { s_suspend--; }
			activateTree(copy);
			if (original is GameObject) return copy;
			int index = srcGo.m_components.FindAll(c => c.GetType() == original.GetType()).IndexOf((Component)original);
			List<Component> same = copy.m_components.FindAll(c => c.GetType() == original.GetType());
			return index >= 0 && index < same.Count ? same[index] : copy.GetComponent(original.GetType());
		}
	}
}
