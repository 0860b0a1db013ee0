/*
 * Manages one port set through setInitData, which must run before showPanel because showContent
 * reads content. Renaming, abandoning, space expansion and silver collection each validate input
 * or show a confirm, then send a request through SeaGlobal.G.net() and show the wait wheel. The
 * replies (requestOK, onAbandonedPortOK, onSpaceExpansion) only set flags that Update handles on
 * the next frame. The static helpers turn the player's VIP level and the yh.jzybcs counter into
 * the cost of collecting silver.
 */
using System;
using UnityEngine;

public class NPanelPortManage : NGUISeaPanelPop
{
	public static NPanelPortManage self;
	private NGUISeaPanel super;

	public UIInput szNewPortName;
	public UILabel szWarn;
	public UIGrid grid;

	public GameObject ButtonDelete;
	public GameObject ButtonYunshu;
    //是否刷新
	[HideInInspector] public bool isRefreshContent;


	private bool doHide;

    
    public SubPortInfo content;
	private NToast toast;
    private bool isonAbandonedPortOK;
    private string onAbandonedPortOKMsg = string.Empty;

    public NPanelPortManage() : base()
	{
		self = this;
		super = this;
	}

	public override void refreshPanel(System.Object obj)
	{
		showContent();
	}

	public override void hidePanel()
	{
		base.hideWithEffect(true);
	}

	public void setInitData(SubPortInfo port)
	{
		content = port;
	}

	public override void showPanel()
	{
		base.showWithEffect(true);

		showContent();
	}

	public void showContent()
	{
		// The input starts with the current name, so an unchanged submit is caught by the
		// same-name check below.
		szNewPortName.text = content.dockName;
		szWarn.text = SeaGUI.USWarnMsg.warnMsgPortNameIsOutMaxLen();

		grid.Reposition();

        if (SeaGlobal.GlobalControlVar.isTaskGuide)
        {
            TaskGuide.self.OnClickButton(TaskGuide.FlagType.ShowingPortManage);
        }
	}

	void OnClickButtonRenamed()
	{
		string oldName = content.dockName;
		string newName = szNewPortName.text;

		// Checks run in order: valid characters, a length of 2 to 18, then a change from the old
		// name. The first failure writes a warning and stops.
		if (!SeaPublic.Utilities.chechInputNameValid(newName))
		{
			szWarn.text = SeaGUI.USWarnMsg.warnMsgInvalidName();
			toast = NGUIPublic.toast(toast, SeaGUI.USWarnMsg.warnMsgInvalidName());
			return;
		}

        //检查一下是否大于限制(2-18)
        if (!SeaPublic.Utilities.checkInputStrMinLen(newName, 2) || !SeaPublic.Utilities.checkInputStrLen(newName, 18))
        {
            var errmsg = PBS.XTexts.tid(964); //码头名称必须2～18个字符长度
            szWarn.text = errmsg;
            NAlert.show(errmsg);
            return;
        }

        if (oldName.Equals(newName))
        {
            szWarn.text = SeaGUI.USWarnMsg.warnMsgSameName();
            toast = NGUIPublic.toast(toast, SeaGUI.USWarnMsg.warnMsgSameName());
            return;
        }
			
		int dockID = content.dockID;
		string dockMZ = newName;
        // The reply comes back through requestOK, which lets Update apply the new name.
        SeaGlobal.G.net().changeDockMz(dockID, dockMZ);

		NHotWheel.show(20000);
	}

	public void requestOK()
	{
		doHide = true;
	}

	void Update()
	{
		super.Update();

		if (doHide)
		{
			doHide = false;
			toast = NGUIPublic.toast(toast, SeaGUI.USWarnMsg.warnMsgSuccess());
			// Only the in-memory current port info is renamed here, and only when this port is the
			// current dock. The name is read from the input box at that moment.
			if (content.dockID == SeaGlobal.GlobalMemoryVar.curPortInfo().dockID)
			{
				SeaGlobal.GlobalMemoryVar.curPortInfo().dockName = szNewPortName.text;
			}
		}

        if (isonAbandonedPortOK)
        {
            isonAbandonedPortOK = false;
            // An empty message closes the panel without a toast.
            if (onAbandonedPortOKMsg.Length > 0)
            {
                toast = NGUIPublic.toast(toast, onAbandonedPortOKMsg); 
            }
            Main.hideTopPanel();
        }

        if (isRefreshContent)
        {
            isRefreshContent = false;
            // Reloads the port by id so the panel shows the expanded data, then redraws it.
            content = PortsEntity.getByKey(content.dockID);
            refreshPanel(null);
        }
	}

