/*
 * Shows a summary of the player's profile: name with captain level, VIP, experience, title, honor,
 * gold, the current port's silver, union, rankings, and port and captain counts against their
 * limits. It also shows the main port and a novice-protection notice. showContent reads everything
 * from the entity stores each time the panel is shown or refreshed.
 */
using UnityEngine;
using System.Collections;
using SeaGUI;
using PBS;
using SeaPublic;
using SeaGlobal;

public class NPanelOverview : NGUISeaPanel
{
	public static NPanelOverview self;
	NGUISeaPanel super;
	public NPanelOverview()
	{
		self = this;
		super = this;
	}

	public UISprite userFace;
	public UILabel szUser;
	public UILabel szVip;
	public UILabel szExp;
	public UILabel szTitle;
	public UILabel szHornor;
	public UILabel szGold;
	public UILabel lbSilver;
	public UILabel szUnion;
	public UILabel szJobTitle;
	public UILabel lbPaimingE;
	public UILabel lbJifengE;
	public UILabel szPortNum;
	public UILabel szCaptainNum;
	public UILabel lbRankingE;
	public UILabel lbMainPort;
	public UILabel lbNoviceProtection;

	private NToast toast;
	
	public override void refreshPanel (object obj)
	{
		showContent();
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
	
	
	public void showContent() {
		Yh user = YhEntity.yh;
		int portNum = PortsEntity.getAll().Count;
		ArrayList captains = CaptainsEntity.getAll();
		int captainNum = captains.Count;
		SubCaptain currentCaptain = null;
		// The loop does not stop at a match, so the last captain with mrcc set becomes the current
		// one. If none has it set, level 0 and 0/100 are shown.
		for(int i = 0; i < captainNum; i++) {
			SubCaptain sub = (SubCaptain)captains[i];
			if(sub.mrcc) {
				currentCaptain = sub;
			}
		}
		string   currLevel = "0";
		string   exp = "0/100";
		if(currentCaptain != null) {
			currLevel = ""+currentCaptain.lev;
			exp = ""+currentCaptain.experience+"/"+currentCaptain.nextExperience;
		}
		string unionName = "未加入";
		string jobTitle = XTexts.tid(1313);
		string job = jobTitle;
		// When lmid is above 0, the union shows its name and the job text 1313. Otherwise the union
		// keeps the default string.
		if(user.lmid > 0) {
			unionName = user.lmmz;
			job = jobTitle;
		}
		
		// The face comes from CaptainsEntity.defaultCaptain, not from the captain found above.
		NGUIPublic.setCaptainIcon(userFace , CaptainsEntity.defaultCaptain.iconID );
		szUser.text = user.mz + " [0000ff]Lv"+ currLevel +"[-]" ;
		szVip.text = user.vip + "" ;
		szExp.text = exp;
		szTitle.text = user.jwmz;
		szHornor.text = ""+user.ry;
		szGold.text = YhEntity.gold()+"";
		lbSilver.text = GlobalMemoryVar.curPortInfo().silver+"";
		szUnion.text = unionName;
		szJobTitle.text = job;
		lbPaimingE.text = YhEntity.yh.px+"";
		lbJifengE.text = YhEntity.yh.zjf+"";
		// Counts are shown against the limits zdzms and zdjcs, for example 3/5.
		szPortNum.text = ""+portNum+"/"+ user.zdzms;
		szCaptainNum.text = ""+captainNum+"/"+ user.zdjcs;
		lbRankingE.text = user.px+"";
		
		SubPortInfo p = PortsEntity.getByKey(user.sdmtid);
		lbMainPort.text = string.Empty;
		if(p != null) {
			lbMainPort.text = p.dockName;
		}
		// The notice is shown only while jwid is below the id that JwlxEntity returns for that
		// rank name.
		if( user.jwid < JwlxEntity.id("子爵") ){
			NGUITools.SetActive(lbNoviceProtection.gameObject,true);
		}else{
			NGUITools.SetActive(lbNoviceProtection.gameObject,false);
		}
	}
	
	void OnClickButtonClose()
	{
		// This only clears SRun.isCanTouchScreen; it does not hide the panel.
		SRun.isCanTouchScreen = false;
	}
	void OnClickBackGround()
	{
		SRun.isCanTouchScreen = false;
	}
	 
	void OnClickButtonVipDetail()
	{
		Main.showTopPanel( NPanelVIP.self , true , true );
	}
}
