// Stand-in for UnityEngine.Events.UnityEventBase (Unity engine).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	/// <summary>
	/// Keeps the persistent calls (the Inspector's wiring, added by the view loader with addPersistent)
	/// apart from the listeners added at run time, as Unity does: RemoveAllListeners leaves the persistent ones.
	/// </summary>
	[Serializable]
	public abstract class UnityEventBase
	{
		readonly List<UnityAction> m_persistentCalls = new List<UnityAction>();

		/// <summary>Adds an Inspector-wired call (a method with no arguments); called before the run-time listeners.</summary>
		public void addPersistent(UnityAction call)
		{
			m_persistentCalls.Add(call);
		}

		protected void invokePersistent()
		{
			foreach (var call in m_persistentCalls.ToArray())
				call();
		}
	}
}
