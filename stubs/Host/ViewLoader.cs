// Engine stand-in internals (no Unity counterpart): builds game objects from views, the JSON form of a prefab, and fills
// unset serialized fields with placeholders.
//
// A view is Resources/<path>.prefab.json: one JSON object per game object.
//   "name"       object name (the root defaults to the file name)
//   "active"     activeSelf (default true);  "tag", "layer"
//   "ui": true   force a RectTransform (also given under a RectTransform, or with a UnityEngine.UI component, Canvas, CanvasGroup,
//                or a game script whose serialized fields hold such components)
//   "position" [x,y,z], "rotation" [ex,ey,ez], "scale" [x,y,z]: local values;  "size" [w,h]: RectTransform.sizeDelta
//   "components" { "TypeName": { "member": value, ... }, ... }: game or Unity types by name (or full name), fields or properties
//   "children"   [ {...}, ... ]
//   "click"      handler(s) added to the object's Button.onClick (same as "Button": {"onClick": ...})
//   "press", "release"  handler(s) for pointer down/up (an EventTrigger on the object; Host.press/release reach them)
//   "events"     [ {"time": 0.5, "call": "UITitle.onAnimationEndEvent"} ]: animation events of the object's Animator,
//                "length": seconds to loop them (0 = once each time the object becomes active)
//   "spine"      any JSON: its text is given to the SkeletonAnimation's `viewData` (the Spine stand-in reads it)
// Member values: numbers, strings, bools, enum names; [x,y] / [x,y,z] / [r,g,b,a] for Vector2 / Vector3 / Color;
//   "@" or "@Child/Grandchild": an object of this view (a GameObject, or the component of the member's type on it);
//   another string for an Object-typed member: a Resources path (a view for GameObject/Component, a placeholder for art);
//   arrays for List<T> and T[]; [[time, value], ...] for an AnimationCurve; [[time, r, g, b, a], ...] for a Gradient;
//   a handler or array of handlers for a UnityEvent; a JSON object for a string member: its raw JSON text.
// Handler: "Type.method" (the nearest component of that type on the object or up its parents), "@Path:Type.method"
//   (on the object at that path of the view), with one optional argument: "Type.method(value)".
// Unset serialized fields of game MonoBehaviours that hold a Component, GameObject or list are then filled (see fill).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine
{
	internal static class ViewLoader
	{
		const int c_maxDepth = 4;
		static readonly Dictionary<string, JObject> s_views = new Dictionary<string, JObject>();
		static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

		sealed class Pending
		{
			public Component component;
			public JObject members;
		}

		internal static void reset() => s_views.Clear();

		static JObject view(string path)
		{
			if (s_views.TryGetValue(path, out JObject j)) return j;
			string file = Path.Combine(Resources.root, path + ".prefab.json");
			if (File.Exists(file))
			{
				try { j = JObject.Parse(File.ReadAllText(file)); }
				catch (Exception e) { Debug.LogError("View " + path + ": " + e.Message); }
			}
			return s_views[path] = j;
		}

		// A fresh object from the view at `path` (no life-cycle messages yet: the caller activates it), or null.
		internal static GameObject build(string path, bool template)
		{
			JObject j = view(path);
			if (j == null) return null;
			World.s_suspend++;
			try
			{
				List<Pending> pending = new List<Pending>();
				List<Action<GameObject>> wiring = new List<Action<GameObject>>();
				GameObject root = buildObject(j, null, Path.GetFileName(path), pending, wiring);
				foreach (Pending p in pending) setMembers(p.component, p.members, root);
				foreach (Action<GameObject> w in wiring) w(root);
				foreach (Pending p in pending) fill(p.component, new List<Type>(), 0);
				root.m_viewPath = path;
				if (template) { root.m_template = true; World.removeRoot(root); }
				return root;
			}
			finally { World.s_suspend--; }
		}

		static GameObject buildObject(JObject j, Transform parent, string defaultName, List<Pending> pending, List<Action<GameObject>> wiring)
		{
			JObject comps = j["components"] as JObject ?? new JObject();
			List<Type> types = new List<Type>();
			foreach (var kv in comps)
			{
				Type t = findType(kv.Key);
				if (t == null || !typeof(Component).IsAssignableFrom(t)) Debug.LogError("View: no component type " + kv.Key);
				types.Add(t);
			}
			bool rect = (bool?)j["ui"] == true || parent is RectTransform || types.Exists(t => t != null && isUiScript(t));
			GameObject go = new GameObject((string)j["name"] ?? defaultName, rect);
			if (parent != null) go.m_transform.SetParent(parent, false);
			go.m_activeSelf = (bool?)j["active"] ?? true;
			if (j["tag"] != null) go.tag = (string)j["tag"];
			if (j["layer"] != null) go.layer = (int)j["layer"];
			Transform tr = go.m_transform;
			if (j["position"] != null) tr.m_localPosition = (Vector3)convert(j["position"], typeof(Vector3), go);
			if (j["rotation"] != null) tr.m_localRotation = Quaternion.Euler((Vector3)convert(j["rotation"], typeof(Vector3), go));
			if (j["scale"] != null) tr.m_localScale = (Vector3)convert(j["scale"], typeof(Vector3), go);
			if (j["size"] != null && tr is RectTransform rt) rt.sizeDelta = (Vector2)convert(j["size"], typeof(Vector2), go);

			int i = 0;
			foreach (var kv in comps)
			{
				Type t = types[i++];
				if (t == null || !typeof(Component).IsAssignableFrom(t)) continue;
				Component c = typeof(Transform).IsAssignableFrom(t) ? go.m_transform : go.AddComponent(t);
				if (c != null && kv.Value is JObject members) pending.Add(new Pending { component = c, members = members });
			}

			if (j["click"] != null)
			{
				eventOf(go, "UnityEngine.UI.Button", "onClick"); // the Button is there before members refer to it
				wiring.Add(root => addHandlers(eventOf(go, "UnityEngine.UI.Button", "onClick"), j["click"], go, root));
			}
			if (j["press"] != null) wiring.Add(root => addTrigger(go, EventTriggerType.PointerDown, j["press"], root));
			if (j["release"] != null) wiring.Add(root => addTrigger(go, EventTriggerType.PointerUp, j["release"], root));
			if (j["events"] is JArray events)
			{
				Animator an = go.GetComponent<Animator>() ?? go.AddComponent<Animator>();
				an.m_length = (float?)j["length"] ?? 0f;
				wiring.Add(root =>
				{
					foreach (JToken e in events)
						an.m_events.Add(new Animator.AnimationEventData { time = (float)e["time"], handler = ViewHandler.parse((string)e["call"], go, root) });
					an.m_events.Sort((a, b) => a.time.CompareTo(b.time));
				});
			}
			if (j["spine"] != null)
			{
				string data = j["spine"].ToString(Formatting.None);
				foreach (Component c in go.m_components)
					if (c.GetType().Name == "SkeletonAnimation" || memberType(c.GetType(), "viewData") == typeof(string)) { setMember(c, "viewData", data); break; }
			}

			if (j["children"] is JArray children)
				foreach (JToken ch in children) buildObject((JObject)ch, go.m_transform, "GameObject", pending, wiring);
			return go;
		}

		static UnityEventBase eventOf(GameObject go, string typeName, string member)
		{
			Component c = go.m_components.Find(x => x.GetType().FullName == typeName || x.GetType().BaseType?.FullName == typeName);
			if (c == null) c = go.AddComponent(findType(typeName));
			return getMember(c, member) as UnityEventBase;
		}

		static void addTrigger(GameObject go, EventTriggerType id, JToken handlers, GameObject root)
		{
			EventTrigger trigger = go.GetComponent<EventTrigger>() ?? go.AddComponent<EventTrigger>();
			EventTrigger.Entry entry = new EventTrigger.Entry { eventID = id };
			trigger.triggers.Add(entry);
			addHandlers(entry.callback, handlers, go, root);
		}

		static void addHandlers(UnityEventBase evt, JToken handlers, GameObject go, GameObject root)
		{
			if (evt == null) { Debug.LogError("View: no event to wire on " + go.name); return; }
			foreach (JToken h in handlers is JArray a ? (IEnumerable<JToken>)a : new[] { handlers })
			{
				ViewHandler vh = ViewHandler.parse((string)h, go, root);
				evt.addPersistent(() => vh.invoke());
			}
		}

		// ---- members ----
		const BindingFlags c_all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static MemberInfo member(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, c_all);
				if (f != null) return f;
				PropertyInfo p = t.GetProperty(name, c_all);
				if (p != null) return p;
			}
			return null;
		}
		static Type memberType(Type type, string name)
		{
			MemberInfo m = member(type, name);
			return m is FieldInfo f ? f.FieldType : (m as PropertyInfo)?.PropertyType;
		}
		static object getMember(object o, string name)
		{
			MemberInfo m = member(o.GetType(), name);
			return m is FieldInfo f ? f.GetValue(o) : (m as PropertyInfo)?.GetValue(o);
		}
		static void setMember(object o, string name, object value)
		{
			MemberInfo m = member(o.GetType(), name);
			if (m is FieldInfo f) f.SetValue(o, value);
			else if (m is PropertyInfo p && p.CanWrite) p.SetValue(o, value);
		}

		static void setMembers(Component c, JObject members, GameObject root)
		{
			foreach (var kv in members)
			{
				Type t = memberType(c.GetType(), kv.Key);
				if (t == null) { Debug.LogError("View: " + c.GetType().Name + " has no member " + kv.Key); continue; }
				try
				{
					if (typeof(UnityEventBase).IsAssignableFrom(t))
					{
						UnityEventBase evt = getMember(c, kv.Key) as UnityEventBase;
						if (evt == null) setMember(c, kv.Key, evt = (UnityEventBase)Activator.CreateInstance(t));
						addHandlers(evt, kv.Value, c.m_gameObject, root);
					}
					else setMember(c, kv.Key, convert(kv.Value, t, root));
				}
				catch (Exception e) { Debug.LogError("View: " + c.GetType().Name + "." + kv.Key + ": " + e.Message); }
			}
		}

		internal static object convert(JToken v, Type t, GameObject root)
		{
			if (v == null || v.Type == JTokenType.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t == typeof(string)) return v is JValue ? (string)v : v.ToString(Formatting.None);
			if (t.IsEnum) return v.Type == JTokenType.String ? Enum.Parse(t, (string)v, true) : Enum.ToObject(t, (int)v);
			if (t.IsPrimitive || t == typeof(decimal)) return v.ToObject(t);
			if (t == typeof(Vector2)) { float[] f = floats(v); return new Vector2(f[0], f[1]); }
			if (t == typeof(Vector3)) { float[] f = floats(v); return new Vector3(f[0], f[1], f.Length > 2 ? f[2] : 0f); }
			if (t == typeof(Color)) { float[] f = floats(v); return new Color(f[0], f[1], f[2], f.Length > 3 ? f[3] : 1f); }
			if (t == typeof(Quaternion)) return Quaternion.Euler((Vector3)convert(v, typeof(Vector3), root));
			if (t == typeof(Rect)) { float[] f = floats(v); return new Rect(f[0], f[1], f[2], f[3]); }
			if (t == typeof(AnimationCurve))
			{
				AnimationCurve curve = new AnimationCurve();
				foreach (JToken k in v) curve.AddKey((float)k[0], (float)k[1]);
				return curve;
			}
			if (t == typeof(Gradient))
			{
				List<GradientColorKey> cs = new List<GradientColorKey>();
				List<GradientAlphaKey> al = new List<GradientAlphaKey>();
				foreach (JToken k in v)
				{
					float[] f = floats(k);
					cs.Add(new GradientColorKey(new Color(f[1], f[2], f[3]), f[0]));
					al.Add(new GradientAlphaKey(f.Length > 4 ? f[4] : 1f, f[0]));
				}
				Gradient g = new Gradient();
				g.SetKeys(cs.ToArray(), al.ToArray());
				return g;
			}
			if (typeof(Object).IsAssignableFrom(t))
			{
				string s = (string)v;
				if (s.StartsWith("@"))
				{
					Transform tr = s.Length == 1 ? root.m_transform : root.m_transform.Find(s.Substring(1));
					if (tr == null) { Debug.LogError("View " + root.name + ": no object " + s); return null; }
					if (t == typeof(GameObject)) return tr.m_gameObject;
					return tr.m_gameObject.GetComponent(t);
				}
				return Resources.Load(s, t);
			}
			if (t.IsArray)
			{
				Type e = t.GetElementType();
				JArray a = (JArray)v;
				Array arr = Array.CreateInstance(e, a.Count);
				for (int i = 0; i < a.Count; ++i) arr.SetValue(convert(a[i], e, root), i);
				return arr;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type e = t.GetGenericArguments()[0];
				IList list = (IList)Activator.CreateInstance(t);
				foreach (JToken x in v) list.Add(convert(x, e, root));
				return list;
			}
			return v.ToObject(t);
		}

		static float[] floats(JToken v) => v.ToObject<float[]>();

		// A UI type, or a game script whose serialized fields hold UI components (a view object holding one gets a RectTransform).
		static bool isUiScript(Type t)
		{
			if (World.isUiType(t)) return true;
			if (!typeof(MonoBehaviour).IsAssignableFrom(t) || t.Assembly == typeof(World).Assembly) return false;
			foreach (FieldInfo f in serializedFields(t))
			{
				Type ft = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.IsGenericType ? f.FieldType.GetGenericArguments()[0] : f.FieldType;
				if (World.isUiType(ft)) return true;
			}
			return false;
		}

		// ---- types ----
		internal static Type findType(string name)
		{
			if (s_types.TryGetValue(name, out Type found)) return found;
			try { System.Reflection.Assembly.Load(new AssemblyName("Game")); } catch { }
			Type best = null;
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
				{
					if (t == null || (t.FullName != name && t.Name != name) || t.IsGenericTypeDefinition) continue;
					bool component = typeof(Component).IsAssignableFrom(t);
					if (best == null || t.FullName == name || (component && !typeof(Component).IsAssignableFrom(best)) || (component && asm.GetName().Name == "Game")) best = t;
				}
			}
			return s_types[name] = best;
		}

		// ---- placeholders ----
		// Each unset serialized field of a game MonoBehaviour holding a GameObject or Component gets a new child object named
		// after the field (holding that component, itself filled the same way); lists and arrays get empty ones; Gradient,
		// AnimationCurve, Material, UnityEvent and other [Serializable] classes get blank instances. A type already being
		// filled up the chain, or a depth past c_maxDepth, is left null.
		internal static void fill(Component c, List<Type> chain, int depth)
		{
			Type type = c.GetType();
			if (!(c is MonoBehaviour) || type.Assembly == typeof(World).Assembly) return;
			List<Type> inner = new List<Type>(chain) { type };
			foreach (FieldInfo f in serializedFields(type))
			{
				object value = f.GetValue(f.IsStatic ? null : c);
				if (value is Object o ? Object.alive(o) : value != null) continue;
				Type ft = f.FieldType;
				if (ft == typeof(GameObject))
				{
					if (depth < c_maxDepth) f.SetValue(c, newChild(c, f.Name, false));
				}
				else if (typeof(Component).IsAssignableFrom(ft))
				{
					Type ct = ft == typeof(Collider) ? typeof(BoxCollider) : ft == typeof(Renderer) ? typeof(MeshRenderer) : ft;
					if (ct.IsAbstract || depth >= c_maxDepth || inner.Contains(ct)) continue;
					GameObject child = newChild(c, f.Name, World.isUiType(ct));
					Component made = typeof(Transform).IsAssignableFrom(ct) ? child.m_transform : child.AddComponent(ct);
					if (ct == typeof(RectTransform)) { World.ensureRect(child); made = child.m_transform; }
					f.SetValue(c, made);
					fill(made, inner, depth + 1);
				}
				else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
				else if (ft.IsClass && !ft.IsAbstract && ft != typeof(string) && !typeof(Delegate).IsAssignableFrom(ft)
					&& (ft == typeof(Material) || ft.IsDefined(typeof(SerializableAttribute), false)) && ft.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(c, Activator.CreateInstance(ft));
			}
		}

		static GameObject newChild(Component owner, string name, bool ui)
		{
			GameObject go = new GameObject(name, ui || owner.m_gameObject.m_transform is RectTransform);
			go.m_transform.SetParent(owner.m_gameObject.m_transform, false);
			return go;
		}

		internal static List<FieldInfo> serializedFields(Type type)
		{
			List<FieldInfo> r = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(c_all))
					if (!f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.Name.Contains("<")) r.Add(f);
			return r;
		}
	}
}
