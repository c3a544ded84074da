/*
 * Bridges Unity to two Android Java helpers, one for login and one for payment, through a lazily
 * created singleton that persists across scenes. The first access builds the GameObject, gets each
 * Java object's singleton and registers this GameObject's name as their handler. The Java side
 * then answers through the public onLoginSucess, onLoginFail and onPayResult methods. A login
 * success stores the id and sign in LPCommon and starts user verification, and a pay result goes
 * once to the callback given to pay.
 */
using MiniJSON;
using System.Collections.Generic;
using UnityEngine;
using XLua;

[Hotfix]
public class PlatformCommonUtil : MonoBehaviour
{
    /// <summary>
    /// Must match the name given to the GameObject, because the same string is passed to both Java
    /// helpers as their handler.
    /// </summary>
    private static string s_GameObjectName = "PlatformCommonUtil";
    private static AndroidJavaObject s_JavaLoginObject;
    private static AndroidJavaObject s_JavaPayObject;
    private static PlatformCommonUtil s_Instance;
    public delegate void onResult(string result, int code);
    public static PlatformCommonUtil instance
    {
        get
        {
            if (s_Instance == null)
            {
                GameObject obj = new GameObject(s_GameObjectName);
                GameObject.DontDestroyOnLoad(obj);
                s_Instance = obj.AddComponent<PlatformCommonUtil>();
                s_Instance.Init();
            }
            return s_Instance;
        }
    }
    private onResult _onResult;

    private void Init()
    {
        // The Java objects are static, so a repeated Init reuses them instead of fetching and
        // registering them again.
        if (s_JavaLoginObject != null)
        {
            return;
        }
        Debug.Log("PlatformCommonUtil Init");
        AndroidJavaClass javaAuthClass = new AndroidJavaClass("com.melmevik.common.sdk.LemonLoginUtil");
        s_JavaLoginObject = javaAuthClass.CallStatic<AndroidJavaObject>("instance");
        s_JavaLoginObject.Call("SetUnityHandler", new object[] { s_GameObjectName });

        AndroidJavaClass javaPayClass = new AndroidJavaClass("com.melmevik.common.sdk.MobilePayUtil");
        s_JavaPayObject = javaPayClass.CallStatic<AndroidJavaObject>("instance");
        s_JavaPayObject.Call("SetUnityHandler", new object[] { s_GameObjectName });
    }

    public void login()
    {
        s_JavaLoginObject.Call("login");
    }

    public void pay(string code, int money, long orderId, onResult _callback)
    {
        s_JavaPayObject.Call("pay", new object[] { code, money, orderId });
        // Only one pay callback is held, so a second pay before the result arrives replaces the
        // first.
        _onResult = _callback;
    }

    public void onLoginSucess(string jsonStr)
    {
        Debug.Log("PlatformCommonUtil onLogSuccess");
        Dictionary<string, object> dict = Json.Deserialize(jsonStr) as Dictionary<string, object>;
        string user_id = dict["user_id"].ToString();
        string token = dict["sign"].ToString();
        Debug.Log("PlatformCommonUtil user_id: " + user_id);
        
        LPCommon.ThirdLoginResult = true;
        // The id and sign are joined by a bar, so user 42 with sign abc is stored as 42|abc.
        LPCommon.ThirdLoginId = user_id + "|" + token;
        LPCommon.loadingState = LOADING_STATE.VERIFYING;
        if (LPPopupController.instance)
        {
            LPPopupController.instance.RequestUserVerify();
        }
    }

    public void onLoginFail(string error)
    {
        Debug.Log("PlatformCommonUtil onLoginFail: " + error);
        LPCommon.ThirdLoginResult = false;
    }

    public void onPayResult(string jsonStr)
    {
        Debug.Log("PlatformCommonUtil onPayResult: " + jsonStr);
        if (_onResult != null)
        {
            Dictionary<string, object> dict = Json.Deserialize(jsonStr) as Dictionary<string, object>;
            string result = dict["result"].ToString();
            int code = int.Parse(dict["code"].ToString());
            _onResult(result, code);
            // The callback is cleared so each pay result is delivered at most once, and a result
            // with no pending callback is ignored.
            _onResult = null;
        }
    }
}
