// Stands in for the Unity player's scenes: the root objects the game's scenes hold, made with AddComponent, the few children the code finds by name, and the buttons (NGUIPubButtonClick) of the screens.
using System;
using UnityEngine;

namespace Player
{
	public static class Scene
	{
		// The screens NGUIGlobal holds; in the scene they lie under its Anchor.
		static readonly string[] screens =
		{
			"PlaneCurtain", "MyPopList", "PanelAlert", "PanelConfirm", "PanelHotWheel", "PanelLoginServers",
			"PanelRegistStep1", "PanelRegistStep2", "PanelProgress", "PanelWaiting",
		};

		// The port's screens, under NGUIGlobalRun, each on an object named as its class without the leading N;
		// then the screens the port only opens, which close by their close button.
		static readonly Type[] portScreens =
		{
			typeof(NPanelRunHead), typeof(NPanelRunTail), typeof(NPanelOverview), typeof(NPanelPortList), typeof(NPanelPortManage),
			typeof(NPanelPortStatuDetail), typeof(NPanelMenuOther),
		};
		static readonly Type[] openedScreens =
		{
			typeof(NPanelPrivateerLicense), typeof(NPanelChatFullScreen), typeof(NPanelVoyage), typeof(NPanelMailCategory),
			typeof(NPanelOnLine), typeof(NPanelPromotion), typeof(NPanelPirateStep1), typeof(NPanelPirateStep5), typeof(PanelEnemyAttack),
			typeof(NPanelBuildingMini), typeof(NPanelCaptainManageCollectAndTrain), typeof(NPanelVIP), typeof(NPanelDepartTask),
			typeof(NPanelNotification), typeof(NPanelTask),
			typeof(NPanelSetting), typeof(NPanelSendIncvitationCode), typeof(NPanelFiveEcaluate), typeof(NPanelBindAccount),
			typeof(NPanelChangeAccount),
		};

		// The port's buildings by id (as SRun lists them), and the ship.
		static readonly int[] buildings = { 1, 2, 3, 4, 5, 7, 8, 10, 11 };

		// How many choices each group of the second registration screen holds.
		const int Icons = 4, Sexes = 2, Countries = 12;

		public static void Build()
		{
			new GameObject("Main").AddComponent<Main>();

			NGUIGlobal global = new GameObject("NGUIGlobal").AddComponent<NGUIGlobal>();
			foreach (string name in screens)
			{
				global.transform.FindChild(name).parent = global.Anchor.transform;
			}
			global.pubCamera.gameObject.AddComponent<AudioSource>();
			Choices(global.PanelRegistStep2.Icons, "Icon", Icons);
			Choices(global.PanelRegistStep2.Sexes, "Sex", Sexes);
			Choices(global.PanelRegistStep2.Countries, "Country", Countries);
			Buttons(global.PanelAlert, "ButtonOK");
			Buttons(global.PanelConfirm, "ButtonOK", "ButtonCancel");
			Buttons(global.PanelLoginServers, "ButtonEnter");
			Buttons(global.PanelRegistStep1, "ButtonNext");
			Buttons(global.PanelRegistStep2, "ButtonOK");
			GameObject toast = new GameObject("PanelToast");
			toast.transform.parent = global.Anchor.transform;
			toast.AddComponent<NToast>();

			new GameObject("EEFNManager").AddComponent<EEFNManager>();
			new GameObject("LJlogin").AddComponent<com.bravalin.channel.ChannelLJ>();
			new GameObject("JPushManager").AddComponent<JPushManager>();
			new GameObject("PushNotificationsIOS").AddComponent<PushNotificationsIOS>();
			new GameObject("NGUIGlobalSplash").AddComponent<NGUIGlobalSplash>();
			NGUIGlobalRun run = new GameObject("NGUIGlobalRun").AddComponent<NGUIGlobalRun>();
			new GameObject("NGUIGlobalOcean").AddComponent<NGUIGlobalOcean>();
			new GameObject("NGUIGlobalFight").AddComponent<NGUIGlobalFight>();
			new GameObject("TaskGuide").AddComponent<TaskGuide>();
			new GameObject("GNoviceGuide").AddComponent<GNoviceGuide>();
			Port();
			foreach (Type t in portScreens) Screen(run.transform, t);
			foreach (Type t in openedScreens) Button(Screen(run.transform, t), "ButtonClose", string.Empty).hidePanel = (NGUISeaPanel)t.GetField("self").GetValue(null);
			RunHead();
			RunTail();
			PortScreens();
			Captains(run.transform);
			MarketScreens(run.transform);
			TaskSettingChat();
			BattleScene();
			for (int i = 0; i < run.transform.childCount; i++) run.transform.GetChild(i).gameObject.active = false;
		}

