/*
 * Lists the player's ports and shows how many are held against the limit in YhEntity.yh.zdzms.
 * Once the limit is reached, it blocks the button that leads to the ocean scene. refreshPanel and
 * OnGetPortInfor only set flags, and Update acts on them: a refresh rebuilds the list, and port
 * info closes the panel with a toast naming the current dock. getManageButton looks for a manage
 * button on another live port.
 */
using System;
using System.Collections;
using UnityEngine;

public class NPanelPortList : NGUISeaPanel
{
	public static NPanelPortList self;
	private NGUISeaPanel super;

	public UILabel LabelPortsNum;
	public UILabel ButtonzhimingLb;
	public UISprite ButtonzhimingSp;
	public UIGrid parent;
	public GameObject source;



	private NToast toast;

	public Transform Buttonzhiming;
	private bool isRefresh;
	private bool isOnGetPortInfor;
	private bool isButtonZhiMingActive = true;

	public NPanelPortList () : base () {
		self = this;

		super = this;
	}

	public override void refreshPanel (System.Object obj)
	{
		isRefresh = true;
	}

	public override void showPanel ()
	{
		super.showWithEffect (true);

		showContent ();

		if (SeaGlobal.GlobalControlVar.isTaskGuide)
		{
			TaskGuide.self.OnClickButton(TaskGuide.FlagType.ShowingPortsList);
		}
	}

	public override void hidePanel ()
	{
		super.hideWithEffect (true);
	}

	public void showContent ()
	{
		ArrayList list = PortsEntity.getAll ();
		int mycount = list.Count;
        
        LabelPortsNum.text = mycount + "/" + YhEntity.yh.zdzms;
        Color text_Color;
		// At or over the limit, the button is drawn with a lower alpha and marked inactive, so a
		// tap shows the limit alert instead of changing scene.
		if(mycount >= YhEntity.yh.zdzms)
		{
			isButtonZhiMingActive = false;
			text_Color = SeaPublic.Utilities.newColor(255.0f,255.0f,255.0f,120f);
		}
		else
		{
			isButtonZhiMingActive = true;
			text_Color = SeaPublic.Utilities.newColor(255.0f,255.0f,255.0f,255f);
		}
		ButtonzhimingLb.color = text_Color;
		ButtonzhimingSp.color = text_Color;

		// Cells are cloned from source under parent and filled by initCell, so every list entry
		// must be a SubPortInfo.
		resetList(parent,source,list,typeof(NPortCell), initCell);
	}

	private void initCell (GameObject go, System.Object obj)
	{
		SubPortInfo v = (SubPortInfo)obj;
		NPortCell cell = go.GetComponent<NPortCell> ();
		cell.show (v);
	}

	private GameObject clone (GameObject obj)
	{
		GameObject go = UnityEngine.Object.Instantiate (obj) as GameObject;
		return go;
	}

	public void OnGetPortInfor()
	{
		isOnGetPortInfor = true;
	}

	void Update()
	{
		super.Update ();

		if(isOnGetPortInfor)
		{
			isOnGetPortInfor = false;
			OnClickButtonClose();
			toast = NGUIPublic.toast(toast, SeaGUI.USText.strEntryDock(SeaGlobal.GlobalMemoryVar.curPortInfo().dockName));
		}

		if (isRefresh) {
			isRefresh = false;
			showContent ();
		}
	}

	void OnClickButtonClose ()
	{
		Main.hideTopPanel ();
	}

	void OnClickButtonzhiming()
	{
		if(!isButtonZhiMingActive)
		{
			NAlert.show(-4, SeaGUI.USWarnMsg.warnMsgMaxZhimingNu(), true);
			return;
		}
		// Set before the scene change. NPanelPortManage sets 2 before the same change.
		s_world.self.showType = 1;//新
		
		SeaPublic.Utilities.changeScene(NCurScene.OCEAN); 
	}

	public Transform getManageButton()
	{
		//先确保当前所在的码头不需要管理，然后其他的码头选择一个进行演示
		for(int i = 0; i < parent.transform.childCount; i++){
			
			NPortCell item = parent.transform.GetChild(i).GetComponent<NPortCell>();
			
			if (item.content.dockID == SeaGlobal.GlobalMemoryVar.curPortInfo().dockID) {
				continue;
			}
			
			if(item.content.isDestroy) continue;
			
			return item.btnMange.transform;
		}
		
		return null;
	}
}
