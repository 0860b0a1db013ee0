/*
 * Drives the home port by taps after sign-in, against the local server. It covers the buildings
 * and their boards, the head and tail bars and the pushes that change them, the overview, the dock
 * list and dock management, the port status, and the novice guide from the shipyard to the port.
 * Objects are found by GameObject paths, many built from M, the prefix of the port building
 * objects. Until waits wherever a server reply or a timed step has to come first. Every case ends
 * with Leave, so the next finds no scene, socket or guide state.
 */
using System.Linq;
using SeaGlobal;
using UnityEngine;
using Xunit;
using static Game;

// The home port, from sign-in, as the player taps it and reads it with show.
[Collection("Scene")]
public class PortTests
{
    /// <summary>
    /// M + id names building id's object, and Row + n names row n of the dock list.
    /// </summary>
    const string M = "m_port_build_gameobject_00_", Row = "PanelPortList/parent/source00";

    /// <summary>
    /// The name board of building id sits under the building's HUD anchor.
    /// </summary>
    static string Board(int id) { return M + id + "/HUDAnchor/BuildingBoard/"; }

    static Color Tint(string path) { return GameObject.Find(path).GetComponent<UIWidget>().color; }

    static void OpenList()
    {
        Click("PanelRunTail/ButtonPortList");
        // Waits for the third row, since the player has three docks (3/3).
        Until(() => Shown(Row + "2"));
    }

    static void Manage(int row)
    {
        Click(Row + row + "/btnMange");
        Until(() => Shown("NGUIGlobalRun/PanelPortManage"));
    }

    [Fact]
    public void PortShowsItsBuildingsBoardsAndTheVipChest()
    {
        // The chest and the task button were last seen on the last day of the month before.
        System.DateTime day = System.DateTime.Now.AddDays(-System.DateTime.Now.Day);
        // Subtracting today's day number from now lands on the last day of the month before. That
        // day is packed as year × 10000 + month × 100 + day.
        int seen = day.Year * 10000 + day.Month * 100 + day.Day;
        // The fixture runs after NewStart has made a fresh prefs file, so these dates are what the
        // client reads at sign-in.
        SignIn(p => { PlayerPrefs.SetInt("vipRwword", seen); PlayerPrefs.SetInt("taskJump", seen); });
        NPanelRunTail.show();
        Assert.True(NPanelRunTail.self.ButtonTaskTW.enabled);
        Assert.Equal("城镇 Lv5", Text(Board(3) + "LabelName"));
        Assert.True(Shown(Board(3) + "LabelTime") && Shown(Board(5) + "LabelTime"));
        Assert.Equal("港口", Text(Board(7) + "LabelName"));
        Assert.Equal("科研所", Text(Board(5) + "LabelName"));
        Assert.Equal("Mobile/Particles/Additive Culled_sea", GameObject.Find(M + 5 + "/" + M + 5).GetComponent<Renderer>().material.shader.name);
        Assert.False(Shown(M + "5/texiao"));
        Assert.True(Shown(M + "1/texiao") && Shown("S_Port/baoxiang"));
        Assert.False(Shown("S_Port/silverFull"));
        // Seen today: the button pulses no more.
        Click("PanelRunTail/ButtonTask");
        Click("PanelTask/ButtonClose");
        NPanelRunTail.show();
        Assert.False(NPanelRunTail.self.ButtonTaskTW.enabled);
        Leave();
    }

    [Fact]
    public void TapsOpenTheBuildingsScreensAndADragIsNoTap()
    {
        SignIn();
        // A drag of 6 along x counts as a drag and opens nothing. The later drag of (3, 4), which
        // is 5 long, counts as a tap and opens the building screen.
        Drag(M + 3 + "/" + M + 3, 6, 0);
        Assert.False(Shown("NGUIGlobalRun/PanelBuildingMini"));
        Click("m_port_ship_00/m_port_ship_00");
        Assert.True(Shown("NGUIGlobalRun/PanelPirateStep1"));
        Click("PanelPirateStep1/ButtonClose");
        Click(M + 11 + "/" + M + 11);
        Assert.True(Shown("NGUIGlobalRun/PanelCaptainManageCollectAndTrain"));
        Click("PanelCaptainManageCollectAndTrain/ButtonClose");
        // Closing the screens returns the state to SRun, and the building screen then switches it
        // to SNgui.
        Assert.IsType<SRun>(GlobalMemoryVar.curStatus);
        Drag(M + 3 + "/" + M + 3, 3, 4);
        Assert.True(Shown("NGUIGlobalRun/PanelBuildingMini"));
        Assert.IsType<SNgui>(GlobalMemoryVar.curStatus);
        Leave();
    }

