/*
 * Handles iOS push-token messages: a received token is stored in GlobalMemoryVar.deviceToken and,
 * when YhEntity.yh is set, passed on to changeDeviceToken; failures and payloads are only logged.
 */
using UnityEngine;
using SeaGlobal;

public class PushNotificationsIOS : MonoBehaviour
{
    void Start()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer && SeaPublic.Config.Channel == "apple")
        {
            getPushToken();
        }
    }

    public static string getPushToken()
    {
        return string.Empty;
    }

    void onRegisteredForPushNotifications(string token)
    {
        // Stored before the null check, so the token is kept even when it cannot be forwarded yet.
        GlobalMemoryVar.deviceToken = token;
        if (YhEntity.yh == null)
        {
            return;
        }
        G.net().changeDeviceToken(token);
        Debug.Log("onRegisteredForPushNotifications=" + token);
    }

    void onFailedToRegisteredForPushNotifications(string error)
    {
        Debug.Log(error);
    }

    void onPushNotificationsReceived(string payload)
    {
        Debug.Log(payload);
    }

    public static void createLocalNotification(string msg, double fireSeconds)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
    }
}
