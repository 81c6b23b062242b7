// Stand-in for UnityEngine.AsyncOperation (Unity engine): done once its work ran (a scene load at the end of the frame).
using System;

namespace UnityEngine
{
	public class AsyncOperation : CustomYieldInstruction
	{
		internal bool m_done = true;

		public bool isDone => m_done;
		public float progress => m_done ? 1f : 0f;
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }
		public event Action<AsyncOperation> completed;
		public override bool keepWaiting => !m_done;

		internal void finish() { m_done = true; completed?.Invoke(this); }
	}
}
