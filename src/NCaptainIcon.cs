/// <summary>
/// A captain in a list: the captain's face and level; a tap hands the captain to the callback.
/// </summary>
public class NCaptainIcon : UIEventListener {
	/// <summary>
	/// Where the icon's arrow points.
	/// </summary>
	public enum ArrowDir {
		Left, Middle, Right
	}

	public UISprite SpriteIcon;
	public UILabel LabelLev;

	private SubCaptain captain;
	private ClickCellLogicDelegate onClick;

	public void init (SubCaptain captain, ArrowDir dir, ClickCellLogicDelegate onClick) {
		this.captain = captain;
		this.onClick = onClick;
		NGUIPublic.setCaptainIcon (SpriteIcon, captain.iconID);
		LabelLev.text = "Lv" + captain.lev;
	}

	void OnClick () {
		if (onClick != null) {
			onClick (captain, SpriteIcon);
		}
	}
}
