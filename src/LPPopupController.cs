/*
 * Handles the app's pause and resume cycle and its login traffic. On pause it closes the network,
 * stops analytics, schedules a local notification for when hearts are full, and starts a worker
 * thread that sends a logout if the app stays paused for about sixty seconds. On resume it clears
 * that flag, restarts network checks and analytics, and brings the music back after a delay. The
 * main thread and the worker share isStartUpdateElapsed and _curThread. The logout reuses the mid
 * and app id that RequestUserVerify_new stores, so a logout sent before any verify request is
 * skipped.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using RENVIVIA;

public partial class LPPopupController : MonoBehaviour
{
    /// <summary>
    /// Gets the running activity from UnityPlayer.currentActivity and passes it, together with the
    /// user number, to the SetXGAccount call on NotificationInstance.
    /// </summary>
    public static void AndroidSetXGAccount(string userNum)
    {
        Logger.Log("Android AndroidSetXGAccount");
        Debug.Log("AndroidSetXGAccount = " + userNum);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        NotificationInstance.Call("SetXGAccount", jo, userNum);
    }

    /// <summary>
    /// Does nothing once resume has cleared isStartUpdateElapsed; otherwise it sends a logout with
    /// option 0.
    /// </summary>
    public void sendBackgroundLogout()
    {
        if (isStartUpdateElapsed == false) return;
        this.RequestUserLogout(0);
    }

    private void sendLog()
    {
        try
        {
            int count = 0;
            // Counts one-second sleeps. On the sixtieth the check runs once and count becomes -1,
            // which ends the loop, so each worker lives about one minute.
            while (count > -1)
            {
                count = count + 1;
                System.Threading.Thread.Sleep(1000);
                if (count == 60)
                {
                    // Resume clears this flag, so a resume inside the minute suppresses the logout
                    // even if the thread is still sleeping; a later pause's flag is its own thread's.
                    if (isStartUpdateElapsed == true && _curThread == System.Threading.Thread.CurrentThread)
                    {
                        sendBackgroundLogout();
                        isStartUpdateElapsed = false;
                    }
                    count = -1;
                }
            }
            // Any exception thrown in the loop ends the worker silently in the empty catch.
            stropThread();
        }
        catch (System.Exception e)
        {
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        const int notifyId = 1111;
        if (pauseStatus)
        {
            Application.runInBackground = true;

            if (NetworkProxy.instance)
            {
                NetworkProxy.instance.CloseNet2();
            }

            // _stopTime keeps local time, while _pausedTime is UTC shifted by TimeUtils.gzHour,
            // the same clock that the notification hour check below uses.
            _stopTime = DateTime.Now;
            _pausedTime = DateTime.UtcNow.AddHours(TimeUtils.gzHour);
            if (Speaker.instance)
            {
                Speaker.instance.PauseMusic();
            }
            // A missing heartAlert preference reads as 1, so heart reminders are on by default.
            var isHeartAlert = Convert.ToBoolean(PlayerPrefs.GetInt("heartAlert", 1));
            GrowthyController.FlushAllEvents();
            if (Growthy.Growthy.isStarted())
                Growthy.Growthy.stop();

            // Set before the worker starts, so that the worker's sixty-second check sees the
            // pause.
            isStartUpdateElapsed = true;
            // Any earlier worker is aborted first (.NET has no Abort: it lives on, and only the current one logs out).
            stropThread();
            _curThread = new System.Threading.Thread(new System.Threading.ThreadStart(sendLog));
            _curThread.Start();

            // Cancelling id 1111 first leaves at most one heart reminder pending; it is scheduled
            // again below only when every condition holds.
            CancelNotification(notifyId);
            if (isHeartAlert && LPCommon.instance.heartCount < 5 && LPCommon.instance.remainingForHeart > 0)
            {
                // Each heart takes 1800 seconds, and the elapsed part of the current interval is
                // subtracted. Example: heartCount 3 and remainingForHeart 600 give 2*1800 - 1200 =
                // 2400 seconds until all five hearts are full.
                var nextHeartSec =
                    (5 - LPCommon.instance.heartCount) * 1800 - (1800 - LPCommon.instance.remainingForHeart);
                if (nextHeartSec > 0)
                {
                    var dt = DateTime.UtcNow.AddHours(TimeUtils.gzHour).AddSeconds(nextHeartSec);
                    // Hour runs from 0 to 23, so this allows 9:00 through 23:59 on the shifted
                    // clock; a full-heart time outside that window gets no reminder.
                    if (dt.Hour > 8 && dt.Hour <= 23)
                    {
                        string notifyHeartFull = Localization.Get("lb_localpush_full_heart");
                        ReserveNotification(notifyId, (int)nextHeartSec, Localization.Get("lb_app_name"), notifyHeartFull);
                    } 
                }
            }
        }
        else
        {
            // Clearing the flag first stops a worker that is still sleeping from logging out at
            // its sixty-second check.
            isStartUpdateElapsed = false;

            if (NetworkProxy.instance)
            {
                NetworkProxy.instance.StartHttpCheck();
            }

            Logger.Log("OnApplicationPause Resume!!!!!");

            if (Growthy.Growthy.isInitialized() && !Growthy.Growthy.isStarted())
                Growthy.Growthy.start();

            if (Speaker.instance)
            {
                // Music is paused again and resumed two seconds later. Any pending ResumeSound is
                // cancelled first, so repeated resumes restart the delay instead of stacking
                // calls.
                Speaker.instance.PauseMusic();
                if (IsInvoking("ResumeSound"))
                {
                    CancelInvoke("ResumeSound");
                }
                Invoke("ResumeSound", 2f);
            }

            // Asset sync is skipped while the user number is still 0.
            if (LPCommon.instance.user._number != 0)
            {
                LPCommon.instance.RequestAssetSync();
            }
            CancelNotification(notifyId);
            // Stays at MaxValue until the next pause stores a real time.
            _pausedTime = DateTime.MaxValue;
        }
    }

    /// <summary>
    /// Aborts the tracked worker and clears the reference. If Abort throws, the exception is
    /// swallowed and the field stays set.
    /// </summary>
    private void stropThread()
    {
        try
        {
            if (_curThread != null)
            {
                _curThread.Abort();
                _curThread = null;
            };
        }
        catch (System.Exception e)
        {
        }
    }

    /// <summary>
    /// Reached only through Invoke and CancelInvoke by its string name in OnApplicationPause, so
    /// renaming it means updating those strings too.
    /// </summary>
    void ResumeSound()
    {
        Logger.Log("ResumeSound");

        if (Speaker.instance)
        {
            Speaker.instance.ResumeMusic();
        }
    }

    /// <summary>
    /// Intro's download starts only when Intro.instance exists, but the CheckDownload coroutine
    /// starts either way.
    /// </summary>
    public void DownloadResources()
    {
        Logger.Log("LPPopupController DownloadResources>>>>>>>>");
        if (Intro.instance)
            Intro.instance.DownloadResources();
        StartCoroutine(CheckDownload());
    }

    public void LoadLobbyScene()
    {
        Logger.Log("LPPopupController LoadLobbyScene>>>>>>>>");
        StartCoroutine(CheckLoadScene());
    }

    #region requests
    public void RequestNewUrl()
    {

        var reqGetConnectedUrl_v236 = new REQ_GetConnectedUrl_V236();
        reqGetConnectedUrl_v236.version = NetworkController.instance._clientVersion;

        Logger.Log("RequestNewUrl.version = " + reqGetConnectedUrl_v236.version);
        NetworkController.instance.HttpAsyncCall(reqGetConnectedUrl_v236, true, false);
    }

    public void RequestUserVerify()
    {
        // Without reachability, nothing is sent and no event is tracked.
        if (NetworkProxy.isNetWorkReachable())
        {
            GrowthyController.TrackSequentialEvent_INFLOW_SEQUENTIAL("SDK_LOGIN_E");
            IOSApplyVersion.REQApplyVersion(null);
        }
    }

    public void RequestUserLogout(byte option)
    {
        // reqStrMid and reqStrAppid are set only by RequestUserVerify_new, so this is a no-op
        // until a verify request has been built.
        if (string.IsNullOrEmpty(reqStrMid) || string.IsNullOrEmpty(reqStrAppid)) return;
        var req = new REQ_UserLogout();
        req.strMid = reqStrMid;
        req.strAppId = reqStrAppid;
        req.option = option;
        NetworkController.instance.HttpAsyncCall(req, true, false);
    }

    public void RequestUserVerify_new()
    {
        var reqUserVerify = new REQ_V120_UserVerify();
        // An empty ThirdLoginId is refilled from PlayerPrefs before either branch reads it.
        if (string.IsNullOrEmpty(LPCommon.ThirdLoginId))
        {
            LPCommon.ThirdLoginId = PlayerPrefs.GetString("ThirdLoginId");
        }
        // Offline login needs a stored user id, a saved config whose login client version equals
        // the current one, and all resources downloaded; if any of these is missing, the method
        // returns without sending a request.
        if (LPCommon.IsOfflineLogin)
        {
            Debug.Log("LPCommon.IsOfflineLogin:" + LPCommon.IsOfflineLogin);
            var uid = LocalStorage.instance.getLastUserId();
            Debug.Log("uid:" + uid);
            if (uid == 0) return;
            LocalStorage.instance.LoadUserConfig(uid);
            if (LocalStorage.instance.getLoginClientVersion() != NetworkController.instance._clientVersion
                || LocalStorage.instance.getIsAllResDownloaded() == false)
            {
                Debug.Log("LocalStorage.instance.getLoginClientVersion():"+LocalStorage.instance.getLoginClientVersion());
                Debug.Log("NetworkController.instance._clientVersion:" + NetworkController.instance._clientVersion);
                Debug.Log("LocalStorage.instance.getIsAllResDownloaded():" + LocalStorage.instance.getIsAllResDownloaded());
                return;
            }
        }
        else
        {
            // Online login needs both checks to pass before a request is built.
            if (!LPCommon.CheckUserName() || !LPCommon.CheckThirdLoginResult())
            {
                Debug.Log("LPCommon.CheckUserName():" + LPCommon.CheckUserName());
                Debug.Log("LPCommon.CheckThirdLoginResult()"+LPCommon.CheckThirdLoginResult());
                return;
            }
        }

        reqUserVerify.strAppId = "0";
        // Random.Range with int arguments excludes the upper bound, so the icon is 1 to 6.
        reqUserVerify.iconUrl = UnityEngine.Random.Range(1, 7).ToString();
        GrowthyController.TrackSequentialEvent_INFLOW_SEQUENTIAL("NICKNAME_S");
        reqUserVerify.strNick = Localization.Get("lb_default_name");
        

		// The mid comes from the user name, from the third-party login result, or from the device
		// id, in that order of precedence.
		if (GameController.instance.mUseUserName)
		{
			reqUserVerify.strMid = LPCommon.UserName;

			Logger.Log("user name = " + LPCommon.UserName);
		}
		else
		{
            if (LPCommon.ThirdLoginResult)
            {
                Intro.instance._startButton.gameObject.SetActive(false);
              
                reqUserVerify.strMid = LPCommon.ThirdLoginId;
                // ThirdLoginId is parsed as JSON here, and uid, token, channelid and gameid must
                // all be present or the dictionary lookup throws before anything is sent. Example:
                // uid 42 and token t9 give strMid "42|t9", with channelid as the app id.
                Dictionary<string, object> d_str = MiniJSON.Json.Deserialize(LPCommon.ThirdLoginId) as Dictionary<string, object>;
                string uid = d_str["uid"].ToString();
                string token = d_str["token"].ToString();
                string channelid = d_str["channelid"].ToString();
                string gameid = d_str["gameid"].ToString();

                reqUserVerify.strAppId = channelid;
                reqUserVerify.strMid = uid + "|" + token;
                LPCommon.instance.user._channelId = channelid;

            }
            else
            {
                reqUserVerify.strMid = SystemInfo.deviceUniqueIdentifier;
                reqUserVerify.strAppId = "0";
            }
        }

      
        // With the branches above, the country code ends up as either "0" or the channel id.
        if (reqUserVerify.strAppId == null || string.Empty.Equals(reqUserVerify.strAppId))
        {
            reqUserVerify.strCountryCode = "0";
        }
        else
        {
            reqUserVerify.strCountryCode = reqUserVerify.strAppId;
        }

        LPCommon.instance.osType = (sbyte)E_OS_TYPE.OST_LEOPARD;
        reqUserVerify.strAccessToken = "Token";
        GrowthyController.TrackSequentialEvent_INFLOW_SEQUENTIAL("NICKNAME_E");

        reqUserVerify.loginType = (byte)E_LOGIN_TYPE.LT_DEVICE_ID;
        reqUserVerify.osType = LPCommon.instance.osType;
        int major, minor, build;
        NetworkController.instance.GetClientVersion(out major, out minor, out build);
        // Each version part is cast to sbyte, so a part above 127 wraps; for example, build 200 is
        // sent as -56.
        reqUserVerify.majorNo = (sbyte)major;
        reqUserVerify.minorNo = (sbyte)minor;
        reqUserVerify.buildNo = (sbyte)build;

        // These are stored before the send, so a later logout uses them even if this request
        // fails.
        reqStrMid = reqUserVerify.strMid;
        reqStrAppid = reqUserVerify.strAppId;

        reqUserVerify.strDevice = SystemInfo.deviceModel;
        reqUserVerify.strOs = SystemInfo.operatingSystem;
        // The device id is only a fallback; a non-empty MAC address replaces it with colons
        // removed and letters lowercased, so AA:BB:CC:01:02:03 becomes aabbcc010203.
        reqUserVerify.strMac = SystemInfo.deviceUniqueIdentifier;
        Logger.Log("-------------RequestUserVerify_new----------4--1------" +SystemInfo.deviceUniqueIdentifier);
        Logger.Log("-------------SystemInfo.graphicsDeviceVersion------" + SystemInfo.graphicsDeviceVersion);
        Logger.Log("-------------SystemInfo.graphicsDeviceVendorID------" + SystemInfo.graphicsDeviceVendorID);
        Logger.Log("-------------SystemInfo.graphicsDeviceName------" + SystemInfo.graphicsDeviceName);
        string strMac = GetMacAddress();
        if (!string.IsNullOrEmpty(strMac))
        {
            strMac = strMac.Replace(":", string.Empty);
            strMac = strMac.ToLower();
            reqUserVerify.strMac = strMac;
        }
        Logger.Log("-------------RequestUserVerify_new----------5--------");
        Logger.Log("reqUserVerify.strDevice = " + reqUserVerify.strDevice);
        Logger.Log("reqUserVerify.strOs = " + reqUserVerify.strOs);
        Logger.Log("reqUserVerify.strMac = " + reqUserVerify.strMac);
        // Only the part before the first '|' is logged, so for third-party logins the token stays
        // out of the log.
        string logMid = reqUserVerify.strMid;
        if (!string.IsNullOrEmpty(logMid) && logMid.IndexOf('|') >= 0)
            logMid = logMid.Substring(0, logMid.IndexOf('|'));
        Logger.Log("reqUserVerify.strMid = " + logMid);
        GrowthyController.TrackSequentialEvent_INFLOW_SEQUENTIAL("GAME_LOGIN_S");

        NetworkController.instance.HttpAsyncCall(reqUserVerify, true, false);
    }
    #endregion
}