		// The port scene (S_Port) and the world scene (s_world), both hidden until the game changes to them.
		static void Port()
		{
			S_Port port = new GameObject("S_Port").AddComponent<S_Port>();
			foreach (int id in buildings) Building(port.transform, "m_port_build_gameobject_00_" + id);
			Building(port.transform, "m_port_ship_00");
			port.gameObject.active = false;
			s_world world = new GameObject("s_world").AddComponent<s_world>();
			// The world camera's settings of the scene: its size steps, the drag speed, the target inside moveRange.
			world.worldCamera.orthographicSize = 10;
			world.cameraTarget.transform.position = new Vector3(170, 0, 90);
			ScreenDrag.minFieldOfView = 4;
			ScreenDrag.maxFieldOfView = 10;
			ScreenDrag.offsetRatio = 1;
			ScreenDrag.scaleRatio = 1;
			world.gameObject.active = false;
		}

		// A building: its object, with the model of the same name under it (its renderer, OBuilding and HUDAnchor)
		// and its effect (texiao).
		static void Building(Transform port, string name)
		{
			GameObject b = new GameObject(name);
			b.transform.parent = port;
			GameObject model = new GameObject(name);
			model.transform.parent = b.transform;
			model.AddComponent<Renderer>();
			model.AddComponent<OBuilding>();
			new GameObject("texiao").transform.parent = b.transform;
		}

		static void RunHead()
		{
			NPanelRunHead head = NPanelRunHead.self;
			Buttons(head, "ButtonUserInfor", "ButtonPrivateerLic", "ButtonProtection");
			Button(head, "PanelMarquee", "OnClickMarquee");
			// The silver counts up on its label; the marquee's text scrolls by its own tween, under the marquee.
			NGUITools.Destroy(head.sliverIncrease.gameObject);
			head.sliverIncrease = head.LYB.gameObject.AddComponent<ValuesIncrease>();
			head.LabelMarqueeMsg.transform.parent = head.PanelMarquee.transform;
			head.LabelMarqueeMsg.transform.localPosition = new Vector3(190f, 0f, -5f);
			NGUITools.Destroy(head.LabelMarqueeMsgTW.gameObject);
			head.LabelMarqueeMsgTW = head.LabelMarqueeMsg.gameObject.AddComponent<TweenPosition>();
			head.LabelMarqueeMsgTW.callWhenFinished = "OnFinishMarquee";
			head.LabelMarqueeMsgTW.eventReceiver = head.gameObject;
			head.LabelMarqueeMsgTW.enabled = false;
		}

		static void RunTail()
		{
			NPanelRunTail tail = NPanelRunTail.self;
			// The badges of fights, voyages and under-fire lie in one group; the unread mails' on the mail button.
			GameObject alerts = Child(tail.transform, "Alerts");
			foreach (GameObject a in new[] { tail.FightAlert, tail.UnderFireAlert, tail.VoyageAlert }) a.transform.parent = alerts.transform;
			GameObject mail = Button(tail, "ButtonMail").gameObject;
			Child(mail.transform, "MailAlert");
			tail.LabelUnReadMails.transform.parent = mail.transform.FindChild("MailAlert");
			tail.ButtonOnLine.AddComponent<TweenScale>();
			tail.lbOnlineDelayTime.transform.parent = tail.ButtonOnLine.transform;
			Buttons(tail, "ButtonMenuOther", "ButtonVoyage", "ButtonTask", "ButtonQueue", "ButtonPromotion", "ButtonOnLine",
				"ButtonPortList", "ButtonTeam");
			Button(tail, "ButtonEnemyAttack", "OnClickEnemyAttack");
			Button(NPanelMenuOther.self, "ButtonClose", "OnClickButtonMenuOtherClose").eventReceiver = tail.gameObject;
		}

