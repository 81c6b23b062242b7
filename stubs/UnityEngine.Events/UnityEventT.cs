// Stand-in for UnityEngine.Events.UnityEvent<T0> (Unity engine).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> m_listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call)
		{
			m_listeners.Add(call);
		}

		public void RemoveListener(UnityAction<T0> call)
		{
			m_listeners.RemoveAll(l => l == call);
		}

		public override void RemoveAllListeners()
		{
			m_listeners.Clear();
		}

		public void Invoke(T0 arg0)
		{
			invokePersistent();
			foreach (var call in m_listeners.ToArray())
				call(arg0);
		}
	}
}
