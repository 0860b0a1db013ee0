using UnityEngine;

/// <summary>
/// An effect that calls functionName back on receiver with its own object when it has played.
/// </summary>
public class AnimationProc : MonoBehaviour {
	public GameObject receiver;
	public int id;
	public string functionName;
	public float duration = 1f;

	void OnEnable() {
		Invoke("finish", duration);
	}

	void finish() {
		if (receiver != null) receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