    [Fact]
    public void HeadBarShowsThePlayerPlaysTheHornAndBuysAShield()
    {
        SignIn();
        Assert.Equal("Port Royal(Tortuga)", Text("PanelRunHead/LPortName"));
        Assert.Equal("VIP5", Text("PanelRunHead/LVIP"));
        Until(() => Text("PanelRunHead/LYB") == "75000");
        Assert.Equal(Color.yellow, Tint("PanelRunHead/LYB"));
        string left = Text("PanelRunHead/LNoFightTime");
        // The time is fixed-width text, so an ordinal compare that comes out smaller means less
        // time left. The protection starts just under two hours.
        Assert.StartsWith("01:5", left);
        Until(() => string.CompareOrdinal(Text("PanelRunHead/LNoFightTime"), left) < 0);

        Push("pushHorn", "{'uid':20001,'msg':'Convoy'}");
        Until(() => Shown("PanelMarquee/LabelMarqueeMsg") && Text("PanelMarquee/LabelMarqueeMsg") == "Convoy");
        // The second horn waits while the first is on the marquee. It shows only after the first
        // has run, and the marquee hides once both are done.
        Push("pushHorn", "{'uid':20002,'msg':'Cannons'}");
        FrameLoop.Step(0.05f);
        Assert.Equal("Convoy", Text("PanelMarquee/LabelMarqueeMsg"));
        Until(() => Text("PanelMarquee/LabelMarqueeMsg") == "Cannons");
        Until(() => !Shown("PanelRunHead/PanelMarquee"));

        Click("PanelRunHead/ButtonProtection");
        Confirm();
        // The shield takes 20 gold (1000 → 980) and the protection becomes just under ten hours.
        Until(() => Text("PanelRunHead/LJB") == "980" && Text("PanelRunHead/LNoFightTime").StartsWith("09:5"));
        Leave();
    }

    [Fact]
    public void AShieldTheGoldCannotPayIsRefusedAndTheGoldStays()
    {
        // 19 gold is one short of the 20 the shield costs, so the server refuses it and the gold
        // and the protection stay as they were.
        SignIn(p => p["yh"]["jb"] = 19);
        Click("PanelRunHead/ButtonProtection");
        Confirm();
        Until(() => Shown("PanelAlert"));
        Assert.Equal("not enough gold", Text("PanelAlert/LabelMsg"));
        Assert.Equal("19", Text("PanelRunHead/LJB"));
        Assert.StartsWith("01:5", Text("PanelRunHead/LNoFightTime"));
        Leave();
    }

