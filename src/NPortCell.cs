/*
 * Fills one row of the port list from a SubPortInfo and keeps its countdowns running. The build
 * and upgrade queue countdowns run through InvokeRepeating. The protection countdown runs on a
 * self-rescheduling timer whose callback only flags Update to toggle the stat03 icon. The row's
 * buttons open the manage and status panels, switch the current dock, or undo a pending abandon,
 * and OnDisable stops both kinds of timer.
 */
using System;
using System.Threading;
using UnityEngine;

public class NPortCell : UIEventListener
{
	private int dockID;
	public UISprite portIcon;
	public UILabel portName;
	public UILabel lbSilverE;
	public UILabel LabelTime1;
	public UILabel LabelTime2;
	public UISprite stat01;
	public UISprite stat02;
	public UISprite stat03;

	public GameObject btnCancelDelete;
	public GameObject buttonEnter;
	public GameObject btnMange;
    public GameObject currDockFlag;//当前码头任务标示


	private long leftTime;
    private bool isRefreshProtection;

    public SubPortInfo content;

    private long uTime;
    private long cTime;
	private Timer timer;

	public void show(SubPortInfo v)
	{
		if (v == null) return;

		content = v;

		dockID = v.dockID;

		NGUIPublic.setPortIcon(portIcon, v.dockID);

		portName.text = v.dockName;
        if (v.unionMz != null && v.unionMz.Length > 0)
        {
            portName.text = v.dockName + "(" + v.unionMz + ")";
        }
        ShowCDTime();

		lbSilverE.text = NumEx.nStr(v.silver);

		if(content.isDestroy)
		{
			// A port marked for destruction offers only the cancel button. Otherwise the current
			// dock shows its flag in place of the enter button.
			NGUITools.SetActive(btnCancelDelete, true);
			NGUITools.SetActive(buttonEnter, false);
			NGUITools.SetActive(btnMange, false);
			NGUITools.SetActive(currDockFlag, false);
        }
		else
		{
			NGUITools.SetActive(btnCancelDelete, false);
            if (content.dockID == SeaGlobal.GlobalMemoryVar.curPortInfo().dockID)
            {
                NGUITools.SetActive(buttonEnter, false);
                NGUITools.SetActive(currDockFlag, true);
            }
            else
            {
                NGUITools.SetActive(buttonEnter, true);
                NGUITools.SetActive(currDockFlag, false);
            }
			NGUITools.SetActive(btnMange, true);
		}

		if (v.isAttacking)
		{
			stat02.gameObject.SetActiveRecursively(true);
		}
		else
		{
			stat02.gameObject.SetActiveRecursively(false);
		}

		stat01.gameObject.SetActiveRecursively(true);

		// Any earlier timer is disposed first, so showing the cell again leaves one countdown
		// chain.
		if (timer != null)
			timer.Dispose();
		countDownTime(null);
    }

    void ShowCDTime()
    {
        long nowTime = DateTime.Now.ToFileTime();
        // Remaining time in file-time ticks, converted to milliseconds only when positive. A
        // finish time in the past leaves a negative value, which the later checks treat as done.
        uTime = content.upgradeQueue.finishTime - nowTime;
        if (uTime > 0)
        {
            uTime /= 10000;
        }

        cTime = content.createQueue.finishTime - nowTime;
        if (cTime > 0)
        {
            cTime /= 10000;
        }

        if (uTime > 0 || cTime>0)
        {
            // Cancelled first so repeated calls keep a single repeating invoke, which then ticks
            // at once and every second after.
            if (IsInvoking("jianzhudaojishi"))
            {
                CancelInvoke("jianzhudaojishi");
            }
            base.InvokeRepeating("jianzhudaojishi", 0, 1);
        }
        else
        {
            // With nothing pending, one call writes 00:00:00 to both labels.
            jianzhudaojishi();
        }
    }
    void jianzhudaojishi()
    {
        if (uTime > 0)
        {
            // More than two hours left (7,200,000 ms) shows red, otherwise green. Each tick
            // subtracts 1000 ms.
            if (uTime > 2 * 3600 * 1000)
            {
                LabelTime1.color = Color.red;
            }
            else
            {
                LabelTime1.color = Color.green;
            }
            LabelTime1.text = SeaPublic.Utilities.convSecToTimeSimple(uTime);
            uTime -= 1000;
        }
        else
        {
            LabelTime1.text = "00:00:00";
        }

        if (cTime > 0)
        {
            if (cTime > 2 * 3600 * 1000)
            {
                LabelTime2.color = Color.red;
            }
            else
            {
                LabelTime2.color = Color.green;
            }
            LabelTime2.text = SeaPublic.Utilities.convSecToTimeSimple(cTime);
            cTime -= 1000;
        }
        else
        {
            LabelTime2.text = "00:00:00";
        }

        // The repeating invoke is cancelled once both countdowns have run out.
        if (uTime > 0 || cTime>0)
        {
            return;
        }
        if (IsInvoking("jianzhudaojishi"))
        {
            CancelInvoke("jianzhudaojishi");
        }
    }

	void OnDisable()
	{
		if (IsInvoking("jianzhudaojishi"))
		{
			CancelInvoke("jianzhudaojishi");
        }

		if (timer != null)
			timer.Dispose();
	}

	private void countDownTime(System.Object obj)
	{
		// Uses the same tick-to-millisecond sum as the status detail panel, but against
		// DateTime.Now rather than game time.
		leftTime = content.endNoFightTime - DateTime.Now.ToFileTime();
		
		content.protectTm = leftTime / 10000;

		isRefreshProtection = true;

		if (leftTime > 0)
			timer = SeaPublic.TimerEx.schedule(new TimerCallback(countDownTime), null, 1000);
	}

    void Update()
    {
        if (isRefreshProtection)
        {
            isRefreshProtection = false;

            if (leftTime > 0)
            {
                NGUITools.SetActive(stat03.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(stat03.gameObject, false);
            }
        }
    }

	public void OnClickbtnMange()
	{
		NPanelPortManage.self.setInitData(content);
		Main.showTopPanel(NPanelPortManage.self, true, true);
	}

	public void OnClickbtnEnter()
	{
		// A tap on the current dock just closes the panel. Any other dock clears the building
		// cache before asking the server to switch.
		if (dockID == SeaGlobal.GlobalMemoryVar.curPortInfo().dockID)
		{
			Main.hideTopPanel();
		}
		else
		{
			SeaGlobal.Cache.ccBuilding.Clear();
			SeaGlobal.G.net().changeCurrentDock(dockID);
			NHotWheel.show(20000);
		}
	}

	void OnClickPortStatu()
	{
		NPanelPortStatuDetail.self.setInitData(content);
		Main.showTopPanel(NPanelPortStatuDetail.self, true, true);
	}

	void OnClickbtnCancelDelete()
	{
		NConfirm.show(SeaGUI.USWarnMsg.warnMsgCancelDeleteDock(), doCancelDelete, null, true);
	}

	void doCancelDelete(System.Object obj)
	{
		int portId = content.dockID;

		int isAbandon = 1 ; //0 放弃 1 取消

		SeaGlobal.G.net().abandonedPort(portId , isAbandon);
		NHotWheel.show(20000);
	}

}
