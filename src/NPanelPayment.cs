/*
 * Shows the buy-diamonds panel. Up to five package slots are filled from the current channel's
 * billing packages. A tap on a slot either starts a store purchase (google, apple, apple_cn) or
 * asks the server to create an order for the carrier and LJ channels. Server callbacks such as
 * onPaymentCreateOrderOk and OnPaymentChargeOK only set flags, and Update acts on them on the next
 * frame, so the channel SDK pay call and the success toast run there. The gold, totalPrice and
 * orderId fields carry one purchase from the click through order creation to the SDK call.
 * rmbToGold and rmbToPresentGold hold the tiered amount-to-gold rules for a typed amount, and
 * NPaymentOrderCell fills one row of an order list.
 */
using SelraNex;
using System;
using System.Collections.Generic;
using UnityEngine;
using com.bravalin.channel;

public class NPanelPayment : NGUISeaPanelPop
{
	/// <summary>
	/// Set by the constructor to the newest instance, so the static field points at the last panel
	/// built.
	/// </summary>
	public static NPanelPayment self;
	/// <summary>
	/// The same object as this, typed as the base panel.
	/// </summary>
	private NGUISeaPanel super;

	public UILabel szStr;
	public List<GameObject> GoodsItems = new List<GameObject>();

	/// <summary>
	/// Diamonds of the package last clicked. Update reads it for the Unicom and LJ SDK calls, and
	/// the charge-success toast and getPayGold also use it.
	/// </summary>
	private int gold;
	private double money;

	public GameObject PanelGoods;
	public GameObject goodOther;
	public UIInput InputOtherRMB;
	public UILabel LabelBuyOtherGood;
	private List<PDB2.BillingPackage> goods;
	/// <summary>
	/// Price of the pending order as RMB times 100. For example, a package with RMB 6 gives 600,
	/// which Update passes to the channel SDKs.
	/// </summary>
	private int totalPrice;
	private int orderId;
	/// <summary>
	/// Set by onPaymentCreateOrderOk. Update clears it once the SDK pay call for orderId has been
	/// made.
	/// </summary>
	private bool isCreateOrder;
	private int hotwheelTimes;

	private NToast toast;
	private bool isPaymentChargeOK;
	/// <summary>
	/// Native keyboard for the custom amount on iPhone and Android. While it is non-null, Update
	/// copies its text into the input box every frame.
	/// </summary>
	private TouchScreenKeyboard kb;

	public NPanelPayment() : base()
	{
		self = this;

		super = this;
	}

	public override void refreshPanel(System.Object obj)
	{
		showContent();
	}

	public override void showPanel()
	{
		super.showWithEffect(true);

		showContent();


	}

	private void showContent()
	{
		NGUITools.SetActive(PanelGoods, true);
		LabelBuyOtherGood.text = string.Empty;
		// Store channels take the showGoods path, which also queries the store inventory. All
		// other channels only fill the slots.
		switch (SeaPublic.Config.Channel)
		{
			case "google":
			case "apple":
			case "apple_cn" :
				showGoods();
				break;
			default:
				bindGoods();
				break;
		}
		
	}

	private void bindGoods()
	{
		goods = PDB2.BillingPackages.getByChannelInshops(SeaPublic.Config.Channel, true);
		// Exactly five slots are walked, so GoodsItems must hold at least five entries. Slots past
		// the last package are hidden.
		for (int i = 0; i < 5; i++)
		{
			GameObject go = GoodsItems[i];

			if (i < goods.Count)
			{
				NGUITools.SetActive(go, true);

				PDB2.BillingPackage bp = goods[i];

				setApplePriceInEachGoods(go.transform, bp);
			}
			else
			{
				NGUITools.SetActive(go, false);
			}
		}


		// Both filling paths hide the custom-amount entry and the szStr line.
		NGUITools.SetActive(goodOther, false);
		NGUITools.SetActive(szStr.transform.parent.gameObject, false);
	}

