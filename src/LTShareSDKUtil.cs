/*
 * Connects Unity code to an Android share SDK instance, fetched together with a share-support flag
 * the first time the lazily created singleton is accessed. Share methods pass titles,
 * descriptions, URLs or JSON to named Java methods. Public methods that take JSON strings handle
 * the results. Each completion callback is stored in a per-channel field when a share starts and
 * cleared once its result method fires, so a second share on the same channel replaces a pending
 * callback. The two SharePool methods read a channel id from the saved third-party login JSON and
 * stop early when sharing is unsupported.
 */
#define NEW_HOTFIX
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using XLua;

/// <summary>
/// 分享工具类
/// </summary>
public class LTShareSDKUtil : MonoBehaviour
{
    private static string s_GameObjectName = "LTShareSDKUtil";
    private static AndroidJavaObject s_JavaShareUtilObj;
    private static LTShareSDKUtil s_Instance = null;
    /// <summary>
    /// Set only in Init from the Java class, and checked only by the two SharePool methods. It is
    /// separate from LPCommon.IsSupportShare, which OnIsSupprtShare sets.
    /// </summary>
    private static bool IsSupportShare = false;//是否支持分享



    public LTShareSDKUtil()
    {
        
    }

    public static LTShareSDKUtil instance
    {
        get
        {            
            // The first access creates a GameObject that survives scene loads, attaches this
            // component and runs Init on it. Every later access returns that same component.
            if (s_Instance == null)
            {
                var go = new GameObject(s_GameObjectName);
                UnityEngine.Object.DontDestroyOnLoad(go);
                s_Instance = go.AddComponent<LTShareSDKUtil>();
                s_Instance.Init();
            }

            return s_Instance;
        }
    }

    private void Init()
    {
        // The Java object is static, so a second Init skips the Java lookups.
        if (s_JavaShareUtilObj != null)
        {
            return;
        }

        Debug.Log("LTShareSDKUtil Init");
        AndroidJavaClass shareSdkClass = new AndroidJavaClass("com.ralroro.longtuunionplatform.RalroroUnionActivity");
        s_JavaShareUtilObj = shareSdkClass.CallStatic<AndroidJavaObject>("getInstance");
        IsSupportShare = shareSdkClass.CallStatic<bool>("IsSupportShare");
        Debug.Log("IsSupportShare " + IsSupportShare);
    }

    public delegate void OnOperationNotify();
    public void shareToQQFriend(string title, string desc, string targetUrl, string imageUrl, OnOperationNotify onComplete)
    {
        Debug.Log("shareToQQFriend: " + title + "|" + desc + "|" + targetUrl + "|" + imageUrl);
        s_JavaShareUtilObj.Call("TCshareToFriend", title, desc, targetUrl, imageUrl);
        // Replaces any pending QQ or Qzone callback. TConShareComplete invokes it once and then
        // clears it.
        _onTcResult = onComplete;
    }

    public void shareToQzone(string title, string desc, string targetUrl, string imageUrl, OnOperationNotify onComplete)
    {
        Debug.Log("shareToQzone: " + title + "|" + desc + "|" + targetUrl + "|" + imageUrl);
        s_JavaShareUtilObj.Call("TCShareToQzone", title, desc, targetUrl, imageUrl);
        _onTcResult = onComplete;
    }

    public void shareToWXFriend(string title, string desc, string targetUrl, string imageUrl, OnOperationNotify onComplete)
    {
        Debug.Log("shareToWXFriend: " + title + "|" + desc + "|" + targetUrl + "|" + imageUrl);
        s_JavaShareUtilObj.Call("WXshareToFriend", title, desc, targetUrl, imageUrl);
        // Shared with shareToWXMoments. WXonShareResult calls it only when the result code is 0.
        _onWxResult = onComplete;
    }

    public void shareToWXMoments(string title, string desc, string targetUrl, string imageUrl, OnOperationNotify onComplete)
    {
        Debug.Log("shareToWXMoments: " + title + "|" + desc + "|" + targetUrl + "|" + imageUrl);
        s_JavaShareUtilObj.Call("WXshareToMoments", title, desc, targetUrl, imageUrl);
        _onWxResult = onComplete;
    }

    public delegate void OnOperationResult(int code, string msg);
    public void SharePool_QCode(OnOperationResult callBack = null)
    {
        Debug.Log("SharePool_QRCode  ");
        // Stored before the support check, so it stays set even when the method returns early.
        _OnResult = callBack;
        if (!IsSupportShare)
            return;
        // When the cached login id is empty, it is reloaded from PlayerPrefs and written back to
        // LPCommon.
        if (string.IsNullOrEmpty(LPCommon.ThirdLoginId))
            LPCommon.ThirdLoginId = PlayerPrefs.GetString("ThirdLoginId");
        // The login id must be a JSON object with a channelid key. Otherwise the cast or the
        // lookup throws.
        var dict = (Dictionary<string, object>)MiniJSON.Json.Deserialize(LPCommon.ThirdLoginId);
        Dictionary<string, string> tmpDict = new Dictionary<string, string>();
        tmpDict["product_id"] = string.Empty;
        tmpDict["taskid"] = string.Empty;
        tmpDict["channelid"] = dict["channelid"].ToString();

        // All layout values are sent as strings inside the JSON, not as numbers.
        tmpDict["bg_img_local_path"] = Application.persistentDataPath + "/WechatShareMain.jpg";
        tmpDict["size"] = "88";
        tmpDict["x"] = "66";
        tmpDict["y"] = "66";
        tmpDict["r"] = "155";
        tmpDict["g"] = "155";
        tmpDict["b"] = "155";
        tmpDict["isShowbg"] = "true";

        var json = MiniJSON.Json.Serialize(tmpDict);
        Debug.Log("SharePool_QRCode = 1 " + json);
        s_JavaShareUtilObj.Call("SharePool_QRCode", json);//share
        Debug.Log("SharePool_QRCode = 2 " + json);
    }

