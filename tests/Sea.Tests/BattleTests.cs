using System.Collections;
using System.Linq;
using SeaGlobal;
using SelraNex;
using UnityEngine;
using Xunit;
using static Game;

// The pushed battle: its fleets meet in the square view until one camp has no ship left.
[Collection("Scene")]
public class BattleTests
{
    static XFleet Fleet(int camp, int jcid, int num, double durable, params int[] poses)
    {
        XFleet f = new XFleet();
        f.campId = camp;
        f.mz = "F" + camp;
        f.berths = new ArrayList();
        foreach (int pos in poses) {
            XBerth b = new XBerth();
            b.pos = pos; b.jcid = jcid; b.num = num; b.durable2 = durable;
            f.berths.Add(b);
        }
        return f;
    }

    [Fact]
    public void PushedBattlePlaysItsSquaresUntilACampHasNoShipLeft()
    {
        SignIn();
        XFleet strong = Fleet(1, 3, 2, 600, 1, 5), weak = Fleet(2, 1, 1, 100, 2, 4, 6);
        bool ended = false;
        BattleCfg.self.battle.endCallback = o => ended = true;
        GlobalMemoryVar.newDisp.onPushBattle(false, new ArrayList { strong, weak });
        // The square view opens with the ships on their grids and markers on the empty slots.
        Until(() => BattleCfg.self.squares.squareRoot.transform.childCount == 18);
        Until(() => BattleCfg.self.squares.mCamera.rect.width >= 1);
        Until(() => ended);
        Assert.True(BattleCfg.self.battle.attackerWon);
        // Each shot does 2 x 90 attack less 20 defence: the weak ships are sunk, the strong untouched.
        foreach (XBerth b in weak.berths) Assert.Equal(0, b.durable2);
        foreach (XBerth b in strong.berths) Assert.Equal(600, b.durable2);
        Assert.Equal(1, BattleCfg.self.battle.rounds);
        Leave();
    }

    // The recorded battle of the novice guide plays through onPushBattle, engagement by engagement;
    // at its end its screen and fleets are gone and the port answers again.
    [Fact]
    public void RecordedBattlePlaysToItsEndAndGivesThePortBack()
    {
        SignIn();
        bool ended = false;
        BattleCfg.self.battle.endCallback = o => ended = true;
        GConfig.setFightData();
        Until(() => BattleCfg.self.battle.fleets.Count == 7);
        ArrayList fleets = new ArrayList(BattleCfg.self.battle.fleets);
        for (int r = 1; !ended; r++) Until(() => ended || BattleCfg.self.battle.rounds > r);
        Assert.True(BattleCfg.self.battle.rounds > 1);
        bool attackers = false, defenders = false;
        foreach (Fleet f in fleets) {
            if (f.camp.isAttacker) attackers |= !Battle.isSunk(f.attr.xfleet);
            else defenders |= !Battle.isSunk(f.attr.xfleet);
        }
        Assert.True(attackers != defenders);
        Assert.Equal(attackers, BattleCfg.self.battle.attackerWon);
        Assert.Empty(BattleCfg.self.battle.fleets);
        Until(() => GlobalMemoryVar.curStatus is SRun);
        Click("NGUIGlobalRun/PanelRunTail/ButtonVoyage");
        Until(() => Shown("NGUIGlobalRun/PanelVoyage"));
        Click("NGUIGlobalRun/PanelVoyage/ButtonClose");
        Until(() => GlobalMemoryVar.curStatus is SRun);
        Until(() => !Shown("NGUIGlobalFight/PanelNewBattle"));
        Leave();
    }

