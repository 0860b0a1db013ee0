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
}
