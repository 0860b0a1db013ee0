/*
 * Keeps a panel of status labels current: port name, silver and other currency values, VIP text,
 * captain icon, a no-fight countdown and a scrolling marquee fed from GlobalMemoryVar.hornQueue.
 * Outside callers mostly raise flags through refreshRsc, refreshPanel, playMarquee or
 * HornStateChange, and Update consumes each flag on the next frame by calling doRefreshRsc,
 * showContent or playMarqueeHorn. The countdown keeps itself going by re-invoking itself every
 * second. The marquee chains from OnFinishMarquee to the next queued message. Each of these has a
 * bool guard that stops a second chain from starting while one runs.
 */
using System;
using UnityEngine;
using SeaGlobal;
using SeaPublic;
using SelraNex;

public class NPanelRunHead : NGUISeaPanel
{
	/// <summary>
	/// Set by the constructor to the most recently constructed instance; the static show, hide and
	/// refreshRsc helpers all go through it.
	/// </summary>
	public static NPanelRunHead self;
	
	public UILabel LabelUseSpace;
	
	public UILabel LPortName;
	public UILabel LPortPos;
	public UILabel LNoFightTime;
	public UILabel LUserName;
	public UILabel LJB;
	public UILabel LYB;
	public UILabel LZB;
	public UILabel LVIP;
	public UILabel ButtonPrivateerLicText;
	
	public UISprite SpriteUserIcon;
	
	public ValuesIncrease sliverIncrease;
	
	public GameObject PanelMarquee;
	public UILabel LabelMarqueeMsg;
	public TweenPosition LabelMarqueeMsgTW;
	
	private bool isdoRefreshRsc = false;
	private bool isPlayMarquee = false;
	private bool isrefreshContent = false;
	private bool isPlayProtection = false;
	
	/// <summary>
	/// Silver value seen by the previous doRefreshRsc; starting at -1 means the first refresh with
	/// any non-negative silver plays the increase effect instead of writing LYB directly.
	/// </summary>
	private long oldYB = -1;
	
	/// <summary>
	/// True while a marquee message tween is running; OnFinishMarquee clears it before taking the
	/// next message.
	/// </summary>
	private bool isPlayingMarqueeHorn = false;
	
	public bool playMarquee {
		set{
			isPlayMarquee = value;
		}
	}
	
	/// <summary>
	/// Turning on only shows the marquee panel when this panel's object is active, and leaves the
	/// actual playback to Update on the next frame; turning off hides the marquee panel at once.
	/// </summary>
	public void HornStateChange (bool state)
	{
		if (state) {
			if (gameObject.active) {
				NGUITools.SetActive (PanelMarquee, true);
				isPlayMarquee = true;
			}
		} else {
			isPlayMarquee = false;
			NGUITools.SetActive (PanelMarquee, false);
		}
	}
	
	public NPanelRunHead()
	{
		self = this;
	}
	
	public static void show() {
		self.showPanel(); 
	}
	
	public static void hide() {
		self.hidePanel();
	}
	
	public static void refreshRsc () {
		self.isdoRefreshRsc = true;
	}
	
	public override void refreshPanel (object obj)
	{
		isrefreshContent = true;
	}
	
	public override void showPanel ()
	{
		NGUITools.SetActive (gameObject, true);
		showContent ();
	}
	
	public void showContent ()
	{
		string _lmmz = YhEntity.yh.lmmz;
		// A non-empty lmmz is shown in parentheses after the dock name, so "abc" becomes "(abc)";
		// null or empty adds nothing.
		_lmmz = string.IsNullOrEmpty(_lmmz) ? string.Empty : '(' + _lmmz + ')';
		if (GlobalMemoryVar.curPortInfo () != null) {
			LPortName.text = GlobalMemoryVar.curPortInfo ().dockName + _lmmz;
		}
		LVIP.text = "VIP" + YhEntity.yh.vip;
		// The second number is wrapped in NGUI colour markup, so only it is tinted.
		ButtonPrivateerLicText.text = YhEntity.yh.slxk + "/[f89a54]" + YhEntity.yh.zdslxk + "[-]";
		
		if (CaptainsEntity.defaultCaptain != null) {
			NGUIPublic.setCaptainIcon(SpriteUserIcon, CaptainsEntity.defaultCaptain.iconID);
		}
		
		doRefreshRsc ();
		
		if (GlobalControlVar.IsHornOpen) {
			playMarqueeHorn ();
		} else {
			HornStateChange(false);
		}
		// Repeated refreshes do not start a second countdown, because playProtection returns while
		// isPlayProtection is set.
		playProtection ();
	}
	
	public void playProtection () {
		if (isPlayProtection) {
			return;
		}
		
		_playProtection ();
	}
	
	private void _playProtection () {
		if (GlobalMemoryVar.curPortInfo () == null) {
			isPlayProtection = false;
			LNoFightTime.text = "00:00:00";
			return;
		} 
		// The end time is compared with the game time as a FileTime value, so the difference is in
		// 100-nanosecond ticks.
		long timeProtect = GlobalMemoryVar.curPortInfo().endNoFightTime - Utilities.GameNowTime().ToFileTime();
		
		if (timeProtect > 0) {
			isPlayProtection = true;
			// Dividing ticks by 10000 gives milliseconds, e.g. one hour left is 36,000,000,000
			// ticks and 3,600,000 ms.
			LNoFightTime.text = Utilities.convSecToTimeSimple(timeProtect / 10000);
			// Re-runs after one second, so the label keeps counting down until the time runs out
			// or the port info is gone, both of which clear isPlayProtection.
			this.Invoke("_playProtection", 1);
		} else {
			isPlayProtection = false;
			LNoFightTime.text = "00:00:00";
		}
	}
	