    // Skip tapped as the square view has its first step queued ends the battle once and leaves the
    // view empty; a screen opened during the battle and closed after its end gives the port back.
    [Fact]
    public void SkipEndsTheBattleOnceAndAScreenOpenedInItGivesThePortBack()
    {
        SignIn();
        int ends = 0;
        BattleCfg.self.battle.endCallback = o => ends++;
        GConfig.setFightPirateData();
        Until(() => BattleCfg.self.squares.IsInvoking("doBegin"));
        Click("NGUIGlobalRun/PanelRunHead/ButtonPrivateerLic");
        while (BattleCfg.self.squares.IsInvoking("doBegin")) FrameLoop.Step(0.05f);
        Click("BattleCfg/skipBtn");
        for (int i = 0; i < 60; i++) FrameLoop.Step(0.05f);
        Assert.Equal(1, ends);
        Assert.Equal(0, BattleCfg.self.squares.squareRoot.transform.childCount);
        Click("NGUIGlobalRun/PanelPrivateerLicense/ButtonClose");
        Until(() => GlobalMemoryVar.curStatus is SRun);
        Assert.False(Shown("NGUIGlobalFight/PanelNewBattle"));
        Click("NGUIGlobalRun/PanelRunTail/ButtonVoyage");
        Assert.True(Shown("NGUIGlobalRun/PanelVoyage"));
        Leave();
    }

    // A side's first volley of a pair plays its main skill and formation, and the target's second
    // skill in defence on a ship hit, with its damage text; that effect goes back to its own pool.
    [Fact]
    public void FirstVolleyPlaysSkillFormationAndDefenceBackToItsPool()
    {
        SignIn();
        SkillPoolAll.clean();
        GConfig.setFightData();
        GameObject Effect(string name) => System.Array.Find(BattleCfg.self.squares.squareRoot.GetComponentsInChildren<AnimationProc>(), p => p.name == name + "(Clone)")?.gameObject;
        Until(() => Effect("skill_13") != null);
        Assert.NotNull(Effect("skill_7"));
        Assert.NotNull(Effect("zhenxing_7"));
        GameObject defence = Effect("skill_13");
        Assert.Contains(defence.transform.parent.GetComponent<Fleet>().mText.entries, e => e.text.StartsWith("-"));
        Until(() => !defence.active);
        Assert.Contains(defence, Enumerable.Range(0, 6).Select(i => SkillPoolAll.borrowObj(13)));
        Leave();
    }

