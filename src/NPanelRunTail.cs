/*
 * Manages a row of buttons and alert icons: fight, voyage and under-fire alerts, the task button
 * and arrow, the unread-mail badge, port list, team and enemy-attack buttons, and an online-reward
 * countdown. Notification methods such as onFightNotify or OnVoyageNotify only raise flags, and
 * Update applies each one on the next frame after first calling the base panel's Update through
 * the super field. showPanel calls the reset methods directly, but during the novice guide it
 * hides most buttons and calls GNoviceGuide instead. Several elements appear only when
 * YhEntity.yh.jwid is at least 3, and visibility changes usually set alpha together with active
 * state.
 */
using System;
using UnityEngine;
using SeaPublic;
using SeaGlobal;
using SelraNex;

public class NPanelRunTail : NGUISeaPanel
{
	/// <summary>
	/// Cached result of ActivityEntity.getByKey(1); showPanel reloads it only while it is null, and
	/// otherwise it is refreshed through the isresetActivity flag.
	/// </summary>
	public static SubActivity ac;
	
	private bool isResetTeam = false;
	private bool isresetButtonEnemyAttack = false;
	private bool isButtonEnemyAttack = false;

	/// <summary>
	/// The same object as this, typed as the base panel, so that Update can run the base class's
	/// Update first.
	/// </summary>
	private NGUISeaPanel super;
	public static NPanelRunTail self = null;
	
	public NPanelRunTail ()
	{
		self = this;
		super = this;
	}
	
	public GameObject FightAlert;
	public GameObject UnderFireAlert;
	public GameObject VoyageAlert;
	public GameObject ButtonVoyage;
	public GameObject ButtonTask;
	public GameObject ButtonTaskStatus;
	public TweenScale ButtonTaskTW;
	public GameObject ButtonTeam;
	public TweenPosition arrowTask;
	
	public UISprite SpriteTaskStatus;
	
	public UILabel LabelUnReadMails;
	public UILabel lbOnlineDelayTime;
	
	private NToast toast;
	
	public FTReposition twLeftButton;
	public FTReposition twRightButton;

	
	public GameObject ButtonPromotion;
	public GameObject ButtonOnLine;
	public GameObject ButtonEnemyAttack;
	public GameObject ButtonMenuOther;
	public GameObject ButtonMenu1;
	public GameObject ButtonMenu2;
	public GameObject ButtonMenu3;
	public GameObject ButtonMenu4;
	public GameObject ButtonMenu8;
	public GameObject ButtonMenu9;
	public GameObject ButtonMenu13;
	
	public GameObject ButtonPortList;
	
	private bool isresetFightAlert = false;
	
	private bool isTaskNotify = false;
	
	private bool isVoyageNotify = false;
	
	private bool isUnderFireNotify = false;
	
	private bool isGetUnReadMails = false;
	
	private bool isCountdownTime = false;
	
	private bool isRefreshOnlineTime = false;
	/// <summary>
	/// Text prepared by countdownTime; Update copies it into lbOnlineDelayTime when
	/// isRefreshOnlineTime is set.
	/// </summary>
	private string onlineDelaytime = string.Empty;
	
	//是否可以领取奖励
	public static bool canGetReward = false;
	/// <summary>
	/// Reward entry whose addtion countdownTime decrements; it is assigned only when a countdown
	/// starts.
	/// </summary>
	private SubRwInfo rwInfo;
	
	//是否刷新活动页面
	public static bool isresetActivity = false; 
	
	public static void show() {
		self.showPanel(); 
	}

	public static void hide() {
		self.hidePanel();
	}


	public override void refreshPanel(object obj) {
	}
	