		static void PortScreens()
		{
			NPanelOverview overview = NPanelOverview.self;
			Buttons(overview, "ButtonVipDetail");
			Button(overview, "ButtonClose").hidePanel = overview;
			Button(overview, "BackGround").hidePanel = overview;

			NPanelPortList list = NPanelPortList.self;
			Buttons(list, "ButtonClose", "Buttonzhiming");
			list.ButtonzhimingLb.transform.parent = list.Buttonzhiming;
			list.ButtonzhimingSp.transform.parent = list.Buttonzhiming;
			NPortCell cell = Prefab(list.source).AddComponent<NPortCell>();
			Buttons(cell, "btnMange", "btnCancelDelete", "PortStatu");
			Button(cell, "buttonEnter", "OnClickbtnEnter");

			NPanelPortManage manage = NPanelPortManage.self;
			Buttons(manage, "ButtonRenamed", "ButtonAddSpace", "ButtonMove", "ButtonDelete");
			Button(manage, "ButtonYunshu", "OnClickButtonCollectSilver");
			Button(manage, "ButtonTask1", "OnClickButtonTask", "1");
			Button(manage, "ButtonTask2", "OnClickButtonTask", "2");

			NPanelPortStatuDetail detail = NPanelPortStatuDetail.self;
			Prefab(detail.prefIconCaptain).AddComponent<NCaptainIcon>();
			Button(detail, "ButtonGotoVoyage", "GotoVoyage", "1");
			Button(detail, "ButtonClose", string.Empty).hidePanel = detail;
			Button(manage, "ButtonClose", string.Empty).hidePanel = manage;
		}

		// The captain's screens: the captains of building 11, a captain's fleet, the ship choice of a slot, a skill and
		// the change of a skill.
		static void Captains(Transform run)
		{
			Prefab(NPanelCaptainManageCollectAndTrain.self.prefIconCaptain).AddComponent<NCaptainIcon>();
			NPanelCaptainManageMarine marine = (NPanelCaptainManageMarine)Screen(run, typeof(NPanelCaptainManageMarine));
			Prefab(Button(marine, "prefSlotCell", "OnClickSlot").gameObject).AddComponent<UILabel>();
			Button(marine, "ButtonMainSkill", "OnClickSkill", "0");
			Button(marine, "ButtonSubSkill", "OnClickSkill", "1");
			Button(marine, "ButtonLineup", "OnClickSkill", "2");
			Button(marine, "ButtonClose", string.Empty).hidePanel = marine;
			NPanelCaptainManageSelectShip ship = (NPanelCaptainManageSelectShip)Screen(run, typeof(NPanelCaptainManageSelectShip));
			Prefab(ship.prefShipCellCaptainManage).AddComponent<NCaptainManageSelectShipCell>();
			Buttons(ship, "ButtonSelected", "ButtonClean", "ButtonClose");
			Button(ship, "AddBtn", "AddValue");
			Button(ship, "ReduceBtn", "ReduceValue");
			Button(ship, "InputNumber", "OnClickInputNumber");
			NPanelCaptainManageSkill skill = (NPanelCaptainManageSkill)Screen(run, typeof(NPanelCaptainManageSkill));
			Buttons(skill, "ButtonChangeSkill");
			Button(skill, "ButtonClose", string.Empty).hidePanel = skill;
			NPanelChangeSkillLineup change = (NPanelChangeSkillLineup)Screen(run, typeof(NPanelChangeSkillLineup));
			Prefab(change.prefEquipCell).AddComponent<NEquipageCell>();
			Buttons(change, "ButtonOK");
			Button(change, "ButtonClose").hidePanel = change;
		}

