/*
 * Tests the B2 binary object streams and the JSON helpers without opening a scene. Payloads reads
 * the two recorded battles out of GConfig.cs, and Fleets decodes one of them into XFleet objects.
 * The other tests round-trip a map of mixed values, feed the reader broken input, and read decoded
 * JSON through NewMap and MapEx.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using BIO2;
using SelraNex;
using Xunit;

public class DataFormatsTests
{
    // The two recorded battles, as GConfig.setFightData and setFightPirateData hold them.
    static MatchCollection Payloads()
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "src", "GConfig.cs"))) dir = Path.GetDirectoryName(dir);
        string code = File.ReadAllText(Path.Combine(dir, "src", "GConfig.cs"));
        // Only base64 literals assigned as `string str = "…"` match, and the test below expects
        // exactly two of them.
        return Regex.Matches(code, "string str = \"([A-Za-z0-9+/=]+)\";");
    }

    static ArrayList Fleets(string base64, out bool isK)
    {
        // The decoded root is a Hashtable with integer keys: one key holds a bool, and another
        // holds a list of maps, each of which is parsed into an XFleet in order.
        Hashtable ht = (Hashtable)B2InputStream.readObject(new MemoryStream(Convert.FromBase64String(base64)));
        isK = (bool)ht[-1180624969];
        ArrayList fleets = new ArrayList();
        foreach (Hashtable map in (ArrayList)ht[-1271943963]) fleets.Add(XFleet.parse(map));
        return fleets;
    }

    [Fact]
    public void RecordedBattlesDecodeIntoFleets()
    {
        MatchCollection payloads = Payloads();
        Assert.Equal(2, payloads.Count);
        bool isK;
        ArrayList fleets = Fleets(payloads[0].Groups[1].Value, out isK);
        Assert.True(isK);
        Assert.Equal(7, fleets.Count);
        XFleet first = (XFleet)fleets[0], pirate = (XFleet)fleets[4];
        Assert.Equal(1600, first.id);
        Assert.Equal(3, first.mz.Length);
        Assert.Equal(30, first.lvl);
        Assert.Equal(3, first.mainSkill.lvl);
        Assert.Equal(7, first.formation.id);
        Assert.Equal(9, first.berths.Count);
        XBerth berth = (XBerth)first.berths[1];
        // The values are boxed and compared with Equals, so durable2 has to be written as the
        // double 7000.0 to match.
        Assert.Equal(new object[] { 2, 7, 7, 7000.0 }, new object[] { berth.pos, berth.jcid, berth.num, berth.durable2 });
        Assert.True(pirate.isPirate);
        Assert.Equal(35, pirate.lvl);

        fleets = Fleets(payloads[1].Groups[1].Value, out isK);
        Assert.Equal(new[] { 100011, 787 }, new[] { ((XFleet)fleets[0]).id, ((XFleet)fleets[1]).id });
    }

    [Fact]
    public void WrittenMapsReadBackEqual()
    {
        // The map covers null, both bools, a spread of int and long values, a float, doubles,
        // empty, long and non-ASCII strings, bytes, empty and 30-element lists, nested tables, and
        // a string key.
        Hashtable map = new Hashtable {
            { 1, null }, { 2, true }, { 3, false }, { 4, 0 }, { 5, -1 }, { 6, 31 }, { 7, 32 }, { 8, -129 }, { 9, int.MaxValue },
            { 10, 0L }, { 11, long.MinValue }, { 12, 1.5f }, { 13, 0.0 }, { 14, -2.25 }, { 15, "" }, { 16, new string('x', 40) },
            { 17, "海盗" }, { 18, new byte[] { 1, 2 } }, { 19, new ArrayList() }, { 20, new ArrayList(new int[30]) },
            { "key", new Hashtable { { 1, 2 } } }, { 21, new Hashtable() } };
        // Twenty more int entries bring the table to 42 entries.
        for (int i = 0; i < 20; i++) map[100 + i] = i;
        Hashtable back = (Hashtable)B2InputStream.readObject(B2OutputStream.toBytes(map));
        Assert.Equal(map.Count, back.Count);
        foreach (DictionaryEntry e in map) {
            object v = back[e.Key];
            // Lists are compared element by element, while nested tables are compared by count
            // only.
            if (e.Value is ICollection c && !(e.Value is Hashtable)) Assert.Equal(c, (ICollection)v);
            else if (e.Value is Hashtable h) Assert.Equal(h.Count, ((Hashtable)v).Count);
            else Assert.Equal(e.Value, v);
        }
        // A nested table comes back as a NewMap, whose getInt reads entry 1 as 2.
        Assert.Equal(2, ((NewMap)back["key"]).getInt(1));
    }

    [Fact]
    public void BrokenStreamsAreRefused()
    {
        byte[] whole = B2OutputStream.toBytes(new ArrayList { "abc", 1000 });
        // A stream cut one byte short raises EndOfStreamException, and an object of no supported
        // type is refused when written.
        Assert.Throws<EndOfStreamException>(() => B2InputStream.readObject(new MemoryStream(whole, 0, whole.Length - 1)));
        Assert.Throws<IOException>(() => B2InputStream.readObject(new MemoryStream(new byte[] { 0xFF })));
        Assert.Throws<ArgumentException>(() => B2OutputStream.toBytes(new object()));
    }

    [Fact]
    public void CallbackJsonGivesTheValuesTheGettersRead()
    {
        Assert.True(MapEx.getBool((Hashtable)JSON.JsonDecode("{\"state\":true}"), "state"));
        NewMap pay = NewMap.create((Hashtable)JSON.JsonDecode("{\"resultCode\":0,\"payState\":0,\"saveNum\":60}"));
        Assert.Equal(new[] { 0, 0, 60 }, new[] { pay.getInt("resultCode"), pay.getInt("payState"), pay.getInt("saveNum") });
        ArrayList list = (ArrayList)JSON.JsonDecode("[1.5, 3000000000, \"a\", null]");
        // 3000000000 is out of int range, so it is decoded as a long, while 1.5 stays a double.
        Assert.Equal(new object[] { 1.5, 3000000000L, "a", null }, list.ToArray());
        // Malformed JSON gives null rather than throwing.
        Assert.Null(JSON.JsonDecode("{broken"));
    }
}
