/*
 * Runs the START state, which fetches the game server list and then hands over to login or
 * registration. Other code asks for those moves through the static flags isGotoLogin, isGotoRegist
 * and getServerList, and update() carries them out on its next tick. While START is the current
 * state, each getGameServeList call schedules another one after the network timeout. after()
 * disposes the timer stored in serverTimer when the state is left.
 */
using UnityEngine;
using System.Threading;
using SeaPublic;
using SeaGlobal;
using SeaGUI;
using sea.net;
using Net;

public class SStart : AbstractState {
    public static bool isGotoRegist = false;
    public static bool isGotoLogin = false;
    public static bool getServerList = false;
    /// <summary>
    /// Player nick, shown in the login greeting and passed to the registration panel.
    /// </summary>
    public static string nick;

    private bool isDoBefore;

    public SStart() {
    }
    
    public override void update() {
        if (isGotoLogin) {
            NHotWheel.hide();
            isGotoLogin = false;

            NPanelLoginServers.self.LabelClientName.text = USText.strHelloClient(nick);

            GlobalMemoryVar.sLogin = AbstractState.getInstanse(GlobalMemoryVar.sLogin);
            GlobalMemoryVar.curStatus.changeTo(GlobalMemoryVar.sLogin);
        }
        if (isGotoRegist) {
            NHotWheel.hide();
            isGotoRegist = false;
            GlobalMemoryVar.sRegist = AbstractState.getInstanse(GlobalMemoryVar.sRegist);
            GlobalMemoryVar.curStatus.changeTo(GlobalMemoryVar.sRegist);
            NPanelRegistStep1.self.setUserNick(nick);
        }

        if (isDoBefore) {
            before();
            isDoBefore = false;
        }

        if (getServerList) {
            getServerList = false;
            getGameServeList(null);
        }
    }

	public override AState.state state() {
		return AState.state.START; 
    }


	public override void onNetwork(int succ, string obj) {
        // Negative codes are shown unless they equal USWarnMsg.OFFLINE.
        if (succ < 0 && succ != USWarnMsg.OFFLINE)
        {
            NAlert.show(succ, obj, true);
        }
        
    }

	public override void before() {
        if (!isDoBefore) {
            isDoBefore = true;
            return;
        }
        DoProcess.releaseData();

        if (NGUIGlobal.self.PlaneCurtain != null)
            NPlaneCurtain.self.show();
        if (!LocalDataService.IsTGS)
        {
            
            // Last used server ID, or -1 when none is stored.
            NPanelLoginServers.preServerID = PlayerPrefs.GetInt("preServerID", -1);
        }
        // The LJ channel logs in through LJSDK on Android unless its login has failed. Every other
        // channel except mob.mm fetches the server list now.
        if (LocalDataService.IsLJChannel)
        {
            if (Application.platform == RuntimePlatform.Android && !LJSDK.IsLoginFail)
            {
                LJSDK.Instance.Login("LJlogin");
            }
        }
        else
        {
            if(!Config.Channel.Equals("mob.mm"))
            {
                getGameServeList(null);
            }
        }
        


	}
	public override void after() {
        NPanelLoginServers.self.hidePanel();
        // Errors while disposing the timer are caught and ignored.
        try
        {
            if (GlobalMemoryVar.serverTimer != null)
            {
                GlobalMemoryVar.serverTimer.Dispose();
                GlobalMemoryVar.serverTimer = null;
            }
        }
        catch (System.Exception)
        {
        }
        
	} 
    
    /// <summary>
    /// TGS loads its own scene and schedules no retry. Otherwise an active socket sends the request
    /// at once, and a new socket sends it from its connect callback.
    /// </summary>
    public void getGameServeList(System.Object obj) {
        if (LocalDataService.IsTGS)
        {
            NGUIGlobal.self.LoadTGS();
            return;
        }
        if (GlobalMemoryVar.serversocket!=null && GlobalMemoryVar.serversocket.isActive) {
            doGetGameServeList(null);
        }else {
            GlobalMemoryVar.serversocket = new USocket(Config.host, Config.port);
            GlobalMemoryVar.serversocket.connectAsync(new ConfirmLogicDelegate(doGetGameServeList));
        }
        
        // Each timer firing calls this method again, so the request repeats every _netTimeOutLimit
        // until the state changes.
        if (GlobalMemoryVar.curStatus.state() == GlobalMemoryVar.sStart.state()) {
            GlobalMemoryVar.serverTimer = TimerEx.schedule(new TimerCallback(getGameServeList), null, GlobalMemoryVar._netTimeOutLimit);
        }
    }

    public void doGetGameServeList(System.Object obj) {
        Debug.Log("doGetGameServeList Channel:" + Config.Channel);
        Request.getFwqList(Config.Channel);
    }

	public override int init() {
		
		return 0;
	}
}
