using UnityEngine;

/// <summary>
/// The game's saved settings over PlayerPrefs, as text values.
/// </summary>
public static class PlayerPrefsEx {
	/// <summary>
	/// The saved text, or an empty string.
	/// </summary>
	public static string GetString (string key) {
		return PlayerPrefs.GetString (key, string.Empty);
	}

	public static void SetValue (string key, string value) {
		PlayerPrefs.SetString (key, value);
	}

	public static void Save () {
		PlayerPrefs.Save ();
	}
}
