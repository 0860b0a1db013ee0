// Stand-in for NGUI's UITweener: the base of the tweens, moving a value from its start to its end over duration seconds, frame by frame.
using UnityEngine;

public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	// When set, this message is sent (with the tween) as the tween reaches its end, to the eventReceiver
	// or, without one, to the nearest handler (see NGUITools.Notify).
	public string callWhenFinished;
	[HideInInspector]
	public GameObject eventReceiver;

	// Progress from the start (0) to the end (1), and the way it runs (1 forward, -1 back).
	float mFactor;
	float mDirection = 1f;

	// Runs the tween forward (towards its end) or back (towards its start) from where it is.
	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
	}

	// Puts the tween back at the beginning of its current direction.
	public void Reset()
	{
		mFactor = mDirection > 0f ? 0f : 1f;
		Sample(mFactor);
	}

	void Update()
	{
		mFactor += duration > 0f ? mDirection * Time.deltaTime / duration : mDirection;
		bool finished = mFactor >= 1f || mFactor <= 0f;
		mFactor = mFactor < 0f ? 0f : (mFactor > 1f ? 1f : mFactor);
		Sample(mFactor);
		if (finished)
		{
			enabled = false;
			if (!string.IsNullOrEmpty(callWhenFinished))
			{
				NGUITools.Notify(this, eventReceiver, callWhenFinished, this);
			}
		}
	}

	// Applies the value at the given progress; the tweens override it.
	protected virtual void Sample(float factor)
	{
	}
}
