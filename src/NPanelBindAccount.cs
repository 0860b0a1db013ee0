/// <summary>
/// The screen that binds the account to a password.
/// </summary>
public class NPanelBindAccount : NGUISeaPanel {
	public static NPanelBindAccount self;

	public NPanelBindAccount () {
		self = this;
	}
}
