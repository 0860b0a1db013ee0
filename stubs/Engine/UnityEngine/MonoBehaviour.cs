// Stand-in for Unity's MonoBehaviour: the base of scripts; the frame loop sends it Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy; Invoke calls its methods by name later.
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;
		internal readonly List<Invocation> invokes = new List<Invocation>();

		internal sealed class Invocation
		{
			public string method;
			public float due, rate;
		}

		// Calls the method once, time seconds from now.
		public void Invoke(string methodName, float time)
		{
			invokes.Add(new Invocation { method = methodName, due = Time.time + time, rate = -1 });
		}

		// Calls the method time seconds from now, then every repeatRate seconds.
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Invocation { method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke()
		{
			invokes.Clear();
		}

		public void CancelInvoke(string methodName)
		{
			invokes.RemoveAll(i => i.method == methodName);
		}

		public bool IsInvoking()
		{
			return invokes.Count > 0;
		}

		public bool IsInvoking(string methodName)
		{
			return invokes.Exists(i => i.method == methodName);
		}
	}
}
