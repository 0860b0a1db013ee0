/*
 * Checks that text lookups fill templates from a tab-separated id file, that warning messages
 * switch template on the vip level, and that layout helpers compute rects. The static constructor
 * writes that file to the temp directory and points XTexts.path at it before any test runs.
 */
using System.IO;
using PBS;
using SeaGUI;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests in one xUnit collection run one after another, so shared static state such as YhEntity.yh
/// and Screen sizes isn't changed mid-test by another class in it.
/// </summary>
[Collection("Scene")]
public class TextsTests
{
    static TextsTests()
    {
        string file = Path.Combine(Path.GetTempPath(), "sea-texts-test.txt");
        File.WriteAllLines(file, new[] {
            "1232\tRepair", "1233\tSalvage", "1105\tForce ${coast}", "1106\tForce ${coast} for ${gold}",
            "1116\tWait ${time}", "1221\tUpgrade", "1363\tOwned ${nu}", "1188\tCollect ${number}", "2852\tB ${name} ${lev}", "2853\tA ${name} ${lev}", "2854\tC $[name] ${lev}" });
        XTexts.path = file;
    }

    [Fact]
    public void ScreensPickTheirTextIdsAndFillTheTemplates()
    {
        Assert.Equal("A Hook 3", USText.contentCellMultName("Hook", 3, 0).text);
        Assert.Equal("B Hook 3", USText.contentCellMultName("Hook", 3, 1).text);
        Assert.Equal("C \"Hook\" 3", USText.contentCellMultName("Hook", 3, 2).text);
        // An index of -1 is expected to give the same template as 2.
        Assert.Equal("C \"Hook\" 3", USText.contentCellMultName("Hook", 3, -1).text);
        Assert.Equal("Repair", USText.strShip(1));
        Assert.Equal("Salvage", USText.strShip(2));
        Assert.Equal(string.Empty, USText.strShip(3));
        Assert.Equal("Owned 4", USText.strHadNumber(4));
        // 3725000 read as milliseconds is 3725 seconds, which is 1 h 2 min 5 s.
        Assert.Equal("Wait 01:02:05", USWarnMsg.warnMsgCollectionJewelryCooldown(3725000));
    }

    [Fact]
    public void WarnMessagesFollowTheVipLevelAndMissingIdsGiveEmptyText()
    {
        YhEntity.yh = new Yh { vip = 7 };
        // With vip 7 the template without the gold value is used; vip 0 picks the one with it.
        Assert.Equal("Force 9", USWarnMsg.warnMsgStrengthenForceConfirm("9", 20));
        YhEntity.yh.vip = 0;
        Assert.Equal("Force 9 for 20", USWarnMsg.warnMsgStrengthenForceConfirm("9", 20));
        Assert.Equal("Collect 10", USWarnMsg.warnMsgCollectSilverConfirm2());
        // Id 1 is not in the file, so lookups yield an empty string.
        Assert.Equal(string.Empty, XTexts.tid(1));
        Assert.Equal(string.Empty, XTexts.fmtkv(1, "a", 1));
    }

    [Fact]
    public void TouchRectDropsTheBarsAndTablesSplitIntoCells()
    {
        Screen.width = 1080;
        Screen.height = 1920;
        Rect touch = USMain.rectTouch();
        // The area begins at y 124 and leaves 1920 − 124 − 1641 = 155 pixels below it.
        Assert.Equal(new[] { 0f, 124f, 1080f, 1641f }, new[] { touch.x, touch.y, touch.width, touch.height });
        Rect cell = USMain.rectTable(new Rect(10, 20, 300, 200), 3, 4, 2, 1);
        // A 300×200 rect split 3 by 4 gives 100×50 cells, so column 2, row 1 starts at 10 + 2×100
        // = 210 and 20 + 1×50 = 70.
        Assert.Equal(new[] { 210f, 70f, 100f, 50f }, new[] { cell.x, cell.y, cell.width, cell.height });
    }
}
