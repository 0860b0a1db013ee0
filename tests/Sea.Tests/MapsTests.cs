/*
 * Checks the game's map and set types through their public calls: building a NewMap from pairs or
 * from a Hashtable, the typed getters and their fallbacks, NewSet keeping each member once, and
 * MapEx's pair and bool helpers.
 */
using System;
using System.Collections;
using Xunit;

public class MapsTests
{
    [Fact]
    public void CreateFromPairsPutChainsAndTypedGetters()
    {
        NewMap map = NewMap.create("id", 7, "mz", "Hook").put("gold", 12L).putPut("rate", 1.5);
        Assert.Equal(7, map.getInt("id"));
        Assert.Equal("Hook", map.getString("mz"));
        Assert.Equal(12L, map.getLong("gold"));
        Assert.Equal(1.5, map.getDouble("rate"));
        // A stored int also reads back as text, so getString converts the value instead of needing
        // a string.
        Assert.Equal("7", map.getString("id"));

        Hashtable plain = new Hashtable();
        plain["a"] = true;
        NewMap copy = NewMap.create(plain);
        Assert.NotSame(plain, copy);
        Assert.True(copy.getBool("a"));
        // A plain Hashtable is copied into a new NewMap, but a map that already is a NewMap comes
        // back as the same object.
        Assert.Same(map, NewMap.create((Hashtable)map));
    }

    [Fact]
    public void GettersFallBackAsTheirCommentsSay()
    {
        NewMap map = NewMap.create("half", 2.5, "big", long.MaxValue, "one", "1", "nul", null, "plain", new Hashtable(), "list", new ArrayList());
        Assert.Equal(2, map.getInt("half"));
        // long.MaxValue does not fit an int, so getInt gives 0 here, while 2.5 above is cut to 2.
        Assert.Equal(0, map.getInt("big"));
        Assert.False(map.getBool("one"));
        Assert.Equal(0, map.getInt("missing"));
        Assert.Equal(string.Empty, map.getString("nul"));
        Assert.NotNull(map.getList("missing"));
        Assert.Null(map.getList("nul"));
        Assert.Null(map.getNewMap("plain"));
        Assert.NotNull(map.getMap("plain"));
        Assert.Empty(map.getNewList("list"));
        Assert.Null(map.getBytes("one"));
        Assert.Equal(new DateTime(99L), NewMap.create("t", 99L).getDate("t"));
    }

    [Fact]
    public void NewSetKeepsMembersOnce()
    {
        NewSet set = NewSet.create(1, 2).add(2).addAll(new ArrayList { 3, 3, 1 });
        Assert.Equal(3, set.Count);
        ArrayList members = new ArrayList(set.Values);
        members.Sort();
        Assert.Equal(new object[] { 1, 2, 3 }, members.ToArray());
    }

    [Fact]
    public void MapExPutsPairsAndReadsBools()
    {
        // Of the three arguments only the whole pair "state"/"true" is put, and the leftover "odd"
        // is not, so the map holds one entry.
        Hashtable map = MapEx.putKvs(new Hashtable(), "state", "true", "odd");
        Assert.Single(map);
        Assert.True(MapEx.getBool(map, "state"));
        Assert.False(MapEx.getBool(map, "odd"));
    }
}
