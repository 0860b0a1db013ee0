using System;
using System.Collections;
using System.Reflection;

namespace Net {
	/// <summary>
	/// Entities the server sends as maps: each public field under the key of its name (USocket.key),
	/// read with NewMap's getter of the field's type.
	/// </summary>
	public static class Records {
		public static T parse<T> (Hashtable map) where T : new() {
			NewMap data = NewMap.create (map);
			T item = new T ();
			foreach (FieldInfo f in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				int key = USocket.key (f.Name);
				if (!data.ContainsKey (key)) {
					continue;
				}
				object v;
				if (f.FieldType == typeof (int)) v = data.getInt (key);
				else if (f.FieldType == typeof (long)) v = data.getLong (key);
				else if (f.FieldType == typeof (double)) v = data.getDouble (key);
				else if (f.FieldType == typeof (float)) v = data.getFloat (key);
				else if (f.FieldType == typeof (bool)) v = data.getBool (key);
				else if (f.FieldType == typeof (string)) v = data.getString (key);
				else v = data [key];
				f.SetValue (item, v);
			}
			return item;
		}
	}
}
