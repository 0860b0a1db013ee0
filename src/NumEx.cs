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

    /// <summary>
    /// The number a text holds; 0 when it holds none.
    /// </summary>
    public static double stringToDouble (string s) {
        double n;
        return double.TryParse (s, out n) ? n : 0;
    }

    /// <summary>
    /// n with leading zeros to len digits (nStrForLen (7, 3) is "007").
    /// </summary>
    public static string nStrForLen (long n, int len) {
        return n.ToString ().PadLeft (len, '0');
    }
}
