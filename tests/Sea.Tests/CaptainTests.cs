using System.IO;
using System.Linq;
using PBS;
using SeaGlobal;
using UnityEngine;
using Xunit;
using static Game;

// The captains' screens: a captain's fleet slots, skills and formation, from building 11.
[Collection("Scene")]
public class CaptainTests
{
    const string Ship = "PanelCaptainManageSelectShip/", Slot = "PanelCaptainManageMarine/parentOfCell/prefSlotCell00",
        Cell = Ship + "parentOfCell/prefShipCellCaptainManage00", Skill = "PanelCaptainManageSkill/", Change = "PanelChangeSkillLineup/";

    // Building 11, then the first captain (Lv12, five ships of 40T in slot 1, two of 100T in slot 2, 600T).
    static void OpenFleet()
    {
        Click("m_port_build_gameobject_00_11/m_port_build_gameobject_00_11");
        Click("PanelCaptainManageCollectAndTrain/grid/prefIconCaptain000");
        Until(() => Shown(Slot + "2"));
    }

    static void OpenSlot(int i)
    {
        Click(Slot + i);
        // The dockyard's ships are asked for while the wheel turns.
        FrameLoop.Step(0.05f);
        Until(() => !Shown("PanelHotWheel") && Shown(Cell + "0"));
    }

    static bool Reads(string path, string text) { return Shown(path) && Text(path) == text; }

    static void Type(string text)
    {
        GameObject.Find(Ship + "InputNumber").GetComponent<UIInput>().text = text;
        GameObject.Find("NGUIGlobalRun/PanelCaptainManageSelectShip").SendMessage("OnInput", text);
    }

    [Fact]
    public void ShipsOfASlotAreCappedAssignedCleanedAndLeftAsTheyWereOnClose()
    {
        SignIn();
        OpenFleet();
        Assert.Equal("(40T) x5", Text(Slot + "0"));
        Assert.Equal("400/600", Text("PanelCaptainManageMarine/LabelTonnage"));
        OpenSlot(0);
        // The slot's five ships count as free: 12 + 5; the first type is selected: (600-400+200)/40.
        Assert.Equal("17", Text(Cell + "0/LabelNum"));
        Assert.Equal("30", Text(Ship + "LabelAttack"));
        Assert.Equal("10", Text(Ship + "LabelMaxConfigNu"));
        Click(Cell + "1");
        Assert.Equal(new[] { "55", "35", "180", "10", "80", "8", "(60T)" }, new[] { "LabelAttack", "LabelDefence", "LabelDurable",
            "LabelSpeed", "LabelVolume", "LabelDepartCoast", "LabelShipName" }.Select(l => Text(Ship + l)));
        // Four owned, though the tonnage leaves room for six.
        Assert.Equal("4", Text(Ship + "LabelMaxConfigNu"));
        GameObject.Find(Ship + "SliderNumber").GetComponent<UISlider>().sliderValue = 0.5f;
        Assert.Equal("2", GameObject.Find(Ship + "InputNumber").GetComponent<UIInput>().text);
        Type("99");
        Assert.Equal("4", GameObject.Find(Ship + "InputNumber").GetComponent<UIInput>().text);
        Click(Ship + "AddBtn");
        Assert.Equal("4", GameObject.Find(Ship + "InputNumber").GetComponent<UIInput>().text);
        Click(Ship + "ReduceBtn");
        Assert.Equal("3", GameObject.Find(Ship + "InputNumber").GetComponent<UIInput>().text);
        // A refresh of the open list hands the slot's ships back no second time.
        NPanelCaptainManageSelectShip.self.refreshPanel(null);
        FrameLoop.Step(0.05f);
        Click(Ship + "ButtonClose");
        OpenSlot(0);
        Assert.Equal("17", Text(Cell + "0/LabelNum"));
        Click(Cell + "1");
        Type("3");
        Click(Ship + "ButtonSelected");
        Until(() => Reads(Slot + "0", "(60T) x3"));
        Assert.Equal("380/600", Text("PanelCaptainManageMarine/LabelTonnage"));
        OpenSlot(0);
        Assert.Equal(new[] { "17", "4" }, new[] { Text(Cell + "0/LabelNum"), Text(Cell + "1/LabelNum") });
        Click(Ship + "ButtonClean");
        Until(() => Reads(Slot + "0", string.Empty));
        Assert.Equal("200/600", Text("PanelCaptainManageMarine/LabelTonnage"));
        Leave();
    }

