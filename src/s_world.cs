using UnityEngine;

/// <summary>
/// The world scene (the ocean). showType says why it opens: 1 to found a new port, 2 to move one.
/// </summary>
public class s_world : MonoBehaviour {
	public static s_world self;
	public int showType;

	public s_world () {
		self = this;
	}
}