	//扩张空间
	void OnClickButtonAddSpace()
	{
		//先显示确认面板
		NConfirm.show(SeaGUI.USWarnMsg.warnMsgAddSpaceConfirm(), doAddSpace, null, true);
	}
	//确认扩张空间
	private void doAddSpace(System.Object obj)
	{
		//失败的时候，窗口依然会存在的
		SeaGlobal.GlobalMemoryVar.newDisp.spaceExpansion(content.dockID);
		NHotWheel.show(20000);
	}

	//港口移动
	void OnClickButtonMove()
	{
        // Closes the panel at once, before showType is set and the scene changes. The port list
        // uses 1 for the same hand-off.
        NPanelLayerProc.hideTopPanelImmed();

		s_world.self.showType = 2;
		
		SeaPublic.Utilities.changeScene(NCurScene.OCEAN);  
	}

	void OnClickButtonDelete()
	{
		NConfirm.show(SeaGUI.USWarnMsg.warnMsgAbandonPort(), OnConfiremAbandonOK, null, true);
	}

	void OnConfiremAbandonOK(System.Object obj)
	{
		int portId = content.dockID;

		int isAbandon = 0 ; //0 放弃 1 取消

		// This is the same request NPortCell uses to cancel a deletion, sent with 0 instead of 1.
		SeaGlobal.G.net().abandonedPort(portId , isAbandon);
		NHotWheel.show(20000);
	}

    //网络返回
    public void onAbandonedPortOK(string msg)
    {
        onAbandonedPortOKMsg = msg;
        isonAbandonedPortOK = true;
    }

    public void onSpaceExpansion()
    {
        isRefreshContent = true;
    }

    void OnClickButtonTask(string id)
    {
        // Ids "1" and "2" open the departure task panel with that number, "99" acts as the move
        // button, and any other id is ignored.
        switch (id)
        {
            case "1":
            case "2":
                NPanelDepartTask.self.setInitData(content.dockID, NumEx.stringToInt(id));
                Main.showTopPanel(NPanelDepartTask.self);
                break;
            case "99":
                OnClickButtonMove();
                break;
            default:
                break;
        }
    }
    //赌船集中收取银币
    void OnClickButtonCollectSilver()
    {
        // The task guide's last tap.
        if (SeaGlobal.GlobalControlVar.isTaskGuide)
        {
            TaskGuide.self.doFinishTaskGuide();
        }
        int cost = 集中银币花费金币(YhEntity.yh);
        // A positive cost picks the paid confirm text; otherwise the free text naming the dock is
        // shown. Both confirm to the same request.
        if (cost > 0)
        {
            NConfirm.show(SeaGUI.USWarnMsg.warnMsgCollectSilverConfirm2(), doCollectSilver, null, true);
        }
        else
        {
            NConfirm.show(SeaGUI.USWarnMsg.warnMsgCollectSilverConfirm1(content.dockName), doCollectSilver, null, true);
        }
    }

    void doCollectSilver(System.Object obj = null)
    {
        NHotWheel.show(20000);
        SeaGlobal.G.net().transportSilver(content.dockID);
    }


    /// <summary>
    /// 根据VIP计算免费集中银币次数
    /// </summary>
    public static int 集中银币次数(Yh yh)
    {
        if(yh == null) return 0;

        // VIP below 5 gives 0 free collections, 5 gives 1, 6 and 7 give 2, and 8 or above gives 4.
        // A null player gives 0.
        if (yh.vip < 5)
        {
            return 0;
        }
        else if (yh.vip < 6)
        {
            return 1;
        }
        else if (yh.vip < 8)
        {
            return 2;
        }
        else
        {
            return 4;
        }
    }

    /// <summary>
    /// 计算集中银币付费金额
    /// </summary>
    public static int 集中银币花费金币(Yh yh)
    {
        int times = 集中银币次数(yh);

        int cost = 0;
        //超过免费次数
        if (yh.jzybcs >= times)
        {
            cost = 499;//收费金额
        }
        return cost;
    }
}
