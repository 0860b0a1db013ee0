/*
 * Bridges the game to a native Android SDK through the current Unity activity: each public static
 * method forwards a call by name to that activity, and every one returns at once on any other
 * platform. Init keeps a login callback and passes this object's GameObject name together with
 * "OnInit"; a reply to OnInit starts Login when its JSON state is true, and the login reply runs
 * the kept callback once and then drops it. Init reads Self, so an instance must exist before Init
 * is called.
 */
using UnityEngine;
using System.Collections;

public class EEFNManager : MonoBehaviour
{
    public static EEFNManager Self;
    /// <summary>
    /// Set only by Init on Android. On8849Login calls it with null at most once and then clears it,
    /// so a second login reply without a new Init runs nothing.
    /// </summary>
    private static ConfirmLogicDelegate callbackFun;
    private static string appid = "YOUR_APP_ID";
    private static string appkey = "YOUR_APP_KEY";
    public EEFNManager()
    {
        Self = this;
    }
    #region C方法调用控件
    private static AndroidJavaObject _plugin;

    private static AndroidJavaObject Plugin
    {
        get
        {
            // Fetched lazily from UnityPlayer.currentActivity and cached in a static field, so
            // every later call reuses the same Java object; the AndroidJavaClass wrapper is
            // disposed right after the lookup.
            if (_plugin == null)
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    _plugin = jc.GetStatic<AndroidJavaObject>("currentActivity");
                }
            }
            return _plugin;
        }
    }
    #endregion 
    public static void Init(ConfirmLogicDelegate onlogin)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        callbackFun = onlogin;
        Plugin.Call("Init", appid, appkey, Self.gameObject.name, "OnInit");
    }
	
	public static void Login()
	{
		if (Application.platform != RuntimePlatform.Android)
		{
			return;
		}
        Plugin.Call("doLogin", "On8849Login");
	}
	
	public static void OnPay(int money,string orderId,string serverName)
	{
		if (Application.platform != RuntimePlatform.Android)
		{
			return;
		}
		Plugin.Call("doPay",money,orderId,serverName,"OnGamePay");
	}
	
	public static  void gameServer(string serverName)
	{
		if(Application.platform != RuntimePlatform.Android)
		{
			return;
		}
		Plugin.Call("gameServer",serverName);
	}
	
	public static  void SubmitExtendData(string roldId,string roleName,string roleLvl,int zoneId,string zoonName)
	{
		if(Application.platform != RuntimePlatform.Android)
		{
			return;
		}
		Plugin.Call("submitExtendData",roldId,roleName,roleLvl,zoneId,zoonName);
	}
	
	public static void gameLogout()
	{
		if(Application.platform != RuntimePlatform.Android)
		{
			return;
		}
		Plugin.Call("gameLogout","OngameLogout");
	}

    public static void ChangeAccount()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
			return;
		}
        Plugin.Call("changeAccount");
    }
	
	void OnInit(string vStr)
	{
		Debug.Log("vStr:" + vStr);
        Hashtable tbl = JSON.JsonDecode(vStr) as Hashtable;
        bool bSucc = MapEx.getBool(tbl, "state");
        if (bSucc)
        {
            Login();
        }
	}
	
	void On8849Login(string vStr)
	{
		Debug.Log ("vStr:"+vStr);
        Hashtable tbl = JSON.JsonDecode(vStr) as Hashtable;
        bool bSucc = MapEx.getBool(tbl, "state");
        // The spinner is hidden whether or not the reported state is true.
        NHotWheel.hide();
        if (bSucc && callbackFun != null)
        {
            callbackFun(null);
        }
        callbackFun = null;
	}
	
	void OnGamePay(string vStr)
	{
		Debug.Log ("vStr:"+vStr);
		Hashtable tbl = JSON.JsonDecode (vStr) as Hashtable;
		bool bSucc = MapEx.getBool (tbl, "state");
	}
	void OngameLogout(string vStr)
	{
		Debug.Log ("vStr:"+vStr);
		Hashtable tbl = JSON.JsonDecode (vStr) as Hashtable;
		bool bSucc = MapEx.getBool (tbl, "state");
	}
}
