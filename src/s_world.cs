using UnityEngine;

/// <summary>
/// The world scene (the ocean). showType says why it opens: 1 to found a new port, 2 to move one.
/// </summary>
public class s_world : MonoBehaviour {
	public static s_world self;
	public int showType;

	// The world's camera, and the point it looks at, which the drag of the screen moves (ScreenDrag).
	public Camera worldCamera;
	public GameObject cameraTarget;

	public s_world () {
		self = this;
	}

	void OnEnable () {
		ScreenDrag.cam = worldCamera;
		ScreenDrag.movetarget = cameraTarget;
		ScreenDrag.Start (false);
	}

	void Update () {
		ScreenDrag.Update ();
	}
}