	private void showGoods()
	{
		goods = PDB2.BillingPackages.getByChannelInshops(SeaPublic.Config.Channel, true);

		// Sized to the whole package list and filled with each shown package's store
		// identification. It is then passed to IAPController.QueryInventory.
		string[] ids = new string[goods.Count];

		for (int i = 0; i < 5; i++)
		{
			GameObject go = GoodsItems[i];

			if (i < goods.Count)
			{
				NGUITools.SetActive(go, true);

				PDB2.BillingPackage bp = goods[i];

				ids.SetValue(bp.Identification, i);

				setApplePriceInEachGoods(go.transform, bp);
			}
			else
			{
				NGUITools.SetActive(go, false);
			}
		}

		IAPController.QueryInventory(ids);

		NGUITools.SetActive(goodOther, false);
		NGUITools.SetActive(szStr.transform.parent.gameObject, false);
	}

	private void setApplePriceInEachGoods(Transform goods, PDB2.BillingPackage bp)
	{
		Transform priceTrans = goods.FindChild("LabelPrice");

		if (priceTrans != null)
		{
			UILabel lbPrice = priceTrans.GetComponent<UILabel>();

			// Left-aligned when a gift line is shown beside the price, centred otherwise.
			lbPrice.pivot = (bp.GiveGold > 0 ? UIWidget.Pivot.Left : UIWidget.Pivot.Center);

			if (SeaPublic.Config.Channel.Equals("mob.mm")) {
				// For mob.mm the stored RMB is divided by 100 before display, so 600 shows as 6.
				float inShopVal = bp.RMB * 1.0f / 100;
				lbPrice.text = inShopVal + PBS.XTexts.tid(3166);
			} else {
				lbPrice.text = bp.RMB + PBS.XTexts.tid(3166);
			}

			NGUITools.SetActive(priceTrans.gameObject, true);
		}

		Transform nameTrans = goods.FindChild("LabelGoodName");

		if (nameTrans != null)
		{
			NGUITools.SetActive(nameTrans.gameObject, true);

			UILabel lbName = nameTrans.GetComponent<UILabel>();
			lbName.text = bp.Diamonds + PBS.XTexts.tid(1279);
		}

		Transform presentTrans = goods.FindChild("LabelPresent");

		Transform discountTrans = goods.FindChild("Sprite (商品折扣条)");

		// The gift label and the discount strip are shown only when GiveGold is above zero. The
		// label then reads "+" followed by the gift amount.
		if (bp.GiveGold > 0)
		{
			if (presentTrans != null)
			{
				NGUITools.SetActive(presentTrans.gameObject, true);
				NGUITools.SetActive(discountTrans.gameObject, true);
				
				UILabel lbPresent = presentTrans.GetComponent<UILabel>();
				lbPresent.text = "+" + bp.GiveGold + PBS.XTexts.tid(1279);
			}
		}
		else
		{
			if(presentTrans != null && discountTrans != null)
			{
				NGUITools.SetActive(presentTrans.gameObject, false);
			}
			NGUITools.SetActive(discountTrans.gameObject, false);
		}
	}

    


	public override void hidePanel()
	{
		super.hideWithEffect(true);


	}

