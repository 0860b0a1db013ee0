// Stand-in for Unity's AndroidJavaObject and AndroidJavaClass: Java calls, which do nothing off Android.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public void Call(string methodName, params object[] args) { }

		public T GetStatic<T>(string fieldName) { return default(T); }

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
