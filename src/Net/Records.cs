using System;
using System.Collections;
using System.Reflection;

namespace Net {
	/// <summary>
	/// Entities the server sends as maps: each public field under the key of its name (USocket.key),
	/// read with NewMap's getter of the field's type; a field of a record type is a map of its own,
	/// a List of records a list of maps.
	/// </summary>
	public static class Records {
		public static T parse<T> (Hashtable map) where T : new() {
			return (T)parse (typeof (T), map);
		}

		/// <summary>
		/// Each map of the list as a T.
		/// </summary>
		public static ArrayList list<T> (IList maps) where T : new() {
			ArrayList ret = new ArrayList ();
			foreach (Hashtable map in maps) {
				ret.Add (parse<T> (map));
			}
			return ret;
		}

		static object parse (Type type, Hashtable map) {
			NewMap data = NewMap.create (map);
			object item = Activator.CreateInstance (type);
			foreach (FieldInfo f in type.GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				int key = USocket.key (f.Name);
				if (!data.ContainsKey (key)) {
					continue;
				}
				Type t = f.FieldType;
				object v;
				if (t == typeof (int)) v = data.getInt (key);
				else if (t == typeof (long)) v = data.getLong (key);
				else if (t == typeof (double)) v = data.getDouble (key);
				else if (t == typeof (float)) v = data.getFloat (key);
				else if (t == typeof (bool)) v = data.getBool (key);
				else if (t == typeof (string)) v = data.getString (key);
				else if (t.IsGenericType && data [key] is IList) {
					IList l = (IList)Activator.CreateInstance (t);
					foreach (Hashtable m in (IList)data [key]) {
						l.Add (parse (t.GetGenericArguments () [0], m));
					}
					v = l;
				} else if (data [key] is Hashtable && !t.IsAssignableFrom (data [key].GetType ())) v = parse (t, (Hashtable)data [key]);
				else v = data [key];
				f.SetValue (item, v);
			}
			return item;
		}
	}
}
