/*
 * Shows the gold and price of a purchase and starts orders for it. setData stores the amounts, and
 * showContent renders them with a channel-specific currency label. Pay buttons pick a paytype and
 * ask the network for a new order. Network callbacks only store results and raise flags. Update
 * later acts on those flags, either routing to the card form or refreshing the paged order history
 * that the tabs open.
 */
using System;
using System.Collections;
using UnityEngine;

public class NPanelPayType : NGUISeaPanel
{
	public static NPanelPayType self;
	private NGUISeaPanel super = null;
	public UILabel LabelBuyCountE;
	public UILabel LabelMoney;
	public UILabel LabelMoneyE;
	public UIGrid parentOfCell;
	public UILabel LabelDesc;
	public GameObject prefPaymentOrder;
	public GameObject PanelPaymentHistList;
	//初始化数据
	public int OrderID;
	private int totalGold; //购买金币数
	public double money; //人民币数
	public int paytype;
	public UITweener backgroundTw;
	public UITweener PanelPaymentHistListTw;
	public Transform PanelType;
	public UILabel LabelPageCount;
	/// <summary>
	/// page is 1-based; each history request asks for hisListsize (10) rows; pageCount comes from
	/// the latest accepted reply and bounds page.
	/// </summary>
	private int page = 1, hisListsize = 10, pageCount = 1;
	private int curIndex = 1, oldIndex = 1;
	/// <summary>
	/// Raised by a callback and cleared in Update, so the reply is acted on in the panel's own
	/// Update.
	/// </summary>
	private bool isonPaymentCreateOrderOk = false;//容联支付ok
	public string msg;
	public GameObject ButtonNext, ButtonPre;
	/// <summary>
	/// True once the first tab click has played the tweens; showPanel sets it back so the next tab
	/// click replays them.
	/// </summary>
	private bool backgroundTwPlay = false;
	#region payment


	private bool isOnPaymentGetOrdersOK = false; //订单查询
	private System.Collections.ArrayList orderList;
	#endregion

	#region NGUISeaPanel

	public NPanelPayType ()
	{
			self = this;
			super = this;
	}
	
	public void setData (int OrderID, int buyGold, double money)
	{
			this.OrderID = OrderID;
			this.totalGold = buyGold;
			this.money = money;
	}

	/// <summary>
	/// pp，uc平台需要兑换元宝
	/// </summary>
	/// <param name="buyGold">Buy gold.</param>
	/// <param name="money">Money.</param>
	public void setData (int buyGold, double money)
	{
			// Leaves OrderID unchanged.
			totalGold = buyGold;
			this.money = money;
	}
	
	public override void showPanel ()
	{
			showWithEffect (true);
			NGUITools.SetActive (LabelDesc.gameObject, false);//由于小米支付增加的描述,去掉
			// History starts hidden and on page 1 every time the panel opens.
			NGUITools.SetActive (PanelPaymentHistList, false);
			backgroundTwPlay = false;
			page=1;
			resetTabButton (PanelType, oldIndex, 0,true);
			showContent ();
	}

	private void  showContent ()
	{
		//设置背景高度
		backgroundTw.transform.localScale=new Vector3(470f, 424.4f, 1f);
		// Example: money 6.0 gives moneyV 600; with totalGold 660 the label reads "600(赠60)", with
		// 600 just "600". A totalGold below moneyV shows a negative bonus.
		int moneyV = (int)Math.Round (money * 100);
		string buyCount = moneyV + (moneyV == totalGold ? string.Empty : "(赠" + (totalGold - moneyV) + ")");
	    LabelBuyCountE.text = buyCount;
		// 25PP alone also shows LabelDesc, which showPanel hides again; "mi" and "1001" to "1020"
		// share one label, and any other channel falls back to RMB.
		if (SeaPublic.Config.Channel == "91") {
			LabelMoney.text = "花费91豆：";
		} else if (SeaPublic.Config.Channel == "25PP") {
			NGUITools.SetActive(LabelDesc.gameObject,true);
			LabelMoney.text = "花费PP币：";
		}else if(SeaPublic.Config.Channel == "uc"){
            LabelMoney.text = "花费U点：";
		} else if (SeaPublic.Config.Channel == "mi"
					|| SeaPublic.Config.Channel == "1001"
					|| SeaPublic.Config.Channel == "1002"
					|| SeaPublic.Config.Channel == "1003"
					|| SeaPublic.Config.Channel == "1004"
					|| SeaPublic.Config.Channel == "1005"
					|| SeaPublic.Config.Channel == "1006"
					|| SeaPublic.Config.Channel == "1007"
					|| SeaPublic.Config.Channel == "1008"
					|| SeaPublic.Config.Channel == "1009"
					|| SeaPublic.Config.Channel == "1010"
					|| SeaPublic.Config.Channel == "1011"
					|| SeaPublic.Config.Channel == "1012"
					|| SeaPublic.Config.Channel == "1013"
					|| SeaPublic.Config.Channel == "1014"
					|| SeaPublic.Config.Channel == "1015"
					|| SeaPublic.Config.Channel == "1016"
					|| SeaPublic.Config.Channel == "1017"
					|| SeaPublic.Config.Channel == "1018"
					|| SeaPublic.Config.Channel == "1019"
					|| SeaPublic.Config.Channel == "1020") {
					    LabelMoney.text = "花费米币：";

		} else{
			LabelMoney.text = "花费RMB(元)：";
		}

		// Always two decimals, e.g. 6 becomes "6.00".
		LabelMoneyE.text = string.Format ("{0:0.00}", money);
	}

	public override void hidePanel ()
	{
		// Resetting the tweens lets the next history opening play from the start.
		backgroundTw.Reset();
		PanelPaymentHistListTw.Reset();
		hideWithEffect (true);
	}
	
