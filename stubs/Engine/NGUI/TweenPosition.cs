// Stand-in for NGUI's TweenPosition: tweens its object's localPosition from `from` to `to`.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	bool mHasValues;

	// A new tween holds the object as it is (a copy keeps the values of its original).
	void Awake()
	{
		if (!mHasValues)
		{
			from = to = transform.localPosition;
			mHasValues = true;
		}
	}

	protected override void Sample(float factor)
	{
		transform.localPosition = from + (to - from) * factor;
	}
}
