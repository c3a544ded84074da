/*
 * Bridges the game to an Android platform SDK. A single Java object is fetched once and shared
 * statically, and every outgoing request (login, pay, role info, logout, exit, bind queries) goes
 * through it. Replies arrive through the public on… methods, each of which takes one JSON string
 * and parses it with MiniJSON. Pay, Logout, ExitGame and LTLoginRegistGameShow park their callback
 * in a field; the matching handler passes the reply through parseResult and then clears that
 * field, so each callback answers one reply. Login replies feed into SDKRequestUserVerify, which
 * uses the static aosLogin flag to run the verify step at most once per successful login.
 */
using MiniJSON;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TelbeRoSDKUtil : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance; it stays null until Init runs, and every Java call below assumes
    /// it has been set.
    /// </summary>
    private static AndroidJavaObject s_JavaUnionSDKObj;
    /// <summary>
    /// Set only by onLTInitSuccessResult; until that reply arrives, ShowLoginView skips the Java
    /// login call.
    /// </summary>
    private static bool _IsInitSuccess;
    /// <summary>
    /// The singleton's GameObject is created under this exact name.
    /// </summary>
    private static string s_GameObjectName = "TelbeRoSDKUtil";
    private static TelbeRoSDKUtil s_Instance;
    private OnLoginSuccess _onLoginSuccess;
    private OnOperationResult _onLoginError;
    private OnOperationResult _onPayResult;
    private OnOperationResult _onLogoutResult;
    private OnOperationResult _onExitGameResult;
    private OnOperationResult _onLTLoginRegistGameResult;

    // [ThirdLogin]
    public static bool aosLogin = false;

    /// <summary>
    /// Lazily creates a persistent GameObject that carries this component and runs Init on it, so a
    /// caller going through this property always reaches an initialised Java object.
    /// </summary>
    public static TelbeRoSDKUtil instance
    {
        get
        {
            if (s_Instance == null)
            {
                GameObject obj_ = new GameObject(s_GameObjectName);
                DontDestroyOnLoad(obj_);
                s_Instance = obj_.AddComponent<TelbeRoSDKUtil>();
                s_Instance.Init();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// The null check makes repeat calls free, and the SDK_INIT_S event is tracked only on the
    /// first real run; onInitResult logs the matching SDK_INIT_E.
    /// </summary>
    public void Init()
    {
        if (s_JavaUnionSDKObj != null)
        {
            return;
        }

        GrowthyController.TrackSequentialEvent_INFLOW_SEQUENTIAL("SDK_INIT_S");
        Debug.Log("LTUnioSDK Init");

        // The Java object is fetched through the class's static getInstance rather than
        // constructed here.
        AndroidJavaClass jc_ = new AndroidJavaClass("com.ralroro.longtuunionplatform.RalroroUnionActivity");
        s_JavaUnionSDKObj = jc_.CallStatic <AndroidJavaObject>("getInstance");
    }

    /// <summary>
    /// If initialisation has not succeeded, no login is requested, but the error handler is still
    /// armed.
    /// </summary>
    public void ShowLoginView()
    {
        if (_IsInitSuccess)
        {
            Debug.Log("ShowLoginView");
            s_JavaUnionSDKObj.Call("login");
        }

        _onLoginError = LoginErrorResult;
        Debug.Log("ShowLoginView _IsInitSuccess = " + _IsInitSuccess);
    }

    /// <summary>
    /// Packs the ten role fields into a flat JSON object of strings under keys equal to the
    /// parameter names, then hands it to the Java setRoleInfo method.
    /// </summary>
    public void SetRoleInfo(string  sendtype,string playerid, string rolename, string rolelevel, string viplevel, string serverid, string laborunion, string servername, string roleCreateTime, string roleLevelMTime)
    {
        var dict = new Dictionary<string, string>
        {
            { "sendtype", sendtype },
            { "playerid", playerid },
            { "rolename", rolename },
            { "rolelevel", rolelevel },
            { "viplevel", viplevel },
            { "serverid", serverid },
            { "laborunion", laborunion },
            { "servername", servername },
            { "roleCreateTime", roleCreateTime },
            { "roleLevelMTime", roleLevelMTime }
        };
        string jsonStr = Json.Serialize(dict);
        Debug.Log("SetRoleInfo: " + jsonStr);
        // Only this Java call is guarded; an exception is logged and swallowed, while the other
        // wrappers let exceptions propagate.
        try
        {
            s_JavaUnionSDKObj.Call("setRoleInfo", jsonStr);
        }
        catch (Exception fuckex)
        {
            Logger.Log("SetRoleInfo error :" + fuckex);
        }

    }

    /// <summary>
    /// Signature used for SDK replies: parseResult supplies the numeric code and the msg text.
    /// </summary>
    public delegate void OnOperationResult(int code, string msg);

    public delegate void OnIsExitLTGame(bool msg);

    public delegate void OnLoginSuccess(string uid, string token, string channelid, string gameid);

    /// <summary>
    /// Serialises the purchase fields as string-valued JSON; numeric values such as price must
    /// already be strings.
    /// </summary>
    public void Pay(string productId, string productName, string productDesc, string price, string coinNum, string buyNum, string currency, string rate, string extension, string serverid,OnOperationResult callback)
    {
        var dict = new Dictionary<string, string>
        {
            { "productId", productId },
            { "productName", productName },
            { "productDesc", productDesc },
            { "price", price },
            { "coinNum", coinNum },
            { "buyNum", buyNum },
            { "currency", currency },
            { "rate", rate },
            { "extension", extension },
            { "serverid", serverid },
        };
        string jsonStr = Json.Serialize(dict);
        Logger.Log("Pay: " + jsonStr);
        Debug.Log("Pay: s_JavaUnionSDKObj.Call ");
        s_JavaUnionSDKObj.Call("pay", jsonStr);

        // The callback is stored after the Java call and is cleared by onPayCallback once it has
        // been invoked; calling Pay again before a reply arrives replaces the earlier callback.
        _onPayResult = callback;
    }

    /// <summary>
    /// Makes no Java call; it only arms the callback that onLTLoginRegistGame consumes.
    /// </summary>
    public void LTLoginRegistGameShow(OnOperationResult callback)
    {
        Debug.Log("LTLoginRegistGameShow");
        _onLTLoginRegistGameResult = callback;
    }

    public void ExitGame(OnOperationResult callback)
    {
        Debug.Log("ExitGame");
        // onExitCallback later consumes this callback and also requests a logout even when the
        // callback is null.
        s_JavaUnionSDKObj.Call("exitGame");

        _onExitGameResult = callback;
    }

    /// <summary>
    /// Only fires the request; onIsLTExitGame acts on a reply that carries isLTExitGame.
    /// </summary>
    public void IsExitGame()
    {
        Debug.Log("IsExitGame");
        s_JavaUnionSDKObj.Call("TelbeRoSDKIsLTExitGame");

    }

    /// <summary>
    /// The callback is stored after the Java call and cleared by onLogoutCallback.
    /// </summary>
    public void Logout(OnOperationResult callback)
    {
        Debug.Log("Logout");
        s_JavaUnionSDKObj.Call("loginout");

        _onLogoutResult = callback;
    }

    public void ShowAccountCenter()
    {
        Debug.Log("ShowAccountCenter");
        s_JavaUnionSDKObj.Call("userCenter");
    }

    public void ShowFloatWindow(bool bShow)
    {
        Debug.Log("ShowFloatWindow");
        s_JavaUnionSDKObj.Call("showFloatWindow", bShow);
    }

    public void PlatformBreakpoint(string eventType)
    {
        Logger.Log("PlatformBreakpoint: " + eventType);

        s_JavaUnionSDKObj.Call("PlatformBreakpoint", eventType);
    }

    public void PlatfromTelbeRoSDKJLoginNoView(string name,string password,bool isLogin)
    {
        Logger.Log("PlatfromTelbeRoSDKJLoginNoView: " + name + " " + isLogin);
        // The password goes to Java but is left out of the log line above.
        s_JavaUnionSDKObj.Call("ltUnioSdkShowNoViewBind", name, password, isLogin);
        _onLoginError = LoginErrorResult;
    }

    public void PaltfromGetTelbeRoBind()
    {
        bool isBind = false;
        // A synchronous Java call; the result is cached in LPCommon.ThirdBindResult for
        // ShowThirdLoginNoView and the settings UI.
        isBind = s_JavaUnionSDKObj.Call<bool>("getBind");
        LPCommon.ThirdBindResult = isBind;
    }

    public void PaltfromShowBindView()
    {
        s_JavaUnionSDKObj.Call("ltUnioSdkBindbindview");
    }

    public void ApkBreakUp()
    {
        Debug.Log("ApkBreakUp 111");
        s_JavaUnionSDKObj.Call("APKBreakUp");

        Debug.Log("ApkBreakUp 222");
    }

    public void APKMerge()
    {
        Debug.Log("APKMerge 111");
        s_JavaUnionSDKObj.Call("APKMerge");

        Debug.Log("APKMerge 222");
    }

    public void onIsLTExitGame(string jsonStr)
    {
        var dic = Json.Deserialize(jsonStr) as Dictionary<string, object>;
        var msg = dic["isLTExitGame"].ToString();

        // Boolean.Parse throws on anything other than true or false, in any letter case. When
        // true, ExitGame runs with a null callback, so onExitCallback skips parseResult but still
        // logs the user out.
        if (Boolean.Parse(msg))
        {
            ExitGame(null);
        }
        else
        {
            var nc = NetworkController.instance;
            nc.HandleInGameEscape();
        }
       
    }

    /// <summary>
    /// Static so that it can run from onLoginSuccess or from a cold start that uses the stored
    /// login JSON.
    /// </summary>
    public static void SDKRequestUserVerify()
    {
        Debug.Log("SDKRequestUserVerify");

        // [ThirdLogin]
        if (aosLogin) {
            Debug.Log("is aosLogin, return");
            return;
        }

        // On a fresh launch the static field is empty, so the JSON that onLoginSuccess saved in
        // PlayerPrefs is restored.
        if (string.IsNullOrEmpty(LPCommon.ThirdLoginId))
        {
            LPCommon.ThirdLoginId = PlayerPrefs.GetString("ThirdLoginId");
        }
        // No account yet (first start): the verify comes with onLoginSuccess.
        if (string.IsNullOrEmpty(LPCommon.ThirdLoginId))
            return;

        if (LPPopupController.instance)
        {
            Debug.Log("Json.Deserialize:" + LPCommon.ThirdLoginId);
            // The uid and channelid lookups at the end assume the stored JSON holds both keys.
            var jsonObj = Json.Deserialize(LPCommon.ThirdLoginId) as Dictionary<string, object>;
            if (!String.IsNullOrEmpty(LPCommon.ThirdLoginId))
               LPCommon.instance.user._channelId = jsonObj["channelid"].ToString();
            // While a bind is in progress, popups and verify are skipped and aosLogin stays false,
            // so a later call can still verify.
            if (!LPCommon.IsThirdBindIng)
            {
                if (NetworkProxy.isNetWorkReachable())
                {
                    instance.LoginSucceResultClosePopop();
                    // [ThirdLogin]
                    if (LPCommon._curScene != "CorpLogo") {
                        Debug.Log("SDKRequestUserVerify=>LPPopupController.instance.RequestUserVerify");
                        LPPopupController.instance.RequestUserVerify();
                    }
                }
                // Set whether or not the network was reachable; every later call then returns at
                // the top until onLoginSuccess clears the flag.
                aosLogin = true;
            }
            // Runs even during a bind, refreshing the cached bind state before the uid and channel
            // are stored.
            instance.PaltfromGetTelbeRoBind();
            LPCommon.ThirdLoginUid = jsonObj["uid"].ToString();
            LPCommon.ThirdLoginCurrentChannelId = jsonObj["channelid"].ToString();
        }
    }

    /// <summary>
    /// Persists the raw login JSON in memory and in PlayerPrefs, sets the user's channel, then runs
    /// the verify step that reads that same JSON.
    /// </summary>
    public void onLoginSuccess(string jsonStr)
    {
        // Cleared first; otherwise a flag left over from an earlier login would make the
        // SDKRequestUserVerify call below return at once.
        aosLogin = false;
        PlatformBreakpoint("Game_Platform_Login");

        LPCommon.ThirdLoginResult = true;
        LPCommon.ThirdLoginId = jsonStr;

        // Save flushes to disk straight away, so a cold start can restore the login in
        // SDKRequestUserVerify.
        PlayerPrefs.SetString("ThirdLoginId", jsonStr);
        PlayerPrefs.Save();
        Debug.Log("onLoginSuccess ThirdLoginId:" + jsonStr);

        var jsonObj = Json.Deserialize(jsonStr) as Dictionary<string, object>;
        var channelid = jsonObj["channelid"].ToString();

        LPCommon.instance.user._channelId = channelid;

        SDKRequestUserVerify();

        Debug.Log("TelbeRoSDKUtil onLoginSucess: end" + jsonStr);
    }

    private void initArmSdk(string jsonstr)
    {
    }

    /// <summary>
    /// Does nothing when no callback is pending. Otherwise it requires msg and code keys, and
    /// Int32.Parse throws if code is not an integer string; for example, code "0" with msg "ok"
    /// calls callback(0, "ok").
    /// </summary>
    private void parseResult(string jsonStr, OnOperationResult callback)
    {
        if (callback == null)
        {
            return;
        }

        var jsonObj = Json.Deserialize(jsonStr) as Dictionary<string, object>;
        var msg = jsonObj["msg"].ToString();
        var code = jsonObj["code"].ToString();
        callback(Int32.Parse(code), msg);
    }

    /// <summary>
    /// The handler is always reset to LoginErrorResult before parsing, so login errors reach it
    /// even when ShowLoginView was never called. It is cleared afterwards.
    /// </summary>
    public void onLoginError(string jsonStr)
    {
        _onLoginError = LoginErrorResult;
        PlatformBreakpoint("Game_Platform_Login_Fail");
        Logger.Log("onLoginError: " + jsonStr);
        parseResult(jsonStr, _onLoginError);
        _onLoginError = null;
    }

    public void onPayCallback(string jsonStr)
    {
        Logger.Log("onPayCallback: " + jsonStr);

        parseResult(jsonStr, _onPayResult);

        // Cleared after dispatch, so a duplicate reply finds no callback and parseResult returns
        // early.
        _onPayResult = null;
    }

    public void onLogoutCallback(string jsonStr)
    {
        Logger.Log("onLogoutCallback: " + jsonStr);

        parseResult(jsonStr, _onLogoutResult);

        _onLogoutResult = null;
    }

    /// <summary>
    /// Unlike the other reply handlers, this one also triggers the game's own logout, using
    /// argument 1.
    /// </summary>
    public void onExitCallback(string jsonStr)
    {
        Logger.Log("onExitCallback: " + jsonStr);

        parseResult(jsonStr, _onExitGameResult);

        _onExitGameResult = null;
        LPPopupController.instance.RequestUserLogout(1);
    }

    public void onLTInitSuccessResult(string jsonStr)
    {
        var jsonObj = Json.Deserialize(jsonStr) as Dictionary<string, object>;
        var msg = jsonObj["msg"].ToString();
        // TryParse leaves the flag false when msg is not a boolean string, which keeps
        // ShowLoginView blocked.
        Boolean.TryParse(msg, out _IsInitSuccess);

        // This reply uses the key channelID, while the login JSON uses channelid.
        LPCommon.instance.user._channelId = jsonObj["channelID"].ToString();
        Debug.Log("isinit  = " + msg + "_IsInitSuccess = " + _IsInitSuccess+ "  _channelId = "  + LPCommon.instance.user._channelId);
    }

    /// <summary>
    /// Only closes the tracked SDK_INIT_S/SDK_INIT_E pair; the payload is ignored.
    /// </summary>
    public void onInitResult(string jsonStr)
    {
        GrowthyController.TrackSequentialEvent_INFLOW_SEQUENTIAL("SDK_INIT_E");
    }

    /// <summary>
    /// Caches the bind state. The settings popup's buttons are refreshed only when that popup
    /// exists and is currently shown.
    /// </summary>
    public void onLTBindGame(string jsonStr)
    {
        var isBind = false;
        var jsonObj = Json.Deserialize(jsonStr) as Dictionary<string, object>;
        var msg = jsonObj["isBind"].ToString();
        Boolean.TryParse(msg, out isBind);
        LPCommon.ThirdBindResult = isBind;
        if (PopupManager.instance.GetPopup<SettingPopup>() != null)
        {
            if (PopupManager.instance.IsPopupShown<SettingPopup>())
            {
                PopupManager.instance.GetPopup<SettingPopup>().UpdateBtnState();
            }
        }
        
    }

    public void onLTLoginRegistGame(string jsonStr)
    {
        // Any pending callback gets the reply first; the code is then parsed again to pick the
        // third-party button state.
        parseResult(jsonStr, _onLTLoginRegistGameResult);
        var jsonObj = Json.Deserialize(jsonStr) as Dictionary<string, object>;
        var msg = jsonObj["msg"].ToString();
        var code = jsonObj["code"].ToString();

        // Codes that match none of the listed cases show the switch button; for example, an
        // unlisted code sets IsSwicthThirdBtn to true.
        switch (Int32.Parse(code))
        {
            case (int) LTNetCode.Logo_Third_Type_SHOW_ACCOUNT_View:
                ShowThirdLoginNoView();
                LPCommon.IsSwicthThirdBtn = false;
                break;
            case (int) LTNetCode.Logo_Third_Type_SHOW_BTN:
                LPCommon.IsSwicthThirdBtn = true;
                break;
            case (int) LTNetCode.Logo_Third_Type_HIDE_BTN:
                LPCommon.IsSwicthThirdBtn = false;
                break;
            default:
                LPCommon.IsSwicthThirdBtn = true;
                break;
        }

        Debug.Log("onLTLoginRegistGame  = " + jsonStr+ "LPCommon.IsSwicthThirdBtn"+ LPCommon.IsSwicthThirdBtn);
        _onLTLoginRegistGameResult = null;
    }

    /// <summary>
    /// Handles login and registration results. The Logo_ThirdUid case only stores the uid, and both
    /// success cases depend on it having arrived earlier, because ThirdPlatformSavePalyerInfo does
    /// nothing without it.
    /// </summary>
    public void onLTLoginRegistResult(string jsonStr)
    {
        var jsonObj = Json.Deserialize(jsonStr) as Dictionary<string, object>;
        var msg = jsonObj["msg"].ToString();
        var code = jsonObj["code"].ToString();
        switch(Int32.Parse(code))
        {
            // The order matters: credentials are saved and the tip is shown while the login popup
            // still exists, and the popups are closed last.
            case (int)LTNetCode.Logo_ThirdLogin_SUCCESS:
                ThirdPlatformSavePalyerInfo();
                ShowTipsMsg(msg);
                SetRoleInfo();
                LoginSucceResultClosePopop();
                break;
            case (int)LTNetCode.Logo_ThirdLogin_ACCOUNT_NO_EXISTENCE:
                ClearErrorNamePass();
                ShowTipsMsg(msg);
                break;
            case (int)LTNetCode.Logo_ThirdCreate_SUCCESS:
                ThirdPlatformSavePalyerInfo();
                ShowTipsMsg(msg);
                // Clearing isNewCreate before SetRoleInfo sends that method down its else branch,
                // which reports only when curLevel is 1 or less.
                LPCommon.instance.isNewCreate = false;
                SetRoleInfo();
                LoginSucceResultClosePopop();
                break;
            case (int)LTNetCode.Logo_ThirdCreate_ACCOUNT_EXISTENCE:
                ClearErrorNamePass();
                ShowTipsMsg(msg);
                break;
            case (int)LTNetCode.Logo_ThirdUid:
                LPCommon.ThirdDeviceFastLoginUID = msg;

                PlayerPrefs.SetString("ThirdDeviceFastLoginUID", msg);
                break;
            default:
                ShowTipsMsg(msg);
                break;


        }
    }

    /// <summary>
    /// Saves the typed name and password under the fast-login uid. If the account popup is shown,
    /// the user is added to it; otherwise a one-entry list is passed to SetStoreUsers.
    /// </summary>
    private void ThirdPlatformSavePalyerInfo()
    {
        if (!string.IsNullOrEmpty(LPCommon.ThirdDeviceFastLoginUID))
        {
            if (PopupManager.instance.IsPopupShown<OppoLoginPopup>())
            {
                PopupManager.instance.GetPopup<OppoLoginPopup>().AddNewUser(LPCommon.ThirdDeviceFastLoginUID, LoginPopup._UserCurrentInputName, LoginPopup._UserCurrentInputPassword);
            }
            else
            {
                List<LoginUserInfo> users = new List<LoginUserInfo>();
                LoginUserInfo userInfo = new LoginUserInfo();
                userInfo.uid = LPCommon.ThirdDeviceFastLoginUID;
                userInfo.username = LoginPopup._UserCurrentInputName;
                userInfo.pwd = LoginPopup._UserCurrentInputPassword;
                users.Add(userInfo);
                OppoLoginPopup.SetStoreUsers(users);
            }
        }
    }

    private void ClearErrorNamePass()
    {
        LoginPopup._UserCurrentInputName = string.Empty;
        LoginPopup._UserCurrentInputPassword = string.Empty;
    }

    /// <summary>
    /// Refreshes the bind flag synchronously first, then shows the stored user list if an account
    /// is bound, or the plain login popup if not.
    /// </summary>
    private void ShowThirdLoginNoView()
    {

        instance.PaltfromGetTelbeRoBind();
        if (LPCommon.ThirdBindResult)
        {
            var oppoPopup = PopupManager.instance.GetPopup<OppoLoginPopup>();
            oppoPopup.InitUserList();
        }
        else
        {
            LoginPopup.ShowLoginPopup(false);
        }

    }
    private void LoginSucceResultClosePopop()
    {
        PopupManager.instance.HidePopup<OppoLoginPopup>(false, false);
        PopupManager.instance.HidePopup<OppoSelectPopup>(false, false);
        PopupManager.instance.HidePopup<LoginPopup>(false, false);
    }

    /// <summary>
    /// Reports role info to a fixed server 1001. For a new character, sendtype is "1" at level 1
    /// and "0" otherwise. For an existing one at level 1 or below, two reports are sent, "2" then
    /// "1"; above level 1, nothing is sent.
    /// </summary>
    public void SetRoleInfo()
    {
        string serverID = "1001";
        var isNewCreate = LPCommon.instance.isNewCreate;
        if (isNewCreate)
        {
            string sendtype = "1";
            if (LPCommon.instance.curLevel != 1)
            {
                sendtype = "0";
            }
            LPPopupController.instance.TelbeRoAOSSetRoleInfo(LPCommon.instance.curLevel, sendtype, serverID);
        }
        else
        {
            if (LPCommon.instance.curLevel <= 1)
            {
                LPPopupController.instance.TelbeRoAOSSetRoleInfo(LPCommon.instance.curLevel, "2", serverID);
                LPPopupController.instance.TelbeRoAOSSetRoleInfo(LPCommon.instance.curLevel, "1", serverID);
            }
        }
    }

    /// <summary>
    /// Stops the login popup's loading indicator and shows msg as its tip.
    /// </summary>
    private void ShowTipsMsg(string msg)
    {
        var loginPopup = PopupManager.instance.GetPopup<LoginPopup>();
        loginPopup.ShowOrHideLoading(false);
        loginPopup.SetTipsInfo(msg);
    }

    /// <summary>
    /// Same report as SetRoleInfo, but with sendtype "0" for a server chosen by the caller.
    /// </summary>
    public void PaySetRoleInfoByServerId(string serverID)
    {
        LPPopupController.instance.TelbeRoAOSSetRoleInfo(LPCommon.instance.curLevel, "0", serverID);
    }

    /// <summary>
    /// The branch depends on whether serverUrl contains "tishen": AssetsNull shows a dialog only
    /// when it does not, ThirdDeviceFastLogin closes the login popups only when it does, and every
    /// other code goes to LPCommonShowItems.
    /// </summary>
    public void LoginErrorResult(int code, string msg)
    {
        bool isTishen = false;
        var currUrl = NetworkController.instance.serverUrl;
        Debug.Log("currUrl = " + currUrl +" "+ isTishen);
        if(currUrl.Contains("tishen"))
        {
            isTishen = true;
        }
        else
        {
            isTishen = false;
        }
        Debug.Log("currUrl = " + currUrl + " " + isTishen);
        switch (code)
        {
            case (int) LTNetCode.AssetsNull:
                if (!isTishen)
                {
                    LPCommonDialog.ShowOkay(msg);
                }
                break;
            case (int)LTNetCode.ThirdDeviceFastLogin:
                if (isTishen)
                {
                    PopupManager.instance.HidePopup<OppoLoginPopup>(false, false);
                    PopupManager.instance.HidePopup<OppoSelectPopup>(false, false);
                    PopupManager.instance.HidePopup<LoginPopup>(false, false);
                }
                break;
            default:
                LPCommonShowItems.instance.SetInfo(msg);
                break;
        }
    }
}
