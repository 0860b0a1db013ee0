/*
 * Wraps a push-notification binding with logged static and instance calls, and caches the device's
 * registration ID. getRegistrationID looks in memory first, then in PlayerPrefsEx, then asks the
 * binding, and writes any non-empty result back to preferences.
 */
using UnityEngine;


public class JPushManager : MonoBehaviour
{
    private static string REGISTRATION_ID = string.Empty;
    public static string getRegistrationID()
    {
        // An empty result is never kept as found, so each call retries the preference store and
        // the binding until one of them returns a value.
        if (string.IsNullOrEmpty(REGISTRATION_ID))
        {
            REGISTRATION_ID = PlayerPrefsEx.GetString("REGISTRATION_ID");
            if (string.IsNullOrEmpty(REGISTRATION_ID))
            {
                REGISTRATION_ID = JPushBinding.getRegistrationID();
            }
            // Also runs when the value came from preferences, which saves the same value again.
            if (!string.IsNullOrEmpty(REGISTRATION_ID))
            {
                PlayerPrefsEx.SetValue("REGISTRATION_ID", REGISTRATION_ID);
                PlayerPrefsEx.Save();
            }
        }
        Debug.Log("REGISTRATION_ID:" + REGISTRATION_ID);
        return REGISTRATION_ID;
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public static void Quit()
    {
        Debug.Log("==================>Unity_Quit");
        JPushBinding.isQuit();
    }

    public static void isEnter()
    {
        Debug.Log("==================>Unity_isEnter");
        JPushBinding.isEnter();
    }

    public static void OnScreenStateChange(string gameObject, string funStr)
    {
        Debug.Log("==================>OnScreenStateChange");
        JPushBinding.OnScreenStateChange(gameObject, funStr);
    }

    void initJPush()
    {
        Debug.Log("---triggered initjpush----");
        // Passes this component's GameObject name and an empty string to the binding's init call.
        JPushBinding.initJPush(gameObject.name, string.Empty);
    }

    void stopJPush()
    {
        Debug.Log("--triggered stopJPush----");
        JPushBinding.stopJPush();
    }

    void resumeJPush()
    {
        Debug.Log("---triggered resumeJPush----");
        JPushBinding.resumeJPush();
    }

    void setTags(string tags)
    {
        Debug.Log("---triggered setTags----");
        JPushBinding.setTags(tags);
    }

    void setAlias(string alias)
    {
        Debug.Log("---triggered setAlias----");
        JPushBinding.setAlias(alias);
    }

    /// <summary>
    /// The three arguments go through as strings, with no parsing or checks here.
    /// </summary>
    void setPushTime(string days, string start_time, string end_time)
    {
        Debug.Log("---triggered setPushTime----");
        JPushBinding.setPushTime(days, start_time, end_time);
    }

}
