/*
 * Runs the splash stage. It loads the login scene, restores the audio setting, logs into a
 * platform channel on mobile, checks network reachability and opens the server socket, then moves
 * to the START state once a connection succeeds. Network replies and platform callbacks only set
 * flags (isConnectServ, isShowAlert, isOnGetUcid), and update() turns them into UI and state
 * changes. Failures show a confirm dialog whose two buttons both retry, and both retry paths first
 * check that SPLASH is still the current state. before() is deferred: the first call arms it and
 * update() makes the working call.
 */
using UnityEngine;
using System;
using SeaPublic;
using SeaGlobal;
using SeaGUI;
using Net;

public class SSplash : AbstractState {
    #region other attri
    private static bool isHadCheckUpdate = false;
    #endregion 

    public GUISkin myskin;


    /// <summary>
    /// Set by a successful onNetwork reply; update() then switches to START, but only if the
    /// platform login has finished.
    /// </summary>
    private bool isConnectServ;

    private UnityEngine.Vector2 endpos1;
    private UnityEngine.Vector2 endpos;

    /// <summary>
    /// Failure message held until update() shows it in the retry dialog.
    /// </summary>
    private String alertMsg;
    private bool isShowAlert;

    private bool isCheckNetwork;
    
    private bool isDoBefore;

    
    #region 登录平台后获取UCID，从线程传到主线程
    private bool isOnGetUcid = false;
    #endregion

    public SSplash() {
    }

    public override void update() {
        if (isConnectServ) {
            isConnectServ = false;
            // Without a finished platform login the success is dropped and the state stays SPLASH.
            if (GlobalMemoryVar.isLoginedPlatform) {
                GlobalMemoryVar.sStart = AbstractState.getInstanse(GlobalMemoryVar.sStart);
                GlobalMemoryVar.curStatus.changeTo(GlobalMemoryVar.sStart);
            }
            
        }

        if (isDoBefore) {
            before();
            isDoBefore = false;
        }

        if (isShowAlert) {
            isShowAlert = false;
            // Both buttons call reconnect, so the dialog can only retry.
            NConfirm.show(alertMsg, new ConfirmLogicDelegate(reconnect), null
                , new ConfirmLogicDelegate(reconnect), null, true);
            NHotWheel.hide();
        }


        if (isOnGetUcid)
        {
            isOnGetUcid = false;
            checkNetWork();
        }


    }

    /// <summary>
    /// Does nothing once the state has moved off SPLASH. Otherwise it loads the TGS scene, or
    /// replaces the server socket with a fresh one to the configured host and port. Either way it
    /// then shows the busy wheel with the network timeout.
    /// </summary>
    private void reconnect(System.Object obj) {
        if (GlobalMemoryVar.curStatus.state() != GlobalMemoryVar.sSplash.state()) {
            return;
        }
        if (LocalDataService.IsTGS)
        {
            NGUIGlobal.self.LoadTGS();
            
        }
        else
        {
            GlobalMemoryVar.serversocket = null;
            GlobalMemoryVar.serversocket = new USocket(Config.host, Config.port);
            GlobalMemoryVar.serversocket.connectAsync();
        }
        NHotWheel.show(GlobalMemoryVar._netTimeOutLimit);
    }


	public override AState.state state() {
		return AState.state.SPLASH;
	}


    /// <summary>
    /// Success clears the account change, delete and reload flags. A failure while any of those
    /// flags is set is ignored, so no alert appears.
    /// </summary>
    public override void onNetwork(int succ, String obj) {
        if (succ >= 0){
            GlobalMemoryVar.IsChangeAccount = false;
            GlobalMemoryVar.IsDeletAccount = false;
            GlobalMemoryVar.IsReLoad = false;
            isConnectServ = true;
        }
        else {
            
            if (GlobalMemoryVar.IsChangeAccount || GlobalMemoryVar.IsDeletAccount || GlobalMemoryVar.IsReLoad)
                return;
            alertMsg = obj;
            isShowAlert = true;
        }

    }

    /// <summary>
    /// Blocks iPhones with a screen under 600 pixels wide; for example, a width of 480 shows the
    /// platform warning and makes before() stop before any login.
    /// </summary>
    private bool checkDevicePlatform(System.Object obj = null) {
        if (Application.platform == RuntimePlatform.IPhonePlayer && Screen.width < 600) {
            NAlert.show(USWarnMsg.warnMsgPlatformErr(), false);
            return false;
        }
        return true;
    }
   