	public override void showPanel()
	{	
		if(!GlobalControlVar.isNoviceGuide){
			gameObject.SetActiveRecursively(true);
			resetFightAlert ();
			resetVoyageAlert ();
			resetUnderFireAlert ();
			resetTask ();
			setUnReadMails ();
			if (ac == null)
				resetActivity ();
			resetTeam ();
			resetPortList();
			// Re-applies the last stored enemy-attack visibility, which Update then applies on the
			// next frame.
			resetButtonEnemyAttack (isButtonEnemyAttack);
		}else{
			gameObject.SetActiveRecursively(true);
			FightAlert.transform.parent.gameObject.SetActiveRecursively(false);
			LabelUnReadMails.transform.parent.gameObject.SetActiveRecursively(false);
			NGUITools.SetActive (arrowTask.gameObject, false);
			
			NGUITools.SetActive (ButtonTask,false);
			NGUITools.SetActive (ButtonOnLine,false);
			NGUITools.SetActive (ButtonPromotion,false);
			NGUITools.SetActive (ButtonPortList,false);
			NGUITools.SetActive (ButtonTeam,false);
			NGUITools.SetActive (ButtonEnemyAttack,false);
			
			GNoviceGuide.self.onShowMenu();
		}
	}
	
	private void resetPortList()
	{
		// The port list button shows only from jwid 3 upward, with alpha 1 when shown and 0 when
		// hidden.
		if(YhEntity.yh.jwid>=3)
		{
			NGUITools.SetActive (ButtonPortList,true);
			NGUIPublic.setUIObjColorAlaph(ButtonPortList.transform,1);
		}else{
			NGUITools.SetActive (ButtonPortList,false);
			NGUIPublic.setUIObjColorAlaph(ButtonPortList.transform,0);
		}
	}
	
	public override void hidePanel()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	private void OnClickButtonMenuOther()
	{
		if (GlobalMemoryVar.curStatus.state () != GlobalMemoryVar.sRun.state ()) {
			return;
		}
		SRun.isCanTouchScreen = false;
		// Acts as a toggle. If the other-menu panel is open, both button groups slide back to 0
		// and the top panel closes, except during the novice guide. Otherwise the groups slide to
		// -130 and 200 and the menu opens, or the novice guide receives the click instead.
		if (NPanelMenuOther.self.isActive) {
			if(!GlobalControlVar.isNoviceGuide){
				twLeftButton.repositionNow(new Vector3(0f,0f,0f));
				twRightButton.repositionNow(new Vector3(0f,0f,0f));
				Main.hideTopPanel ();
			}				
		} else {
			if(GlobalControlVar.isTaskGuide){
				TaskGuide.self.OnClickButton (TaskGuide.FlagType.ClickMenuOther);
			}
			if(GlobalControlVar.isNoviceGuide){
				GNoviceGuide.self.OnClcikMenuOther();
			}else{
				twLeftButton.repositionNow(new Vector3(-130f,0f,0f));
				twRightButton.repositionNow(new Vector3(200f,0f,0f));			
				Main.showTopPanel (NPanelMenuOther.self);
			}
		}
	}
	
	public void OnClickButtonMenuOtherClose() {
		SRun.isCanTouchScreen = false;
		if(!GlobalControlVar.isNoviceGuide){
			twLeftButton.repositionNow(new Vector3(0f,0f,0f));
			twRightButton.repositionNow(new Vector3(0f,0f,0f));
			Main.hideTopPanel();
		}
	}
	
	private void OnClickButtonVoyage()
	{	
		if (GlobalMemoryVar.curStatus.state() != GlobalMemoryVar.sRun.state()) {
			return;
		}
		SRun.isCanTouchScreen = false;
		// During the novice guide the click only sets SRun.isCanTouchScreen to false and opens
		// nothing.
		if(!GlobalControlVar.isNoviceGuide){
		GlobalMemoryVar.curStatus.changeTo (SeaGlobal.GlobalMemoryVar.sNgui);
		NPanelVoyage.self.setInitData (1, true);
		Main.showTopPanel (NPanelVoyage.self);	
		}
	}	
		
