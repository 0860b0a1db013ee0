using SelraNex;

/// <summary>
/// A server of the login screen's list: its name, and whether it is the selected one. A tap
/// selects it.
/// </summary>
public class NServerCell : UIEventListener {
	public UILabel LabelName;
	public UICheckbox CheckSelected;
	public FwqItem server;

	void OnClick () {
		NPanelLoginServers.self.select (server);
	}
}
