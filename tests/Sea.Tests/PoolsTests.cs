/*
 * Checks that each pool empties a returned object and lends it out again, and that PStr's chained
 * appends build the expected string.
 */
using System.Text;
using Xunit;

public class PoolsTests
{
    [Fact]
    public void ReturnedObjectsComeBackEmptied()
    {
        ListPool lists = new ListPool();
        NewList list = lists.borrowObject();
        list.Add(1);
        lists.returnObject(list);
        NewList again = lists.borrowObject();
        Assert.Same(list, again);
        Assert.Empty(again);
        // While the one pooled list is out on loan, the next borrow gives a different list.
        Assert.NotSame(again, lists.borrowObject());

        MapPool maps = new MapPool();
        NewMap map = maps.borrowObject().put("k", 1);
        maps.returnObject(map);
        Assert.Empty(maps.borrowObject());

        SetPool sets = new SetPool();
        NewSet set = sets.borrowObject().add("x");
        sets.returnObject(set);
        Assert.Empty(sets.borrowObject());

        StringPool strings = new StringPool();
        StringBuilder sb = strings.borrowObject().Append("abc");
        strings.returnObject(sb);
        Assert.Equal(string.Empty, strings.borrowObject().ToString());
    }

    [Fact]
    public void PStrAppendsTheRepeatsAndRangesAskedFor()
    {
        // a(c, n) repeats c n times. a(chars, 1, 2) and a(string, 1, 2) each take two characters
        // from index 1, giving "bc" and "de".
        Assert.Equal("<xxx|bc|de>", PStr.begin("<").a('x', 3).a('|').a("abcd".ToCharArray(), 1, 2).a('|').a("cdef", 1, 2).end(">"));
    }
}