	private void OnClickButtonBuy(string index)
	{
		// The button passes its position as text. That position indexes goods as filled by the
		// last showContent.
		int id = int.Parse(index);

		PDB2.BillingPackage bp = goods[id];
		if(bp == null) return;

		gold = bp.Diamonds;

		switch (SeaPublic.Config.Channel)
		{
			case "google":
			case "apple":
			case "apple_cn":
				// Store channels open the confirm panel and start the store purchase at once; no
				// server order is created on this path.
				NPanelIAPConfirm.self.setInitData(bp.Identification, bp.RMB, bp.Diamonds, bp.GiveGold);
				Main.showTopPanel(NPanelIAPConfirm.self, true, true);
				IAPController.PurchaseProduct(bp.Identification);
				break;
			case "system":
                NAlert.show("充值暂未开放");
				break;
			case "mob.mm":
				// Carrier and LJ channels create a server order stamped with the game time as a
				// Windows file time. The reply arrives through onPaymentCreateOrderOk, and the SDK
				// pay call follows in Update.
				NHotWheel.show(20000);
				DateTime dtMobMM = SeaPublic.Utilities.GameNowTime();
				long timeMobMM = dtMobMM.ToFileTime();
				totalPrice = bp.RMB * 100;
				// Kept for the ChannelCMmm pay call that Update makes once the order exists.
				ChannelModel.Identification = bp.Identification;
				SeaGlobal.G.net().createOrder(SeaPublic.Config.Channel, timeMobMM, bp.RMB);
				break;
			case "open.wo.silver.shell":
				NHotWheel.show(20000);
				DateTime dtUnicom = SeaPublic.Utilities.GameNowTime();

				long time = dtUnicom.ToFileTime();
				totalPrice = bp.RMB * 100;
				ChannelModel.Identification = bp.Identification;
				SeaGlobal.G.net().createOrder(SeaPublic.Config.Channel, time, bp.RMB);
				break;
			default:
                // Any other channel acts only when LocalDataService.IsLJChannel holds; otherwise
                // the click does nothing.
                if (LocalDataService.IsLJChannel)
                {
                    NHotWheel.show(20000);
                    long timeLJ = SeaPublic.Utilities.GameNowTime().ToFileTime();
                    totalPrice = bp.RMB * 100;
                    SeaGlobal.G.net().createOrder(SeaPublic.Config.Channel, timeLJ, bp.RMB);
                }

				break;
		}
	}

	public void onPaymentCreateOrderOk(int oId, int gold, string msg)
	{
		// Hides the wait wheel shown by OnClickButtonBuy and hands the order id to Update through
		// isCreateOrder.
		NHotWheel.hide();

		Debug.Log("onPaymentCreateOrderOk");

		orderId = oId;
		isCreateOrder = true;
	}

	private void OnClickButtonBuyOther()
	{
		// Empty input and non-integer input each show a toast and return before any parsing.
		if (InputOtherRMB.text.Length <= 0)
		{
			toast = NGUIPublic.toast(toast, SeaGUI.USWarnMsg.warnMsgRMBisNull());
			return;
		}

		if (!SeaPublic.Utilities.isValidInteger(InputOtherRMB.text))
		{
			toast = NGUIPublic.toast(toast, SeaGUI.USWarnMsg.warnMsgIsNumber());
			return;
		}
		try
		{
			// Parsed as float and widened to double. The pay-type panel receives the gold from
			// rmbToGold together with the raw amount.
			money = float.Parse(InputOtherRMB.text);
			NPanelPayType.self.setData(rmbToGold(money),money);
			Main.showTopPanel(NPanelPayType.self, true, true);
		}
		catch (Exception e)
		{
			Debug.LogError(e);
		}
    }

	void Update()
	{
		super.Update();

        // The amount is read from the keyboard as it is typed, until the keyboard is done.
        if(kb != null) {
            InputOtherRMB.text = kb.text;
            LabelBuyOtherGood.text = rmbToGold(NumEx.stringToDouble(kb.text)) + "金币";
            if(kb.done) kb = null;
        }

        // Cleared before the toast, so each OnPaymentChargeOK call gives exactly one toast.
        if (isPaymentChargeOK)
        {
            isPaymentChargeOK = false;
            doPaymentChargeOK();
        }

        if (isCreateOrder)
        {
            isCreateOrder = false;

            Debug.Log("totalPrice:" + totalPrice);
            
            // 8849game, mob.mm and LJ receive totalPrice, while Unicom receives gold times 100 as
            // text. Every channel except mob.mm also receives orderId as a string.
            switch (SeaPublic.Config.Channel)
            {
                case "8849game":
                    string s = SeaGlobal.GlobalMemoryVar.selectedServer.name;
                    EEFNManager.OnPay(totalPrice, orderId + string.Empty, s);
                    break;
                case "mob.mm":
                    ChannelCMmm.self.pay(totalPrice, "金币", ChannelModel.Identification, 1, string.Empty);
                    break;
                case "open.wo.silver.shell":
                    UnicomPayment.Order("金币", (gold * 100) + string.Empty, orderId + string.Empty);
                    break;
                default:
                    if (LocalDataService.IsLJChannel)
                    {
                        LJSDK.Instance.pay(totalPrice, "金币", gold, orderId + string.Empty, SeaPublic.Config.payment_url);
                    }
                    break;
            }
        }
	}

