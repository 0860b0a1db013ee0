using System.Collections;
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

    // The recorded battle of the novice guide plays through onPushBattle, engagement by engagement.
    [Fact]
    public void RecordedBattlePlaysThroughOnPushBattleToItsEnd()
    {
        SignIn();
        bool ended = false;
        BattleCfg.self.battle.endCallback = o => ended = true;
        GConfig.setFightData();
        Until(() => BattleCfg.self.battle.fleets.Count == 7);
        for (int r = 1; !ended; r++) Until(() => ended || BattleCfg.self.battle.rounds > r);
        Assert.True(BattleCfg.self.battle.rounds > 1);
        bool attackers = false, defenders = false;
        foreach (Fleet f in BattleCfg.self.battle.fleets) {
            if (f.camp.isAttacker) attackers |= !Battle.isSunk(f.attr.xfleet);
            else defenders |= !Battle.isSunk(f.attr.xfleet);
        }
        Assert.True(attackers != defenders);
        Assert.Equal(attackers, BattleCfg.self.battle.attackerWon);
        Leave();
    }
}
