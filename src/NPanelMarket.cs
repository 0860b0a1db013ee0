/*
 * Lists market goods by tab and starts purchases. showPanel selects tab 1, then either requests
 * the list from the network (outside the novice guide, when nothing is cached) or draws it
 * directly. The network side calls onMarketResultOK, and the next Update redraws the list. Each
 * row is an NMarketCell whose click lands in ButtonBuy_OnClick. That method either forwards to the
 * novice guide or opens the buy panel, or opens the charge panel when gold is short.
 */
using System.Collections;
using SeaGUI;
using UnityEngine;
using SeaGlobal;
using SelraNex;
using PBS;
using SeaPublic;


public class NPanelMarket : NGUISeaPanel {

	public static NPanelMarket self;
	NGUISeaPanel super;
	public NPanelMarket()
	{
		self = this;
		super = this;
	}
	
	public UIGrid parentGrid;
	public GameObject cellItem;
	public Transform panelTab;
	public UILabel lbUserGold;

	int TabType = 1;
	int oldTabType = 0;
	
	SelraNex.MarketItem selectedGoods;
	bool isFirstCell = true;
	
	public Transform goodsCell;
	public Transform buttonClose;
	
	public override void refreshPanel (object obj)
	{
		showContent();
	}

	public override void showPanel ()
	{
		super.showWithEffect(true);
		
		// Outside the guide, OnClickTabButton already calls showContent, so with content cached
		// the list is drawn twice here.
		OnClickTabButton("1");
		
		if( SeaGlobal.GlobalControlVar.isNoviceGuide == false && !MarketEntity.hadContent ){
			SeaGlobal.G.net().markets();
			NHotWheel.show();
		}else{
			showContent();
		}
	}

	public override void hidePanel ()
	{
		super.hideWithEffect(true);
		clear();
	}
	
	public void clear(){
		int count = parentGrid.transform.childCount;
		// Unity's Destroy is deferred to the end of the frame, so childCount and the child indices
		// stay stable during this loop.
		for( int i = 0 ; i < count ; i ++ ){
			GameObject.Destroy(parentGrid.transform.GetChild(i).gameObject );
		}
	}
	
	public void resetGold()
	{
		lbUserGold.text = YhEntity.gold().ToString();
	}
	bool isMarketResultOK = false;
	
	public void onMarketResultOK(){
		isMarketResultOK = true;
	}

	void Update()
	{
		super.Update();
		// The flag is cleared before redrawing, so one result causes exactly one redraw.
		if( isMarketResultOK ){
			isMarketResultOK = false;
			showContent();
		}
	}
	
	//显示页面
	public void showContent() {
		resetGold();
		ArrayList arr = null;
		// Tabs 1 to 4 pick hots, captains, boxs and others. Any other value leaves arr null, which
		// becomes an empty list.
		if(TabType == 1) {
			arr = MarketEntity.hots;
		}else if(TabType == 2) {
			arr = MarketEntity.captains;
		}else if(TabType == 3) {
			arr = MarketEntity.boxs;
		}else if(TabType == 4) {
			arr = MarketEntity.others;
		}
		// 初始化列表
		if(arr==null) {
			arr = new ArrayList();
		}
		resetList(parentGrid ,cellItem , arr , typeof(NMarketCell) , initCell);
	}

	void initCell(GameObject go , object obj){
		SelraNex.MarketItem content = (SelraNex.MarketItem)obj;
		NMarketCell js = go.GetComponent<NMarketCell>();
		js.init( content , ButtonBuy_OnClick );
		
		// isFirstCell is never reset in this class, so goodsCell keeps the first row initialized
		// during this panel's lifetime.
		if( isFirstCell ){
			isFirstCell = false;
			goodsCell = go.transform;
		}
	}

	public void ButtonBuy_OnClick(object obj){
		selectedGoods = (SelraNex.MarketItem)obj;
		if( GlobalControlVar.isNoviceGuide ){
			GNoviceGuide.self.OnClickMarketButton("goBuy");
		}else{
			doButtonBuy_OnClick();
		}
	}
	
	public void doButtonBuy_OnClick(){
		if( selectedGoods == null ) return;
				
		// Compares gold against the price of a single unit. For example, gold 80 and price 100
		// opens the charge panel.
		if( YhEntity.gold() < selectedGoods.gold ){
			NPanelCharge.self.setInitData( USWarnMsg.warnMsgUserGoldLack() );
			Main.showTopPanel( NPanelCharge.self , true , true );
		}else{
			NPanelMarketBuy.self.setInitData( selectedGoods );
			Main.showTopPanel( NPanelMarketBuy.self , true , true );
		}
	}
	
	void OnClickTabButton( string index ){
		if( GlobalControlVar.isNoviceGuide ){
			return;
		}
		// index must be a numeric string or int.Parse throws. oldTabType is updated only
		// afterwards, so resetTabButton receives both the previous and the new tab.
		TabType = int.Parse(index);
		resetTabButton( panelTab , oldTabType , TabType );
		showContent();

		oldTabType = TabType;
	}
	
	void OnClickClose(){
		if(GlobalControlVar.isNoviceGuide){
			GNoviceGuide.self.OnClickMarketButton("close");
		}else{
			Main.hideTopPanel();
		}
	}
	
	void OnClickButtonRecharge()
	{
		switch(SeaPublic.Config.Channel)
		{
		default:
			Main.showTopPanel(NPanelPayment.self , true , true );
			break;
		
		}
	}
	
	/*腾讯支付测试*/
	void OnTencentPay(string jsonStr){
		Debug.Log("OnTencentPay:"+jsonStr);
		Hashtable table = JSON.JsonDecode(jsonStr) as Hashtable ;
		int resultCode = table.getInt("resultCode");
		if( resultCode != 0 ){
			//拉起支付界面失败。  
			return ;
		}
		int payState = table.getInt("payState");
		if( payState != 0 ){
			//支付不成功，或取消支付  
			return ;
		}
		int saveNum = table.getInt("saveNum");
		int provideState = table.getInt("provideState");
		if( provideState != 0 ){
			//充值虚拟币不成功，需要等待发货
			Debug.Log("等待发货！");
		}else{
			//支付并充值成功
			Debug.Log("发货成功！");
		}
		long now = SeaPublic.Utilities.GameNowTime().ToFileTime();
		G.net().qqCharge( Config.isSandbox , now+"" , saveNum+"" , jsonStr );
	}
}