	private void OnClickButtonClose()
	{
		Main.hideTopPanel();
	}

    /// <summary>
    /// 这个方法将在主题程序中调用，因为它改变了Update方法中的执行内容
    /// </summary>
    public void OnPaymentChargeOK()
    {
        isPaymentChargeOK = true;
    }
    
    private void doPaymentChargeOK()
    {
        toast = NGUIPublic.toast(toast, SeaGUI.USWarnMsg.warnMsgPayMent(gold));
    }

	public int getPayGold() {
		return gold;
	}

    /// <summary>
    /// 金币充值可以自行输入想要充值多少rmb
    /// </summary>
    void OnClickInputOtherRMB()
    {
        // Cleared first so the native keyboard opens empty. Other platforms keep the regular
        // UIInput editing.
        InputOtherRMB.text = string.Empty;
        
        var ps = Application.platform;
    
        if(ps == RuntimePlatform.IPhonePlayer || ps == RuntimePlatform.Android) {
            kb = TouchScreenKeyboard.Open(InputOtherRMB.text, TouchScreenKeyboardType.NumberPad);
        }
    }

    void OnSubmit()
    {
        // Shows the gold a submitted amount buys. For example, 50 shows 5400 followed by the gold
        // suffix.
        LabelBuyOtherGood.text = rmbToGold(NumEx.stringToDouble(InputOtherRMB.text)) + "金币";
    }

    /// <summary>
    /// 人民币换金币计算金币的规则
    /// </summary>
    public static int rmbToGold(double rmb)
    {
        if(rmb <= 0) return 0;
        // The base is 100 gold per RMB, then a tier bonus applies: under 29 none, up to 49 five
        // percent, up to 99 eight, up to 499 twelve, and above that twenty. For example, 50 gives
        // 5000 × 1.08 = 5400.
        double g = rmb * 100;
        if (rmb < 29)
        {
        }
        else if (rmb <= 49)
        {
            g *= 1.05f;
        }
        else if (rmb <= 99)
        {
            g *= 1.08f;
        }
        else if (rmb <= 499)
        {
            g *= 1.12f;
        }
        else
        {
            g *= 1.2f;
        }
        // Adding 0.5 before truncation rounds to the nearest value and absorbs the float error in
        // the factors, so 5400.0002 becomes 5400.
        return (int)(g + 0.5);
    }

    /// <summary>
    /// 人民币换金币计算赠送金币的规则
    /// </summary>
    public static int rmbToPresentGold(double rmb)
    {
        if (rmb <= 0) return 0;
        // Uses the same tiers as rmbToGold but returns only the bonus. For example, 50 gives 5000
        // × 0.08 = 400, which is rmbToGold(50) minus its 5000 base.
        double g = rmb * 100;
        if (rmb < 29)
        {
            g = 0;
        }
        else if (rmb <= 49)
        {
            g *= 0.05f;
        }
        else if (rmb <= 99)
        {
            g *= 0.08f;
        }
        else if (rmb <= 499)
        {
            g *= 0.12f;
        }
        else
        {
            g *= 0.2f;
        }
        return (int)(g + 0.5);
    }


}

public class NPaymentOrderCell : UIEventListener
{
	public UILabel LabelData;
	public UILabel LabelOrderNumber;
	public UILabel LabelProductName;
	public UILabel LabelStatus;


	public void init(NOrderItem porder)
	{
		var orderNumber = string.Empty; 
		// Channel "91" shows a padded number: a leading 1, then NumEx.nStrForLen(0, n) where n is
		// 31 minus the id's digit count, then the id. For example, id 123 gives n = 28.
		if(SeaPublic.Config.Channel == "91"){
			orderNumber = "1" + NumEx.nStrForLen(0, 31 - porder.id.ToString().Length) + porder.id;
		}else{
			orderNumber = porder.id.ToString();
		}
		LabelOrderNumber.text = orderNumber;
		LabelData.text = porder.dat;
		LabelProductName.text = porder.gold + SeaGUI.USText.strGlod();
		LabelStatus.text = SeaGUI.USText.strPaymentOrderStatus(porder.stat);
	}
}