    [Fact]
    public void TailBarBadgesFollowThePushesAndItsButtonsOpenTheirScreens()
    {
        SignIn();
        const string T = "PanelRunTail/";
        Push("pushMail", "{'mailNum':12}");
        // 12 unread mails show as '9+', and the count of 0 pushed next hides the badge.
        Until(() => Shown(T + "ButtonMail/MailAlert") && Text("MailAlert/LabelUnReadMails") == "9+");
        Push("pushMail", "{'mailNum':0}");
        int me = YhEntity.yh.id;
        // One voyage has the player as yhid1 and the other as yhid2. Together with the task,
        // activity, team and enemy pushes they must raise every badge in the list.
        Push("pushVoyage", "{'voyages':[{'yhid1':" + me + ",'fightId':5},{'yhid1':1,'yhid2':" + me + "}]}");
        Push("pushTask", "{'rw':[{'id':1,'zt':2}]}");
        Push("pushActivity", "{'activities':[{'id':2,'content':[]}]}");
        Push("pushTeam", "{'teamID':7}");
        Push("pushEnemyAttack", "{'show':true}");
        string[] badges = { "Alerts/FightAlert", "Alerts/VoyageAlert", "Alerts/UnderFireAlert", "ButtonTaskStatus", "ButtonPromotion", "ButtonTeam", "ButtonEnemyAttack" };
        Until(() => badges.All(b => Shown(T + b)) && !Shown(T + "ButtonMail/MailAlert") && !Shown(T + "ButtonOnLine"));
        Push("pushVoyage", "{'voyages':[]}");
        Push("pushTask", "{'rw':[{'id':1,'zt':1}]}");
        Push("pushTeam", "{'teamID':0}");
        Push("pushEnemyAttack", "{'show':false}");
        // The promotion badge is left out because no push here clears it.
        Until(() => !badges.Except(new[] { "ButtonPromotion" }).Any(b => Shown(T + b)));

        Click(T + "ButtonMenuOther");
        // Until waits while the left buttons move to x = -130 with the menu open and back to 0
        // when it closes.
        Until(() => Shown("NGUIGlobalRun/PanelMenuOther") && GameObject.Find(T + "twLeftButton").transform.localPosition.x == -130);
        Click("PanelMenuOther/ButtonClose");
        Until(() => !Shown("NGUIGlobalRun/PanelMenuOther") && GameObject.Find(T + "twLeftButton").transform.localPosition.x == 0);
        Assert.True(Shown(T + "ButtonPortList"));
        Click(T + "ButtonVoyage");
        Assert.True(Shown("NGUIGlobalRun/PanelVoyage"));
        Leave();
    }

    [Fact]
    public void OverviewShowsThePlayersDataAndOpensTheVipDetail()
    {
        SignIn();
        Click("PanelRunHead/ButtonUserInfor");
        string[] labels = { "szUser", "szVip", "szExp", "szTitle", "szHornor", "szGold", "lbSilver", "lbPaimingE", "lbJifengE", "szPortNum", "szCaptainNum", "lbMainPort" };
        Assert.Equal(new[] { "Drake [0000ff]Lv12[-]", "5", "340/500", "子爵", "120", "1000", "75000", "58", "340", "3/3", "3/8", "Port Royal" },
            labels.Select(l => Text("PanelOverview/" + l)));
        Assert.False(Shown("PanelOverview/lbNoviceProtection"));
        Click("PanelOverview/ButtonVipDetail");
        Assert.True(Shown("NGUIGlobalRun/PanelVIP"));
        Leave();
    }

    [Fact]
    public void PortListShowsTheRowsAndEntersAnotherDock()
    {
        // The fixture gives the second dock a union name, which is shown in brackets after the
        // dock's name.
        SignIn(p => p["ports"][1]["unionMz"] = "Tortuga");
        OpenList();
        Assert.Equal("Nassau(Tortuga)", Text(Row + "1/portName"));
        Assert.Equal("3/3", Text("PanelPortList/LabelPortsNum"));
        Until(() => Shown(Row + "0/stat03") && Text(Row + "1/LabelTime2") != "");
        // Row 0 is the dock the player is in, so it has a flag and no enter button. Row 2 is
        // marked for abandoning and shows only its cancel button.
        Assert.True(Shown(Row + "0/currDockFlag") && !Shown(Row + "0/buttonEnter"));
        Assert.StartsWith("00:4", Text(Row + "0/LabelTime1"));
        Assert.Equal(Color.green, Tint(Row + "0/LabelTime1"));
        Assert.StartsWith("02:", Text(Row + "1/LabelTime2"));
        Assert.Equal(Color.red, Tint(Row + "1/LabelTime2"));
        Assert.True(Shown(Row + "1/buttonEnter") && !Shown(Row + "1/stat03"));
        Assert.True(Shown(Row + "2/btnCancelDelete") && !Shown(Row + "2/buttonEnter") && !Shown(Row + "2/btnMange"));

        Click(Row + "1/buttonEnter");
        // Entering moves the player there: the toast names Nassau, then the head bar and the town
        // board reload with that dock's data.
        Until(() => !Shown("NGUIGlobalRun/PanelPortList") && Text("PanelToast/LabelMsg").Contains("Nassau"));
        Until(() => Text("PanelRunHead/LPortName") == "Nassau(Tortuga)" && Text(Board(3) + "LabelName") == "城镇 Lv2");
        Until(() => !Shown(M + 7) && Shown("S_Port/silverFull"));
        // The notices read at sign-in do not open again in the other dock.
        System.Diagnostics.Stopwatch inDock = System.Diagnostics.Stopwatch.StartNew();
        Until(() => inDock.Elapsed.TotalSeconds > 2.5);
        Assert.False(Shown("NGUIGlobalRun/PanelNotification"));
        Leave();
    }

