/*
 * End-to-end UI tests in the shared scene: each test signs in, drives NGUI panels through Click,
 * Until and FrameLoop.Step, checks what panels and the player entity show, and calls Leave at the
 * end. Wherever the tests read or change server state they hold the lock on Server.data. The path
 * constants name panel hierarchies.
 */
using System.Text.Json.Nodes;
using GameServer;
using SeaGlobal;
using UnityEngine;
using Xunit;
using static Game;

// Tasks, settings, invitation code and chat bubbles, from sign-in, as the player taps them.
[Collection("Scene")]
public class TaskSettingChatTests
{
    /// <summary>
    /// Cells and Chat end in the first digits of a two-digit cell name, so appending a digit picks
    /// a cell by index; Cells + "2" is the third task cell.
    /// </summary>
    const string Cells = "NGUIGlobalRun/PanelTask/parentOfCell/prefTaskCell00", Set = "NGUIGlobalRun/PanelSetting/",
        Code = "NGUIGlobalRun/PanelSendIncvitationCode/", Chat = "S_Port/chatMini_port/parentOfCell/ChatCell00";

    static void OpenSetting()
    {
        Click("PanelRunTail/ButtonMenuOther");
        Click("NGUIGlobalRun/PanelMenuOther/ButtonSetting");
        Until(() => Shown(Set + "Music"));
    }

    /// <summary>
    /// The code panel opens from settings, so OpenSetting must have run first.
    /// </summary>
    static void SendCode(string code)
    {
        Click(Set + "ButtonSendCode");
        GameObject.Find(Code + "InputLabel").GetComponent<UIInput>().text = code;
        Click(Code + "ButtonSend");
    }

    [Fact]
    public void TasksListFinishedFirstWithTheArrowAndAClaimRefreshes()
    {
        SignIn();
        Click("PanelRunTail/ButtonTask");
        Until(() => Shown(Cells + "2"));
        Assert.Equal(new[] { "Raise silver", "Build the dock", "Hire a captain" }, new[] { Text(Cells + "0/LabelName"), Text(Cells + "1/LabelName"), Text(Cells + "2/LabelName") });
        // Only the first cell shows Finished, and the flickering arrow sits on it at a fixed local
        // position.
        Assert.True(Shown(Cells + "0/Finished") && !Shown(Cells + "1/Finished"));
        Assert.Equal(new Vector3(0f, 65f, -10f), GameObject.Find(Cells + "0/_ArrowFlicker_").transform.localPosition);
        // The arrow stays on its cell, which each tab fills again.
        Click("NGUIGlobalRun/PanelTask/PanelTap/Tab2");
        FrameLoop.Step(0.05f);
        Assert.True(Shown(Cells + "0/_ArrowFlicker_"));
        Click("NGUIGlobalRun/PanelTask/PanelTap/Tab3");
        Assert.Equal("Collect silver", Text(Cells + "0/LabelName"));
        Assert.Equal("Sail out", Text(Cells + "1/LabelName"));
        int gold = YhEntity.yh.jb;
        Click(Cells + "0/ButtonGuide");
        // After the claim, the remaining task moves into cell 0 and cell 1 disappears; gold must
        // rise by exactly 15.
        Until(() => Text(Cells + "0/LabelName") == "Sail out" && !Shown(Cells + "1"));
        Assert.Equal(gold + 15, YhEntity.yh.jb);
        Assert.True(Shown(Cells + "0/_ArrowFlicker_"));
        Click(Cells + "0/ButtonGuide");
        FrameLoop.Step(0.05f);
        // Tapping the new first cell's button leaves gold at the same +15.
        Assert.Equal(gold + 15, YhEntity.yh.jb);
        Leave();
        // Signing in again with zyzt set to 1 in the sign-in data, the arrow must no longer show
        // on the first cell.
        SignIn(p => p["yh"]["zyzt"] = 1);
        Click("PanelRunTail/ButtonTask");
        Until(() => Shown(Cells + "2"));
        Assert.False(Shown(Cells + "0/_ArrowFlicker_"));
        Leave();
    }

