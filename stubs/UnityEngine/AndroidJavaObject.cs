// Stand-in for UnityEngine.AndroidJavaObject (Unity engine): off-device there is no Java VM, so every call throws.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected AndroidJavaObject() { }

		public T Call<T>(string methodName, params object[] args) { throw new AndroidJavaException("No Java VM: " + methodName); }
		public void Call(string methodName, params object[] args) { throw new AndroidJavaException("No Java VM: " + methodName); }
		public T GetStatic<T>(string fieldName) { throw new AndroidJavaException("No Java VM: " + fieldName); }
		public void Dispose() { }
	}

	public sealed class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}
}
