/*
 * Popup telling the user they lack gold. It shows a message and the current gold, with a button
 * that opens the payment panel. setInitData must run before showPanel, because showPanel reads the
 * stored message.
 */
using SeaGlobal;
using SeaGUI;
using SeaPublic;
using UnityEngine;

public class NPanelCharge : NGUISeaPanelPop
{
	public static NPanelCharge self;
	NGUISeaPanel super;
	public NPanelCharge()
	{
		self = this;
		super = this;
	}
	
	public UILabel LabelMsg;
	public UILabel LabelUserGlod;
	
	string alertMsg;
	public void setInitData(string msg)
	{
		alertMsg = msg;
	}
	
	public override void showPanel ()
	{
		super.showWithEffect(true);
		LabelMsg.text = alertMsg;
		LabelUserGlod.text = YhEntity.gold().ToString();
	}

	public override void hidePanel ()
	{
		super.hideWithEffect(true);
	}

	void OnClickButtonClose()
	{
		Main.hideTopPanel();
	}
	
	void OnClickButtonCharge()
	{
		// The switch has only a default case, so every channel opens the payment panel.
		switch(SeaPublic.Config.Channel)
		{
		default:
			Main.showTopPanel(NPanelPayment.self);
			break;
		}
	}

	public override void refreshPanel (object obj)
	{
		
	}
}
