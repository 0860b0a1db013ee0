// Stand-in for NGUI's UISlider: a slider holding its value in [0, 1] (nothing is drawn).
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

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
