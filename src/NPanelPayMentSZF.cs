/*
 * Drives a prepaid card payment form. NPanelPayType passes the order number and amount through
 * setinitData before showing it. Each tab switch clears the inputs and rebuilds which card values
 * the grid shows. On Android and iOS a number-pad keyboard feeds the card number or PIN through
 * Update. OK checks the three fields, sends one GET request to the payment URL and closes the
 * panel without waiting for the reply.
 */
using UnityEngine;

public class NPanelPayMentSZF : NGUISeaPanel
{
	/// <summary>
	/// Set by the constructor so NPanelPayType can reach the panel.
	/// </summary>
	public static NPanelPayMentSZF self;
	private NGUISeaPanel super = null;
	public Transform PanelTab;
	public UIGrid cardGrid;
	public UIInput InputCardMimaV;
	public UIInput InputCardNumberV;
	public UILabel LabelCardRMBV;
	public UILabel LabelOrderV;
	public UILabel LabelRMBV;

	/// <summary>
	/// curType is the tab parsed from a tab button's string and is sent as cardtype minus one, so
	/// tab 1 becomes 0; oldType lets resetTabButton move the highlight from the previous tab.
	/// </summary>
	private int curType = 1, oldType = 1;
	private int orderNO;
	private double money;
	/// <summary>
	/// Holds the string passed by the last checked card value box.
	/// </summary>
	private string cardMoney = string.Empty;
	private NToast toast = null;
	private TouchScreenKeyboard keyboard;
	private UIInput keyboardInput;

	#region NGUISeaPanel

	public NPanelPayMentSZF ()
	{
			self = this;
			super = this;
	}

	public void setinitData(int no,double rmb){
		this.orderNO=no;
		this.money=rmb;
	}
	public override void showPanel ()
	{
		showWithEffect (true);
		OnClickTabButton (curType.ToString ());
	}
	
	public override void hidePanel ()
	{
		hideWithEffect (true);
	}
	
	public override void refreshPanel (object obj)
	{
		showContent();
	}

	#endregion
	/// <summary>
	/// Clearing LabelCardRMBV matters because OnClickButtonOK uses its emptiness as "no card value
	/// chosen", so every tab switch or refresh forces a new choice.
	/// </summary>
	private void init ()
	{
		InputCardMimaV.text = string.Empty;
		InputCardNumberV.text = string.Empty;
		LabelCardRMBV.text = string.Empty;
		
		UICheckbox[] checkboxs = cardGrid.GetComponentsInChildren<UICheckbox> ();
		for (int i = 0; i < checkboxs.Length; i++)
				checkboxs [i].isChecked = false;
	}

	private void showContent ()
	{
		init ();
	LabelOrderV.text=orderNO.ToString();
	LabelRMBV.text=money.ToString()+"元";
	//这里需要处理卡面额跟老支付卡面额大致差不多，所以需要另做处理啊
		NGUITools.SetActive (cardGrid.gameObject, true);
		// Tab 1 keeps every card value visible, tab 2 hides the child "010", and any other tab
		// hides "500" and "300"; Reposition then closes the gaps.
		if (curType == 1) {
//		    未展示泰坦和E卡
		} else if (curType == 2) {
			// NGUITools.SetActive above shows the grid's card values again, so a card value hidden
			// on one tab is shown again on another tab.
			Transform t = cardGrid.transform.FindChild ("010");
			NGUITools.SetActive (t.gameObject, false);
        } else {
			Transform t1 = cardGrid.transform.FindChild ("500");
            NGUITools.SetActive (t1.gameObject, false);
            t1=cardGrid.transform.FindChild("300");
            NGUITools.SetActive(t1.gameObject, false);		
		}
		cardGrid.Reposition ();
	}
	
	private void OnClickTabButton (string index)
	{
		// int.Parse throws if a tab passes a non-numeric string.
		curType = int.Parse (index);
		resetTabButton (PanelTab, oldType, curType);

		showContent ();
		
		// Updated only after showContent so the next click knows which tab to unhighlight.
		oldType = curType;
	}

	private void OnClickCheckbox (string rmb)
	{
		cardMoney = rmb;
		LabelCardRMBV.text = rmb + "元";
	}

	private void OnClikcInputCardMimaV ()
	{
		// The field is emptied first, so the keyboard always opens blank; off Android and iOS no
		// keyboard is opened.
		InputCardMimaV.text = string.Empty;
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
						keyboard = TouchScreenKeyboard.Open (InputCardMimaV.text, TouchScreenKeyboardType.NumberPad);
						keyboardInput = InputCardMimaV;
				}
	}
	
	private void OnClickInputCardNumberV ()
	{
		InputCardNumberV.text = string.Empty;
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
						keyboard = TouchScreenKeyboard.Open (InputCardNumberV.text, TouchScreenKeyboardType.NumberPad);
						keyboardInput = InputCardNumberV;
				}
	}

	void Update ()
	{
		// Called through the base-typed field so the base panel's Update still runs alongside this
		// one.
		super.Update ();
		// The card number or PIN is read from its keyboard as it is typed, until the keyboard is done.
		if (keyboard != null) {
			keyboardInput.text = keyboard.text;
			if (keyboard.done)
				keyboard = null;
		}
	}

	private void OnClickButtonOK ()
	{
		
		// Checks run in this order and stop at the first empty field, reusing one toast.
		if (LabelCardRMBV.text.Length == 0) {
			toast = NGUIPublic.toast (toast, SeaGUI.USWarnMsg.warnMsgNoCardRmb ());
			return;
		}
		
		if (InputCardNumberV.text.Length == 0) {
			toast = NGUIPublic.toast (toast, SeaGUI.USWarnMsg.warnMsgCardNumberIsNull ());
			return;
		}
		
		if (InputCardMimaV.text.Length == 0) {
			toast = NGUIPublic.toast (toast, SeaGUI.USWarnMsg.warnMsgCardMimaIsNull ());
			return;
		}

		var cardPwd = SeaPublic.Utilities.UrlEncode (InputCardMimaV.text);
		// billno comes from NPanelPayType.self.OrderID, not orderNO, and paytype is fixed at 9;
		// text fields are URL-encoded while amount is the raw double.
		var url = SeaPublic.Config.payment_url_selfUI + "&gameid=" + SeaPublic.Config.gameID + "&account=" + SeaPublic.Utilities.UrlEncode (YhEntity.yh.mz) + "&amount=" + money + "&paytype=9" + "&billno=" + NPanelPayType.self.OrderID + "&cardtype=" + (curType - 1) + "&cardmoney=" + SeaPublic.Utilities.UrlEncode (cardMoney) + "&cardnum=" + SeaPublic.Utilities.UrlEncode (InputCardNumberV.text) + "&cardpwd=" + cardPwd;

		// cardpwd is the last parameter, so cutting its encoded length off the end logs the URL
		// without the PIN.
		Debug.Log ("url===" + url.Substring (0, url.Length - cardPwd.Length) + "***");
		var w = new WWW (url);

		NAlert.show (SeaGUI.USWarnMsg.warnMsgPaymentAlert());
		Main.hideTopPanel ();
	}

	
}
