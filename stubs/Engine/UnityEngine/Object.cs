// Stand-in for Unity's Object: the base of scene objects and components; names, Instantiate (copies a tree), Destroy (at the end of the frame), and "a destroyed object equals null".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";

		public virtual string name { get { return objName; } set { objName = value; } }

		// Copies a GameObject (or the GameObject of a Component) with its children and components into the scene.
		public static Object Instantiate(Object original)
		{
			if (IsNull(original)) throw new ArgumentException("Instantiate: the object to copy is null");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) throw new ArgumentException("Instantiate: cannot copy " + original);
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(src, null, map);
			root.name = src.name + "(Clone)";
			root.transform.SetLocal(src.transform.position, src.transform.rotation, src.transform.localScale);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			FrameLoop.Enter(root);
			return map[original];
		}

		// Destroys the object after the current frame's updates.
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj)) FrameLoop.QueueDestroy(obj);
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject dst = new GameObject(src.name, false);
			dst.activeSelfState = src.activeSelfState;
			map[src] = dst;
			map[src.transform] = dst.transform;
			dst.transform.SetParent(parent, false);
			dst.transform.SetLocal(src.transform.localPosition, src.transform.localRotation, src.transform.localScale);
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component d = (Component)Activator.CreateInstance(c.GetType(), true);
				dst.Attach(d);
				map[c] = d;
			}
			for (int i = 0; i < src.transform.childCount; i++) CopyTree(src.transform.GetChild(i).gameObject, dst.transform, map);
			return dst;
		}

		// Copies what the engine would have serialized: public value, text, object and list fields of the game's scripts, every field of the engine's own components;
		// other fields keep what the new copy's constructor gave them.
		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour) ((Behaviour)dst).enabledState = ((Behaviour)src).enabledState;
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || (!f.IsPublic && !engine)) continue;
					Type ft = f.FieldType;
					if (typeof(Delegate).IsAssignableFrom(ft)) continue;
					if (!engine && !ft.IsValueType && ft != typeof(string) && ft != typeof(AnimationCurve) && !typeof(Object).IsAssignableFrom(ft) && !typeof(IList).IsAssignableFrom(ft)) continue;
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			}
		}

		// References into the copied tree point at the copies; arrays and lists are new lists.
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if ((object)o != null) return map.TryGetValue(o, out Object copy) ? copy : o;
			if (v is Array a)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList l && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) n.Add(Remap(e, map));
				return n;
			}
			return v;
		}

		internal static bool IsNull(Object o)
		{
			return (object)o == null || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object other)
		{
			if (other != null && !(other is Object)) return false;
			return this == (Object)other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}
	}
}
