using System.Reflection;
using UnityEngine;
using SeaGlobal;

/// <summary>
/// The new player's tutorial, GConfig's steps 1 to 18. While the player has done fewer steps
/// (yh.xsbz) than the last, entering the port runs it (GlobalControlVar.isNoviceGuide) from the next
/// step: the step shows its talk lines one after another, stages its data and waits for its taps in
/// order, which the port and its screens hand here instead of acting on them; any other tap does
/// nothing. Each step done raises xsbz and tells the server.
/// </summary>
public class GNoviceGuide : MonoBehaviour {
	public static GNoviceGuide self;

	public const int lastStep = 18;

	/// <summary>
	/// The jewels the gift bought in the market gives when the guide opens it.
	/// </summary>
	const int giftJewels = 100;

	/// <summary>
	/// Each step's taps, in order: the port's objects by name, the screens' buttons, and "battle" for
	/// the end of a battle. A step without taps goes on after its talk.
	/// </summary>
	static readonly string[][] taps = {
		null,
		new[] { "m_port_build_gameobject_00_4" },
		new[] { "m_port_build_gameobject_00_11", "inputOK", "selectedShip" },
		new[] { "m_port_ship_00", "battle" },
		new string[0],
		new[] { "battle" },
		new string[0],
		new[] { "m_port_build_gameobject_00_8" },
		new[] { "m_port_build_gameobject_00_1" },
		new[] { "m_port_ship_00" },
		new[] { "menuOther" },
		new[] { "goBuy", "input", "buy", "close" },
		new[] { "task" },
		new string[0], new string[0], new string[0], new string[0], new string[0], new string[0],
	};

	/// <summary>
	/// The step under way; 0 before the guide.
	/// </summary>
	public int step;

	/// <summary>
	/// The step's taps done; -1 while its talk shows.
	/// </summary>
	private int tapped = -1;

	/// <summary>
	/// The port state the guide runs in: a new one (a new sign-in) starts its step again.
	/// </summary>
	private AbstractState port;

	private bool isGiftStaged;
	private NToast toast;

	public GNoviceGuide () {
		self = this;
	}

	/// <summary>
	/// The port is entered: the guide runs while steps are left.
	/// </summary>
	public void onEnterPort () {
		GlobalControlVar.isNoviceGuide = YhEntity.yh.xsbz < lastStep;
		if (GlobalControlVar.isNoviceGuide && port != GlobalMemoryVar.sRun) {
			port = GlobalMemoryVar.sRun;
			go (YhEntity.yh.xsbz + 1);
		}
	}

	public void onClickBuilding (string name) {
		onTap (name);
	}

	/// <summary>
	/// The tail bar shows in the guide: the menu button alone, and the task button from step 12.
	/// </summary>
	public void onShowMenu () {
		NPanelRunTail tail = NPanelRunTail.self;
		foreach (NGUIPubButtonClick b in tail.GetComponentsInChildren<NGUIPubButtonClick> (true)) {
			NGUITools.SetActive (b.gameObject, b.gameObject == tail.ButtonMenuOther || step >= 12 && b.gameObject == tail.ButtonTask);
		}
	}

	public void OnClcikMenuOther () {
		// Step 11 resumed after a restart: the menu its market is reached from opens first.
		if (step == 11 && tapped == 0) {
			openMenuOther ();
		} else {
			onTap ("menuOther");
		}
	}

	void openMenuOther () {
		NPanelRunTail.self.twLeftButton.repositionNow (new Vector3 (-130f, 0f, 0f));
		NPanelRunTail.self.twRightButton.repositionNow (new Vector3 (200f, 0f, 0f));
		Main.showTopPanel (NPanelMenuOther.self);
	}

	public void OnClickButtonTask () {
		onTap ("task");
	}

	public void OnClickMarketButton (string button) {
		onTap (button);
	}

	public void OnClickCaptainPanel (string button) {
		onTap (button);
	}

	void go (int n) {
		step = n;
		tapped = -1;
		talk (1);
	}

	/// <summary>
	/// GConfig's text of the step: stepNTalkM, stepNToastM (step2Talk has no number).
	/// </summary>
	string text (string kind, int m) {
		FieldInfo f = typeof (GConfig).GetField ("step" + step + kind + m) ?? (m == 1 ? typeof (GConfig).GetField ("step" + step + kind) : null);
		return f == null ? null : (string)f.GetValue (null);
	}

