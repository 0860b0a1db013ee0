/*
 * Shows one market item in a list row and reports clicks on that row back to its owner. init fills
 * the labels and icon from the item and stores the callback, and OnClick passes the stored item to
 * it.
 */
using SelraNex;
using UnityEngine;
using SeaGUI;

public class NMarketCell : UIEventListener {
	
	public int id;
	
	public UISprite icon;
	public UILabel szName;
	public UILabel szGold;
	public UILabel szStr;
	public GameObject buttonBuy;
	
	public NGUIPubButtonClick pubButton;
	
	SelraNex.MarketItem content = null;
	ConfirmLogicDelegate callbackFunc;
	
	public void init( SelraNex.MarketItem v , ConfirmLogicDelegate callback ){
		
		content = v;
		callbackFunc = callback;
		
		// The item and callback are stored before this check, so a row given a null item still
		// reports null when clicked.
		if( v == null ) return;
		
		id = v.id;
		NGUIPublic.setPropIcon(icon ,v.icon);
		szName.text = v.mz;
		
		szGold.text = v.gold.ToString();
		szStr.text = v.str;
	}
	
	public void hide(){
		id = 0;
		
		szName.text = string.Empty;
		szGold.text = string.Empty;
		szStr.text = string.Empty;
		
		gameObject.SetActiveRecursively(false);
}
	
	void OnClick(){
		if( callbackFunc != null ) callbackFunc( content );
	}
}
