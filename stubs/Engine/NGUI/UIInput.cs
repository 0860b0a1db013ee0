// Stand-in for NGUI's UIInput: a text field holding its text and whether it has the focus (nothing is drawn).
using UnityEngine;

public class UIInput : MonoBehaviour
{
	string mText = string.Empty;

	// Whether the field has the keyboard focus.
	public bool selected;

	public string text
	{
		get { return mText; }
		set { mText = value ?? string.Empty; }
	}

	// A tap on the field gives it the focus, another object's tap takes it away.
	void OnSelect(bool isSelected)
	{
		selected = isSelected;
	}

	// Typed characters: a backspace removes the last one, a line end submits (OnSubmit to the
	// receiver, see NGUITools.Notify), anything else is appended.
	void OnInput(string input)
	{
		foreach (char c in input)
		{
			if (c == '\b')
			{
				if (mText.Length > 0)
				{
					mText = mText.Substring(0, mText.Length - 1);
				}
			}
			else if (c == '\n' || c == '\r')
			{
				NGUITools.Notify(this, null, "OnSubmit", null);
			}
			else
			{
				mText += c;
			}
		}
	}
}