	public override void before() {
        if (!isDoBefore) {
            isDoBefore = true;
            return;
        }

        
        Utilities.changeScene(1);

        // Greets the player by the saved nick, or with the visitor text when the nick is null or
        // empty.
        NPanelLoginServers.self.LabelClientName.text = USText.strHelloClient(string.IsNullOrEmpty(SStart.nick)?USText.strVisitor() : SStart.nick);
        if (NGUIGlobal.self.PlaneCurtain != null)
            NPlaneCurtain.self.show();

        if (!checkDevicePlatform())
            return;

        isShowAlert = false;
        iPhoneSettings.screenCanDarken = false;

        // A missing audioSwitch preference counts as on.
        UIRoot.isAudioSwitch = PlayerPrefs.GetInt("audioSwitch", (int)AudioSwitch.AUDIO_ON) == (int)AudioSwitch.AUDIO_ON ? true : false;
        if (!UIRoot.isAudioSwitch)
        {
            NGUIGlobal.self.pubCamera.audio.Stop();
        }
        else
        {
            AudioSource audio = NGUIGlobal.self.pubCamera.GetComponent<AudioSource>();
            audio.clip = NGUIGlobal.self.audioLogin;
            audio.loop = false;
            audio.Play();
        }

        NHotWheel.show(GlobalMemoryVar._netTimeOutLimit);
        
        // Only Android and iPhone go through the platform channel login; other platforms count as
        // logged in and check the network at once.
        switch (Application.platform) {
            case RuntimePlatform.Android:
            case RuntimePlatform.IPhonePlayer:
                {
                    Login2Platform();
                    break;
                }
            default:
                {
                    GlobalMemoryVar.isLoginedPlatform = true;
                    checkNetWork();
                    break;
                }
        }
        
		
	}
    //命令平台登录，在相应平台登录
    #region Login2Platform
    private void Login2Platform()
    {
        // Only the 8849game channel needs an SDK login, which calls back into OnLoginnTo8849;
        // every other channel is treated as already logged in.
        switch (Config.Channel)
        {
            case "8849game":
                {
                    NHotWheel.show(GlobalMemoryVar._netTimeOutLimit);
                    EEFNManager.Init(OnLoginnTo8849);
                    break;
                }
            default:
                {
                    GlobalMemoryVar.isLoginedPlatform = true;
                    checkNetWork();
                    break;
                }
        }
    }

    private void OnLoginnTo8849(System.Object obj)
    {
        GlobalMemoryVar.isLoginedPlatform = true;
        checkNetWork();
    }

    /// <summary>
    /// Same result as OnLoginnTo8849: marks the platform login done and goes on to the network
    /// check.
    /// </summary>
    private void OnLogin2Tencent(System.Object obj) {
        GlobalMemoryVar.isLoginedPlatform = true;
        checkNetWork();
    }

    /// <summary>
    /// loginDownjoy and loginUC show the login button and the busy wheel; login25PP and loginNd91
    /// only show the button, and loginNd91 also sets isHadCheckUpdate.
    /// </summary>
    private void loginDownjoy(System.Object obj) {
        NPlaneCurtain.self.ButtonLogin.SetActiveRecursively(true);
        NHotWheel.show(GlobalMemoryVar._netTimeOutLimit);
    }

    private void loginUC(System.Object obj) {
        NPlaneCurtain.self.ButtonLogin.SetActiveRecursively(true);
        NHotWheel.show(GlobalMemoryVar._netTimeOutLimit);
    }

    /// <summary>
    /// Stores the platform user id and defers checkNetWork to the next update().
    /// </summary>
    public void onGetUcid(string ucid) {
        NHotWheel.hide();
        GlobalMemoryVar.platformUser = ucid;
        isOnGetUcid = true;
    }

    private void login25PP(System.Object obj) {
        NPlaneCurtain.self.ButtonLogin.SetActiveRecursively(true);
    }
    private void loginNd91(System.Object obj) {
        isHadCheckUpdate = true;
        NPlaneCurtain.self.ButtonLogin.SetActiveRecursively(true);
    }
    #endregion
    //ucid发来，进入开始状态检测网络
    private void checkNetWork(System.Object obj = null) {
        // Also the retry callback of its own dialog; it does nothing once the state has left
        // SPLASH.
        if (GlobalMemoryVar.curStatus.state() != GlobalMemoryVar.sSplash.state()) {
            return;
        }
        // A non-null argument replaces the platform user id.
        if (obj != null) {
            GlobalMemoryVar.platformUser = obj.ToString();
        }
        Debug.Log("GlobalMemoryVar.platformUser==="+GlobalMemoryVar.platformUser);
        if (!LocalDataService.IsTGS)
        {
            // When a gate domain is set it is resolved, and Config.host is replaced only if the
            // resolved address is non-empty.
            if (Config.gateDomain.Length > 0)
            {
                String ip1 = Utilities.Domain2Ip(Config.gateDomain);
                if (ip1 != String.Empty)
                    Config.host = ip1;
                UnityEngine.Debug.Log("ip======" + ip1);
            }
            if (NPlaneCurtain.self != null)
                NPlaneCurtain.self.ButtonLogin.SetActiveRecursively(false);
        }
        NHotWheel.show("检测网络连接", GlobalMemoryVar._netTimeOutLimit);

        try
        {
            // With no network a retry dialog appears. With carrier or LAN reachability it opens
            // TGS or the socket, and the connect result arrives through onNetwork.
            switch (Application.internetReachability)
            {
                case NetworkReachability.NotReachable:
                    NConfirm.show(USWarnMsg.warnMsgNotNet(), new ConfirmLogicDelegate(checkNetWork)
                        , null, new ConfirmLogicDelegate(checkNetWork), null, true);
                    NHotWheel.hide();
                    break;
                case NetworkReachability.ReachableViaCarrierDataNetwork:
                case NetworkReachability.ReachableViaLocalAreaNetwork:
                    if(LocalDataService.IsTGS)
                    {
                        NGUIGlobal.self.LoadTGS();
                    }
                    else
                    {
                        GlobalMemoryVar.serversocket = new USocket(Config.host, Config.port);
                        GlobalMemoryVar.serversocket.connectAsync();
                    }
                    NHotWheel.show(GlobalMemoryVar._netTimeOutLimit);
                    break;
            }
        }
        catch (System.Exception e) {
            // Any exception here shows the same retry dialog as having no network.
            Debug.LogError("checkNetWork err:" + e);
            NConfirm.show(USWarnMsg.warnMsgNotNet(), new ConfirmLogicDelegate(checkNetWork)
                        , null, new ConfirmLogicDelegate(checkNetWork), null, true);
            NHotWheel.hide();
        }
        
    }

	public override void after() {
    }

	public override int init() {
		return 0;
	}
}
