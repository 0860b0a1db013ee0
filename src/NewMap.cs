/*
 * NewMap and NewSet extend Hashtable. NewMap adds factory methods, chainable put methods and typed
 * getters. Each getter locks the instance, reads a key and converts the value. Instead of
 * throwing, the getters return a default (0, false, empty string, default DateTime) when the key
 * is missing, the value is null, or conversion fails. The collection getters return a new empty
 * collection for a missing key, but null for a stored null or a value of another type. NewSet
 * stores each member as a key mapped to 1 and exposes those keys as its Values.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Map类就是Hashtable
/// 设置了一些get,add方法,确保Map不为null
/// 增加了一些get方法
/// </summary>
public class NewMap : Hashtable {
	
    public NewMap () : base () {
    }
	
    public static NewMap create () {
        return new NewMap ();
    }
	
    /// <summary>
    /// An argument that is already a NewMap is returned as is, so the caller shares that table. Any
    /// other Hashtable is shallow-copied entry by entry into a new NewMap, and object values stay
    /// shared. A null map makes the foreach throw.
    /// </summary>
    public static NewMap create (Hashtable map) {
        if (map is NewMap) {
            return (NewMap)map;
        }
        NewMap m = new NewMap ();
        foreach (DictionaryEntry entry in map) {
            object key = entry.Key;
            object val = entry.Value;
            m[key] = val;
        }
        return m;
    }

    /// <summary>
    /// A single Hashtable argument binds to the overload above rather than this one, and a call
    /// with no arguments binds to the parameterless create. Otherwise the empty map is filled by
    /// MapEx.putKvs from args.
    /// </summary>
    public static NewMap create (params object[] args) {
        NewMap m = create ();
        return MapEx.putKvs (m, args);
    }


    /// <summary>
    /// Locks on the map itself, as the getters below do, so a put and a typed read from different
    /// threads do not interleave. Returning this allows chaining, e.g. m.put("a", 1).put("b", 2),
    /// where two arguments bind to this overload rather than the params one.
    /// </summary>
    public NewMap put (object key, object val) {
        lock (this) {
            this [key] = val;
            return this;
        }
    }

    /// <summary>
    /// Same lock and chaining as put(key, val), with the filling delegated to MapEx.putKvs; its
    /// return value is discarded and this is returned.
    /// </summary>
    public NewMap put (params object[] args) {
        lock (this) {
            MapEx.putKvs (this, args);
            return this;
        }
    }

    /// <summary>
    /// 修改过的put, 可以链式方式put
    /// </summary>
    /// <returns>The put.</returns>
    /// <param name="key">Key.</param>
    /// <param name="val">Value.</param>
    public NewMap putPut (object key, object val) {
        // Same body as put(key, val): lock, overwrite any existing value under key, then return
        // this.
        lock (this) {
            this [key] = val;
            return this;
        }
    }

    /// <summary>
    /// Static form for any Hashtable. It locks the passed map, which is the same monitor the
    /// instance methods use when that map is a NewMap. A missing key gives null through the
    /// Hashtable indexer, and a null map throws at lock.
    /// </summary>
    public static object getObject (Hashtable map, object key) {
        lock (map) {
            return map [key];
        }
    }

    public object getObject (object key) {
        lock (this) {
            return this [key];
        }
    }

    /// <summary>
    /// A missing key, a null value and a failed conversion all give false, so false cannot tell a
    /// stored false from an absent key. Convert.ToBoolean maps the number 1 to true and accepts
    /// "true"/"false" in any case; the string "1" throws and the catch returns false.
    /// </summary>
    public bool getBool (object key) {
        lock (this) {
            try {
                if (!Contains (key)) {
                    return false;
                }
                object o = this [key];
                if (o == null) {
                    return false;
                }
                //看看 o 对象是否是 Boolean类型
                if (o is bool) {
                    return (bool)o;
                }
                return Convert.ToBoolean (o);
            } catch {
                return false;
            }
        }
    }

    /// <summary>
    /// Convert.ToByte throws on values outside 0..255 (e.g. 300 or -1), and the catch turns that
    /// into 0. A double is rounded half to even, so 2.5 gives 2.
    /// </summary>
    public byte getByte (object key) {
        lock (this) {
            try {
                if (!Contains (key)) {
                    return 0;
                }
                object o = this [key];
                if (o == null) {
                    return 0;
                }
                //看看 o 对象是否是 byte类型
                if (o is byte) {
                    return (byte)o;
                }
                return Convert.ToByte (o);
            } catch {
                return 0;
            }
        }
    }

    /// <summary>
    /// An exact Int16 is unboxed directly. Other types go through Convert.ToInt16, so a boxed int
    /// 40000 overflows and comes back as 0.
    /// </summary>
    public short getShort (object key) {
        lock (this) {
            try {
                if (!Contains (key)) {
                    return 0;
                }
                object o = this [key];
                if (o == null) {
                    return 0;
                }
                //看看 o 对象是否是 short类型
                if (o is Int16) {
                    return (Int16)o;
                }
                return Convert.ToInt16 (o);
            } catch {
                return 0;
            }
        }

    }

    /// <summary>
    /// The is-int check skips Convert for the common case. A boxed long or double goes through
    /// Convert.ToInt32, which rounds half to even (3.5 gives 4, 2.5 gives 2); overflow yields 0 via
    /// the catch. A string "12" parses to 12, while "abc" gives 0.
    /// </summary>
    public int getInt (object key) {
        lock (this) {
            try {
                if (!Contains (key)) {
                    return 0;
                }
                object o = this [key];
                if (o == null) {
                    return 0;
                }
                //看看 o 对象是否是 int类型
                if (o is int) {
                    return (int)o;
                }
                return Convert.ToInt32 (o);
            } catch {
                return 0;
            }
        }
    }

    /// <summary>
    /// A string such as "9000000000" parses to a long; anything Convert.ToInt64 rejects ends as 0.
    /// </summary>
    public long getLong (object key) {
        lock (this) {
            try {
                if (!Contains (key)) {
                    return 0;
                }
                object o = this [key];
                if (o == null) {
                    return 0;
                }
                //看看 o 对象是否是 long类型
                if (o is long) {
                    return (long)o;
                }
                return Convert.ToInt64 (o);
            } catch {
                return 0;
            }
        }
    }

    /// <summary>
    /// Non-float values go through double and are then narrowed, so a double beyond float range
    /// becomes infinity rather than failing.
    /// </summary>
    public float getFloat (object key) {
        lock (this) {
            try {
                if (!Contains (key)) {
                    return 0f;
                }
                object o = this [key];
                if (o == null) {
                    return 0f;
                }
                //看看 o 对象是否是 float类型
                if (o is float) {
                    return (float)o;
                }
                return (float)Convert.ToDouble (o);
            } catch {
                return 0f;
            }
        }
    }

    /// <summary>
    /// A boxed float widens exactly. Strings are parsed with the current culture, so "1,5" and
    /// "1.5" can read differently depending on locale.
    /// </summary>
    public double getDouble (object key) {
        lock (this) {
            try {
                if (!Contains (key)) {
                    return 0d;
                }
                object o = this [key];
                if (o == null) {
                    return 0d;
                }
                //看看 o 对象是否是 double类型
                if (o is double) {
                    return (double)o;
                }
                return Convert.ToDouble (o);
            } catch {
                return 0d;
            }
        }
    }

    /// <summary>
    /// Three shapes are accepted: a DateTime as is, a string through DateTime.Parse, or a long read
    /// as ticks (10000000 is one second past DateTime.MinValue). Any other type, an int included,
    /// and any parse failure give default DateTime, which equals DateTime.MinValue.
    /// </summary>
    public DateTime getDate (object key) {
        lock (this) {
            try {
                if (!Contains (key)) {
                    return new DateTime ();
                }
                object o = this [key];
                if (o == null) {
                    return new DateTime ();
                }
                //看看 o 对象是否是 DateTime类型
                if (o is DateTime) {
                    return (DateTime)o;
                } else if (o is string || o is String) {
                    return DateTime.Parse ((string)o);
                } else if (o is long) {
                    return new DateTime ((long)o);
                }
                //不能识别
                return new DateTime ();
            } catch {
                return new DateTime ();
            }
        }
    }

    /// <summary>
    /// Only a stored byte[] comes back, as the same array reference held by the map. Every other
    /// case, including a missing key, gives null, so callers must check for null.
    /// </summary>
    public byte[] getBytes (object key) {
        lock (this) {
            try {
                if (!Contains (key)) {
                    return null;
                }
                object o = this [key];
                if (o == null) {
                    return null;
                }
                //看看 o 对象是否是 byte[]类型
                if (o is byte[]) {
                    return (byte[])o;
                }
                return null;
            } catch {
                return null;
            }
        }
    }

    /// <summary>
    /// Non-strings go through Convert.ToString, so 5 gives "5" and a DateTime is formatted with the
    /// current culture. A missing key or null value gives an empty string.
    /// </summary>
    public string getString (object key) {
        lock (this) {
            try {
                if (!Contains (key)) {
                    return string.Empty;
                }
                object o = this [key];
                if (o == null) {
                    return string.Empty;
                }
                //看看 o 对象是否是 String类型
                if (o is string) {
                    return (string)o;
                }
                return Convert.ToString (o);
            } catch {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Defaults differ by case. A missing key or an exception gives a new empty ArrayList that is
    /// not stored in the map, so items added to it are not seen by later reads. A stored null or a
    /// non-ArrayList value gives null.
    /// </summary>
    public ArrayList getList (object key) {
        lock (this) {
            try {
                if (!Contains (key)) {
                    return new ArrayList ();
                }
                object o = this [key];
                if (o == null) {
                    return null;
                }
                //看看 o 对象是否是 ArrayList类型
                if (o is ArrayList) {
                    return (ArrayList)o;
                }
                return null;
            } catch {
                return new ArrayList ();
            }
        }
    }

    /// <summary>
    /// Copies the ArrayList's items into a new list, and foreach casts each item to Hashtable. A
    /// non-Hashtable item throws, and the catch returns what was copied before it: [h1, h2, "x",
    /// h3] yields [h1, h2].
    /// </summary>
    public List<Hashtable> getListMap (object key) {
        lock (this) {
            List<Hashtable> list = new List<Hashtable> ();
            try {
                if (!Contains (key)) {
                    return list;
                }
                object o = this [key];
                if (o == null) {
                    return list;
                }
                //看看 o 对象是否是 ArrayList类型
                if (o is ArrayList) {
                    ArrayList a = (ArrayList)o;
                    foreach (Hashtable m in a) {
                        list.Add (m);
                    }
                }
                return list;
            } catch {
                return list;
            }
        }
    }

    /// <summary>
    /// Unlike its neighbours, this casts without an is-check. A value of another type throws
    /// InvalidCastException, and the catch returns a new empty NewList, while a stored null still
    /// returns null.
    /// </summary>
    public NewList getNewList (object key) {
        lock (this) {
            try {
                if (!Contains (key)) {
                    return new NewList ();
                }
                object o = this [key];
                if (o == null) {
                    return null;
                }
                return (NewList)o;
            } catch {
                return new NewList ();
            }
        }
    }

    /// <summary>
    /// Any Hashtable, NewMap included, is returned. A missing key gives a fresh empty Hashtable not
    /// stored in the map; a stored null or another type gives null.
    /// </summary>
    public Hashtable getMap (object key) {
        lock (this) {
            try {
                if (!Contains (key)) {
                    return new Hashtable ();
                }
                object o = this [key];
                if (o == null) {
                    return null;
                }
                //看看 o 对象是否是 Hashtable类型
                if (o is Hashtable) {
                    return (Hashtable)o;
                }
                return null;
            } catch {
                return new Hashtable ();
            }
        }
    }

    /// <summary>
    /// Only an actual NewMap matches, so a plain Hashtable under the key gives null here, while
    /// getMap would return it.
    /// </summary>
    public NewMap getNewMap (object key) {
        lock (this) {
            try {
                if (!Contains (key)) {
                    return new NewMap ();
                }
                object o = this [key];
                if (o == null) {
                    return null;
                }
                //看看 o 对象是否是 NewMap类型
                if (o is NewMap) {
                    return (NewMap)o;
                }
                return null;
            } catch {
                return new NewMap ();
            }
        }
    }

    /// <summary>
    /// Same pattern for NewSet: a missing key yields a new NewSet that is not stored in the map,
    /// and a null or non-NewSet value yields null.
    /// </summary>
    public NewSet getNewSet (object key) {
        lock (this) {
            try {
                if (!Contains (key)) {
                    return new NewSet ();
                }
                object o = this [key];
                if (o == null) {
                    return null;
                }
                if (o is NewSet) {
                    return (NewSet)o;
                }
                return null;
            } catch {
                return new NewSet ();
            }
        }
    }

}

/// <summary>
/// Set semantics on top of Hashtable: members are keys, each mapped to the int 1, so Contains and
/// Keys give membership and the values carry nothing. Unlike NewMap, it takes no locks.
/// </summary>
public class NewSet : Hashtable {
    public NewSet ()
        : base () {
    }
    public static NewSet create () {
        NewSet set = new NewSet ();
        return set;
    }

    /// <summary>
    /// Adds each argument in turn, and duplicates collapse, so create("a", "b", "a") has Count 2. A
    /// single ArrayList argument is not an object[], so it becomes one member rather than being
    /// spread.
    /// </summary>
    public static NewSet create (params object[] vars) {
        NewSet set = new NewSet ();
        foreach (object var in vars) {
            set.add (var);
        }
        return set;
    }

    /// <summary>
    /// The Contains check makes a repeat add a no-op. A null member makes Contains throw
    /// ArgumentNullException.
    /// </summary>
    public NewSet add (object o) {
        if (!Contains (o)) {
            this [o] = 1;
        }
        return this;
    }

    /// <summary>
    /// Writes through the indexer, so members already present are overwritten with 1 rather than
    /// skipped, with the same outcome.
    /// </summary>
    public NewSet addAll (ICollection objs) {
        foreach (object o in objs) {
            this [o] = 1;
        }
        return this;
    }

    /// <summary>
    /// An ArrayList argument picks this overload over the ICollection one as the more specific
    /// type. The Contains check keeps Add from throwing on a member already in the set or repeated
    /// in the list.
    /// </summary>
    public NewSet addAll (ArrayList objs) {
        foreach (object obj in objs) {
            if (!Contains (obj)) {
                Add (obj, 1);
            }
        }
        return this;
    }

    /// <summary>
    /// Hides Hashtable.Values and returns the member keys instead of the stored 1s. The hiding
    /// applies only when the static type is NewSet; a NewSet seen as a Hashtable still yields the
    /// 1s.
    /// </summary>
    public ICollection Values {
        get {
            return Keys;
        }
    }
}