    [Fact]
    public void TaskGuideLeadsTheArrowFromTheGuideButtonToCollectingSilver()
    {
        SignIn();
        Click("PanelRunTail/ButtonTask");
        Until(() => Shown(Cells + "1"));
        Click(Cells + "1/ButtonGuide");
        Until(() => !Shown("NGUIGlobalRun/PanelTask"));
        // The guide arrow must move through these four buttons in this order; each shows its arrow
        // before it is clicked.
        foreach (string b in new[] { "PanelRunTail/ButtonMenuOther", "PanelRunTail/ButtonPortList", "PanelPortList/parent/source000/btnMange", "PanelPortManage/ButtonYunshu" }) {
            Until(() => Shown(b + "/_taskGuideArrowFlicker_"));
            Click(b);
        }
        Assert.False(GlobalControlVar.isTaskGuide);
        // isTaskGuide is already false, yet the last arrow's removal is waited for rather than
        // asserted at once.
        Until(() => !Shown("PanelPortManage/ButtonYunshu/_taskGuideArrowFlicker_"));
        Leave();
    }

    [Fact]
    public void SettingsSwitchMusicAndHornOpenTheirScreensAndDeleteTheAccount()
    {
        SignIn();
        OpenSetting();
        AudioSource audio = NGUIGlobal.self.pubCamera.audio;
        Click(Set + "Music/close");
        Click(Set + "Horn/hornClose");
        // Closing music checks its toggle and stops the camera's audio; -1 as the default tells an
        // unset audioSwitch key apart from a stored 0.
        Assert.True(GameObject.Find(Set + "Music/close").GetComponent<UICheckbox>().isChecked && !audio.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("audioSwitch", -1));
        Assert.False(GlobalControlVar.IsHornOpen);
        Click("NGUIGlobalRun/PanelSetting/ButtonClose");
        OpenSetting();
        Assert.True(GameObject.Find(Set + "Horn/hornClose").GetComponent<UICheckbox>().isChecked);
        Click(Set + "Music/open");
        Click(Set + "Horn/hornOpen");
        Assert.True(audio.isPlaying && GlobalControlVar.IsHornOpen);
        Assert.Equal(1, PlayerPrefs.GetInt("audioSwitch", -1));
        // Rating opens the address the sign-in brought; without one it does nothing.
        Application.lastOpenedURL = null;
        Click(Set + "ButtonGrade");
        // The expected address is read from the server's player data under the lock and compared
        // with the last URL Application recorded.
        lock (Server.data) Assert.Equal((string)Server.player["scoreUrl"], Application.lastOpenedURL);
        Application.lastOpenedURL = null;
        // With ScoreUrl empty the same button opens nothing, so lastOpenedURL stays null.
        GlobalMemoryVar.ScoreUrl = string.Empty;
        Click(Set + "ButtonGrade");
        Assert.Null(Application.lastOpenedURL);
        Click(Set + "ButtonOtherGames");
        Assert.Equal(PDB2.Globals.getById(12).TextValue, Application.lastOpenedURL);
        // Each pair is a settings button and the panel it opens; each panel is closed again so the
        // next button is reachable.
        foreach (string[] b in new[] { new[] { "FiveBtn", "PanelFiveEcaluate" }, new[] { "BindBtn", "PanelBindAccount" }, new[] { "ButtonChangeAccount", "PanelChangeAccount" } }) {
            Click(Set + b[0]);
            Assert.True(Shown("NGUIGlobalRun/" + b[1]));
            Click("NGUIGlobalRun/" + b[1] + "/ButtonClose");
        }
        // Deleting the account asks twice, then the server deletes the player and the game goes back to the start,
        // where Enter registers a new player.
        Click(Set + "ButtonDeleteAccount");
        Until(() => Shown("PanelConfirm/ButtonOK"));
        Click("PanelConfirm/ButtonOK");
        // A step between the two confirms lets the first one close, so the wait below finds the
        // second.
        FrameLoop.Step(0.05f);
        Until(() => Shown("PanelConfirm/ButtonOK"));
        // The server still holds a uid before the second confirm and holds 0 after it.
        lock (Server.data) Assert.NotEqual(0, (int)Server.player["uid"]);
        Click("PanelConfirm/ButtonOK");
        Until(() => Shown("PanelLoginServers/ButtonEnter"));
        lock (Server.data) Assert.Equal(0, (int)Server.player["uid"]);
        Assert.False(Shown("PanelAlert"));
        Click("PanelLoginServers/ButtonEnter");
        Until(() => Shown("PanelRegistStep1"));
        Leave();
    }

