/*
 * Confirms an in-app gold purchase. setInitData stores the product id and gold amounts, and
 * showPanel renders them and resets the quantity to 1. The add and cut buttons change the
 * quantity, and OK sends the charge request with that quantity.
 */
using SeaGlobal;
using SeaGUI;
using SeaPublic;
using UnityEngine;

public class NPanelIAPConfirm : NGUISeaPanel
{
	public static NPanelIAPConfirm self;
	NGUISeaPanel super;
	public NPanelIAPConfirm()
	{
		self = this;
		super = this;
	}
	
	public UILabel LabelGoodName;
	public UILabel LabelGoodNums;
	
	private string productIndentify = string.Empty;
	private int mGold = 0;
	private int mPresentGold = 0;
	private double mMoney = 0;
	private int quantity = 1;
	
	public void setInitData( string pid , double money , int gold , int presentGold )
	{
		productIndentify = pid;
		mGold = gold;
		mMoney = money;
		mPresentGold = presentGold;
	}
	
	public override void showPanel ()
	{
		showWithEffect(true);
		
		if( mPresentGold > 0 ){
			// When bonus gold is positive, it is appended after the base amount inside NGUI red
			// color markup.
			LabelGoodName.text = mGold + SeaGUI.USText.strGlod() + "[ff0000](赠"+ mPresentGold + SeaGUI.USText.strGlod() + ")[-]";
		}else{
			LabelGoodName.text = mGold + SeaGUI.USText.strGlod();
		}
		quantity = 1;
		LabelGoodNums.text = quantity.ToString();
	}

	public override void hidePanel ()
	{
		hideWithEffect(true);
	}

	public override void refreshPanel (object obj)
	{
		
	}
	
	void OnClickButtonAdd()
	{
		quantity ++;
		LabelGoodNums.text = quantity.ToString();
	}
	
	void OnClickButtonCut()
	{
		// Quantity never drops below 1, while the add button has no upper limit.
		if(quantity <= 1){
			quantity = 1;
			return;
		}
		quantity -- ;
		LabelGoodNums.text = quantity.ToString();
	}
	
	
	public void OnClcikButtonOK()
	{
		// Off iPhone the charge request carries the current game time in file-time form as a
		// string. On iPhone only the wait indicator is shown.
		if( Application.platform != RuntimePlatform.IPhonePlayer )
		{
			long now = SeaPublic.Utilities.GameNowTime().ToFileTime();
			G.net().paymentCharge( SeaPublic.Config.isSandbox , now+string.Empty , productIndentify , string.Empty , quantity );
			NHotWheel.hide();
		}else{
			NHotWheel.show();
		}
	}
}
