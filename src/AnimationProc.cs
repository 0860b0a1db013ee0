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
		// The receiver (a spent cannonball) is inactive by now, which SendMessage skips: the call goes
		// to its scripts directly.
		if (receiver == null) return;
		foreach (MonoBehaviour mb in receiver.GetComponents<MonoBehaviour>()) {
			System.Reflection.MethodInfo m = mb.GetType().GetMethod(functionName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			if (m != null) m.Invoke(mb, new object[] { gameObject });
		}
	}
}
