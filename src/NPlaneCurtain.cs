using UnityEngine;

/// <summary>
/// The splash curtain behind the sign-in. ButtonLogin is the platform sign-in button on it, shown
/// only when a platform login asks for it.
/// </summary>
public class NPlaneCurtain : NGUISeaPanel {
	public static NPlaneCurtain self;
	public GameObject ButtonLogin;

	public NPlaneCurtain () {
		self = this;
	}

	/// <summary>
	/// Shows the curtain; ButtonLogin keeps its own state.
	/// </summary>
	public void show () {
		bool login = ButtonLogin.activeSelf;
		showWithEffect (false);
		ButtonLogin.SetActiveRecursively (login);
	}
}