	void Update ()
	{
		super.Update ();
		if (isresetFightAlert) {
			isresetFightAlert = false;
			resetFightAlert ();
		}
		
		if (isTaskNotify) {
			isTaskNotify = false;
			resetTask ();
		}
		
		if (isVoyageNotify) {
			isVoyageNotify = false;
			resetVoyageAlert ();
		}
		
		if (isUnderFireNotify) {
			isUnderFireNotify = false;
			resetUnderFireAlert ();
		}
		
		if (isGetUnReadMails) {
			isGetUnReadMails = false;
			setUnReadMails ();
		}
		
		if (isresetActivity) {
			isresetActivity = false;
			resetActivity ();
		}
		
		if (isRefreshOnlineTime) {
			isRefreshOnlineTime = false;
			lbOnlineDelayTime.text = onlineDelaytime;
		}
		
		if (isresetButtonEnemyAttack) {
			NGUITools.SetActive (ButtonEnemyAttack, isButtonEnemyAttack);
			NGUIPublic.setUIObjColorAlaph (ButtonEnemyAttack.transform, isButtonEnemyAttack ? 1 : 0);
			// This flag is cleared after the work rather than before; resetButtonEnemyAttack
			// stores the wanted state in isButtonEnemyAttack.
			isresetButtonEnemyAttack = false;
		}
		
		if (isResetTeam) {
			isResetTeam = false;
			// The team button shows only while NPanelPirateStep5 holds a positive teamID.
			if (NPanelPirateStep5.self.teamID > 0) {
				NGUITools.SetActive (ButtonTeam, true);
				NGUIPublic.setUIObjColorAlaph (ButtonTeam.transform, 1);
			} else {
				NGUITools.SetActive (ButtonTeam, false);
				NGUIPublic.setUIObjColorAlaph (ButtonTeam.transform, 0);
			}
		}

	}
	
	public void onFightNotify()
	{
		isresetFightAlert = true;
	}
	
	private void resetFightAlert()
	{
		if(VoyagesEntity.isHadFight())
		{
			FightAlert.SetActiveRecursively(true);
			NGUIPublic.setUIObjColorAlaph(FightAlert.transform, 1);
		}
		else
		{
			NGUIPublic.setUIObjColorAlaph(FightAlert.transform,0);
			FightAlert.SetActiveRecursively(false);
		}
	}
	
	private void resetTask()
	{
		if(SeaGlobal.GlobalControlVar.isNoviceGuide){
			return;
		}
		ButtonTask.SetActiveRecursively(true);
		NGUIPublic.setUIObjColor(ButtonTask.transform, Color.white);
		
		// The status marker shows when RwEntity reports a finished task.
		if(RwEntity.hadFinishTask())
		{
			ButtonTaskStatus.SetActiveRecursively(true);
		}
		else
		{
			ButtonTaskStatus.SetActiveRecursively(false);
		}
		// The arrow shows only when zyzt is 0 and no task guide is running.
		if(YhEntity.yh.zyzt != 0 || SeaGlobal.GlobalControlVar.isTaskGuide)
		{
			NGUITools.SetActive (arrowTask.gameObject, false);
		}
		else
		{
			NGUITools.SetActive (arrowTask.gameObject, true);
			arrowTask.Play(true);
		}
		
		// taskJump holds the day (Year*10000+Month*100+Day) of the last task click; the button
		// pulses while the current day is later than the stored one, and the day is rewritten when
		// the task panel is opened.
		int curDate = PlayerPrefs.GetInt("taskJump",0);
		DateTime dt = Utilities.GameNowTime();				
		int now = dt.Year * 10000 + dt.Month * 100 + dt.Day;
		
		// A missing key reads as 0, so the pulse runs until the task panel is opened for the first
		// time; on the stored day the tween stops and the scale is reset to one.
		if(now - curDate > 0)
		{
			ButtonTaskTW.enabled = true;
		}else{
			ButtonTaskTW.enabled = false;
			ButtonTaskTW.transform.localScale = Vector3.one;
		}
	}
	
	public void onTaskNotify()
	{
		isTaskNotify = true;
	}
	
	private void OnClickButtonTask()
	{
		if (GlobalMemoryVar.curStatus.state () != GlobalMemoryVar.sRun.state ()) {
			return;
		}
		SRun.isCanTouchScreen = false;
		if(SeaGlobal.GlobalControlVar.isNoviceGuide)
		{
			GNoviceGuide.self.OnClickButtonTask();
			return;
		}
		Main.showTopPanel(NPanelTask.self);
		
		DateTime dt = Utilities.GameNowTime();
		int now = dt.Year * 10000 + dt.Month * 100 + dt.Day;
		
		PlayerPrefs.SetInt("taskJump",now);
	}
	
