// Stand-in for Unity's TouchScreenKeyboard (with TouchScreenKeyboardType): the on-screen keyboard's text.
namespace UnityEngine
{
	public enum TouchScreenKeyboardType { Default, NumberPad }

	// No keyboard is shown on this machine: the text stays what it was opened with until the player
	// types on the keyboard last opened (last) and is done.
	public class TouchScreenKeyboard
	{
		public static TouchScreenKeyboard last;

		public string text { get; set; }

		public bool done { get; set; }

		public TouchScreenKeyboard(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
		{
			this.text = text;
			last = this;
		}

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
		{
			return new TouchScreenKeyboard(text, keyboardType, true, false, false, false, string.Empty);
		}
	}
}
