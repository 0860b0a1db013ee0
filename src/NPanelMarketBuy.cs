/*
 * Lets the user choose how many units of one market item to buy with gold. setInitData must supply
 * the item before showPanel, because showContent divides the user's gold by its price to get the
 * maximum count. The text field, the slider, and the add and reduce handlers keep the count and
 * the count/max label in sync. Network results arrive through OnBuyGoodSuccess and OnBuyGoodFail,
 * which only set flags that the next Update acts on.
 */
using UnityEngine;
using SelraNex;
using SeaGUI;
using PBS;
using SeaPublic;
using SeaGlobal;
public class NPanelMarketBuy : NGUISeaPanelPop
{
	public static NPanelMarketBuy self;
	NGUISeaPanel super;
	public NPanelMarketBuy()
	{
		self = this;
		super = this;
	}
	
	public override void refreshPanel (object obj)
	{
		showContent();
	}
	
	public UIInput InputNumber;
	public UILabel LabelMaxNum;
	public UILabel LabelGoodDesc;
	public UILabel LabelGoodName;
	public UILabel LabelNeedGlod;
	public UISprite SpriteGoodIcon;
	public UILabel LabelUserGlod;
	public UILabel LabelTotleGold;
	public UISlider SliderGoodsNu;
	
	int maxNu = 1;
	
	SelraNex.MarketItem content;
	public void setInitData( SelraNex.MarketItem mi )
	{
		this.content = mi;
	}
	
	public override void showPanel ()
	{
		super.showWithEffect(true);
		showContent();
	}

	public override void hidePanel ()
	{
		super.hideWithEffect(true);
	}
	
	void showContent()
	{		
		// This is integer division: gold 250 and price 100 give a maximum of 2, and the slider
		// starts at 1/2.
		maxNu = YhEntity.gold() / content.gold;
		LabelMaxNum.text = "1/" + maxNu;
		InputNumber.text = "1";
		SliderGoodsNu.sliderValue = 1f/maxNu;
		LabelGoodDesc.text = content.str;
		LabelGoodName.text = content.mz;
		LabelNeedGlod.text = content.gold.ToString();
		NGUIPublic.setPropIcon(SpriteGoodIcon ,content.icon);
		LabelUserGlod.text = YhEntity.gold().ToString();
	}
	
	void OnClickButtonClose()
	{
		if(SeaGlobal.GlobalControlVar.isNoviceGuide){
			return;
		}
		Main.hideTopPanel();
	}
	
	private bool isCheckInputNumber = false;
	
