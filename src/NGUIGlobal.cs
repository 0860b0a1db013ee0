/*
 * Sets up the shared NGUI layer: Start publishes the inspector-assigned panels to each panel
 * class's static self, hides the anchor's children and shows the curtain. It also subscribes by
 * object name to screen-state messages, which control background audio and an idle quit timer.
 * Registration runs in three steps: LoadTGS connects a socket, the connect callback raises a
 * static flag, and Update sends the request and starts a timer whose expiry ends in an exit and
 * reload.
 */
using System;
using UnityEngine;

using SeaPublic;
using SeaGlobal;

public class NGUIGlobal : MonoBehaviour
{
    /// <summary>
    /// Set in the constructor, so setAnchor and the other static access work only once an instance
    /// exists; before that, self is null.
    /// </summary>
    public static NGUIGlobal self = null;
    public UIAnchor Anchor;
    public NPlaneCurtain PlaneCurtain;
    public UIAtlas A_AtlasHull;
    public UIAtlas A_LeidaPoint1;
    public UIAtlas A_LeidaPoint2;
    public NMyPopList MyPopList;
    public NAlert PanelAlert;
    public NConfirm PanelConfirm;
    public NHotWheel PanelHotWheel;
    public NPanelLoginServers PanelLoginServers;
    public NPanelRegistStep1 PanelRegistStep1;
    public NPanelRegistStep2 PanelRegistStep2;
    public NPanelProgress PanelProgress;
    public NPanelWaiting PanelWaiting;
    public Camera pubCamera;

    public AudioClip audioLogin;
    public AudioClip audioRun;
    public AudioClip audioFight1;
    public AudioClip audioFight2;

    private bool screenOff;

    public NGUIGlobal()
    {
        self = this;
    }

    public static void setAnchor(UIAnchor anchor)
    {
        self.Anchor = anchor;
    }

    /// <summary>
    /// Durante questa fase vengono eseguite alcune inizializzazioni
    /// </summary>
    void Start()
    {
        NMyPopList.self = MyPopList;
        NAlert.self = PanelAlert;
        NConfirm.self = PanelConfirm;
        NHotWheel.self = PanelHotWheel;
        NPanelLoginServers.self = PanelLoginServers;
        NPanelRegistStep1.self = PanelRegistStep1;
        NPanelRegistStep2.self = PanelRegistStep2;
        NPanelProgress.self = PanelProgress;
        NPlaneCurtain.self = PlaneCurtain;

        // Deactivates every direct child of Anchor; the curtain is shown after the loop, so it
        // stays visible even if it is one of those children.
        for (int i = 0; i < Anchor.transform.childCount; i++ )
        {
            NGUITools.SetActive(Anchor.transform.GetChild(i).gameObject, false);
        }

        NPlaneCurtain.self.show();

		Debug.Log("JPushManager.OnScreenStateChange:" + gameObject.name);
		// The second argument names the method called back on this object, so renaming
		// OnScreenStateChange silently stops the screen-state messages.
		JPushManager.OnScreenStateChange(gameObject.name, "OnScreenStateChange");
    }

	private static long TGSTime = 0;
	void Update() {
		// Consumes the flag raised by UserRegister once, so the register request is sent from
		// Update rather than from inside the connect callback.
		if (tgsRegister) {
			tgsRegister = false;
			TGSRegisted = false;
			GlobalMemoryVar.curStatus = GlobalMemoryVar.sRegist;
			sea.net.Request.Register("ガルボア", 2, 2, 11);
			TimerEx.schedule(OnIGSOver, string.Empty, 0x493e0);
		}
	}
	
	public void OnScreenStateChange(string stateStr)
	{
		Debug.Log("stateStr.Equals(" + stateStr + ")");
		switch (stateStr)
		{
			case "SCREEN_ON":
				SetAudioState(true);
                // Waking up outside the ocean scene forces a reload by exiting the game.
                if (GlobalControlVar.currScene != NCurScene.OCEAN)
                {
                    GlobalMemoryVar.IsReLoad = true;
                    DoProcess.doExitGame();
                }

                // Resuming cancels the pending quit scheduled by ON_PAUSE; CancelInvoke by name
                // removes every pending call, even if several pauses stacked up.
                if (this.IsInvoking("quitGame"))
                {
                    this.CancelInvoke("quitGame");
                }
			break;
			
			case "ON_RESTART":
				SetAudioState(true);
				if (this.IsInvoking("quitGame"))
				{
					this.CancelInvoke("quitGame");
				}
			break;
			
			// Screen off only silences audio and, unlike ON_PAUSE, schedules no quit.
			case "SCREEN_OFF":
				if (pubCamera.GetComponent<AudioSource>().isPlaying)
				{
					SetAudioState(false);
				}
			break;
			
			case "ON_PAUSE":
				//如果当前状态为暂停中,然后判断是否在播放
				if (pubCamera.GetComponent<AudioSource>().isPlaying)
				{
					SetAudioState(false);
				}
				//暂停10分钟退出
				this.Invoke("quitGame", 600);
			break;
		}
	}

	private void quitGame()
	{
		JPushManager.Quit();
		if (Config.Channel.Equals("8849game"))
		{
			EEFNManager.gameLogout();
		}
		Application.Quit();
	}

	/// <summary>
	/// Turning on plays only when the audioSwitch preference (default AUDIO_ON) is AUDIO_ON, so a
	/// muted player stays muted and isAudioSwitch is left unchanged; turning off always stops
	/// playback and clears the flag.
	/// </summary>
	private void SetAudioState(bool on) { 
		if (on) {

			if (PlayerPrefs.GetInt("audioSwitch", (int)AudioSwitch.AUDIO_ON).Equals((int)AudioSwitch.AUDIO_ON))
			{
				pubCamera.GetComponent<AudioSource>().Play();
				UIRoot.isAudioSwitch = true;
			}

        } else {
            pubCamera.GetComponent<AudioSource>().Stop();
            UIRoot.isAudioSwitch = false;
        }
	}
	
	private static bool tgsRegister = false;
	public static bool TGSRegisted = false;
	public void LoadTGS()
	{
		if (LocalDataService.IsTGS)
		{
			// Replaces any socket already held in GlobalMemoryVar; when IsTGS is false nothing
			// happens.
			GlobalMemoryVar.seasocket = new Net.USocket(Config.host, Config.port);
			GlobalMemoryVar.seasocket.connectAsync(UserRegister);
		}
	}
	
	private static void UserRegister(object o)
	{
		NHotWheel.hide();
		SelraNex.TcpChannel channel = new SeaChannel();
		GlobalMemoryVar.newDisp = new CallOceanImp(channel);
		tgsRegister = true;
	}
	
	private void OnIGSOver(object o)
	{
		TGSTime = 0;
		NAlert.show(-32, PBS.XTexts.tid(3476), OnClickOver, false);
	}

    private void OnClickOver(object o)
    {
        GlobalMemoryVar.IsReLoad = true;
        DoProcess.doExitGame();
    }
}
