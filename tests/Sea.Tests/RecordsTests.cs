/*
 * Round-trip tests for the record types: each test builds a record with initializers, writes it
 * with toMap, reads it back with the type's static parse, and compares fields. The nested skills,
 * formation, marine and ArrayList of berths are checked too. The Skill and Berth helpers fill in
 * fixed or derived values so the asserts can check fields a test never sets itself.
 */
using System.Collections;
using SelraNex;
using Xunit;

public class RecordsTests
{
    static SkillItem Skill(int id, int lvl) { return new SkillItem { id = id, lvl = lvl, exp = 12, nextExp = 30 }; }

    /// <summary>
    /// durable2 is derived as num times 1000.0, so Berth(4, 3, 5) must come back with 5000.0 as a
    /// double.
    /// </summary>
    static XBerth Berth(int pos, int jcid, int num) { return new XBerth { pos = pos, jcid = jcid, num = num, durable2 = num * 1000.0 }; }

    [Fact]
    public void FleetComesBackFromItsMapWithSkillsFormationAndBerths()
    {
        XFleet fleet = new XFleet { id = 1600, mz = "Fleet", lvl = 30, x = 10, y = 27, attackGain = 0.5, isPirate = true,
            mainSkill = Skill(7, 3), auxSkill = Skill(10, 1), formation = new FormationItem { id = 7, lvl = 3 },
            berths = new ArrayList { Berth(2, 7, 7), Berth(4, 3, 5) } };
        XFleet back = XFleet.parse(fleet.toMap());
        Assert.Equal(1600, back.id);
        Assert.Equal("Fleet", back.mz);
        Assert.Equal(0.5, back.attackGain);
        Assert.True(back.isPirate);
        Assert.Equal(3, back.mainSkill.lvl);
        Assert.Equal(30, back.mainSkill.nextExp);
        Assert.Equal(10, back.auxSkill.id);
        Assert.Equal(7, back.formation.id);
        Assert.Equal(2, back.berths.Count);
        XBerth b = (XBerth)back.berths[1];
        // Boxed object arrays compare type as well as value, so the ints must stay int and
        // durable2 a double.
        Assert.Equal(new object[] { 4, 3, 5, 5000.0 }, new object[] { b.pos, b.jcid, b.num, b.durable2 });
    }

    [Fact]
    public void CaptainAndSmallRecordsComeBackFromTheirMaps()
    {
        // 1L << 40 is beyond int range, so the round trip must keep exp as a full long.
        CaptainItem captain = new CaptainItem { id = 5, mz = "Cap", exp = 1L << 40, mainSkill = Skill(1, 2), auxSkill = Skill(2, 3),
            formation = new FormationItem { id = 4 }, marine = new Marine { berths = new ArrayList { Berth(1, 2, 3) } }, dockId = 9 };
        CaptainItem c = CaptainItem.parse(captain.toMap());
        Assert.Equal(1L << 40, c.exp);
        Assert.Equal(9, c.dockId);
        Assert.Equal(3, c.auxSkill.lvl);
        Assert.Equal(3, ((XBerth)c.marine.berths[0]).num);

        BaseUserInfo user = BaseUserInfo.parse(new BaseUserInfo { uid = 3, userMz = "U", ranking = 8 }.toMap());
        Assert.Equal(new object[] { 3, "U", 8 }, new object[] { user.uid, user.userMz, user.ranking });
        CaptainExpReward reward = CaptainExpReward.parse(new CaptainExpReward { id = 1, mz = "R", exp = 40 }.toMap());
        Assert.Equal(40, reward.exp);
        ExchangeGoldItem gold = ExchangeGoldItem.parse(new ExchangeGoldItem { id = 2, mz = "G", val = 60 }.toMap());
        Assert.Equal(60, gold.val);
    }

    [Fact]
    public void NullMapsGiveNullRecordsAndAFleetWithoutBerthsWritesAnEmptyList()
    {
        Assert.Null(XFleet.parse(null));
        Assert.Null(CaptainItem.parse(null));
        Assert.Null(SkillItem.parse(null));
        XFleet fleet = new XFleet { mainSkill = Skill(1, 1), formation = new FormationItem() };
        // The raw entry under this key must be an ArrayList even though berths was never set; a
        // null here would make Assert.Empty throw.
        Assert.Empty((ArrayList)fleet.toMap()[-1392523888]);
        // auxSkill was left unset, so parse must return null for it.
        Assert.Null(XFleet.parse(fleet.toMap()).auxSkill);
    }
}
