/*
 * Shows one of a captain's skills or its lineup in a popup, using the record named by skill.id.
 * setInitData must run before showPanel. showType 0 or 1 reads JnEntity and 2 reads ZxEntity; any
 * other value leaves the labels unchanged. The change button opens NPanelChangeSkillLineup with
 * the same type and captain.
 */
using UnityEngine;
using SelraNex;
using SeaPublic;

public class NPanelCaptainManageSkill : NGUISeaPanelPop
{
	public NPanelCaptainManageSkill()
	{
		NPanelCaptainManageSkill.self = this;
		this.super = this;
	}

	public static NPanelCaptainManageSkill self;

	private NGUISeaPanel super;
	public UILabel LabelDesc;
	public UILabel LabelExperience;
	public UILabel LabelName;
	public UISprite SpriteIcon;

	private SubCaptain captain;

	private SubSkill skill;

	/// <summary>
	/// 0 and 1 share the JnEntity branch, and 2 selects the ZxEntity branch; the value is passed on
	/// unchanged.
	/// </summary>
	private int showType;

	public void setInitData(SubCaptain cp, SubSkill sk, int type)
	{
		this.showType = type;
		this.captain = cp;
		this.skill = sk;
	}

	public override void refreshPanel(object obj)
	{
		this.showContent();
	}

	public override void showPanel()
	{
		this.showWithEffect(true);
		this.showContent();
	}

	public override void hidePanel()
	{
		this.hideWithEffect(true);
	}

	private void showContent()
	{
		if (this.showType == 0 || this.showType == 1)
		{
			Jn skillJn = JnEntity.getByKey(this.skill.id);
			if (skillJn == null)
			{
				// If no record is found, the labels keep whatever the previous showing left in
				// them.
				return;
			}
			this.LabelDesc.text = skillJn.js;
			this.LabelName.text = skillJn.mz + "(Lv" + this.skill.lev + ")";
			this.LabelExperience.text = this.skill.experience + "/" + this.skill.nextExperience;
			NGUIPublic.setPropIcon(this.SpriteIcon, JnEntity.getIconID(skillJn.id));
		}
		else if (this.showType == 2)
		{
			Zx lineupZx = ZxEntity.getByKey(this.skill.id);
			if (lineupZx == null)
			{
				return;
			}
			this.LabelDesc.text = lineupZx.fdtj;
			this.LabelName.text = lineupZx.mz;
			// Overwrites the previous line, so the name is shown with the level appended.
			this.LabelName.text = lineupZx.mz + "(Lv" + this.skill.lev + ")";
			this.LabelExperience.text = this.skill.experience + "/" + this.skill.nextExperience;
			NGUIPublic.setPropIcon(this.SpriteIcon, ZxEntity.getIconID(this.skill.id));
		}
	}

	private void OnClickButtonChangeSkill()
	{
		NPanelChangeSkillLineup.self.setInitData(this.showType, this.captain);
		Main.showTopPanel(NPanelChangeSkillLineup.self);
	}
}
