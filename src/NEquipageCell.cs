using UnityEngine;
using SelraNex;

/// <summary>
/// A prop in a list: its icon, name and count; a tap hands it and the selection background to the
/// callback.
/// </summary>
public class NEquipageCell : UIEventListener {
	public UISprite SpriteIcon;
	public UILabel LabelName;
	public UILabel LabelNum;
	public UISprite SpriteSelectBg;

	private NPropItem prop;
	private ClickCellLogicDelegate onClick;

	public void init (NPropItem prop, ClickCellLogicDelegate onClick) {
		this.prop = prop;
		this.onClick = onClick;
		NGUIPublic.setPropIcon (SpriteIcon, prop.id);
		LabelName.text = prop.mz;
		LabelNum.text = prop.num.ToString ();
		NGUITools.SetActive (SpriteSelectBg.gameObject, false);
	}

	public void OnClick () {
		if (onClick != null) {
			onClick (prop, SpriteSelectBg);
		}
	}
}
