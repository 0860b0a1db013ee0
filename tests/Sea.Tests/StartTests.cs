using SeaGlobal;
using SeaPublic;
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

        // A later start: the server list again, then the saved player signs in without registering.
        GlobalMemoryVar.IsReLoad = true;
        DoProcess.doExitGame();
        Until(() => Shown("PanelLoginServers/GridServers/ServerCell000"));
        Click("PanelLoginServers/ButtonEnter");
        Until(() => GlobalMemoryVar.curStatus is SRun);
        Assert.Equal(uid, PlayerPrefs.GetInt("uid", 0));
        Assert.Equal("Drake", YhEntity.yh.mz);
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