	private void doRefreshRsc ()
	{
		if (GlobalMemoryVar.curPortInfo () == null) {
			return;
		}
		
		// A rise in silver plays the sliverIncrease effect with the new value; an equal or lower
		// value is written straight into LYB.
		if (oldYB < GlobalMemoryVar.curPortInfo().silver) {
			sliverIncrease.play(GlobalMemoryVar.curPortInfo().silver.ToString());
		} else {
			LYB.text = NumEx.nStr (GlobalMemoryVar.curPortInfo ().silver);
		}

		oldYB = GlobalMemoryVar.curPortInfo().silver;
		LJB.text = YhEntity.gold().ToString();
		LZB.text = NumEx.nStr (YhEntity.yh.zb);
		
		// The silver-to-capacity ratio picks the colour: 950/1000 is red, 750/1000 yellow,
		// 500/1000 white. With maxCapacity 0 the double division gives infinity, which is red, for
		// positive silver, and NaN, which is white, for zero.
		if ((double)GlobalMemoryVar.curPortInfo().silver / (double)GlobalMemoryVar.curPortInfo().maxCapacity >= 0.9) {
			LYB.color = Color.red;
		} else if ((double)GlobalMemoryVar.curPortInfo().silver / (double)GlobalMemoryVar.curPortInfo().maxCapacity >= 0.7) {
			LYB.color = Color.yellow;
		} else {
			LYB.color = Color.white;
		}
	}
	
	/// <summary>
	/// Each flag is cleared before its work runs, so a request raised during that work is handled
	/// on a later frame.
	/// </summary>
	void Update()
	{
		if (isdoRefreshRsc) {
			isdoRefreshRsc = false;
			doRefreshRsc ();
		}
		
		if (isrefreshContent) {
			isrefreshContent = false;
			showContent ();
		}
		
		if (isPlayMarquee) {
			isPlayMarquee = false;
			if (GlobalControlVar.IsHornOpen) {
				playMarqueeHorn ();
			}
		}
	}
	
	public override void hidePanel ()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	private void OnClickButtonUserInfor ()
	{
		if(SeaGlobal.GlobalControlVar.isNoviceGuide){
			return;
		}
		// Clicks are ignored during the novice guide and whenever the current status is not the
		// run state.
		if (GlobalMemoryVar.curStatus.state () != GlobalMemoryVar.sRun.state ()) {
			return;
		}
		Main.showTopPanel (NPanelOverview.self);
	}
	
	private void OnClickButtonPrivateerLic()
	{
		if(SeaGlobal.GlobalControlVar.isNoviceGuide){
			return;
		}
		Main.showTopPanel (NPanelPrivateerLicense.self);
	}
	
	public void playMarqueeHorn()
	{
		if (isPlayingMarqueeHorn) {
			return;
		}
		
		// An empty queue hides the marquee and ends the chain until playback is requested again.
		if (GlobalMemoryVar.hornQueue.Count <= 0) {
			NGUITools.SetActive (PanelMarquee, false);
			return;
		}
		MsgItem msg =(MsgItem) GlobalMemoryVar.hornQueue.Dequeue ();
		// A null entry returns with isPlayingMarqueeHorn still false and does not take the next
		// message.
		if (msg == null)
			return;
		NGUITools.SetActive (PanelMarquee, true);
		isPlayingMarqueeHorn = true;
		LabelMarqueeMsg.text = msg.msg;
		LabelMarqueeMsgTW.Reset ();
		// The target lies left of -190 by the label's scaled width, and the duration covers the
		// distance from x 190 at 115 units per second. For example, a relativeSize.x of 10 gives
		// width 270, target -460, distance 650 and about 5.65 seconds.
		float width = LabelMarqueeMsg.relativeSize.x * 27;
		LabelMarqueeMsgTW.to = new Vector3 (-190f - width, 0, -5.0f);
		width = 190f - LabelMarqueeMsgTW.to.x;
		LabelMarqueeMsgTW.duration = width / 115f;
		LabelMarqueeMsgTW.Play (true);
	}
	
	private void OnFinishMarquee (object obj)
	{
		// The flag must be cleared first, otherwise playMarqueeHorn would return at its guard and
		// the queue would stall.
		isPlayingMarqueeHorn = false;
		playMarqueeHorn ();
	}
	
	private void OnClickMarquee ()
	{
		NPanelChatFullScreen.self.setChatType (4);
		Main.showTopPanel (NPanelChatFullScreen.self, true, true);
	}
	
	private void OnClickButtonProtection ()
	{
		NConfirm.show (SeaGUI.USWarnMsg.warnMsgProtection (), new ConfirmLogicDelegate (buyProtection));
	}
	
	private void buyProtection (object obj)
	{
		// Sends the shield purchase for the current port's dockID.
		G.net().buyShield(GlobalMemoryVar.curPortInfo().dockID);
		NHotWheel.show (20000);
	}
}
