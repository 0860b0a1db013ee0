using UnityEngine;

/// <summary>
/// Rocks an object by a slight amount. It's convenient because it doesn't depend on animation.
/// </summary>

[AddComponentMenu("Exploration/Ship Bobble")]
public class ShipBobble : MonoBehaviour
{
	/// <summary>
	/// Speed multiplier.
	/// </summary>

	public float speed;

	Transform mTrans;
	Vector3 mOffset;
	Vector2 mTime;

	void Start ()
	{
		mTrans = transform;
		// Random phases per instance keep several ships from rocking in step.
		mOffset.x = Random.Range(0f, 10f);
		mOffset.y = Random.Range(0f, 10f);
	}

	///<summary>
	/// Update the rotation of the object, advance the timer.
	///</summary>

	void Update ()
	{
		// Speed adds to a base of 1, so speed 0 still rocks at normal rate and amplitude.
		float s = 1 + speed;
		float dt = Time.deltaTime * s;
		mTime.x += dt * 0.7326f;
		mTime.y += dt * 1.2265f;
		// Pitch peaks at 0.75*s degrees and roll at 1.5*s; with speed 1 that is 1.5 and 3 degrees.
		Vector3 pos = new Vector3(Mathf.Sin(mOffset.x + mTime.x) * 0.75f * s, 0f, Mathf.Sin(mOffset.y + mTime.y) * 1.5f * s);

		mTrans.localRotation = Quaternion.Euler(pos);
	}
}
