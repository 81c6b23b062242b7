// Stand-in for UnityEngine.Coroutine (Unity engine), with the scheduler that steps every running coroutine once a frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		static readonly List<Coroutine> s_running = new List<Coroutine>();

		readonly MonoBehaviour m_owner;
		readonly IEnumerator m_root;
		readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		object m_wait;          // what the top of the stack waits for
		float m_until;         // WaitForSeconds(Realtime) deadline
		int m_lastFrame = -1;
		internal bool m_done;

		Coroutine(MonoBehaviour owner, IEnumerator routine) { m_owner = owner; m_root = routine; m_stack.Push(routine); }

		internal static Coroutine start(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(owner, routine);
			s_running.Add(co);
			co.resume();
			return co;
		}

		internal static void stop(Coroutine co) { if (co != null) co.finish(); }
		internal static void stop(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine co in s_running.ToArray()) if (co.m_owner == (object)owner && co.m_root == routine) co.finish();
		}
		internal static void stopAll(MonoBehaviour owner)
		{
			foreach (Coroutine co in s_running.ToArray()) if (co.m_owner == (object)owner) co.finish();
		}
		internal static void stopAll(GameObject go)
		{
			foreach (Coroutine co in s_running.ToArray()) if (co.m_owner.m_gameObject == go) co.finish();
		}
		internal static void clear() { s_running.Clear(); }

		void finish() { m_done = true; s_running.Remove(this); }

		// Once a frame, after Update: resume each coroutine whose wait is over.
		internal static void stepAll()
		{
			foreach (Coroutine co in s_running.ToArray())
			{
				// m_lastFrame keeps a coroutine from running twice in one frame, so every yield
				// resumes in a later frame, WaitForEndOfFrame included, which Unity resumes at the
				// end of the same frame.
				if (co.m_done || co.m_lastFrame == Time.frameCount) continue;
				if (!Object.alive(co.m_owner) || !co.m_owner.gameObject.activeInHierarchy) { co.finish(); continue; }
				if (co.ready()) co.resume();
			}
		}

		bool ready()
		{
			switch (m_wait)
			{
				case null: return true;
				case WaitForSeconds _: return Time.time >= m_until;
				case WaitForSecondsRealtime _: return Time.unscaledTime >= m_until;
				case Coroutine c: return c.m_done;
				case CustomYieldInstruction y: return !y.keepWaiting;
				default: return true;
			}
		}

		void resume()
		{
			m_lastFrame = Time.frameCount;
			while (!m_done)
			{
				IEnumerator top = m_stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); finish(); return; }
				if (!more)
				{
					m_stack.Pop();
					if (m_stack.Count == 0) { finish(); return; }
					m_wait = null;
					continue;   // the outer routine goes on in the same frame
				}
				object y = top.Current;
				if (y is IEnumerator nested) { m_stack.Push(nested); m_wait = null; continue; }
				m_wait = y;
				if (y is WaitForSeconds w) m_until = Time.time + w.m_seconds;
				else if (y is WaitForSecondsRealtime r) m_until = Time.unscaledTime + r.waitTime;
				return;
			}
		}
	}
}
