/// <summary>
/// The privateer licences screen.
/// </summary>
public class NPanelPrivateerLicense : NGUISeaPanel {
	public static NPanelPrivateerLicense self;

	public NPanelPrivateerLicense () {
		self = this;
	}
}