    [Fact]
    public void FoundPortButtonIsDimmedAndWarnsAtTheCapAndOpensTheWorldBelowIt()
    {
        SignIn();
        OpenList();
        // At the cap of 3/3 the label is drawn at alpha 120/255 (checked to 3 decimals), and a tap
        // gives an alert instead of the world map.
        Assert.Equal(120 / 255f, Tint("Buttonzhiming/ButtonzhimingLb").a, 3);
        Click("PanelPortList/Buttonzhiming");
        Until(() => Shown("PanelAlert"));
        Assert.False(Shown("s_world"));
        Leave();

        // Raising the cap (zdzms) to 4 leaves room, so the label is at full alpha and a tap opens
        // the world in place of the port.
        SignIn(p => p["yh"]["zdzms"] = 4);
        OpenList();
        Assert.Equal("3/4", Text("PanelPortList/LabelPortsNum"));
        Assert.Equal(1f, Tint("Buttonzhiming/ButtonzhimingLb").a);
        Click("PanelPortList/Buttonzhiming");
        Assert.True(Shown("s_world") && !Shown("S_Port"));
        Leave();
    }

    [Fact]
    public void PortManageRenamesAfterItsChecksAddsSpaceDispatchesAndMoves()
    {
        SignIn();
        OpenList();
        Manage(1);
        UIInput name = GameObject.Find("PanelPortManage/szNewPortName").GetComponent<UIInput>();
        Assert.Equal("Nassau", name.text);
        // The same name, a space, one letter, ten CJK letters (20 of 18): no request.
        foreach (string bad in new[] { "Nassau", "a b", "N", "港口港口港口港口港口" }) {
            name.text = bad;
            Click("PanelPortManage/ButtonRenamed");
            FrameLoop.Step(0.05f);
            // No PanelHotWheel one frame after the tap is taken to mean that no request went out.
            Assert.False(Shown("PanelHotWheel"));
        }
        // Nine CJK letters count 9 × 2 = 18, exactly the limit, so this name is sent.
        name.text = "港口港口港口港口港";
        Click("PanelPortManage/ButtonRenamed");
        Until(() => Text(Row + "1/portName") == "港口港口港口港口港");
        // The screen holds the renamed dock: the same name again sends nothing.
        FrameLoop.Step(0.05f);
        Click("PanelPortManage/ButtonRenamed");
        FrameLoop.Step(0.05f);
        Assert.False(Shown("PanelHotWheel"));

        Click("PanelPortManage/ButtonAddSpace");
        Confirm();
        // Adding space takes 50 gold (1000 → 950) and raises dock 102's capacity to 100000.
        Until(() => Text("PanelRunHead/LJB") == "950");
        Assert.Equal(100000, PortsEntity.getByKey(102).maxCapacity);

        Click("PanelPortManage/ButtonTask1");
        Assert.True(Shown("NGUIGlobalRun/PanelDepartTask"));
        Click("PanelDepartTask/ButtonClose");
        Click("PanelPortManage/ButtonMove");
        Assert.True(Shown("s_world") && !Shown("S_Port") && !Shown("NGUIGlobalRun/PanelPortManage"));
        Leave();
    }

