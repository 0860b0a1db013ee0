/*
 * Checks the handlers that the platform calls into the game: screen and pause events on
 * NGUIGlobal, the partner sign-in on EEFNManager, and the push registration id and device token.
 * Each case builds its own GameObjects and destroys them at the end. A zero-length frame follows,
 * so the destruction takes effect before the next case runs.
 */
using System.Collections;
using SeaGlobal;
using SeaPublic;
using SelraNex;
using UnityEngine;
using Xunit;

[Collection("Scene")]
public class PlatformBridgesTests
{
    /// <summary>
    /// Keeps each map the dispatcher sends instead of writing it to a socket, so the message bound
    /// for the server can be read back.
    /// </summary>
    class RecordingChannel : TcpChannel
    {
        public ArrayList sent = new ArrayList();
        public void send(Hashtable map) { sent.Add(map); }
    }

    [Fact]
    public void ScreenEventsStopAndPlayTheMusicQuitAfterAPauseAndReloadOnWaking()
    {
        // Music is switched on in the prefs before the component is made, because the checks below
        // expect the handlers to stop and restart it.
        PlayerPrefs.SetInt("audioSwitch", 1);
        GameObject go = new GameObject("NGUIGlobalEvents");
        NGUIGlobal global = go.AddComponent<NGUIGlobal>();
        AudioSource music = global.pubCamera.gameObject.AddComponent<AudioSource>();
        // One frame lets the new component start before the events arrive.
        FrameLoop.Step(0.1f);
        music.Play();

        global.OnScreenStateChange("SCREEN_OFF");
        Assert.False(music.isPlaying);
        global.OnScreenStateChange("ON_RESTART");
        Assert.True(music.isPlaying);

        Application.quitRequested = false;
        global.OnScreenStateChange("ON_PAUSE");
        Assert.False(music.isPlaying);
        // A pause that lasts 599 s does not quit, and the restart resets the count. A new pause
        // held for 601 s asks the application to quit.
        FrameLoop.Step(599);
        global.OnScreenStateChange("ON_RESTART");
        FrameLoop.Step(10);
        Assert.False(Application.quitRequested);
        global.OnScreenStateChange("ON_PAUSE");
        FrameLoop.Step(601);
        Assert.True(Application.quitRequested);

        // Waking in the ocean keeps the game; elsewhere the game starts over at the splash.
        GlobalMemoryVar.sSplash = new SSplash();
        GlobalMemoryVar.curStatus = new SStop();
        GlobalControlVar.currScene = NCurScene.OCEAN;
        // Waking in the ocean scene keeps the current state, here an SStop.
        global.OnScreenStateChange("SCREEN_ON");
        Assert.IsType<SStop>(GlobalMemoryVar.curStatus);
        // Any other scene, 2 here, marks a reload and sets the state back to the object kept in
        // sSplash.
        GlobalControlVar.currScene = 2;
        global.OnScreenStateChange("SCREEN_ON");
        Assert.True(GlobalMemoryVar.IsReLoad);
        Assert.Same(GlobalMemoryVar.sSplash, GlobalMemoryVar.curStatus);
        // IsReLoad is static and would stay set for later cases, so it is cleared.
        GlobalMemoryVar.IsReLoad = false;
        Object.Destroy(go);
        FrameLoop.Step(0);
    }

    [Fact]
    public void PartnerSignInRunsOnlyOnAndroid()
    {
        GameObject go = new GameObject("EEFNManager");
        go.AddComponent<EEFNManager>();
        int signedIn = 0;
        // Off Android, Init does not call back.
        EEFNManager.Init(o => signedIn++);
        Assert.Equal(0, signedIn);
        RuntimePlatform platform = Application.platform;
        Application.platform = RuntimePlatform.Android;
        try {
            EEFNManager.Init(o => signedIn++);
        } finally {
            Application.platform = platform;
        }
        Assert.Equal(1, signedIn);
        Object.Destroy(go);
        FrameLoop.Step(0);
    }

    [Fact]
    public void PushIdsAndTokensAreKeptAndTheTokenReachesTheServerOnceSignedIn()
    {
        // The stored id and the binding are cleared first, so the id read after initJPush can only
        // come from that init.
        PlayerPrefsEx.SetValue("REGISTRATION_ID", string.Empty);
        JPushBinding.registrationID = string.Empty;
        Assert.Equal(string.Empty, JPushManager.getRegistrationID());
        GameObject go = new GameObject("JPushManager");
        go.AddComponent<JPushManager>();
        go.SendMessage("initJPush");
        string id = JPushManager.getRegistrationID();
        Assert.NotEqual(string.Empty, id);
        Assert.Equal(id, PlayerPrefsEx.GetString("REGISTRATION_ID"));

        RecordingChannel channel = new RecordingChannel();
        // The dispatcher sends through the recording channel instead of the network.
        GlobalMemoryVar.newDisp = new CallOceanImp(channel);
        GameObject ios = new GameObject("PushNotificationsIOS");
        ios.AddComponent<PushNotificationsIOS>();
        Yh signedIn = YhEntity.yh;
        // With no signed-in player the token is kept but nothing is sent.
        YhEntity.yh = null;
        ios.SendMessage("onRegisteredForPushNotifications", "token-1");
        Assert.Equal("token-1", GlobalMemoryVar.deviceToken);
        Assert.Empty(channel.sent);
        YhEntity.yh = new Yh();
        ios.SendMessage("onRegisteredForPushNotifications", "token-2");
        // Once a player exists, the token goes out as changeDeviceToken. Key 0 holds the command's
        // key and the token sits under the key for "token".
        NewMap sent = (NewMap)channel.sent[0];
        Assert.Equal(Net.USocket.key("changeDeviceToken"), sent.getInt(0));
        Assert.Equal("token-2", sent.getString(Net.USocket.key("token")));
        // The signed-in player and the dispatcher are put back, since other scene cases read them.
        YhEntity.yh = signedIn;
        GlobalMemoryVar.newDisp = null;
        Object.Destroy(go);
        Object.Destroy(ios);
        FrameLoop.Step(0);
    }
}