    /// <summary>
    /// 图文分享
    /// </summary>
    public void SharePool(string title, string desc)
    {
        if (!IsSupportShare)
            return;
        if (string.IsNullOrEmpty(LPCommon.ThirdLoginId))
            LPCommon.ThirdLoginId = PlayerPrefs.GetString("ThirdLoginId");
        var dict = (Dictionary<string, object>)MiniJSON.Json.Deserialize(LPCommon.ThirdLoginId);
        Dictionary<string, string> tmpDict = new Dictionary<string, string>();
        tmpDict["product_id"] = string.Empty;
        tmpDict["taskid"] = string.Empty;
        tmpDict["channelid"] = dict["channelid"].ToString();

        tmpDict["title"] = title;
        tmpDict["desc"] = desc;
        // Text-only share: no local image path is given.
        tmpDict["img_local_path"] = string.Empty;

        var json = MiniJSON.Json.Serialize(tmpDict);

        Debug.Log("SharePool =  " + json);
        s_JavaShareUtilObj.Call("SharePool", json);//share
    }


    OnOperationNotify _onTcResult;
    OnOperationNotify _onWxResult;
    OnOperationResult _OnResult = null;
    /// <summary>
    /// Does nothing for a null callback. Otherwise it expects "code" and "msg" keys; for example,
    /// {"code":1,"msg":"ok"} becomes callback(1, "ok"). A code that int.Parse rejects throws.
    /// </summary>
    private void parseResult(string jsonStr, OnOperationResult callback)
    {
        if (callback == null)
            return;
        var dict = (Dictionary<string, object>)MiniJSON.Json.Deserialize(jsonStr);
        var msg = dict["msg"].ToString();
        var intStr = dict["code"].ToString();
        callback(int.Parse(intStr), msg);
    }

    public void OnIsSupprtShare(string jsonStr)
    {
        var dict = (Dictionary<string, object>)MiniJSON.Json.Deserialize(jsonStr);
        var msg = dict["msg"].ToString();
        // TryParse sets the flag to false when msg is neither "true" nor "false" (ignoring case).
        // This writes LPCommon's flag, not this class's IsSupportShare.
        bool.TryParse(msg, out LPCommon.IsSupportShare);
        Debug.Log("OnIsSupprtShare  = " + LPCommon.IsSupportShare);
    }

    //接收分享回调
    public void OnShareResult(string jsonStr)
    {
        parseResult(jsonStr, _OnResult);
        Debug.Log("分享结果回调 OnShareResult  = " + jsonStr);
        // Cleared after one result, so a later result message with no new request reaches no
        // callback.
        _OnResult = null;
    }

    //腾讯分享回调
    public void TConShareCancel()
    {
        Debug.Log("TConShareCancel");
    }

    //腾讯分享回调
    public void TConShareComplete(string objStr)
    {
        Debug.Log("TConShareComplete: " + objStr);
        if (_onTcResult != null)
        {
            _onTcResult();
            _onTcResult = null;
        }
    }

    //腾讯分享回调
    public void TConShareError(string jsonStr)
    {
        Debug.Log("TConShareError: " + jsonStr);
        var dict = (Dictionary<string, object>)MiniJSON.Json.Deserialize(jsonStr);
        var msg = dict["msg"].ToString();
        int code = int.Parse((dict["code"].ToString()));
    }

    //微信分享回调
    public void WXonShareResult(string jsonStr)
    {       
        Debug.Log("WXonShareResult: " + jsonStr);
        var dict = (Dictionary<string, object>)MiniJSON.Json.Deserialize(jsonStr);
        var msg = dict["msg"].ToString();
        int code = int.Parse((dict["code"].ToString()));
        // A nonzero code leaves the callback pending until the next WeChat share replaces it.
        if (code == 0 && _onWxResult != null)
        {
            _onWxResult();
            _onWxResult = null;
        }
    }

    string captureScreen()
    {
        string name = "screencapture.png";//文件名
        Application.CaptureScreenshot(name);//截图保存本地

        // On platforms not listed below, the path stays empty and the result is
        // "/screencapture.png".
        string path = string.Empty;
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android ||
        UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
        {
            path = UnityEngine.Application.persistentDataPath;
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsPlayer)
        {
            path = UnityEngine.Application.dataPath;
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor)
        {
            path = UnityEngine.Application.dataPath;
            // In the editor, "/Assets" is removed to point at the project folder; for example,
            // "C:/Game/Assets" becomes "C:/Game".
            path = path.Replace("/Assets", null);
        }
        path = path + "/" + name;

        Debug.Log(path);

        return path;
    }
}
