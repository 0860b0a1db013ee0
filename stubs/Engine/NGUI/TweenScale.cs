// Stand-in for NGUI's TweenScale: tweens its object's localScale from `from` to `to`.
using UnityEngine;

public class TweenScale : UITweener
{
	public Vector3 from;
	public Vector3 to;

	bool mHasValues;

	// A new tween holds the object as it is (a copy keeps the values of its original).
	void Awake()
	{
		if (!mHasValues)
		{
			from = to = transform.localScale;
			mHasValues = true;
		}
	}

	protected override void Sample(float factor)
	{
		transform.localScale = from + (to - from) * factor;
	}
}
