// Stand-in for NGUI's UICheckbox: a checkbox holding its state; checkboxes under one radio root form a group.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	bool mChecked;

	// Checkboxes sharing a non-null root are a radio group: checking one unchecks the others under
	// that root. Not made by AddComponent; the scene (the player) sets it.
	[HideInInspector]
	public Transform radioButtonRoot;

	public bool isChecked
	{
		get { return mChecked; }
		set
		{
			mChecked = value;
			if (value && radioButtonRoot != null)
			{
				foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
				{
					if (other != this && other.radioButtonRoot == radioButtonRoot)
					{
						other.mChecked = false;
					}
				}
			}
		}
	}

	// A tap toggles it; a checked radio button stays checked.
	void OnClick()
	{
		if (enabled && !(mChecked && radioButtonRoot != null))
		{
			isChecked = !mChecked;
		}
	}
}
