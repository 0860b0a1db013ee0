// Stand-in for the Unity player's frame loop: the player calls Step once a frame; it advances Time, sends Start/Update/LateUpdate, runs due Invokes and destroys what Destroy marked.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class FrameLoop
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// The scene's top objects (active or not), in the order they were made.
		public static GameObject[] Roots
		{
			get { return objects.FindAll(g => g.transform.parent == null).ToArray(); }
		}

		// Runs one frame of deltaTime seconds; the input edges of the frame end with it.
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			MonoBehaviour[] now = behaviours.ToArray();
			foreach (MonoBehaviour b in now)
				if (b.live && !b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in now)
				if (b.live && b.started) Send(b, "Update");
			foreach (MonoBehaviour b in now)
				if (!b.destroyed) RunInvokes(b);
			foreach (MonoBehaviour b in now)
				if (b.live && b.started) Send(b, "LateUpdate");
			Input.EndFrame();
			while (doomed.Count > 0)
			{
				Object[] list = doomed.ToArray();
				doomed.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
		}

		internal static GameObject[] SceneObjects()
		{
			return objects.ToArray();
		}

		// Puts a new object tree into the scene: its scripts wake and are enabled.
		internal static void Enter(GameObject root)
		{
			Register(root);
			Refresh(root);
		}

		static void Register(GameObject go)
		{
			if (!go.inScene)
			{
				go.inScene = true;
				objects.Add(go);
				foreach (Component c in go.components)
					if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
			}
			for (int i = 0; i < go.transform.childCount; i++) Register(go.transform.GetChild(i).gameObject);
		}

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || !c.gameObject.inScene) return;
			behaviours.Add(mb);
			UpdateState(mb);
		}

		// After an active state or parent change: wakes, enables or disables the scripts of the tree.
		internal static void Refresh(GameObject go)
		{
			if (!go.inScene || go.destroyed) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour) UpdateState((MonoBehaviour)c);
			for (int i = 0; i < go.transform.childCount; i++) Refresh(go.transform.GetChild(i).gameObject);
		}

		internal static void UpdateState(MonoBehaviour mb)
		{
			if (mb.destroyed || !mb.gameObject.inScene) return;
			bool active = mb.gameObject.activeInHierarchy;
			if (active && !mb.awoken)
			{
				mb.awoken = true;
				Send(mb, "Awake");
			}
			bool live = active && mb.enabled && !mb.destroyed;
			if (live == mb.live) return;
			mb.live = live;
			Send(mb, live ? "OnEnable" : "OnDisable");
		}

		static void RunInvokes(MonoBehaviour b)
		{
			foreach (MonoBehaviour.Invocation inv in b.invokes.ToArray())
			{
				if (inv.due > Time.time || !b.invokes.Contains(inv)) continue;
				if (inv.rate < 0) b.invokes.Remove(inv);
				else inv.due += Math.Max(inv.rate, 0.0001f);
				MethodInfo m = FindMethod(b.GetType(), inv.method, null, true);
				if (m == null) Debug.LogError("Invoke: " + b.GetType().Name + " has no method " + inv.method);
				else Call(b, m, null);
			}
		}

		internal static void QueueDestroy(Object o)
		{
			if (!doomed.Contains(o)) doomed.Add(o);
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				for (int i = go.transform.childCount - 1; i >= 0; i--) DestroyNow(go.transform.GetChild(i).gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				go.transform.Unlink();
				objects.Remove(go);
				go.destroyed = true;
			}
			else if (o is Transform) Debug.LogError("Destroy: a Transform goes only with its GameObject");
			else if (o is Component) DestroyComponent((Component)o);
			else o.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.live)
				{
					mb.live = false;
					Send(mb, "OnDisable");
				}
				if (mb.awoken) Send(mb, "OnDestroy");
				mb.invokes.Clear();
				behaviours.Remove(mb);
			}
			if (!(c is Transform)) c.gameObject.components.Remove(c);
			c.destroyed = true;
		}

		// Sends a frame message: a method of that name without parameters, public or not, if the script has one.
		static void Send(MonoBehaviour mb, string message)
		{
			MethodInfo m = FindMethod(mb.GetType(), message, null, true);
			if (m != null) Call(mb, m, null);
		}

		// The script's method of that name (declared anywhere below MonoBehaviour) taking no parameter or one that fits value.
		internal static MethodInfo FindMethod(Type type, string name, object value, bool noParameters)
		{
			string key = type.FullName + ":" + name + ":" + (noParameters ? "-" : value == null ? "" : value.GetType().FullName);
			lock (methods)
			{
				if (methods.TryGetValue(key, out MethodInfo found)) return found;
				MethodInfo none = null, one = null;
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && (none == null || one == null); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name != name || m.ContainsGenericParameters) continue;
						ParameterInfo[] ps = m.GetParameters();
						if (ps.Length == 0 && none == null) none = m;
						else if (ps.Length == 1 && one == null && !noParameters
							&& (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) one = m;
					}
				found = value != null ? one ?? none : none ?? one;
				methods[key] = found;
				return found;
			}
		}

		// Calls a script's method; an exception is reported and the frame goes on, as in the player.
		internal static void Call(MonoBehaviour mb, MethodInfo m, object value)
		{
			try
			{
				m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(mb.GetType().Name + "." + m.Name + ": " + e.InnerException);
			}
		}
	}
}
