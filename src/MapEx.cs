using System.Collections;

/// <summary>
/// Helpers on any Hashtable, in the same terms as NewMap's getters.
/// </summary>
public static class MapEx {

    /// <summary>
    /// Puts the arguments as key, value, key, value ...; an odd last key is ignored.
    /// </summary>
    public static T putKvs<T> (T map, params object[] kvs) where T : Hashtable {
        for (int i = 0; i + 1 < kvs.Length; i += 2) {
            map [kvs [i]] = kvs [i + 1];
        }
        return map;
    }

    /// <summary>
    /// As NewMap.getBool: a missing key, a null value or a failed conversion gives false.
    /// </summary>
    public static bool getBool (Hashtable map, object key) {
        return NewMap.create (map).getBool (key);
    }

    /// <summary>
    /// As NewMap.getInt: a missing key or a failed conversion gives 0.
    /// </summary>
    public static int getInt (this Hashtable map, object key) {
        return NewMap.create (map).getInt (key);
    }
}