    [Fact]
    public void CollectingSilverIsFreeAsOftenAsTheVipGivesThenCostsGold()
    {
        SignIn();
        OpenList();
        Manage(0);
        Click("PanelPortManage/ButtonYunshu");
        Confirm();
        // The first collection is free: silver goes 75000 → 135000 and gold stays at 1000.
        Until(() => Text("PanelRunHead/LYB") == "135000");
        Assert.Equal("1000", Text("PanelRunHead/LJB"));
        Assert.Equal(Color.red, Tint("PanelRunHead/LYB"));
        Click("PanelPortManage/ButtonYunshu");
        Confirm();
        // The second collection costs 499 gold (1000 → 501).
        Until(() => Text("PanelRunHead/LJB") == "501");
        Leave();
    }

    [Fact]
    public void AbandoningTheMainDockIsRefusedAnotherIsMarkedAndCanBeKept()
    {
        SignIn();
        OpenList();
        Manage(0);
        Click("PanelPortManage/ButtonDelete");
        Confirm();
        Until(() => Shown("PanelAlert"));
        // The main dock in row 0 cannot be abandoned. The server's alert says so, and the row
        // keeps its manage button.
        Assert.Equal("cannot abandon this dock", Text("PanelAlert/LabelMsg"));
        Assert.True(Shown("NGUIGlobalRun/PanelPortManage") && Shown(Row + "0/btnMange"));
        Click("PanelAlert/ButtonOK");
        Click("PanelPortManage/ButtonClose");
        Until(() => !Shown("NGUIGlobalRun/PanelPortManage"));

        Manage(1);
        Click("PanelPortManage/ButtonDelete");
        Confirm();
        // Another dock is only marked for abandoning. Its row shows the cancel button, with no
        // enter or manage button, until it is kept again.
        Until(() => !Shown("NGUIGlobalRun/PanelPortManage") && Shown(Row + "1/btnCancelDelete"));
        Assert.False(Shown(Row + "1/buttonEnter") || Shown(Row + "1/btnMange"));
        Click(Row + "1/btnCancelDelete");
        Confirm();
        Until(() => Shown(Row + "1/buttonEnter") && Shown(Row + "1/btnMange") && !Shown(Row + "1/btnCancelDelete"));
        // Some frames after keeping the dock, the list is still open.
        FrameLoop.Step(0.3f);
        Assert.True(Shown("NGUIGlobalRun/PanelPortList"));
        Leave();
    }