	/// <summary>
	/// Shows the step's talk line m; its OK shows the line's toast, if any, and the next line.
	/// </summary>
	void talk (int m) {
		string msg = text ("Talk", m);
		if (msg == null) {
			ready ();
			return;
		}
		NAlert.show (0, msg, o => {
			if (text ("Toast", m) != null) {
				toast = NGUIPublic.toast (toast, text ("Toast", m));
			}
			talk (m + 1);
		}, true);
	}

	/// <summary>
	/// The talk is over: the step stages its data and waits for its taps.
	/// </summary>
	void ready () {
		tapped = 0;
		switch (step) {
		case 4:
			toast = NGUIPublic.toast (toast, GConfig.gotoFight);
			break;
		case 5:
			fight ();
			GConfig.setFightData ();
			break;
		case 6:
			toast = NGUIPublic.toast (toast, GConfig.gotoPort);
			break;
		case 9:
			GConfig.setVoyageData ();
			break;
		case 10:
		case 12:
			NPanelRunTail.show ();
			break;
		case 11:
			GConfig.setMarketData ();
			break;
		case 18:
			if (isGiftStaged) {
				GConfig.delePropData ();
			}
			GConfig.setYhZb (YhEntity.yh.zb + giftJewels);
			break;
		}
		NPanelRunHead.refreshRsc ();
		if (taps [step].Length == 0) {
			done ();
		}
	}

	/// <summary>
	/// The step's next tap is done; any other does nothing.
	/// </summary>
	void onTap (string name) {
		// While step 2 waits for its ship with no screen open, building 11 opens the captain list again.
		if (step == 2 && tapped > 0 && name == taps [2] [0] && Main.topPanel () == null) {
			tapped = 0;
		}
		if (tapped < 0 || tapped >= taps [step].Length || taps [step] [tapped] != name) {
			return;
		}
		tapped++;
		switch (name) {
		case "m_port_build_gameobject_00_4":
			// The ship list of a fleet slot reads the staged shipyard.
			GConfig.setBuildingData_ZCC_4 ();
			DoProcess.featuresDockId = GlobalMemoryVar.curPortInfo ().dockID;
			DoProcess.featuresBuildingId = 4;
			GlobalMemoryVar.curStatus.changeTo (GlobalMemoryVar.sNgui);
			Main.showTopPanel (NPanelBuildingMini.self, true, true);
			GConfig.setShipNumber ();
			break;
		case "m_port_build_gameobject_00_11":
			NPanelCaptainManageCollectAndTrain.self.setShowType (1);
			Main.showTopPanel (NPanelCaptainManageCollectAndTrain.self, true, true);
			break;
		case "selectedShip":
			Main.hideAllPanels ();
			DoProcess.featuresDockId = 0;
			break;
		case "m_port_ship_00":
			if (step == 3) {
				fight ();
				GConfig.setFightPirateData ();
			} else {
				GConfig.chgVoyageStatus (6);
			}
			break;
		case "m_port_build_gameobject_00_8":
			GConfig.setBuildingData_SD_8 ();
			GConfig.setEquipageData ();
			break;
		case "m_port_build_gameobject_00_1":
			GConfig.setBuildingData_SJ_1 ();
			break;
		case "menuOther":
			openMenuOther ();
			break;
		case "goBuy":
			NPanelMarket.self.doButtonBuy_OnClick ();
			break;
		case "buy":
			// The staged offer's price (setMarketData).
			GConfig.setYhJb (YhEntity.gold () - 100);
			GConfig.setPropData ();
			isGiftStaged = true;
			toast = NGUIPublic.toast (toast, GConfig.PorpAcquire);
			NPanelMarketBuy.self.OnBuyGoodSuccess ();
			NPanelRunHead.refreshRsc ();
			break;
		case "close":
			Main.hideTopPanel ();
			break;
		case "task":
			Main.showTopPanel (NPanelTask.self);
			break;
		}
		if (tapped == taps [step].Length) {
			done ();
		}
	}

	/// <summary>
	/// The next battle's end is the step's tap.
	/// </summary>
	void fight () {
		BattleCfg.self.battle.endCallback = o => {
			BattleCfg.self.battle.endCallback = null;
			onTap ("battle");
		};
	}

	/// <summary>
	/// The step is done: the next one, or after the last the port as outside the guide.
	/// </summary>
	void done () {
		YhEntity.yh.xsbz = step;
		G.net ().changeXsbz (step);
		if (step == 7) {
			GConfig.releaseEquipageData ();
		}
		if (step < lastStep) {
			go (step + 1);
		} else {
			GlobalControlVar.isNoviceGuide = false;
			GlobalMemoryVar.sRun.before ();
		}
	}
}