	public void OnVoyageNotify()
	{
		// Ignored outside the run state, so such a notice is not shown until a later notice or
		// showPanel.
		if (GlobalMemoryVar.curStatus.state () != GlobalMemoryVar.sRun.state ()) {
			return;
		}
		isVoyageNotify = true;
	}
	
	private void resetVoyageAlert()
	{
		// Below jwid 3 the voyage button is hidden and VoyageAlert is left as it was.
		if (YhEntity.yh.jwid >= 3)
		{
			NGUIPublic.setUIObjColorAlaph(ButtonVoyage.transform,1);
			ButtonVoyage.SetActiveRecursively(true);	
			if(VoyagesEntity.isHadVoyage())
			{
				VoyageAlert.SetActiveRecursively(true);
				NGUIPublic.setUIObjColorAlaph(VoyageAlert.transform,1);
			}
			else
			{
				NGUIPublic.setUIObjColorAlaph(VoyageAlert.transform,0);
				VoyageAlert.SetActiveRecursively(false);
			}
		}
		else
		{	
			NGUIPublic.setUIObjColorAlaph(ButtonVoyage.transform,0);
			ButtonVoyage.SetActiveRecursively(false);
		}
	}
	
	public void OnUnderFireNotify()
	{
		if (GlobalMemoryVar.curStatus.state () != GlobalMemoryVar.sRun.state ()) {
			return;
		}
		isUnderFireNotify = true;
	}
	
	private void resetUnderFireAlert()
	{
		// A port or a voyage under fire raises the alert, but it shows only from jwid 3 upward; in
		// every other case it is hidden.
		if((PortsEntity.isUnderFire() || VoyagesEntity.isUnderFire()))
		{
			if (YhEntity.yh.jwid >= 3)
			{
				UnderFireAlert.SetActiveRecursively(true);
				NGUIPublic.setUIObjColorAlaph(UnderFireAlert.transform,1);
			}
			else
			{
				NGUIPublic.setUIObjColorAlaph(UnderFireAlert.transform,0);
				UnderFireAlert.SetActiveRecursively(false);
				 
			}
		}
		else
		{
			NGUIPublic.setUIObjColorAlaph(UnderFireAlert.transform,0);
			UnderFireAlert.SetActiveRecursively(false);
		}
	}
	
	public void onGetUnReadMails()
	{
		isGetUnReadMails = true;
	}
	
	public void setUnReadMails()
	{
		if(GlobalMemoryVar.mailNum > 0)
		{
			LabelUnReadMails.transform.parent.gameObject.SetActiveRecursively(true);
			// Counts above nine show as "9+": 12 shows "9+", 4 shows "4", and 0 hides the badge's
			// parent.
			if(GlobalMemoryVar.mailNum > 9)
			{
				LabelUnReadMails.text = "9+";
			}
			else
			{
				LabelUnReadMails.text = GlobalMemoryVar.mailNum.ToString();
			}

		}
		else
		{
			LabelUnReadMails.transform.parent.gameObject.SetActiveRecursively(false);
		}
	}

	public void OnClickButtonQueue()
	{
	}
	
	private void OnClickButtonPromotion()
	{
		Main.showTopPanel (NPanelPromotion.self);
	}
	
	private void OnClickButtonOnLine()
	{
		Main.showTopPanel (NPanelOnLine.self);
	}
	
	private void OnClickEnemyAttack()
	{
		Main.showTopPanel (PanelEnemyAttack.self);
	}
	