    // BattleSquares.getTargetPos: fewer attackers take every n-th target, more wrap round, none gives no shots.
    [Fact]
    public void TargetsAreSharedOutByAttackerIndex()
    {
        BattleSquares sq = new GameObject("sq").AddComponent<BattleSquares>();
        var field = typeof(BattleSquares).GetField("currAttack", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        var get = typeof(BattleSquares).GetMethod("getTargetPos", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        string Targets(int[] p1, int[] p2, int i)
        {
            var fight = new BattleSquares.FightEachTime();
            fight.pos1List.AddRange(p1);
            fight.pos2List.AddRange(p2);
            field.SetValue(sq, fight);
            return string.Join(",", ((ArrayList)get.Invoke(sq, new object[] { i })).ToArray());
        }
        Assert.Equal("1,3", Targets(new[] { 5, 6 }, new[] { 1, 2, 3, 4, 9 }, 0));
        Assert.Equal("2,4", Targets(new[] { 5, 6 }, new[] { 1, 2, 3, 4, 9 }, 1));
        Assert.Equal("7", Targets(new[] { 1, 2, 3 }, new[] { 7, 8 }, 2));
        Assert.Equal("", Targets(new[] { 1, 2 }, new int[0], 1));
        UnityEngine.Object.Destroy(sq.gameObject);
    }

    // A fleet-to-fleet shot lands on the target, plays the defence skill, returns it to its pool and
    // calls back; a point-to-point shot lands on its point and calls back too.
    [Fact]
    public void CannonballFliesLandsAndReturnsItsSkillEffect()
    {
        NewStart();
        Fleet from = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("fight/newShip/ship_1", typeof(GameObject)))).GetComponent<Fleet>();
        Fleet to = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("fight/newShip/ship_2", typeof(GameObject)))).GetComponent<Fleet>();
        to.transform.position = new Vector3(10, 0, 20);
        SkillPoolAll.init();
        MyCannonball ball = CannonBallPoolAll.borrowObj(0);
        object back = null;
        ball.fire(0, o => back = o, 5.0, from, to, 1, 0.5f, true, false);
        Until(() => back != null);
        Assert.Same(ball, back);
        Assert.Equal(5.0, ball.callbackParam);
        GameObject skill = to.transform.GetChild(to.transform.childCount - 1).gameObject;
        Assert.NotNull(skill.GetComponent<AnimationProc>());
        Until(() => skill.transform.parent != to.transform);
        Assert.False(skill.active);
        Assert.Same(BattleCfg.self.battle.transform.parent, skill.transform.parent);
        Assert.Null(SkillPoolAll.borrowObj(14));
        CannonBallPoolAll.returnObj(0, ball);
        Assert.Same(ball, CannonBallPoolAll.borrowObj(0));
        Assert.Null(CannonBallPoolAll.borrowObj(9));

        bool called = false;
        ball.fire(0, o => called = true, 0f, Vector3.zero, new Vector3(7, 0, 5), 0f, false, true);
        Until(() => called);
        Assert.Equal(-100, ball.transform.position.y);
        Assert.False(ball.gameObject.active);
        Leave();
    }

    // Borrow makes the numbered effect, return reuses it, clean destroys only what waits in the
    // pools; PStr templates fill ${i} and quote $[i].
    [Fact]
    public void EffectPoolsReuseReturnsAndDestroyOnlyThePooledOnes()
    {
        NewStart();
        SkillPoolAll.clean();
        CannonBallPoolAll.clean();
        GameObject kept = SkillPoolAll.borrowObj(3), back = SkillPoolAll.borrowObj(3);
        MyCannonball keptBall = CannonBallPoolAll.borrowObj(2), backBall = CannonBallPoolAll.borrowObj(2);
        Assert.NotSame(kept, back);
        SkillPoolAll.returnObj(3, back);
        Assert.Same(back, SkillPoolAll.borrowObj(3));
        SkillPoolAll.returnObj(3, back);
        CannonBallPoolAll.returnObj(2, backBall);
        GameObject backBallObject = backBall.gameObject;
        SkillPoolAll.clean();
        CannonBallPoolAll.clean();
        FrameLoop.Step(0);
        Assert.True(back == null && backBall == null && backBallObject == null);
        Assert.False(kept == null || keptBall == null);
        Assert.NotSame(back, SkillPoolAll.borrowObj(3));
        Assert.Equal("hp=5 id=\"Hook\" 5", PStr.begin("hp=${0}").a(" id=$[1] ${0}", 5, "Hook").end(string.Empty));
        Leave();
    }

    // The novice guide's staging puts its data where the screens read it.
    [Fact]
    public void StagingPutsItsDataWhereTheScreensReadIt()
    {
        SignIn();
        GConfig.setBuildingData_ZCC_4();
        Assert.Equal(4, GlobalMemoryVar.buildingBaseInfor.buildingID);
        GConfig.setShipNumber();
        Assert.Equal(2, ((SubProductInfor)((SubDockyardFeature)GlobalMemoryVar.buildingFeatures).shipList[0]).hadnumbercurrlev);
        GConfig.setEquipageData();
        Assert.True(EquipageEntity.vars.ContainsKey(9999));
        GConfig.releaseEquipageData();
        Assert.False(EquipageEntity.vars.ContainsKey(9999));
        GConfig.setVoyageData();
        Assert.True(VoyagesEntity.isHadVoyage());
        SubCaptain cap = (SubCaptain)CaptainsEntity.getAll()[0];
        GConfig.chgVoyageStatus(6);
        Assert.Equal(6, VoyagesEntity.getSelfByKey(cap.captainID).state);
        Assert.Equal(1, cap.stat);
        object[] props = PropsEntity.all.ToArray();
        GConfig.setPropData();
        Assert.Contains(PropsEntity.all.ToArray(), p => ((NPropItem)p).type == DjlxEntity.id("礼包") && ((NPropItem)p).type > 0);
        GConfig.delePropData();
        Assert.Equal(props, PropsEntity.all.ToArray());
        int hots = MarketEntity.hots.Count;
        GConfig.setMarketData();
        Assert.Equal(700, YhEntity.yh.jb);
        Assert.Equal(hots + 1, MarketEntity.hots.Count);
        MarketEntity.hots.RemoveAt(hots);
        VoyagesEntity.all.Clear();
        Leave();
    }
}