	void OnClickInputNumber()
	{
		if(SeaGlobal.GlobalControlVar.isNoviceGuide){
			isCheckInputNumber = true;
		}
		
		InputNumber.text = string.Empty;
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			TouchScreenKeyboard k = new TouchScreenKeyboard( InputNumber.text , TouchScreenKeyboardType.NumberPad , true , true , true , true , string.Empty );
			k = TouchScreenKeyboard.Open( InputNumber.text , TouchScreenKeyboardType.NumberPad );
			// The keyboard's text is read right after it opens, so the field takes whatever the
			// keyboard holds at that moment.
			if( k != null ){
				InputNumber.text = k.text;
			}
		}
	}
	
	private NToast toast;
	private bool isOnBuyGoodSuccess  = false;
	private bool isOnBuyGoodFail = false;
	private string BuyGoodFailMsg = string.Empty;
	
	void Update()
	{
		super.Update();
		
		// During the novice guide, once the field loses focus the typed value must be exactly 1
		// before the guide advances.
		if(isCheckInputNumber && !InputNumber.selected){
			isCheckInputNumber = false;
			string reason = string.Empty;
			if(!Utilities.checkInputNumber(InputNumber.text , 1, 1 , out reason)){
				toast = NGUIPublic.toast(toast , reason, 110f );
			}else{
				GNoviceGuide.self.OnClickMarketButton("input");				
			}
		}
		
		if(isOnBuyGoodSuccess){
			isOnBuyGoodSuccess = false;
			doBuyGoodSuccess();
		}
		
		// A failed purchase opens the charge panel with the message passed to OnBuyGoodFail.
		if(isOnBuyGoodFail){
			isOnBuyGoodFail = false;
			NPanelCharge.self.setInitData( BuyGoodFailMsg );
			Main.showTopPanel( NPanelCharge.self );
		}
		
		// This is recomputed every frame. Text "3" at price 50 shows 150, and empty or unparsable
		// text shows 0.
		int nu = 0;
		if( !string.IsNullOrEmpty(InputNumber.text) )
		{
			int.TryParse(InputNumber.text, out nu);
		}
		LabelTotleGold.text = string.Empty + nu * content.gold;
	}
	
	public Transform ButtonBuy;
	void OnClickButtonBuy()
	{
		if( GlobalControlVar.isNoviceGuide ){
			GNoviceGuide.self.OnClickMarketButton("buy");
			return;
		}
		
		string reason = string.Empty;
		// The allowed range is rebuilt from the current gold rather than taken from the stored
		// maxNu.
		int maxNu = (int)(YhEntity.gold()/content.gold);
		if(!Utilities.checkInputNumber(InputNumber.text , 1, maxNu , out reason)){
			toast = NGUIPublic.toast(toast , reason, 110f );
			return;
		}
		
		int gid = content.id;
		int num = int.Parse(InputNumber.text);
		G.net().buyGood(gid,num);
		NHotWheel.show();
		
	}
	
	public void OnBuyGoodSuccess(){
		isOnBuyGoodSuccess = true;
	}
	void  doBuyGoodSuccess()
	{
		Main.hideTopPanel();
		NPanelMarket.self.resetGold();
		NHotWheel.hide();
	}
	
	public void OnBuyGoodFail(string msg)
	{
		BuyGoodFailMsg = msg;
		isOnBuyGoodFail = true;
	}
	
	void OnSliderChange(float step) {
		// Rounds to the nearest count: step 0.5 with maxNu 7 gives 3.5 + 0.5 = 4, which is then
		// clamped to 1..maxNu.
		int num = (int)(step*maxNu+0.5f);
		int num1 = int.Parse(num.ToString());
		num1 = Mathf.Max(num1, 1);
		num1 = Mathf.Min(num1, maxNu);
		LabelMaxNum.text = num1 + "/" + maxNu;
		InputNumber.text = string.Empty + num1;
	}
	
	void OnSubmit() {
		// Invalid text falls back to 1 so the parse below succeeds. The result is clamped to
		// 1..maxNu, and the slider is set to count/maxNu.
		if(!Utilities.isValidInteger(InputNumber.text)){
			InputNumber.text = "1";
		}
		int num = int.Parse(InputNumber.text);
		num = Mathf.Max(num, 1);
		num = Mathf.Min(num, maxNu);
		InputNumber.text = string.Empty + num;
		LabelMaxNum.text = InputNumber.text + "/" + maxNu;
		SliderGoodsNu.sliderValue = (float)(NumEx.stringToDouble(InputNumber.text)/maxNu);
	}
	
	void ReduceValue() {
		if(!Utilities.isValidInteger(InputNumber.text)){
			InputNumber.text = "1";
		}
		int num = int.Parse(InputNumber.text);
		num = num - 1;
		// Only the lower bound is enforced here; AddValue enforces only the upper bound.
		num = Mathf.Max(num, 1);
		InputNumber.text = string.Empty + num;
		LabelMaxNum.text = InputNumber.text + "/" + maxNu;
		SliderGoodsNu.sliderValue = (float)(NumEx.stringToDouble(InputNumber.text)/maxNu);
	}
	
	void AddValue() {
		if(!Utilities.isValidInteger(InputNumber.text)){
			InputNumber.text = "1";
		}
		int num = int.Parse(InputNumber.text);
		num = num + 1;
		num = Mathf.Min(num, maxNu);
		InputNumber.text = string.Empty + num;
		LabelMaxNum.text = InputNumber.text + "/" + maxNu;
		SliderGoodsNu.sliderValue = (float)(NumEx.stringToDouble(InputNumber.text)/maxNu);
	}
}