    [Fact]
    public void PortStatusCountsTheProtectionDownListsTheCaptainsAndGoesToVoyages()
    {
        SignIn();
        OpenList();
        Click(Row + "0/PortStatu");
        // The status screen counts its protection down, like the head bar.
        Until(() => Text("PanelPortStatuDetail/LabelProtection").StartsWith("01:5"));
        string left = Text("PanelPortStatuDetail/LabelProtection");
        Until(() => string.CompareOrdinal(Text("PanelPortStatuDetail/LabelProtection"), left) < 0);
        Assert.Equal("Port Royal", Text("PanelPortStatuDetail/LabelName"));
        Transform grid = GameObject.Find("PanelPortStatuDetail/grid").transform;
        // There is one icon per captain in the dock, in grid order.
        Assert.Equal(new[] { "Lv12", "Lv7" }, Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).GetComponent<NCaptainIcon>().LabelLev.text));
        Click("PanelPortStatuDetail/ButtonGotoVoyage");
        Assert.True(Shown("NGUIGlobalRun/PanelVoyage"));
        // Going to voyages from the status screen leaves the state in SNgui.
        Assert.IsType<SNgui>(GlobalMemoryVar.curStatus);
        Leave();
    }

    // Taps OK through the talks that come (after a battle too) until a step waits for its tap.
    static void Talk()
    {
        // Waits up to 2000 frames of 0.05 s, which is 100 s of game time, for the first talk. It
        // then taps through each talk, six frames apart, so the next one can open.
        for (int i = 0; i < 2000 && !Shown("PanelAlert/ButtonOK"); i++) FrameLoop.Step(0.05f);
        while (Shown("PanelAlert/ButtonOK")) {
            Click("PanelAlert/ButtonOK");
            for (int i = 0; i < 6; i++) FrameLoop.Step(0.05f);
        }
    }

    /// <summary>
    /// Counts the player's props whose type is the id that DjlxEntity gives for 礼包.
    /// </summary>
    static int Gifts() { return PropsEntity.getAll().Cast<SelraNex.NPropItem>().Count(p => p.type == DjlxEntity.id("礼包")); }

    [Fact]
    public void NoviceGuideGoesFromTheShipyardThroughItsBattlesAndThePurchaseToThePort()
    {
        // xsbz 0 starts the novice guide, and notices is false because the guide opens no notices
        // to close.
        SignIn(p => p["yh"]["xsbz"] = 0, false);
        Until(() => GlobalControlVar.isNoviceGuide);
        Click(M + "8/" + M + "8");
        Click(M + "4/" + M + "4");
        Assert.True(Shown("NGUIGlobalRun/PanelBuildingMini"));
        Talk();
        Click("NGUIGlobalRun/PanelBuildingMini/ButtonClose");
        Until(() => GlobalMemoryVar.curStatus is SRun);
        // The captain list closed while the step waits for its ship opens again.
        Click(M + "11/" + M + "11");
        Click("PanelCaptainManageCollectAndTrain/ButtonClose");
        Until(() => !Shown("PanelCaptainManageCollectAndTrain"));
        Click(M + "11/" + M + "11");
        Click("PanelCaptainManageCollectAndTrain/grid/prefIconCaptain000");
        Click("PanelCaptainManageMarine/parentOfCell/prefSlotCell002");
        // The ship list shows 2 of this ship, and 1 is typed and selected.
        Until(() => Text("PanelCaptainManageSelectShip/parentOfCell/prefShipCellCaptainManage000/LabelNum") == "2");
        Click("PanelCaptainManageSelectShip/InputNumber");
        GameObject.Find("PanelCaptainManageSelectShip/InputNumber").GetComponent<UIInput>().text = "1";
        FrameLoop.Step(0.05f);
        Click("PanelCaptainManageSelectShip/ButtonSelected");
        Talk();
        Click("m_port_ship_00/m_port_ship_00");
        Talk();
        Talk();
        // After the first battles the guide's step (xsbz) is 6.
        Assert.Equal(6, YhEntity.yh.xsbz);
        Click(M + "8/" + M + "8");
        Talk();
        Click(M + "1/" + M + "1");
        Talk();
        Click("m_port_ship_00/m_port_ship_00");
        Talk();
        // At this step the tail bar offers only the other-menu button.
        Assert.Equal(new[] { "ButtonMenuOther" }, NPanelRunTail.self.GetComponentsInChildren<NGUIPubButtonClick>().Select(b => b.name));
        Click("PanelRunTail/ButtonMenuOther");
        Talk();
        // Quit after step 10 and started again: step 11's menu tap opens the other-menu.
        Until(() => (int)GameServer.Server.player["yh"]["xsbz"] == 10);
        NewStart();
        ServerUp();
        Register("Drake");
        Talk();
        Click("PanelRunTail/ButtonMenuOther");
        Click("NGUIGlobalRun/PanelMenuOther/ButtonMarket");
        Click("PanelMarket/parentGrid/cellItem000/buttonBuy");
        Click("PanelMarketBuy/InputNumber");
        GameObject.Find("PanelMarketBuy/InputNumber").GetComponent<UIInput>().text = "1";
        FrameLoop.Step(0.05f);
        Click("PanelMarketBuy/ButtonBuy");
        // Buying one of the first good leaves 600 gold and one gift pack.
        Assert.Equal(600, YhEntity.yh.jb);
        Assert.Equal(1, Gifts());
        Click("PanelMarket/ButtonClose");
        Talk();
        Click("PanelRunTail/ButtonTask");
        Talk();
        Until(() => Shown("PanelRunTail/ButtonVoyage"));
        // The task step uses the gift pack up, and the server records the guide's end at step 18.
        Assert.Equal(0, Gifts());
        Assert.False(GlobalControlVar.isNoviceGuide);
        Until(() => (int)GameServer.Server.player["yh"]["xsbz"] == 18);
        Leave();
    }
}
