// Stand-in for NGUI's UISlider: a slider holding its value in [0, 1] (nothing is drawn).
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	// The slider's length: a drag along it moves the value by the dragged share of it.
	public Vector2 fullSize = new Vector2(100f, 20f);

	void OnDrag(Vector2 delta)
	{
		sliderValue += delta.x / fullSize.x;
	}

	// Setting a different value sends OnSliderChange(value) to the receiver (see NGUITools.Notify).
	public float sliderValue
	{
		get { return mValue; }
		set
		{
			float v = value < 0f ? 0f : (value > 1f ? 1f : value);
			if (v == mValue)
			{
				return;
			}
			mValue = v;
			NGUITools.Notify(this, null, "OnSliderChange", v);
		}
	}
}