    [Fact]
    public void BelowJwid3TheServerFillsTheSlotAndRefusesWhatDoesNotFit()
    {
        SignIn(p => p["yh"]["jwid"] = 2);
        OpenFleet();
        OpenSlot(2);
        Assert.False(Shown(Ship + "InputNumber"));
        Click(Cell + "1");
        Click(Ship + "ButtonSelected");
        // Four of 60T owned, room for (600-400)/60 = 3.
        Until(() => Reads(Slot + "2", "(60T) x3"));
        // More than the free ships, or than the tonnage, is refused and changes nothing.
        GlobalMemoryVar.newDisp.assemblyShip(1, 1, 2, 2);
        Until(() => Shown("PanelAlert"));
        Click("PanelAlert/ButtonOK");
        GlobalMemoryVar.newDisp.assemblyShip(1, 1, 1, 6);
        Until(() => Shown("PanelAlert"));
        Click("PanelAlert/ButtonOK");
        FrameLoop.Step(0.05f);
        Assert.Equal(new[] { "(40T) x5", "(100T) x2", "(60T) x3" }, new[] { Text(Slot + "0"), Text(Slot + "1"), Text(Slot + "2") });
        Leave();
    }

    [Fact]
    public void ASkillOrFormationShowsItsLevelExperienceAndIcon()
    {
        SignIn();
        OpenFleet();
        Click("PanelCaptainManageMarine/ButtonMainSkill");
        Assert.Equal(new[] { "(Lv3)", "40/300" }, new[] { Text(Skill + "LabelName"), Text(Skill + "LabelExperience") });
        Assert.Equal("301", GameObject.Find(Skill + "SpriteIcon").GetComponent<UISprite>().spriteName);
        Click(Skill + "ButtonClose");
        Click("PanelCaptainManageMarine/ButtonLineup");
        Assert.Equal(new[] { "(Lv2)", "15/200" }, new[] { Text(Skill + "LabelName"), Text(Skill + "LabelExperience") });
        Assert.Equal("401", GameObject.Find(Skill + "SpriteIcon").GetComponent<UISprite>().spriteName);
        Click(Skill + "ButtonChangeSkill");
        Assert.True(Shown(Change + "parentOfCell/prefEquipCell000"));
        // Replacing the formation asks first with the formation's text (a table of the test's own).
        string texts = XTexts.path;
        XTexts.path = Path.GetTempFileName();
        File.WriteAllLines(XTexts.path, new[] { "1181\tF", "1182\tS", "1183\t${tmpstrnewSkill}|${tmpstroldskill}" });
        Click(Change + "ButtonOK");
        Until(() => Reads("PanelConfirm/LabelMsg", "F|F Lv2"));
        XTexts.path = texts;
        Leave();
    }

    [Fact]
    public void AChangedSkillIsTaughtByTheServerAndReplacingOneAsksFirst()
    {
        SignIn();
        OpenFleet();
        // No sub skill yet: the book is used at once.
        Click("PanelCaptainManageMarine/ButtonSubSkill");
        Click(Skill + "ButtonChangeSkill");
        Assert.Equal("2", Text(Change + "parentOfCell/prefEquipCell000/LabelNum"));
        Click(Change + "ButtonOK");
        Until(() => Reads(Skill + "LabelExperience", "0/100"));
        Assert.Equal("303", GameObject.Find(Skill + "SpriteIcon").GetComponent<UISprite>().spriteName);
        Click(Skill + "ButtonClose");
        Click("PanelCaptainManageMarine/ButtonMainSkill");
        Click(Skill + "ButtonChangeSkill");
        Click(Change + "ButtonOK");
        Confirm();
        Until(() => GameObject.Find(Skill + "SpriteIcon").GetComponent<UISprite>().spriteName == "302");
        Assert.Equal("(Lv1)", Text(Skill + "LabelName"));
        // The only main skill book is used up: the list closes with a warning.
        Click(Skill + "ButtonChangeSkill");
        Until(() => Shown("PanelAlert"));
        Assert.False(Shown("NGUIGlobalRun/PanelChangeSkillLineup"));
        Leave();
    }
}
