using SeaGlobal;
using SeaPublic;
using System.Threading;
using UnityEngine;
using Xunit;
using static Game;

// The start as the player runs it: the scene, the frames, and the server stand-in on a free port.
[Collection("Scene")]
public class StartTests
{
    [Fact]
    public void FirstStartRegistersALaterStartSignsInAndNoNetworkIsRetried()
    {
        NewStart();
        Until(() => Shown("PanelConfirm"));
        ServerUp();
        Click("PanelConfirm/ButtonOK");
        Register("Drake");
        Assert.Equal("Drake", YhEntity.yh.mz);
        int uid = PlayerPrefs.GetInt("uid", 0);
        Assert.NotEqual(0, uid);

        // A later start (the screen woken in the port, a confirm open): the server list alone, then
        // the saved player signs in without registering, into a port that works.
        Until(() => Shown("PanelRunHead/ButtonProtection"));
        Click("PanelRunHead/ButtonProtection");
        Until(() => Shown("PanelConfirm/ButtonOK"));
        GameObject.Find("NGUIGlobal").SendMessage("OnScreenStateChange", "SCREEN_ON");
        Until(() => Shown("PanelLoginServers/GridServers/ServerCell000"));
        // Past the time the left port's notices would open.
        Thread.Sleep(2100);
        FrameLoop.Step(0.05f);
        Assert.False(Shown("S_Port") || Shown("NGUIGlobalRun/PanelRunTail") || Shown("NGUIGlobalRun/PanelNotification") || Shown("PanelConfirm"));
        Click("PanelLoginServers/ButtonEnter");
        Until(() => Shown("PanelRunTail/ButtonMenuOther"));
        Assert.Equal(uid, PlayerPrefs.GetInt("uid", 0));
        Assert.Equal("Drake", YhEntity.yh.mz);
        Click("PanelRunTail/ButtonMenuOther");
        Assert.True(Shown("NGUIGlobalRun/PanelMenuOther"));
        Leave();
    }

    [Fact]
    public void ARefusedSignInAlertsThenGivesTheServerListBack()
    {
        NewStart();
        ServerUp();
        SLogin.saveAccount(10001, "unknown", "Drake");
        Until(() => Shown("PanelLoginServers/GridServers/ServerCell000"));
        Click("PanelLoginServers/ButtonEnter");
        Until(() => Shown("PanelAlert/ButtonOK"));
        Assert.False(Shown("PanelHotWheel"));
        Click("PanelAlert/ButtonOK");
        Until(() => GlobalMemoryVar.curStatus is SStart && Shown("PanelLoginServers/ButtonEnter") && !Shown("PanelAlert"));
        Click("PanelLoginServers/ButtonEnter");
        Until(() => Shown("PanelAlert/ButtonOK"));
        Leave();
    }

    [Fact]
    public void DemoRegistersItsPlayerOnTheConfiguredServer()
    {
        NewStart();
        ServerUp();
        LocalDataService.IsTGS = true;
        try {
            Until(() => GlobalMemoryVar.curStatus is SRun);
            Assert.Equal("ガルボア", YhEntity.yh.mz);
        } finally {
            LocalDataService.IsTGS = false;
            Leave();
        }
    }
}
