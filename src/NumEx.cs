using System;

/// <summary>
/// Number helpers.
/// </summary>
public static class NumEx {
    static readonly Random random = new Random ();

    /// <summary>
    /// A random int from min to max, both included.
    /// </summary>
    public static int NextInt (int min, int max) {
        lock (random) {
            return random.Next (min, max + 1);
        }
    }

    /// <summary>
    /// A number with thousands separators (12,345).
    /// </summary>
    public static string nStr (long n) {
        return n.ToString ("#,0", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The int a text holds; 0 when it holds none.
    /// </summary>
    public static int stringToInt (string s) {
        int n;
        return int.TryParse (s, out n) ? n : 0;
    }
}
