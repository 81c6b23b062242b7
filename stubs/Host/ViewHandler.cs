// Engine stand-in internals (no Unity counterpart): a handler wired in a view (the Inspector's persistent call):
// "Type.method", "@Path:Type.method" or "Type.method(argument)", found when it is called.
using System;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	internal sealed class ViewHandler
	{
		internal GameObject m_origin;
		internal GameObject m_root;
		string m_path;
		string m_type;
		string m_method;
		string m_arg;

		internal static ViewHandler parse(string text, GameObject origin, GameObject root)
		{
			ViewHandler h = new ViewHandler { m_origin = origin, m_root = root };
			string s = text.Trim();
			if (s.StartsWith("@"))
			{
				int colon = s.IndexOf(':');
				h.m_path = s.Substring(1, colon - 1);
				s = s.Substring(colon + 1);
			}
			int paren = s.IndexOf('(');
			if (paren >= 0)
			{
				h.m_arg = s.Substring(paren + 1, s.LastIndexOf(')') - paren - 1).Trim().Trim('"');
				s = s.Substring(0, paren);
			}
			int dot = s.LastIndexOf('.');
			h.m_type = s.Substring(0, dot);
			h.m_method = s.Substring(dot + 1);
			return h;
		}

		internal ViewHandler remap(Func<GameObject, GameObject> map)
		{
			ViewHandler h = (ViewHandler)MemberwiseClone();
			h.m_origin = map(m_origin);
			h.m_root = map(m_root);
			return h;
		}

		static bool isType(Type t, string name)
		{
			for (; t != null; t = t.BaseType) if (t.Name == name || t.FullName == name) return true;
			return false;
		}

		Component target()
		{
			if (m_path != null)
			{
				Transform t = m_path.Length == 0 ? m_root.m_transform : m_root.m_transform.Find(m_path);
				return t == null ? null : t.m_gameObject.m_components.Find(c => isType(c.GetType(), m_type));
			}
			// Without a path, the target is the first component of the named type on the origin or
			// its nearest ancestor, found at call time; Unity's persistent calls keep a fixed
			// target object.
			for (Transform t = m_origin.m_transform; t != null; t = t.m_parent)
			{
				Component c = t.m_gameObject.m_components.Find(x => isType(x.GetType(), m_type) && !x.m_destroyed);
				if (c != null) return c;
			}
			return null;
		}

		internal void invoke()
		{
			if (!Object.alive(m_origin)) return;
			Component c = target();
			MethodInfo m = null;
			// A method is matched by name and parameter count only, not by parameter types as
			// Unity does.
			for (Type t = c?.GetType(); m == null && t != null; t = t.BaseType)
				foreach (MethodInfo x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (x.Name == m_method && x.GetParameters().Length == (m_arg != null ? 1 : 0)) { m = x; break; }
			if (m == null) { Debug.LogError("Handler not found: " + m_type + "." + m_method + " from " + World.pathOf(m_origin)); return; }
			try
			{
				object[] args = m_arg == null ? null : new[] { ViewLoader.convert(new JValue(m_arg), m.GetParameters()[0].ParameterType, m_root) };
				if (args != null && args[0] is string s && m.GetParameters()[0].ParameterType != typeof(string)) args[0] = Convert.ChangeType(s, m.GetParameters()[0].ParameterType);
				m.Invoke(c, args);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (Exception e) { Debug.LogException(e); }
		}
	}
}