	public override void refreshPanel (object obj)
	{
			showContent ();
	}

		#endregion
	/// <summary>
	/// 畅玩卡支付
	/// </summary>
	private void OnClickPanelCWT(){
		// OnClickButtonBuy does not set paytype, so it reuses whichever value was last set.
		paytype=12;
		PaymentCreateOrder ();
	}
	/// <summary>
	/// 神州行支付
	/// </summary>
	private void OnClickPanelSZX ()
	{
			paytype = 4;
			PaymentCreateOrder ();
	}
	/// <summary>
	/// 支付宝支付
	/// </summary>
	private void OnClickPanelZFB ()
	{
		    paytype = 11;
			PaymentCreateOrder ();
	}


	/// <summary>
	/// 确认充值
	/// </summary>
	private void OnClickButtonBuy ()
	{
			PaymentCreateOrder ();
	}
	
	private void goPayMent ()
	{
			var subject = "购买" + totalGold + "金币";
			Main.hideTopPanel ();
			// The card pay types (SZX, CWT) go on to the card form with the order.
			if (paytype == 4 || paytype == 12) { NPanelPayMentSZF.self.setinitData (OrderID, money); Main.showTopPanel (NPanelPayMentSZF.self); return; }
			// Every other paytype only shows the wait wheel after the panel closes.
			NHotWheel.show (20000L);
	}

	private void PaymentCreateOrder ()
	{
			// The game clock is sent as a Windows file time (100-nanosecond ticks since 1601,
			// UTC).
			long time = SeaPublic.Utilities.GameNowTime ().ToFileTime ();
			SeaGlobal.G.net ().createOrder (SeaPublic.Config.Channel, time, money);
			NHotWheel.show (20000L);
	}

	public void onPaymentCreateOrderOk (int oid,int gold,string msg)
	{
         
        // Only stores the reply; Update calls goPayMent on the next frame.
        this.OrderID=oid;
		this.msg=msg;
		isonPaymentCreateOrderOk=true;
	}

	#region payment

	private void Update ()
	{
			super.Update ();
			if (isOnPaymentGetOrdersOK) {
					isOnPaymentGetOrdersOK = false;
					// Clamps page to 1..pageCount and hides Next on the last page and Pre on the
					// first; e.g. page 3 of 3 shows only Pre and "3/3".
					if (page >= pageCount) {
						page = pageCount;
						NGUITools.SetActive (ButtonNext, false);
					} else
						NGUITools.SetActive (ButtonNext, true);
					if (page <= 1) {
						page = 1;
						NGUITools.SetActive (ButtonPre, false);
					} else
						NGUITools.SetActive (ButtonPre, true);
					LabelPageCount.text = (page) + "/" + (pageCount);
					
					// Rebuilds the cells from orderList, filling each through initCell.
					resetList (parentOfCell, prefPaymentOrder, orderList, typeof(NPaymentOrderCell), initCell);
			}
			if(isonPaymentCreateOrderOk){
				isonPaymentCreateOrderOk=false;
				goPayMent();
				//签约提示框
				NToast toast = null;
				toast=NGUIPublic.toast(toast,msg);
			}
	}

	private void initCell (GameObject go, object obj)
	{
			NPaymentOrderCell paymentOrderCell = go.GetComponent<NPaymentOrderCell> ();
			// Any list element that is not a SelraNex.NOrderItem throws on this cast.
			paymentOrderCell.init ((SelraNex.NOrderItem)obj);
	}

	private void OnClickTabType (string index)
	{
			curIndex = int.Parse (index);
			// Switching tabs restarts at page 1; clicking the same tab refetches the current page.
			if (curIndex != oldIndex)
					page = 1;
			resetTabButton (PanelType, oldIndex, curIndex,true);
			// Only the first tab click enables and plays the tweens and shows the list; later
			// clicks just fetch.
			if (!backgroundTwPlay) {
					backgroundTwPlay = true;
					if(!backgroundTw.enabled){
					    backgroundTw.enabled=true;
					}
					NGUITools.SetActive (PanelPaymentHistList, true);
					backgroundTw.Play (backgroundTwPlay);
					PanelPaymentHistListTw.Play (backgroundTwPlay);
			}
			if (backgroundTwPlay) {
					// Tab "1" asks for mod true and any other tab for false, matching the filter
					// in OnPaymentGetOrdersOK.
					bool mod = index == "1" ? true : false;
					SeaGlobal.G.net ().getOrders (mod, page, hisListsize);
					NHotWheel.show (20000L);
			}
			oldIndex = curIndex;
	}
	
	public void OnPaymentGetOrdersOK (bool mod, ArrayList list, int pageCount)
	{
			// A result is kept only when its mod flag matches the current tab, so a late reply
			// for the other tab cannot overwrite the list or its page count.
			if ((mod && curIndex == 1) || (!mod && curIndex == 2)) {
					this.pageCount = pageCount;
					orderList = list;
					isOnPaymentGetOrdersOK = true;
			}
	}

	private void OnClickButtonNext ()
	{
			page++;
			// On the last page Next clamps back and requests that same page again.
			if (page > pageCount) {
					page = pageCount;
			}
			bool mod = curIndex == 1 ? true : false;
			SeaGlobal.G.net ().getOrders (mod, page, hisListsize);
			NHotWheel.show (20000L);
	}

	private void OnClickButtonPre ()
	{
			page--;
			// On page 1 Pre clamps back and requests page 1 again.
			if (page < 1) {
					page = 1;
			}
			bool mod = curIndex == 1 ? true : false;
			SeaGlobal.G.net ().getOrders (mod, page, hisListsize);
			NHotWheel.show (20000L);
	}
	
	
#endregion
}