		// The market and the gold purchase screens; the other-menu screen's button opens the market.
		static void MarketScreens(Transform run)
		{
			new GameObject("ChannelCMmm").AddComponent<com.bravalin.channel.ChannelCMmm>();
			NPanelMarket market = (NPanelMarket)Screen(run, typeof(NPanelMarket));
			Button(NPanelMenuOther.self, "ButtonMarket", string.Empty).showPanel = market;
			// The tab groups count from 0: their first child is the group's background.
			Child(market.panelTab, "Background");
			for (int i = 1; i <= 4; i++) Tab(market, market.panelTab, "Tab" + i, "OnClickTabButton", i.ToString());
			Button(market, "ButtonClose", "OnClickClose");
			Buttons(market, "ButtonRecharge");
			NMarketCell cell = Prefab(market.cellItem).AddComponent<NMarketCell>();
			Button(cell, "buttonBuy", "OnClick");

			NPanelMarketBuy buy = (NPanelMarketBuy)Screen(run, typeof(NPanelMarketBuy));
			Buttons(buy, "ButtonClose", "ButtonBuy", "InputNumber");
			Button(buy, "ButtonReduce", "ReduceValue");
			Button(buy, "ButtonAdd", "AddValue");

			Buttons(Screen(run, typeof(NPanelCharge)), "ButtonClose", "ButtonCharge");

			NPanelPayment pay = (NPanelPayment)Screen(run, typeof(NPanelPayment));
			for (int i = 0; i < 5; i++)
			{
				GameObject item = Button(pay, "Goods" + i, "OnClickButtonBuy", i.ToString()).gameObject;
				item.transform.parent = pay.PanelGoods.transform;
				foreach (string label in new[] { "LabelPrice", "LabelGoodName", "LabelPresent" }) Child(item.transform, label).AddComponent<UILabel>();
				Child(item.transform, "Sprite (商品折扣条)").AddComponent<UISprite>();
				pay.GoodsItems.Add(item);
			}
			pay.szStr.transform.parent = Child(pay.transform, "PanelStr").transform;
			Buttons(pay, "ButtonClose", "ButtonBuyOther", "InputOtherRMB");

			NPanelPayType type = (NPanelPayType)Screen(run, typeof(NPanelPayType));
			Buttons(type, "PanelCWT", "PanelSZX", "PanelZFB", "ButtonBuy", "ButtonNext", "ButtonPre");
			for (int i = 1; i <= 2; i++) Tab(type, type.PanelType, "Tab" + i, "OnClickTabType", i.ToString());
			Button(type, "ButtonClose", string.Empty).hidePanel = type;
			Prefab(type.prefPaymentOrder).AddComponent<NPaymentOrderCell>();

			NPanelPayMentSZF szf = (NPanelPayMentSZF)Screen(run, typeof(NPanelPayMentSZF));
			Child(szf.PanelTab, "Background");
			for (int i = 1; i <= 3; i++) Tab(szf, szf.PanelTab, "Tab" + i, "OnClickTabButton", i.ToString());
			foreach (string v in new[] { "010", "020", "030", "050", "100", "300", "500" }) Tab(szf, szf.cardGrid.transform, v, "OnClickCheckbox", v.TrimStart('0'));
			Buttons(szf, "ButtonOK");
			Button(szf, "InputCardMimaV", "OnClikcInputCardMimaV");
			Button(szf, "InputCardNumberV", "OnClickInputCardNumberV");
			Button(szf, "ButtonClose", string.Empty).hidePanel = szf;

			NPanelIAPConfirm iap = (NPanelIAPConfirm)Screen(run, typeof(NPanelIAPConfirm));
			Buttons(iap, "ButtonAdd", "ButtonCut");
			Button(iap, "ButtonOK", "OnClcikButtonOK");
			Button(iap, "ButtonClose", string.Empty).hidePanel = iap;
		}

