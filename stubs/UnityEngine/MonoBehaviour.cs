// Stand-in for UnityEngine.MonoBehaviour (Unity engine): life-cycle state and coroutines (run by World).
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;
		internal bool m_started;
		internal bool m_enableCalled;

		public Coroutine StartCoroutine(IEnumerator routine) => Coroutine.start(this, routine);
		public void StopCoroutine(Coroutine routine) => Coroutine.stop(routine);
		public void StopCoroutine(IEnumerator routine) => Coroutine.stop(this, routine);
		// The string form only stops coroutines started by name, which the game never does.
		public void StopCoroutine(string methodName) { }

		public static void print(object message) => Debug.Log(message);
	}
}
