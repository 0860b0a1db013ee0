// Stand-in for Unity's GameObject: a named scene object with a Transform and components; active state, AddComponent (with the scene's inspector fields laid out), GetComponent(s), Find, SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfState = true;
		internal bool inScene;
		readonly Transform trans;

		static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();
		static readonly List<Type> filling = new List<Type>();

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		// inScene false makes an asset (a loaded prefab): it gets no messages and Find does not see it.
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			trans = new Transform();
			Attach(trans);
			if (inScene) FrameLoop.Enter(this);
		}

		public Transform transform { get { return trans; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeSelfState; } }

		public bool activeInHierarchy
		{
			get { return activeSelfState && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
		}

		// The old single flag: reads whether the object is active in the scene, sets this object's own state.
		public bool active
		{
			get { return activeInHierarchy; }
			set { activeSelfState = value; FrameLoop.Refresh(this); }
		}

		public void SetActiveRecursively(bool state)
		{
			SetTree(this, state);
			FrameLoop.Refresh(this);
		}

		static void SetTree(GameObject go, bool state)
		{
			go.activeSelfState = state;
			for (int i = 0; i < go.trans.childCount; i++) SetTree(go.trans.GetChild(i).gameObject, state);
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// Adds a component by its class name; null (with an error) when no such component class is loaded.
		public Component AddComponent(string className)
		{
			Type t = FindComponentType(className);
			if (t == null)
			{
				Debug.LogError("AddComponent: no component class named " + className);
				return null;
			}
			return AddComponent(t);
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return trans;
			if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type)) throw new ArgumentException("AddComponent: " + type + " is not a component class");
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			FillSceneFields(c);
			FrameLoop.Added(c);
			return c;
		}

		static Type FindComponentType(string className)
		{
			lock (typesByName)
			{
				if (typesByName.TryGetValue(className, out Type found)) return found;
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] types;
					try { types = a.GetTypes(); }
					catch (ReflectionTypeLoadException e) { types = e.Types; }
					foreach (Type t in types)
						if (t != null && t.Name == className && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) found = t;
				}
				typesByName[className] = found;
				return found;
			}
		}

		// The scene files are not here: every public inspector field of a GameObject or component type that is
		// still null gets a new child named after the field, carrying that component (which fills its own in turn).
		static void FillSceneFields(Component c)
		{
			Type type = c.GetType();
			filling.Add(type);
			try
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					Type ft = f.FieldType;
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsDefined(typeof(HideInInspector), true) || f.GetValue(c) != null) continue;
					if (ft == typeof(GameObject)) f.SetValue(c, NewChild(c, f.Name));
					else if (ft == typeof(Transform)) f.SetValue(c, NewChild(c, f.Name).transform);
					else if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract && !ft.ContainsGenericParameters
						&& !filling.Exists(t => ft.IsAssignableFrom(t) || t.IsAssignableFrom(ft)))
						f.SetValue(c, NewChild(c, f.Name).AddComponent(ft));
				}
			}
			finally
			{
				filling.RemoveAt(filling.Count - 1);
			}
		}

		static GameObject NewChild(Component c, string name)
		{
			GameObject child = new GameObject(name, false);
			child.transform.SetParent(c.transform, false);
			if (c.gameObject.inScene) FrameLoop.Enter(child);
			return child;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T) return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T) found.Add((T)(object)c);
			return found.ToArray();
		}

		// The first component of the type on this object or below it, on active objects only.
		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T));
		}

		public Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy) return null;
			Component c = GetComponent(type);
			for (int i = 0; (object)c == null && i < trans.childCount; i++) c = trans.GetChild(i).gameObject.GetComponentInChildren(type);
			return c;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in components)
				if (c is T) found.Add((T)(object)c);
			for (int i = 0; i < trans.childCount; i++) trans.GetChild(i).gameObject.Collect(found, includeInactive);
		}

		// Finds an active scene object by name, or by a path of names ("a/b"; "/a/b" starts at a root).
		public static GameObject Find(string name)
		{
			string[] parts = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			bool rooted = name.StartsWith("/");
			if (parts.Length == 0) return null;
			foreach (GameObject go in FrameLoop.SceneObjects())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				Transform t = go.trans;
				int i = parts.Length - 1;
				while (i >= 0 && t != null && t.gameObject.name == parts[i]) { t = t.parent; i--; }
				if (i < 0 && (!rooted || t == null)) return go;
			}
			return null;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		// Calls the named method (public or not) on every script of this object; inactive objects get no messages.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (IsNull(mb)) continue;
					MethodInfo m = FrameLoop.FindMethod(mb.GetType(), methodName, value, false);
					if (m == null) continue;
					received = true;
					FrameLoop.Call(mb, m, value);
				}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}
	}
}
