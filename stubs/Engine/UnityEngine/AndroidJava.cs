// Stand-in for Unity's AndroidJavaObject and AndroidJavaClass: Java calls. The Unity activity
// ("currentActivity" of com.unity3d.player.UnityPlayer) is the partner SDK's stand-in (Sdk/PartnerActivity);
// other Java objects do nothing.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public virtual void Call(string methodName, params object[] args) { }

		public T GetStatic<T>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (T)(object)new PartnerActivity();
			return default(T);
		}

		internal string className;

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { this.className = className; }
	}
}