		// A checkbox button (a tab, a choice) under its group, sending function with its argument to the screen.
		static void Tab(Component screen, Transform group, string name, string function, string argument)
		{
			NGUIPubButtonClick b = Button(screen, name, function, argument);
			b.gameObject.AddComponent<UICheckbox>().radioButtonRoot = group;
			b.transform.parent = group;
		}

		// The task screen (tabs, cell, arrow), the settings and the code screen opened from the other menu, and the
		// port's mini chat with its bubble.
		static void TaskSettingChat()
		{
			NPanelTask task = NPanelTask.self;
			task.transform.FindChild("ButtonClose").GetComponent<NGUIPubButtonClick>().functionName = "OnClickButtonClose";
			for (int i = 1; i <= 3; i++)
			{
				Button(task.PanelTap, "Tab" + i, "OnClickTabType", i.ToString()).eventReceiver = task.gameObject;
				task.PanelTap.FindChild("Tab" + i).gameObject.AddComponent<UICheckbox>().radioButtonRoot = task.PanelTap;
			}
			Button(Prefab(task.prefTaskCell).AddComponent<NPanelTaskCell>(), "ButtonGuide");
			// The arrow prefab stays active: the screen copies it without activating the copy.
			task.prefArrow.transform.parent = null;
			task.prefArrow.AddComponent<NGuideArrowsFlicker>();

			NGUIPubButtonClick setting = Button(NPanelMenuOther.self, "ButtonSetting", string.Empty);
			setting.showPanel = NPanelSetting.self;
			NPanelSetting s = NPanelSetting.self;
			Transform music = Child(s.transform, "Music").transform, horn = Child(s.transform, "Horn").transform;
			foreach (UICheckbox box in new[] { s.open, s.close }) { box.transform.parent = music; box.radioButtonRoot = music; }
			foreach (UICheckbox box in new[] { s.hornOpen, s.hornClose }) { box.transform.parent = horn; box.radioButtonRoot = horn; }
			Button(music, "open", "OnClickCheckbox", "0").eventReceiver = s.gameObject;
			Button(music, "close", "OnClickCheckbox", "1").eventReceiver = s.gameObject;
			Button(horn, "hornOpen", "OnHornCheckBoxClick", "0").eventReceiver = s.gameObject;
			Button(horn, "hornClose", "OnHornCheckBoxClick", "1").eventReceiver = s.gameObject;
			Buttons(s, "ButtonDeleteAccount", "ButtonGrade");
			Button(s, "ButtonSendCode", "SendCode");
			Button(s, "FiveBtn", "gotoPJ");
			Button(s, "ButtonOtherGames", "otherGames");
			Button(s, "BindBtn", "BindAccount");
			Button(s, "ButtonChangeAccount", "ChangeAccount");
			Button(NPanelSendIncvitationCode.self, "ButtonSend", "Send");

			NPanelChatMini chat = S_Port.self.chatMini_port;
			NLabelChatMsgCell cell = Prefab(chat.prefChatCell).AddComponent<NLabelChatMsgCell>();
			cell.gameObject.AddComponent<BoxCollider>();
		}

