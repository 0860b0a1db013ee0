/// <summary>
/// The pop-up list.
/// </summary>
public class NMyPopList : NGUISeaPanelPop {
	public static NMyPopList self;

	public NMyPopList () {
		self = this;
	}
}
