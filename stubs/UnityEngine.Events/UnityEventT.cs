// Stand-in for UnityEngine.Events.UnityEvent<T0> (Unity engine).
using System;

namespace UnityEngine.Events
{
	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void Invoke(T0 arg0)
		{
			invokePersistent();
		}
	}
}