		// The battle scene (BattleCfg with its battle, square view and buttons) and the prefabs of its Resources folder.
		public static void BattleScene()
		{
			BattleCfg cfg = new GameObject("BattleCfg").AddComponent<BattleCfg>();
			cfg.lookatTarget.gameObject.AddComponent<FTReposition>();
			cfg.camera.gameObject.AddComponent<SmoothFollowNoRotation>();
			Button(cfg, "skipBtn", "OnClickSkip").eventReceiver = cfg.battle.gameObject;
			Button(cfg, "ButtonViewAngle", "OnClickViewAngle").eventReceiver = cfg.camera.gameObject;
			BattleSquares sq = cfg.squares;
			sq.OutMaskShip1.gameObject.AddComponent<UIFollowTarget>();
			sq.OutMaskShip2.gameObject.AddComponent<UIFollowTarget>();
			Child(sq.PanelMask.transform, "Tween").AddComponent<TweenScale>();
			sq.Panel_瞄准.AddComponent<FTReposition>();
			Screen(GameObject.Find("NGUIGlobalFight").transform, typeof(NPanelNewBattle));
			new GameObject("GConfig").AddComponent<Staging>();
			for (int i = 1; i <= 23; i++) Asset<Fleet>("fight/newShip/ship_" + i);
			Ball("prefab/newCannonball");
			for (int i = 1; i <= 8; i++) Ball("fight/skillAndLineup/paodan/PAODAN_" + i);
			for (int i = 1; i <= 13; i++) Asset<AnimationProc>("fight/skillAndLineup/JINENG/skill_" + i);
			for (int i = 1; i <= 12; i++) Asset<AnimationProc>("fight/skillAndLineup/ZHENXING/zhenxing_" + i);
		}

		// The prefab of the path with its component (once: the scene may be built again).
		static T Asset<T>(string path) where T : Component
		{
			GameObject go = (GameObject)Resources.Load(path, typeof(GameObject));
			return go.GetComponent<T>() ?? go.AddComponent<T>();
		}

		// A cannonball: its speed runs 0 to 1 and its height rises and falls over the flight.
		static void Ball(string path)
		{
			MyCannonball ball = Asset<MyCannonball>(path);
			ball.speedCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.9f, 1));
			ball.heightCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.45f, 0.5f), new Keyframe(0.9f, 0));
		}

		static Component Screen(Transform parent, Type t)
		{
			GameObject go = new GameObject(t.Name.StartsWith("NPanel") ? t.Name.Substring(1) : t.Name);
			go.transform.parent = parent;
			return go.AddComponent(t);
		}

		// A cell prefab: taken out of its screen and hidden, as the scene's prefabs are (the screen copies it).
		static GameObject Prefab(GameObject go)
		{
			go.transform.parent = null;
			go.active = false;
			return go;
		}

		static GameObject Child(Transform parent, string name)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent;
			return go;
		}

		// Buttons named ButtonX that send OnClickButtonX to the screen.
		static void Buttons(Component screen, params string[] names)
		{
			foreach (string name in names) Button(screen, name);
		}

		// The screen's child of that name (a new one when it has none) as a button (NGUIPubButtonClick) sending
		// function (OnClick and its name when not given; none when empty), with the argument when given, to the screen.
		static NGUIPubButtonClick Button(Component screen, string name, string function = null, string argument = null)
		{
			Transform t = screen.transform.FindChild(name);
			GameObject go = t != null ? t.gameObject : Child(screen.transform, name);
			NGUIPubButtonClick b = go.AddComponent<NGUIPubButtonClick>();
			NGUITools.Destroy(b.eventReceiver);
			b.eventReceiver = screen.gameObject;
			b.functionName = function ?? "OnClick" + name;
			b.argument = argument;
			return b;
		}

		// A radio group of checkboxes named prefix1, prefix2 ... under group.
		static void Choices(Transform group, string prefix, int count)
		{
			for (int i = 1; i <= count; i++)
			{
				GameObject box = new GameObject(prefix + i);
				box.transform.parent = group;
				box.AddComponent<UICheckbox>().radioButtonRoot = group;
			}
		}
	
	// Stands in for the novice guide that stages its data: `send GConfig Call setFightData` calls that GConfig setter,
	// `send GConfig Call setYhJb 700` one that takes a number.
	public class Staging : MonoBehaviour
	{
		void Call(string call)
		{
			string[] w = call.Split(' ');
			typeof(GConfig).GetMethod(w[0]).Invoke(null, w.Length > 1 ? new object[] { int.Parse(w[1]) } : null);
		}
	}
}
}
