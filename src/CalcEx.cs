using UnityEngine;

/// <summary>
/// Geometry helpers on scene objects.
/// </summary>
public static class CalcEx {

    /// <summary>
    /// The distance between the world positions of two objects.
    /// </summary>
    public static float Distance (GameObject a, GameObject b) {
        return Vector3.Distance (a.transform.position, b.transform.position);
    }
}
