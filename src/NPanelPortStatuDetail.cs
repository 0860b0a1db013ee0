/*
 * Shows the detail of one port set through setInitData: its name and icon, the captains docked
 * there, the enemy panel when any enemy voyage exists, and a protection countdown. The countdown
 * reschedules itself each second while protection lasts and only raises a flag, and Update writes
 * the label. OnDisable disposes the timer.
 */
using System;
using System.Collections;
using System.Threading;
using UnityEngine;

public class NPanelPortStatuDetail : NGUISeaPanelPop
{
	public static NPanelPortStatuDetail self;
	private NGUISeaPanel super;

	public UILabel LabelName;
	public UILabel LabelProtection;
	public UISprite SpriteIcon;
	public UIGrid grid;
	public GameObject prefIconCaptain;
	public GameObject PanelEnemy;

	private Timer timer;
	private bool isRefreshLabelProtection;

	private long leftTime;
	private SubPortInfo content;

	public NPanelPortStatuDetail() : base()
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
		hideWithEffect(true);
	}

	void OnDisable()
	{
		if (timer != null)
			timer.Dispose();
	}

	private void countDownTime(System.Object obj)
	{
		// Both times are 100-nanosecond file-time ticks, so dividing by 10000 gives milliseconds.
		// For example, 60 seconds left is 600,000,000 ticks and a protectTm of 60000.
		leftTime = content.endNoFightTime - SeaPublic.Utilities.GameNowTime().ToFileTime();
		
		content.protectTm = leftTime / 10000;

		isRefreshLabelProtection = true;

		// Reschedules one second later while time remains. At zero or below, the chain stops.
		if (leftTime > 0)
			timer = SeaPublic.TimerEx.schedule(new TimerCallback(countDownTime), null, 1000);
    }

	void Update()
	{
		super.Update();

		if (isRefreshLabelProtection)
		{
			isRefreshLabelProtection = false;

			if(leftTime < 0) leftTime = 0;
			LabelProtection.text = SeaPublic.Utilities.convSecToTimeSimple(content.protectTm);
		}
	}

	public override void showPanel()
	{
		showWithEffect(true);

		showContent();

		countDownTime(null);
	}

	private void showContent()
	{
		LabelName.text = content.dockName;
		LabelProtection.text = "0";

		NGUIPublic.setPortIcon(SpriteIcon, content.dockID);

		if (VoyagesEntity.getEnemyAll().Count > 0)
		{
			NGUITools.SetActive(PanelEnemy, true);
		}
		else
		{
			NGUITools.SetActive(PanelEnemy, false);
		}

		showCaptainList();
	}

	private void showCaptainList()
	{
		ArrayList list = new ArrayList();
		ArrayList allCaptains = CaptainsEntity.getAll();
		// Keeps only the captains whose dockId matches this port.
		foreach (SubCaptain m in allCaptains)
		{
			if (m.dockId == content.dockID)
			{
				list.Add(m);
			}
		}

		resetList(grid, prefIconCaptain, list, typeof(NCaptainIcon), initCell);
	}

	private void initCell(GameObject go, System.Object obj)
	{
		NCaptainIcon cell = go.GetComponent<NCaptainIcon>();
		cell.init((SubCaptain)obj, NCaptainIcon.ArrowDir.Middle, null);
	}

	public void setInitData(SubPortInfo port)
	{
		content = port;
	}

    void GotoVoyage(string voyageType)
    {
        SeaGlobal.GlobalMemoryVar.curStatus.changeTo(SeaGlobal.GlobalMemoryVar.sNgui);
        // The button passes the voyage type as text; it is parsed to an int for the voyage panel.
        NPanelVoyage.self.setInitData(int.Parse(voyageType), true);
        Main.showTopPanel(NPanelVoyage.self);
    }
}