	private void resetActivity() {
		// A missing activity hides the online button. Otherwise the first content entry decides: a
		// null entry or an addtion of 0 or less marks the reward ready with a pulsing tween,
		// ac.isReward and "00:00:00". A positive addtion stops the pulse and starts countdownTime.
		ac = ActivityEntity.getByKey (1);
		if (ac == null) {
			NGUITools.SetActive (ButtonOnLine, false);
		} else {
			NGUITools.SetActive (ButtonOnLine, true);
			SubRwInfo rw = (ac.content != null && ac.content.Count > 0) ? ac.content [0] : null;
			if (rw != null) {
				if (rw.addtion <= 0) {
					TweenScale ts = ButtonOnLine.GetComponentInChildren<TweenScale> ();
					ts.Reset ();
					ts.enabled = true;
					ts.Play (true);
					ac.isReward = true;
					isCountdownTime = false;
					lbOnlineDelayTime.text = "00:00:00";
				} else {
					TweenScale ts = ButtonOnLine.GetComponentInChildren<TweenScale> ();
					ts.enabled = false;
					// The isCountdownTime guard keeps a second Invoke chain from starting when
					// resetActivity runs mid-countdown, so rwInfo keeps the entry from the first
					// start.
					if (!isCountdownTime) {
						isCountdownTime = true;
						rwInfo = rw;
						countdownTime ();
					}
					lbOnlineDelayTime.text = Utilities.convSecToTimeSimple (rw.addtion);
				}
			} else {
				TweenScale ts = ButtonOnLine.GetComponentInChildren<TweenScale> ();
				ts.Reset ();
				ts.enabled = true;
				ts.Play (true);
				ac.isReward = true;
				isCountdownTime = false;
				lbOnlineDelayTime.text = "00:00:00";
			}
		}
		
		// The promotion button shows only when getAllExceptOnline returns a non-empty list.
		if (ActivityEntity.getAllExceptOnline().Count == 0) {
			NGUITools.SetActive (ButtonPromotion, false);
		} else {
			NGUITools.SetActive (ButtonPromotion, true);
		}
	}
	
	private void countdownTime() {
		if (!isCountdownTime) {
			return;
		}
		
		// At zero or below the countdown stops and sets canGetReward. Otherwise it subtracts 1000
		// and reschedules itself a second later: from 3000 it goes 2000, 1000, 0, and the fourth
		// call stops.
		if (rwInfo.addtion <= 0) {
			isCountdownTime = false;
			lbOnlineDelayTime.text = "00:00:00";
			canGetReward = true;
			return;
		}
		rwInfo.addtion -= 1000;
		// The text goes to Update through onlineDelaytime and isRefreshOnlineTime instead of being
		// set on the label here.
		onlineDelaytime = Utilities.convSecToTimeSimple (rwInfo.addtion);
		isRefreshOnlineTime = true;
		this.Invoke("countdownTime",1);
	}
	
	public void doResetActivity() {
		// Clears canGetReward and asks Update to rebuild the activity state on the next frame.
		canGetReward = false;	
		isresetActivity = true;
	}
	
	private void OnClickButtonPortList(){
		if (GlobalMemoryVar.curStatus.state () != GlobalMemoryVar.sRun.state ()) {
			return;
		}
		SRun.isCanTouchScreen = false;
		GlobalMemoryVar.curStatus.changeTo (SeaGlobal.GlobalMemoryVar.sNgui);
		Main.showTopPanel (NPanelPortList.self);
	}
	
	public void resetTeam()
	{
		// Only raises the flag; Update shows or hides the team button on the next frame.
		isResetTeam = true;
	}
	
	private void OnClickButtonTeam()
	{
		Main.showTopPanel (NPanelPirateStep5.self);
	}
	
	public void resetButtonEnemyAttack (bool isButtonEnemyAttack)
	{
		// Stores the wanted visibility for Update to apply on the next frame.
		this.isButtonEnemyAttack = isButtonEnemyAttack;
		isresetButtonEnemyAttack = true;
	}
	
	private void OnClickButtonMail()
	{
		if(SeaGlobal.GlobalControlVar.isNoviceGuide)
			return;
		// Switches the status to sNgui before the mail panel opens, as the voyage and port list
		// buttons also do.
		GlobalMemoryVar.curStatus.changeTo (SeaGlobal.GlobalMemoryVar.sNgui);
		Main.showTopPanel(NPanelMailCategory.self);
	}
}