    [Fact]
    public void AnInvitationCodeIsSentOnlyWhenGivenAndTheAnswerReachesThePlayer()
    {
        SignIn();
        // The code is reset to unused first, so the test does not depend on what earlier tests did
        // with it.
        lock (Server.data) Server.data["cdKeys"]["SEA2026"]["used"] = false;
        OpenSetting();
        int gold = YhEntity.yh.jb;
        SendCode("");
        // An empty code is not sent, so the send button stays shown.
        Assert.True(Shown(Code + "ButtonSend"));
        SendCode("SEA2026");
        Until(() => !Shown(Code + "ButtonSend"));
        Until(() => YhEntity.yh.jb == gold + 100 && Shown("PanelToast"));
        Assert.Equal("+100", Text("PanelToast/LabelMsg"));
        // The same code again is refused with an alert, and gold stays at +100.
        SendCode("SEA2026");
        Until(() => Shown("PanelAlert/ButtonOK"));
        Assert.Equal("unknown or used code", Text("PanelAlert/LabelMsg"));
        Assert.Equal(gold + 100, YhEntity.yh.jb);
        Leave();
    }

    [Fact]
    public void ChatBubblesLieUpwardOwnOnTheRightAndFollowTheirText()
    {
        SignIn();
        // The escaped newlines give the other player's message three lines; the second chat
        // carries the signed-in player's own id.
        Push("pushChat", "{'chats': [{'uid': 20002, 'mz': 'Morgan', 'msg': 'a\\nb\\nc'}, {'uid': " + YhEntity.yh.id + ", 'msg': 'Mine'}]}");
        Until(() => Shown(Chat + "1") && Text(Chat + "0/labelChatCell") == "Mine");
        GameObject own = GameObject.Find(Chat + "0"), other = GameObject.Find(Chat + "1");
        Assert.Equal(56f, own.transform.localPosition.y);
        // Cell 0 sits at y 56 and cell 1 above it at 56 + 3 + 55, which is 114.
        Assert.Equal(56f + 3f + 55f, other.transform.localPosition.y);
        Assert.Equal("Drake", Text(Chat + "0/LabelUserName"));
        Assert.Equal("Morgan", Text(Chat + "1/LabelUserName"));
        Transform bg = own.transform.FindChild("SlicedSpriteBg");
        Assert.Equal(180f, bg.localEulerAngles.y);
        // Own bubbles are mirrored: the background is turned 180 degrees about y, the content is
        // pushed right to 520 minus the background's width, and the tint is green; the other
        // player's bubble stays white at x 0.
        Assert.Equal(520f - bg.localScale.x, own.transform.FindChild("contentGo").localPosition.x);
        Assert.Equal(SeaPublic.Utilities.newColor(149f, 230f, 52f), bg.GetComponent<UISprite>().color);
        Assert.Equal(Color.white, other.transform.FindChild("SlicedSpriteBg").GetComponent<UISprite>().color);
        Assert.Equal(0f, other.transform.FindChild("contentGo").localPosition.x);
        BoxCollider box = other.GetComponent<BoxCollider>();
        Assert.Equal(68f, box.size.y);
        // The three-line bubble's collider is 68 high, with its centre at -34, half that height
        // downward.
        Assert.Equal(-34f, box.center.y);
        Drag(Chat + "1", 0f, -1000f);
        // Long drags clamp the list's parent: downward at -114 - 20, where 114 is cell 1's y, and
        // upward at 20.
        Assert.Equal(-114f - 20f, own.transform.parent.localPosition.y);
        Drag(Chat + "1", 0f, 1000f);
        Assert.Equal(20f, own.transform.parent.localPosition.y);
        Click(Chat + "1");
        Assert.True(Shown("NGUIGlobalRun/PanelChatFullScreen"));
        Leave();
    }
}
