using UnityEngine;
using SeaGlobal;

/// <summary>
/// The busy wheel, with an optional text, shown while the game waits; it hides itself when the
/// time-out passes. show and hide may be called from any thread: the screen changes on the game
/// thread (Main.post).
/// </summary>
public class NHotWheel : NGUISeaPanelPop {
	public static NHotWheel self;
	public UILabel LabelText;

	// Time.time at which the wheel hides itself.
	private float hideAt;

	public NHotWheel () {
		self = this;
	}

	public static void show () {
		show (GlobalMemoryVar._netTimeOutLimit);
	}

	public static void show (long timeoutMs) {
		show (string.Empty, timeoutMs);
	}

	public static void show (string text, long timeoutMs) {
		Main.post (() => self.open (text, timeoutMs));
	}

	public static void hide () {
		Main.post (() => self.hideWithEffect (false));
	}

	void open (string text, long timeoutMs) {
		hideAt = Time.time + timeoutMs / 1000f;
		showWithEffect (false);
		LabelText.text = text;
	}

	public new void Update () {
		base.Update ();
		if (gameObject.active && Time.time >= hideAt) {
			hideWithEffect (false);
		}
	}
}
