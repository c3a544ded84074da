/*
 * Bridges the game to a native SDK layer and to the game server. Each request method fills a
 * ZaldaTraRequestDataModel with a service id, a random transaction id and an optional JSON body,
 * then hands it to the ZaldaTraBehavior component created in Start, with a lambda that sends the
 * reply to callback. Handlers registered by AddListener (onGameStart, onGameRestart, onGameExit,
 * onNoticeResult, onInAppBillingResult, reverseCallbackFromCore) parse the reply JSON with
 * getResponseModel and branch on its status, command, serviceId and code. On success, onGameStart
 * stores the profile and server addresses in LPCommon and sends the user verify message. Friend
 * lists are paged in with 10-second retry timers, and the purchase path locks lobby input while it
 * reserves, queries and buys products. Shared state includes the paging counters, the two load
 * flags, _nextAction and the productInfos cache.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using UnityJson;
using Growthy;
using ZaldaTra;
using RENVIVIA;

public class LineSDKController : MonoBehaviour
{
	/// <summary>
	/// Cached store data for one product, kept in productInfos under its productId; location is
	/// filled from _countryCode, not from the product reply.
	/// </summary>
	public class ProductInfo
	{
		public string productId;
		public string currency;
		public string displayPrice;
		public string price;
		public string location;
	}

	/// <summary>
	/// Set in Awake; if more than one controller awakens, the last one wins.
	/// </summary>
	private static LineSDKController _instance = null;

	public static LineSDKController instance { get { return LineSDKController._instance; } }

	/// <summary>
	/// Sent unchanged as the connectionTimeout field of the init request.
	/// </summary>
	private int _connectionTimeout = 10000;
	private string _gcmProjectNumber = "YOUR_GCM_PROJECT_NUMBER";

	public string _appID { get; set; }
	public string _countryCode { get; set; }
	public string _languageCode { get; set; }
	public string _serverZone { get; set; }
	/// <summary>
	/// Created in Start and used by every request to make transaction ids, so no request method may
	/// run before Start.
	/// </summary>
	private System.Random random;

	/// <summary>
	/// The component that carries requests to native code and receives its callbacks; it is null
	/// until Start runs.
	/// </summary>
	private ZaldaTraBehavior mBehavior;

	/// <summary>
	/// 1-based start position of the next friend page, shared by the all-friends and game-friends
	/// paging; it is reset to 1 between the two passes.
	/// </summary>
	private int _curFriendsIndex = 1;
	/// <summary>
	/// Total reported by the most recent friend page reply, of whichever list is being paged.
	/// </summary>
	private int _totalFriendCount = 0;
	[HideInInspector]
	public bool _loadAllFriendInfo = false;
	[HideInInspector]
	public bool _loadGameFriendInfo = false;
	[HideInInspector]
	public string _serverAddress = string.Empty;
	[HideInInspector]
	public string _CDNAddress = string.Empty;

    /// <summary>
    /// One-shot continuation that onNoticeResult runs and then clears on some notice results.
    /// </summary>
    private System.Action _nextAction;

	/// <summary>
	/// Cache of product info keyed by productId. Entries are added only when absent, so the first
	/// reply for an id wins.
	/// </summary>
	public Dictionary <string, ProductInfo> productInfos = new Dictionary<string, ProductInfo>();

	void Awake ()
	{
		// Keeps this controller, and the callbacks bound to it, alive across scene loads.
		DontDestroyOnLoad (this);
		_instance = this;
	}

	private void Start()
	{
		// Request methods depend on both objects made here, so calls made before Start would hit
		// null fields.
		random = new System.Random ();

		// Instantiate GameObject which is Called Callback from NativeCode
		GameObject gameObject = new GameObject (ZaldaTraBehavior.gGameObjectName);
		// The new GameObject is given the name ZaldaTraBehavior.gGameObjectName so native
		// callbacks can reach the component added here.
		mBehavior = gameObject.AddComponent<ZaldaTraBehavior>();
	}

	// Make json string of Request
	private string makeJsonString(Dictionary<string, object> param)
	{
		Logger.Log ("makeJsonString");
		// Writes a flat JSON object with one property per dictionary entry, in the dictionary's
		// enumeration order; an empty dictionary yields an empty object.
		StringBuilder sb = new StringBuilder ();
		JsonWriter writer = new JsonWriter (sb);
		writer.WriteObjectStart ();
		foreach (KeyValuePair<string, object> pair in param)
		{
			Logger.Log ("KeyValuePair = " + pair.Key);
			writer.WritePropertyName (pair.Key);
			writer.Write (pair.Value);
		}
		writer.WriteObjectEnd ();

		return sb.ToString ();
	}

	/// <summary>
	/// Request LineSDK Init API to LINE Corp.
	/// </summary>
	public void InitLineSDK()
	{
		Dictionary<string, object> param1 = new Dictionary<string, object> ();
		param1.Add ("appId", "YOUR_APP_ID");
		param1.Add ("configKey", "YOUR_CONFIG_KEY");
		param1.Add ("connectionTimeout", _connectionTimeout);
		param1.Add ("gcmProjectNumber", _gcmProjectNumber);

		ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
		requestModel.serviceId = "init";
		// Transaction ids are random decimal strings from 0 to 99999999, not a sequence, so two
		// requests can in principle share one.
		requestModel.transactionId = random.Next(0, 100000000).ToString();
		requestModel.request = makeJsonString(param1);

		// The reply goes to callback, which shows the CC error dialog when an init request fails.
		mBehavior.callNative((string aParam) =>
			{
				callback (aParam);
			}, requestModel);
	}

	/// <summary>
	/// Request SDK initialize to growthy.
	/// </summary>
	public void InitGrowthy()
	{
		// Guards against initializing twice; the flag itself lives in GrowthyController.
		if (GrowthyController.growthyInit == true) {
			return;
		}
		Logger.Log ("InitGrowthy");
		Logger.Log ("Growthy.Growthy.initialize");
		Growthy.Growthy.initialize ("", "");
	}

	/// <summary>
	/// Register callback functions to native code
	/// </summary>
	private void AddListener()
	{
		// Each wrapper lambda forwards the native string to the handler of the same name.
		// Callbacks are assigned, not added, so calling this again replaces the earlier ones.
		System.Action<string> onGameStartAction = (String obj) =>
		{
			onGameStart(obj);
		};
		mBehavior.onGameStart = onGameStartAction;

		System.Action<string> onGamePauseAction = (String obj) =>
		{
			onGamePause(obj);
		};
		mBehavior.onGamePause = onGamePauseAction;

		System.Action<string> onGameResumeAction = (String obj) =>
		{
			onGameResume(obj);
		};
		mBehavior.onGameResume = onGameResumeAction;

		System.Action<string> onGameRestartAction = (String obj) =>
		{
			onGameRestart(obj);
		};
		mBehavior.onGameRestart = onGameRestartAction;

		System.Action<string> onGameExitAction = (String obj) =>
		{
			onGameExit(obj);
		};
		mBehavior.onGameExit = onGameExitAction;

		System.Action<string> onNoticeResultAction = (String obj) =>
		{
			onNoticeResult(obj);
		};
		mBehavior.onNoticeResult = onNoticeResultAction;

		System.Action<string> onInAppBillingResultAction = (String obj) =>
		{
			onInAppBillingResult(obj);
		};
		mBehavior.onInAppBillingResult = onInAppBillingResultAction;
        
		System.Action<string> reverseCallbackFromCoreAction = (String obj) =>
		{
			reverseCallbackFromCore(obj);
		};
		mBehavior.reverseCallbackFromCore = reverseCallbackFromCoreAction;
		
		// After all handlers are assigned, the native side is told to register them; a successful
		// addListener reply makes callback start LineLogin, so login begins only once listeners
		// exist.
		ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
		requestModel.serviceId = "addListener";
		requestModel.transactionId = random.Next(0, 100000000).ToString();

		mBehavior.callNative((string aParam) =>
			{
				callback (aParam);
			}, requestModel);
	}

	/// <summary>
	/// Gets the response model.
	/// </summary>
	/// <returns>The response model.</returns>
	/// <param name="aParam">A parameter.</param>
	private ZaldaTraResponseModel getResponseModel(string aParam)
	{
		// Parses the raw native JSON. Status and command are converted to integers, transactionId
		// and serviceId stay strings, and RstMsg is kept as a JSON node for the handlers to read.
		ZaldaTraJSONUtil jsonUtil = new ZaldaTraJSONUtil ();
		jsonUtil.jsonString = aParam;
		jsonUtil.makeReader ();

		ZaldaTraResponseModel responseModel = new ZaldaTraResponseModel ();
		responseModel.status = Convert.ToInt32 (jsonUtil.GetVal ("status"));
		// The command is converted through a 16-bit integer, so it must fit a short.
		responseModel.command = System.Convert.ToInt16 (jsonUtil.GetVal("command"));
		responseModel.transactionId = jsonUtil.GetVal ("transactionId");
		responseModel.serviceId = jsonUtil.GetVal ("serviceId");
		responseModel.RstMsg = jsonUtil.GetValJsonNode("RstMsg");

		return responseModel;
	}

	/// <summary>
	/// Raises the game start.
	/// </summary>
	/// <param name="aParam">A parameter.</param>
	public void onGameStart(string aParam)
	{
		Logger.Log ("onGameStart!!!!!!!!");

		ZaldaTraResponseModel responseModel = getResponseModel (aParam);
		// The code is read before the status is checked, so RstMsg must carry a code field that
		// converts to a number on every path.
		long error = System.Convert.ToInt64((string)responseModel.RstMsg["code"]);
		
	    // Success is tested against a literal 0, not an LGStatus member.
	    if (responseModel.status == 0)
		{
			// Login time is stored in UTC shifted by TimeUtils.gzHour hours.
			LPCommon.instance._loginTime = DateTime.UtcNow.AddHours (TimeUtils.gzHour);

			JSONNode serverAddress = responseModel.RstMsg["serverAddress"];
			_serverAddress = (string)serverAddress["GAMESERVER_ADDRESS"];
			_CDNAddress = (string)serverAddress ["CDNSERVER_ADDRESS"];

			JSONNode profile = responseModel.RstMsg["profile"];

			// A LINE login is recognised only when authType is exactly the string "true"; any
			// other value counts as a guest login.
			LPCommon.instance.lineLogin = System.Convert.ToString((string)responseModel.RstMsg["authType"]) == "true";

			// A guest has no friend list, so both load flags are set here. Friend replies are then
			// ignored, and the download check in reverseCallbackFromCore never fires for them.
			if (LPCommon.instance.lineLogin == false)
			{
				_loadAllFriendInfo = true;
				_loadGameFriendInfo = true;
			}

            Logger.Log("_serverAddress = " + _serverAddress);
            Logger.Log("_CDNAddress = " + _CDNAddress);

            LPCommon.instance.user._verifyToken = (string)responseModel.RstMsg ["verifyToken"];
            LPCommon.instance.user._profile._mid = (string)profile ["mid"];
			LPCommon.instance.user._profile._nick = (string)profile ["displayName"];
			LPCommon.instance.user._profile._photo = (string)profile ["pictureUrl"];

            // The "/small" suffix is added only for a LINE login with a non-empty picture URL;
            // every other case clears the photo.
            if (!string.IsNullOrEmpty(LPCommon.instance.user._profile._photo) && LPCommon.instance.lineLogin == true)
            {
                LPCommon.instance.user._profile._photo += "/small";
            }
            else
            {
                LPCommon.instance.user._profile._photo = string.Empty;
            }

            Logger.Log("profile._photo = " + LPCommon.instance.user._profile._photo);

			// Invalid Token
			if(responseModel.command == (int)LGCommand.CMD_LEAD_LINE_LOGIN)
			{
				Logger.Log ("onGameStart >> LGCommand.CMD_LEAD_LINE_LOGIN");
				LPCommon.instance.GotoLogin ();
			}
			else
			{
				// Builds the server verify request from the SDK reply. Order matters: the verify
				// call is sent before push registration, the LAN check, the Growthy start and the
				// profile and default-info requests.
				REQ_V120_UserVerify msg = new REQ_V120_UserVerify();
				msg.strAppId = _appID;
				msg.strCountryCode = _countryCode;
				msg.strAcceptLanguage = _languageCode;
				msg.strNick = LPCommon.instance.user._profile._nick;
				// Login type follows the authType check above; the OS type is always V1 here, and
				// it is also stored back on LPCommon.
				msg.loginType = LPCommon.instance.lineLogin ? (byte)LOGIN_TYPE.LINE : (byte)LOGIN_TYPE.GUEST;
				LPCommon.instance.osType = (sbyte)OS_TYPE.V1;
				msg.osType = LPCommon.instance.osType;

				int tMajor, tMinor, tBuild;
				NetworkController.instance.GetClientVersion (out tMajor, out tMinor, out tBuild);

				// Version parts are narrowed to sbyte, so each must be 0 to 127 to arrive
				// unchanged. For example, a build of 200 would be sent as -56.
				msg.majorNo = (sbyte)tMajor;
				msg.minorNo = (sbyte)tMinor;
				msg.buildNo = (sbyte)tBuild;
				msg.strMid = LPCommon.instance.user._profile._mid;

				msg.strAccessToken = (string)responseModel.RstMsg["accessToken"];
				msg.strVerifyToken = LPCommon.instance.user._verifyToken;

				NetworkController.instance.HttpAsyncCall(msg, true, false, -1);

				RegisterPushClient ();

				// Skipped after a maintenance or white-list status has set _donotCallLAN.
				if (!LPCommon._donotCallLAN)
				{
					CheckLANNotice();
				}

				InitGrowthy();
				Logger.Log("Growthy.Growthy.setLoginUser mid = " + LPCommon.instance.user._profile._mid + " LPCommon.instance.lineLogin = " + LPCommon.instance.lineLogin);

				Logger.Log("Growthy.Growthy.start");
				Growthy.Growthy.start ();

				//name update if name is "Unknown user" call getMyProfile every time
				if (LPCommon.instance.user._profile._nick == "Unknown User") {
					RequestGetMyProfile ();
				}

				RequestUserDefaultInfo ();
			}
		}
        else if(responseModel.status == (int)LGStatus.STAT_FAILURE)
		{
			// The "SS" prefix marks errors from onGameStart. The other handlers use RR, EE, FF and
			// CC, so the code on screen shows which path failed.
			string errString = Localization.Get ("lobby_request_fail") + "\nError Code = SS" + error.ToString();

			// Both dialog callbacks return to the login screen, so OK and dismiss behave the same.
			LPCommonDialog.ShowOkay (errString, () => 
				{
					LPCommon.instance.GotoLogin();
				}, () => 
				{
					LPCommon.instance.GotoLogin();
				});
		}
	}

	/// <summary>
	/// Raises the game pause.
	/// </summary>
	/// <param name="aParam">A parameter.</param>
	public void onGamePause(string aParam)
	{
        Logger.Log("callback onGamePause :" + aParam);

		ZaldaTraResponseModel responseModel = getResponseModel(aParam);
		
		// Maintenance sets _donotCallLAN so later game starts skip CheckLANNotice. A forced update
		// takes no action in this handler.
		if (responseModel.status == (int)LGStatus.STAT_MAINTENANCE)
		{
            LPCommon._donotCallLAN = true;
        }
        else if(responseModel.status == (int)LGStatus.STAT_FORCE_UPDATE)
        {
		}
	}

	/// <summary>
	/// Raises the game resume.
	/// </summary>
	/// <param name="aParam">A parameter.</param>
	public void onGameResume(string aParam)
	{
		Logger.Log ("callback onGameResume :" + aParam);

		ZaldaTraResponseModel responseModel = getResponseModel(aParam);

		// Only the white-list status changes state here, and it suppresses later LAN checks.
		if (responseModel.status == (int)LGStatus.STAT_SUCCESS)
		{
		}
		else if(responseModel.status == (int)LGStatus.STAT_WHITE_LIST_USER)
		{
            LPCommon._donotCallLAN = true;
        }
    }

	/// <summary>
	/// Raises the game restart.
	/// </summary>
	/// <param name="aParam">A parameter.</param>
	public void onGameRestart(string aParam)
	{
		Logger.Log("callback onGameRestart :" + aParam);

        ZaldaTraResponseModel responseModel = getResponseModel(aParam);
        Logger.Log("responseModel.status = " + responseModel.status);
        // The code is read first because it is used in the log call and in several branches below.
        long error = System.Convert.ToInt64((string)responseModel.RstMsg["code"]);
        Logger.Log ("error = " + error);

		// The command and status are logged as their enum names, and the long code is narrowed to
		// int for the log call.
		SendNeloLog ("onGameRestart", "command = " + ((LGCommand)responseModel.command).ToString() + ", status = " + ((LGStatus)responseModel.status).ToString(), (int)LOG_LEVEL.Warn, (int)error);

        if (responseModel.status == (int)LGStatus.STAT_SUCCESS)
        {
        }
        else if (responseModel.status == (int)LGStatus.STAT_LOGIN_SUCCESS)
        {
            // After a login success, this specific command and code pair restarts the login
            // request.
            if (responseModel.command == (int)LGCommand.CMD_LOGIN && error == 131584)
            {
                LineLogin();
            }
        }
        else if (responseModel.status == (int)LGStatus.STAT_LOGIN_FAILED_WITH_ERROR_CODE)
        {
			// This code returns without any navigation or dialog.
			if (error == 131217)
			{
				return;
			}
			else if(error == (int)ERROR_CODE.ERROR_CODE_PAIRING_FAILED)
			{
				// A pairing failure goes to login without a dialog; other codes also go to login,
				// with a dialog only when the code is non-zero.
				LPCommon.instance.GotoLogin ();
			}
			else 
			{
				LPCommon.instance.GotoLogin ();

				if(error != 0)
				{
					LPCommonDialog.ShowOkay (Localization.Get("cm_error_login_fail") + "\nError Code = " + error.ToString (), null, null);
				}
			}
		}
		else if(responseModel.status == (int)LGStatus.STAT_CLOSE_WITH_ERROR_CODE)
		{
			// Closing with an error code simply restarts the SDK login.
			LineLogin ();
		}
		else if(responseModel.status == (int)LGStatus.STAT_FAILURE)
		{
			if (responseModel.command == (int)LGCommand.CMD_LOGIN) 
			{
				// A re-login code first deletes the stored auth info through LineLogout, and the
				// error dialog is shown after that.
				if (error == (int)ERROR_CODE.ERROR_CODE_NEED_RELOGIN) 
				{
					LineLogout ();
				}

				string errString = Localization.Get ("cm_error_login_fail") + "\nError Code = " + error.ToString();

				LPCommonDialog.ShowOkay (errString, () => 
					{
						LPCommon.instance.GotoLogin();
					}, () => 
					{
						LPCommon.instance.GotoLogin();
					});
			}
			else if (responseModel.command == (int)LGCommand.CMD_LEAD_LINE_LOGIN) 
			{
			} 
			else 
			{
				// Any other failing command shows the RR error and returns to login.
				string errString = Localization.Get ("lobby_request_fail") + "\nError Code = RR" + error.ToString();

				LPCommonDialog.ShowOkay (errString, () => 
					{
						LPCommon.instance.GotoLogin();
					}, () => 
					{
						LPCommon.instance.GotoLogin();
					});
			}
		}
	}

	/// <summary>
	/// Raises the game exit.
	/// </summary>
	/// <param name="aParam">A parameter.</param>
	public void onGameExit(string aParam)
	{
        Logger.Log("callback onGameExit :" + aParam);

		ZaldaTraResponseModel responseModel = getResponseModel(aParam);
		long error = System.Convert.ToInt64 ((string)responseModel.RstMsg["code"]);
		
		// Any of the three detection statuses shows one message, and both dialog buttons quit the
		// application.
		if(responseModel.status == (int)LGStatus.STAT_DETECT_ROOTING || responseModel.status
			== (int)LGStatus.STAT_DETECT_EMULATOR || responseModel.status == (int)LGStatus.STAT_DETECT_CHEATING)
		{
			string errString = Localization.Get ("lb_detect_rootcheat");

			LPCommonDialog.ShowOkay (errString, () => 
				{
					Application.Quit();
				}, () => 
				{
					Application.Quit();
				});
		}
        else if (responseModel.status == (int)LGStatus.STAT_LOGIN_FAILED_WITH_ERROR_CODE)
        {
            LPCommon.instance.GotoLogin();

            if (error != 0)
            {
                LPCommonDialog.ShowOkay (Localization.Get("cm_error_login_fail") + "\nError Code = " + error.ToString (), null, null);
            }
        }
		else if(responseModel.status == (int)LGStatus.STAT_AUTH_SUCCESS)
		{
			// For a login or HTTP request command, the LAN notice check runs first and LineLogin
			// is passed as its continuation.
			if (responseModel.command == (int)LGCommand.CMD_LOGIN || responseModel.command == (int)LGCommand.CMD_HTTP_REQUEST) 
			{
				CheckLANNotice( ()=>
					{
						LineLogin();
					});
			}

		}
		else if(responseModel.status == (int)LGStatus.STAT_FAILURE)
		{
			// The "EE" prefix identifies failures reported through onGameExit.
			string errString = Localization.Get ("lobby_request_fail") + "\nError Code = EE" + error.ToString();

			LPCommonDialog.ShowOkay (errString, () => 
				{
					LPCommon.instance.GotoLogin();
				}, () => 
				{
					LPCommon.instance.GotoLogin();
				});
		}
	}

	/// <summary>
	/// Raises the notice result.
	/// </summary>
	/// <param name="aParam">A parameter.</param>
	public void onNoticeResult(string aParam)
	{
		Logger.Log ("callback onNoticeResult :" + aParam);

		ZaldaTraResponseModel responseModel = getResponseModel(aParam);

		if(responseModel.status == (int)LGStatus.STAT_MAINTENANCE)
		{
			Logger.Log ("LGStatus.STAT_MAINTENANCE");
			LPCommon._donotCallLAN = true;
		}
		else if(responseModel.status == (int)LGStatus.STAT_FORCE_UPDATE)
		{
			Logger.Log ("LGStatus.STAT_FORCE_UPDATE");
		}
		else if(responseModel.status == (int)LGStatus.STAT_WHITE_LIST_USER)
		{
			Logger.Log ("LGStatus.STAT_WHITE_LIST_USER");
			LPCommon._donotCallLAN = true;
            // The pending action runs once and is cleared, so a later notice result cannot replay
            // it.
            if (_nextAction != null)
            {
                _nextAction();
                _nextAction = null;
            }
            else
            {
                Logger.Log("onNoticeResult  _nextAction is null");
            }
        }
		else if(responseModel.status == (int)LGStatus.STAT_SUCCESS)
		{
			Logger.Log ("LGStatus.STAT_SUCCESS");

			// On success or failure, the pending action runs only for the LAN command, so a failed
			// notice check still lets the flow continue.
			if (responseModel.command == (int)LGCommand.CMD_LAN)
			{
				Logger.Log ("responseModel.command == (int)LGCommand.CMD_LAN");
                if (_nextAction != null)
                {
                    _nextAction();
                    _nextAction = null;
                    Logger.Log("onNoticeResult STAT_SUCCESS CMD_LAN  _nextAction call");
                }

            }
            
        }
        else if (responseModel.status == (int)LGStatus.STAT_FAILURE)
        {
            if (responseModel.command == (int)LGCommand.CMD_LAN)
            {
                Logger.Log("responseModel.command == (int)LGCommand.CMD_LAN");

                if (_nextAction != null)
                {
                    _nextAction();
                    _nextAction = null;
                    Logger.Log("onNoticeResult STAT_SUCCESS STAT_FAILURE  _nextAction call");
                }

            }
        }
    }

	/// <summary>
	/// Raises the in app billing result.
	/// </summary>
	/// <param name="aParam">A parameter.</param>
	public void onInAppBillingResult(string aParam)
	{
		Logger.Log ("callback onInAppBillingResult :" + aParam);

		// Input is unlocked first, whatever the result; on success it is locked again while the
		// purchase result is sent to the server.
		UnlockPurchaseInput ();

		ZaldaTraResponseModel responseModel = getResponseModel(aParam);

		if(responseModel.status == (int)LGStatus.STAT_SUCCESS)
		{
			LockPurchaseInput ();

			REQ_V140_PurchaseResult msg = new REQ_V140_PurchaseResult();
			msg.userNo = LPCommon.instance.user._number;

            // The product id comes from the popup's reserved id when a popup controller exists,
            // otherwise it is sent as empty.
            msg.purchasedProductId = (LPPopupController.instance) ? LPPopupController.instance.reserveProductID : string.Empty;

            NetworkController.instance.HttpAsyncCall(msg, true, false, -1);
		}
		else
		{
			long error = System.Convert.ToInt64 ((string)responseModel.RstMsg ["code"]);

            // The USIM code gets its own message; every other failure code shows the generic
            // purchase-fail text.
            if (error == (int)ERROR_CODE.ERROR_CODE_USIM_NOT_ALLOWED)
            {
                LPCommonDialog.ShowOkay(Localization.Get("lb_purchase_error") + "\nError Code = " + error.ToString(), null, null);
            }
            else
            {
                LPCommonDialog.ShowOkay(Localization.Get("lb_purchase_fail") + "\nError Code = " + error.ToString(), null, null);
            }
		}
	}


	/// <summary>
	/// Raises the response from LineSDK.
	/// </summary>
	/// <param name="aParam">A parameter.</param>
	public void reverseCallbackFromCore(string aParam)
	{
        Logger.Log ("callback reverseCallbackFromCore :");

        ZaldaTraResponseModel responseModel = getResponseModel (aParam);

        // The code is parsed before any branch, so every reply routed here needs a numeric code
        // field.
        long error = System.Convert.ToInt64((string)responseModel.RstMsg["code"]);

        // Any friend reply, success or not, cancels its own pending retry timer before the status
        // is examined.
        if (responseModel.serviceId == "getMyFriends")
        {
            Logger.Log ("CancelInvoke(CheckLineFriendInfoTimeout)");
            if (IsInvoking("CheckLineFriendInfoTimeout"))
            {
                CancelInvoke("CheckLineFriendInfoTimeout");
            }
        }
        else if(responseModel.serviceId == "getMyGameFriends")
        {
            Logger.Log("CancelInvoke(CheckGameFriendInfoTimeout)");
            if (IsInvoking("CheckGameFriendInfoTimeout"))
            {
                CancelInvoke("CheckGameFriendInfoTimeout");
            }
        }

        if (responseModel.status == (int)LGStatus.STAT_SUCCESS)
        {
            Logger.Log ("Success!! serviceId:" + responseModel.serviceId);
            Logger.Log ("responseModel.RstMsg :" + responseModel.RstMsg.ToString ());

            if (responseModel.serviceId == "getMyFriends")
            {
                // Pages arriving after the full list is loaded, or for a guest, are dropped, and
                // the download check below is skipped as well.
                if (_loadAllFriendInfo)
                    return;

                _totalFriendCount = Convert.ToInt32 ((string)responseModel.RstMsg ["total"]);
                // The next start is start plus count. With total 1200 and pages of 500, start 1
                // gives 501, then 1001, then 1201; 1201 is not below 1200, so paging stops.
                _curFriendsIndex = Convert.ToInt32 ((string)responseModel.RstMsg ["start"]) + Convert.ToInt32 ((string)responseModel.RstMsg ["count"]);
                Logger.Log ("getMyFriends _totalFriendCount = " + _totalFriendCount + " _curFriendsIndex = " + _curFriendsIndex);

                UnityJson.JSONArray userList = (UnityJson.JSONArray)responseModel.RstMsg ["userList"];
                for (int i = 0; i < userList.Count; i++)
				{
                    JSONNode user = userList [i];

					LPUser userInfo = new LPUser ();

                    userInfo._mid = (string)user ["mid"];
                    userInfo._nick = (string)user ["displayName"];

                    string photo = (string)user ["pictureUrl"];
                    // Friend photos get the "/small" suffix only when the URL is non-empty,
                    // otherwise an empty string.
                    userInfo._photo = (photo == null || photo == string.Empty) ? string.Empty : photo + "/small";

                    // Duplicate mids across pages are ignored, so each friend is stored once.
                    if (!LPCommon.instance._dicFriendsInfo.ContainsKey (userInfo._mid))
					{
                        LPCommon.instance._dicFriendsInfo.Add (userInfo._mid, userInfo);
					}
				}

                // More pages remain, so the next page is requested with the updated
                // _curFriendsIndex.
                if (_curFriendsIndex < _totalFriendCount)
                {
                    RequestLineFriends();
                }
                else
                {
                    Logger.Log("_loadAllFriendInfo = true");
                    // The index is reset to 1 and both game and invite lists are cleared before
                    // the game-friend pass starts, so that pass begins from its first page.
                    _curFriendsIndex = 1;
                    _loadAllFriendInfo = true;

                    LPCommon.instance._lstGameFriends.Clear();
                    LPCommon.instance._lstInviteFriends.Clear();

                    RequestGameFriends();
                }
            }
            else if(responseModel.serviceId == "getMyGameFriends")
            {
                if (_loadGameFriendInfo)
                    return;

                _totalFriendCount = Convert.ToInt32((string)responseModel.RstMsg["total"]);
                _curFriendsIndex = Convert.ToInt32((string)responseModel.RstMsg["start"]) + Convert.ToInt32((string)responseModel.RstMsg["count"]);

                Logger.Log("start = " + Convert.ToInt32((string)responseModel.RstMsg["start"]) + " count = " + Convert.ToInt32((string)responseModel.RstMsg["count"]));
                Logger.Log("getMyGameFriends _totalFriendCount = " + _totalFriendCount + " _curFriendsIndex = " + _curFriendsIndex);

                UnityJson.JSONArray userList = (UnityJson.JSONArray)responseModel.RstMsg["userList"];

                Logger.Log("getMyGameFriends userList Count  = " + userList.Count);

                string userMid = string.Empty;
                for (int i = 0; i < userList.Count; i++)
                {
                    JSONNode user = userList[i];

                    userMid = (string)user["mid"];

                    // Only game friends already in the full friend dictionary are kept; others are
                    // skipped.
                    if (LPCommon.instance._dicFriendsInfo.ContainsKey(userMid))
                    {
                        LPCommon.instance._lstGameFriends.Add(userMid);
                    }
                }

                if (_curFriendsIndex < _totalFriendCount)
                {
                    RequestGameFriends();
                }
                else
                {
                    // After the last game-friend page, every known friend not in the game list is
                    // added to the invite list.
                    foreach (string friendMid in LPCommon.instance._dicFriendsInfo.Keys)
                    {
                        if (false == LPCommon.instance._lstGameFriends.Contains(friendMid))
                        {
                            LPCommon.instance._lstInviteFriends.Add(friendMid);
                        }
                    }

                    Logger.Log("_loadGameFriendInfo = true");
                    _loadGameFriendInfo = true;
                }
            }
			else if(responseModel.serviceId == "getMyProfile")
			{
				LPCommon.instance.user._profile._mid = (string)responseModel.RstMsg["mid"];
				LPCommon.instance.user._profile._nick = (string)responseModel.RstMsg["displayName"];
				LPCommon.instance.user._profile._photo = (string)responseModel.RstMsg["pictureUrl"];

				Logger.Log ("getMyProfile pictureUrl -  " + LPCommon.instance.user._profile._photo);

                // Here the suffix is added whenever the URL is non-empty, without the login-type
                // check made in onGameStart.
                if (!string.IsNullOrEmpty(LPCommon.instance.user._profile._photo))
                {
                    LPCommon.instance.user._profile._photo += "/small";
                }
                else
                {
                    LPCommon.instance.user._profile._photo = string.Empty;
                }
            }

            // Resources are downloaded only after both the friend and game-friend passes are
            // complete.
            if (responseModel.serviceId == "getMyFriends" || responseModel.serviceId == "getMyGameFriends")
            {
                if (_loadAllFriendInfo == true && _loadGameFriendInfo == true)
                {
                    LPPopupController.instance.DownloadResources();
                }
            }
        }
        else if (responseModel.status == 131584)
        {
            LineLogout();

            LPCommonDialog.ShowOkay(Localization.Get("cm_error_login_fail") + "\nError Code = " + error.ToString(), () =>
            {
                LPCommon.instance.GotoLogin();
            }, () =>
            {
                LPCommon.instance.GotoLogin();
            });                
        }
        else if (responseModel.status == (int)LGStatus.STAT_FAILURE)
        {
            // A failed friend request stops both retry timers, so paging does not keep retrying
            // behind the error dialog.
            if (responseModel.serviceId == "getMyFriends" || responseModel.serviceId == "getMyGameFriends")
            {
                if (IsInvoking("CheckLineFriendInfoTimeout"))
                {
                    CancelInvoke("CheckLineFriendInfoTimeout");
                }
                if (IsInvoking("CheckGameFriendInfoTimeout"))
                {
                    CancelInvoke("CheckGameFriendInfoTimeout");
                }

                Logger.Log("suerviceId = " + responseModel.serviceId + " request fail!!!!");
                string errString = Localization.Get("lobby_request_fail") + "\nError Code = FF" + error.ToString();

                LPCommonDialog.ShowOkay(errString, () =>
                {
                    LPCommon.instance.GotoLogin();
                }, () =>
                {
                    LPCommon.instance.GotoLogin();
                });
            }
        }
    }

	/// <summary>
	/// Raises the callback event.
	/// </summary>
	/// <param name="aParam">A parameter.</param>
	private void callback( string aParam )
	{
		// Default reply handler for the requests sent from this class; it acts only on the service
		// ids named below and ignores the rest.
		ZaldaTraResponseModel responseModel = getResponseModel(aParam);

        Logger.Log ("callback!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! :" + responseModel.serviceId);

        long error = System.Convert.ToInt64((string)responseModel.RstMsg["code"]);

        if (responseModel.status == (int)LGStatus.STAT_SUCCESS)
        {
            Logger.Log ("Success!! serviceId:" + responseModel.serviceId);
            Logger.Log ("responseModel.RstMsg :" + responseModel.RstMsg.ToString ());

            // Product info replies are re-parsed by GetProductInfoCallback, which caches the
            // products and starts reservations.
            if (responseModel.serviceId == "getProductsInfo")
            {
                GetProductInfoCallback(aParam);
            }
			else if (responseModel.serviceId == "addListener")
			{
				// A confirmed listener registration starts the SDK login.
				LineLogin();
			}
			else if(responseModel.serviceId == "getAggregatedInfo")
			{
				if(error == 131584)
				{
					LPCommon.instance.GotoLogin();
				}
			}
        }
        else if (responseModel.status == (int)LGStatus.STAT_FAILURE)
        {
            // Only init, product info and listener failures show the CC dialog; failures of other
            // services are dropped here.
            if (responseModel.serviceId == "init" || responseModel.serviceId == "getProductsInfo" || responseModel.serviceId == "addListener")
            {
                string errString = Localization.Get("lobby_request_fail") + "\nError Code = CC" + error.ToString();

                LPCommonDialog.ShowOkay(errString, () =>
                {
                    LPCommon.instance.GotoLogin();
                }, () =>
                {
                    LPCommon.instance.GotoLogin();
                });
            }
			else if(responseModel.serviceId == "getAggregatedInfo")
			{
				if(error == 131584)
				{
					LPCommon.instance.GotoLogin();
				}
			}
        }
    }

	/// <summary>
	/// Request Line log-in API to LINE Corp.
	/// </summary>
	public void LineLogin()
	{
		// Both flags are cleared so friend pages from the new session are processed again.
		_loadAllFriendInfo = false;
		_loadGameFriendInfo = false;

		LPCommon.loadingState = LOADING_STATE.CONNECTSERVER;
		ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();

		requestModel.serviceId = "login";
		requestModel.transactionId = random.Next(0, 100000000).ToString();

		mBehavior.callNative((string aParam) => 
			{
				callback(aParam);
			}, requestModel);
	}

	/// <summary>
	/// Request Line log-out API to LINE Corp.
	/// </summary>
	public void LineLogout()
	{
		StringBuilder sb = new StringBuilder ();
		JsonWriter writer = new JsonWriter (sb);
		// The request body is the single property isLine set to true.
		writer.WriteObjectStart ();
		writer.WritePropertyName ("isLine");
		writer.Write (true);
		writer.WriteObjectEnd ();

		ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();

		requestModel.serviceId = "deleteAuthInfo";
		requestModel.transactionId = random.Next(0, 100000000).ToString();
		requestModel.request = sb.ToString ();

		mBehavior.callNative((string param) => 
		{
			callback(param);
		}, requestModel);
	}

	/// <summary>
	/// Detects the rooting and cheating.
	/// </summary>
	public void DetectRootingAndCheating()
	{
		int randomId = random.Next(0, 100000000);
		string uniqueId = randomId.ToString();

		ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
		requestModel.serviceId = "detectRootingAndGameCheating";
		requestModel.transactionId = uniqueId;

		// The reply goes to callback, which has no branch for this service id.
		mBehavior.callNative((string aParam) => {
			callback(aParam);
		}, requestModel);
	}

	/// <summary>
	/// Request Line log-in API to LINE Corp.
	/// </summary>
	public void LeadLineLogin()
	{
		ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
		requestModel.serviceId = "leadLineLogin";
		requestModel.transactionId = random.Next (0, 100000000).ToString ();

		mBehavior.callNative((string aParam) => 
			{
				callback (aParam);
			}, requestModel);
	}

	/// <summary>
	/// Request Line Friends to LINE Corp.
	/// </summary>
	public void RequestLineFriends()
	{
        // An empty friend dictionary means a fresh load, so paging restarts at 1.
        if (LPCommon.instance._dicFriendsInfo.Count == 0)
        {
            _curFriendsIndex = 1;
        }

		string transactionId = random.Next (0, 100000000).ToString ();
        Dictionary <string, object> param1 = new Dictionary<string, object>();
        // Pages are requested 500 entries at a time, starting at _curFriendsIndex.
        param1.Add ("display", 500);
        param1.Add ("start", _curFriendsIndex);

		ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
		requestModel.serviceId = "getMyFriends"; 
		requestModel.transactionId = transactionId;
		requestModel.request = makeJsonString(param1);  

		mBehavior.callNative((string aParam) => 
			{
				callback(aParam);
			}, requestModel);

		Logger.Log ("RequestLineFriends - _curFriendsIndex = " + _curFriendsIndex + " total count = " + _totalFriendCount);

		// Any earlier timer is cancelled first so only one retry is pending. The retry re-sends
		// the same page after 10 seconds unless a reply cancels it.
		if(IsInvoking( "CheckLineFriendInfoTimeout" )) 
		{
			CancelInvoke( "CheckLineFriendInfoTimeout" );
		}

		Invoke("CheckLineFriendInfoTimeout", 10f);
	}

    /// <summary>
    /// Request Game Friends to LINE Corp.
    /// </summary>
    public void RequestGameFriends()
    {
        string transactionId = random.Next(0, 100000000).ToString();

        Dictionary<string, object> param1 = new Dictionary<string, object>();
        param1.Add("display", 500);
        // Uses the shared index, which the end of the all-friends pass resets to 1.
        param1.Add("start", _curFriendsIndex);

        ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
        requestModel.serviceId = "getMyGameFriends";
        requestModel.transactionId = transactionId;
        requestModel.request = makeJsonString(param1);

        mBehavior.callNative((string aParam) =>
        {
            callback(aParam);
        }, requestModel);

        Logger.Log("RequestGameFriends - _curFriendsIndex = " + _curFriendsIndex + " total count = " + _totalFriendCount);

        if (IsInvoking("CheckGameFriendInfoTimeout"))
        {
            CancelInvoke("CheckGameFriendInfoTimeout");
        }

        // Like the friend request, this re-arms a single 10-second retry.
        Invoke("CheckGameFriendInfoTimeout", 10f);
    }

    /// <summary>
	/// Check the Line Friend Info Timeout.
	/// </summary>
	private void CheckLineFriendInfoTimeout()
	{
		Logger.Log ("CheckLineFriendInfoTimeout");
		RequestLineFriends ();
	}

    /// <summary>
    /// Check the Game Friend Info Timeout.
    /// </summary>
    private void CheckGameFriendInfoTimeout()
    {
        Logger.Log("CheckGameFriendInfoTimeout");
        RequestGameFriends();
    }

	/// <summary>
	/// Opens a board for the given category, sending an empty term id and title.
	/// </summary>
	public void ShowBoard(string category)
	{
		string transactionId = random.Next (0, 100000000).ToString ();
		Dictionary<string, object> param1 = new Dictionary<string, object> ();
		param1.Add ("category", category);
		param1.Add ("termId", string.Empty);
		param1.Add ("title", string.Empty);

		ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
        requestModel.serviceId = "showBoard"; 
		requestModel.transactionId = transactionId;
		requestModel.request =  makeJsonString(param1);

		mBehavior.callNative((string aParam) => 
			{
				callback(aParam);
			}, requestModel);
	}

	/// <summary>
	/// Always sends the category "terms", together with the given term id and title.
	/// </summary>
	public void ShowBoardWithTermId(string termId, string title)
	{
		string transactionId = random.Next (0, 100000000).ToString ();
		Dictionary <string, object> param1 = new Dictionary<string, object> ();
		param1.Add ("category", "terms");
		param1.Add ("termId", termId);
		param1.Add ("title", title);

		ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
		requestModel.serviceId = "showBoardWithTermId"; 
		requestModel.transactionId = transactionId;
		requestModel.request = makeJsonString(param1);

		mBehavior.callNative((string aParam) => 
			{
				callback(aParam);
			}, requestModel);
	}

	/// <summary>
	/// Sent during a successful game start, right after the user verify request.
	/// </summary>
	public void RegisterPushClient()
	{
		string transactionId = random.Next (0, 100000000).ToString ();

		ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
		requestModel.serviceId = "setClientInfoToPush"; 
		requestModel.transactionId = transactionId;

		mBehavior.callNative((string aParam) => 
			{
				callback(aParam);
			}, requestModel);
	}

	public void SendLineMessage (string templeteId, string ownerNick, List<string> lstFriendMid, string text = "")
	{
    }

    /// <summary>
    /// Request RankingScoreList
    /// </summary>
    public void RequestRankingList()
	{
		// The same random id is sent both as the transaction id and as txid in the body. The list
		// starts at 0, unlike the 1-based friend paging.
		string transactionId = random.Next (0, 100000000).ToString ();
        Dictionary<string, object> param1 = new Dictionary<string, object>();
        param1.Add ("txid", transactionId);
		param1.Add ("factor", (int)RANKING_FACTOR.TOTAL_CROWN);
		param1.Add ("start", 0);
        param1.Add ("count", 500);

		ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
		requestModel.serviceId = "getRankingScoreList"; 
		requestModel.transactionId = transactionId;
		requestModel.request = makeJsonString(param1);

		mBehavior.callNative((string aParam) => 
			{
				callback(aParam);
			}, requestModel);
	}

	/// <summary>
	/// Check announcement and notession by LAN.
	/// </summary>
	public void CheckLANNotice(System.Action nextAction = null)
	{
        Logger.Log("CheckLANNotice");
        // The action passed in runs at once, on the same call; with no action, nothing happens
        // beyond logging.
        if (nextAction == null)
        {
            Logger.Log("CheckLANNotice  nextAction is null");
        }

        if (nextAction != null)
        {
            nextAction();
        }
    }

	/// <summary>
	/// Requests the purchase.
	/// </summary>
	/// <param name="msg">Message.</param>
	public void RequestPurchase(RES_PurchaseReserve msg)
	{
		Logger.Log ("orderId = " + msg.orderId + ", cpId = " + msg.cpId + ", productId = " + msg.productId + ", location = " + msg.location + ", currency = " + msg.currency + ", price = " + msg.price);

		// Purchase transaction ids carry an "inAppBill" prefix and are repeated as txid inside the
		// request body.
		string transactionId = "inAppBill" + random.Next (0, 100000000).ToString ();
		Dictionary<string, object> param = new Dictionary<string, object>();
		param.Add ("txid", transactionId);
		param.Add ("cpId", msg.cpId);
		param.Add ("productId", msg.productId);
		param.Add ("location", msg.location);
		param.Add ("currency", msg.currency);
		param.Add ("price", msg.price);
		param.Add ("reservationOrderId", msg.orderId);
		// Reservation status is always sent as 0, and the purchase is always marked as not
		// virtual.
		param.Add ("reservationStatus", 0);
		param.Add ("isVirtualPurchase", false);

		ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
		requestModel.serviceId = "doInAppPurchase"; 
		requestModel.transactionId = transactionId;
		requestModel.request = makeJsonString(param);

		mBehavior.callNative((string aParam) => 
			{
				callback(aParam);
			}, requestModel);

		// Input is locked after the native call is made; the lock lifts after 3 seconds or when
		// onInAppBillingResult unlocks it.
		LockPurchaseInput ();
	}

	/// <summary>
	/// Gets the product info callback.
	/// </summary>
	/// <param name="aParam">A parameter.</param>
	private void GetProductInfoCallback(string aParam)
	{
		Logger.Log ("GetProductInfoCallback");

		ZaldaTraResponseModel responseModel = getResponseModel (aParam);

		Logger.Log ("responseModel.status = " + responseModel.status);

		if (responseModel.status == (int)LGStatus.STAT_SUCCESS)
		{
			// RstMsg is serialized and parsed again, and each child node is treated as one
			// product.
			JSONNode doc = JSONNode.Parse (responseModel.RstMsg.ToString ());

			Logger.Log ("GetProductInfoCallback 1");

			foreach (JSONNode product in doc.Childs)
			{
				Logger.Log ("GetProductInfoCallback product = " + product.ToString ());

				ProductInfo productInfo = new ProductInfo ();

				string productId = (string)product["productId"];
				string currency = (string)product["currency"];
				string displayPrice = (string)product["displayPrice"];
				string price = (string)product["price"];
				// The product's own location is read only for logging; the cached entry uses
				// _countryCode instead.
				string location = (string)product["location"];

			    Logger.Log ("productId = " + productId + ", currency = " + currency + ", displayPrice = " + displayPrice + ", price = " + price + ", location = " + location);

				// Products already cached are skipped, so no second reservation is sent for them.
				if (productInfos.ContainsKey (productId))
				{
					continue;
				}
				else
				{
					productInfo.productId = productId;
					productInfo.currency = currency;
					productInfo.displayPrice = displayPrice;
					productInfo.price = price;
					productInfo.location = _countryCode;

					productInfos.Add (productId, productInfo);

					// Each newly cached product starts a server reservation at once.
					PurchaseReserveforProdcutID(productId);
				}
			}
		}
		else
		{
			// On failure, input is unlocked and a purchase error dialog is shown, with separate
			// text for the USIM code.
			UnlockPurchaseInput ();

			long error = System.Convert.ToInt64 ((string)responseModel.RstMsg ["code"]);

            if (error == (int)ERROR_CODE.ERROR_CODE_USIM_NOT_ALLOWED)
            {
                LPCommonDialog.ShowOkay(Localization.Get("lb_purchase_error") + "\nError Code = " + error.ToString(), null, null);
            }
            else
            {
                LPCommonDialog.ShowOkay(Localization.Get("lb_purchase_fail") + "\nError Code = " + error.ToString(), null, null);
            }
        }
	}

	/// <summary>
	/// State for billing in LINE SDK for unity
	/// </summary>
	public void BillingTest()
	{
		// Requests store info for five fixed product ids; through callback and
		// GetProductInfoCallback, each id not yet cached is then reserved.
		ZaldaTraPurchaseProductsModel productModel = new ZaldaTraPurchaseProductsModel ();
		ArrayList list = new ArrayList ();
		list.Add ("i_lp2_g_0001");
		list.Add ("i_lp2_g_0002");
		list.Add ("i_lp2_g_0003");
		list.Add ("i_lp2_g_0004");
		list.Add ("i_lp2_g_0005");
		productModel.productIds = list;

		ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
		requestModel.serviceId = "getProductsInfo";
		requestModel.transactionId = random.Next(0, 100000000).ToString();
		requestModel.request = productModel.ToJson();

		mBehavior.callNative((string aParam) => 
		{
			callback(aParam);
		}, requestModel);
	}

	/// <summary>
	/// Locks the purchase input.
	/// </summary>
	private void LockPurchaseInput()
	{
        // Disables lobby input and restarts a 3-second timer that re-enables it, so a lost reply
        // cannot leave input locked.
        LobbyUIControl.instance.SetInputEnabled (false);

		if(IsInvoking( "UnlockPurchaseInput" )) 
		{
			CancelInvoke( "UnlockPurchaseInput" );
		}

		Invoke( "UnlockPurchaseInput", 3f);
	}

	/// <summary>
	/// Unlocks the purchase input.
	/// </summary>
	public void UnlockPurchaseInput()
	{
        // Re-enables input and cancels any pending auto-unlock.
        LobbyUIControl.instance.SetInputEnabled (true);

		if(IsInvoking( "UnlockPurchaseInput" )) 
		{
			CancelInvoke( "UnlockPurchaseInput" );
		}
	}

	/// <summary>
	/// Purchases the reserve for product ID.
	/// </summary>
	/// <param name="productID">Product ID.</param>
	private void PurchaseReserveforProdcutID(string productID)
	{
		Logger.Log ("PurchaseReserveIOSforProdcutID productID = " + productID);

		// The indexer throws if the id is not cached, so callers must check productInfos first.
		ProductInfo productInfo = productInfos [productID];
		PurchaseReserve (productID, productInfo.location, productInfo.currency, productInfo.price);
	}

	public void PurchaseReserve(string productID)
	{
		// Locks input, then either reserves from the cache or first fetches product info; the
		// fetch reply caches the product and reserves it.
		LockPurchaseInput ();

		if (productInfos.ContainsKey (productID))
		{
			PurchaseReserveforProdcutID (productID);
		}
		else
		{
			ZaldaTraPurchaseProductsModel productModel = new ZaldaTraPurchaseProductsModel ();
			ArrayList list = new ArrayList ();
			list.Add (productID);
			productModel.productIds = list;

			ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
			requestModel.serviceId = "getProductsInfo";
			requestModel.transactionId = random.Next(0, 100000000).ToString();
			requestModel.request = productModel.ToJson();

			mBehavior.callNative((string aParam) => 
			{
				callback(aParam);
			}, requestModel);
		}

	}

	/// <summary>
	/// Request Line Commerce Container API (Purchase reserve) to LINE SDK for Unity.  
	/// </summary>
	/// <param name="productID">Product identifier.</param>
	/// <param name="location">Location.</param>
	/// <param name="currency">Currency.</param>
	/// <param name="price">Price.</param>
	public void PurchaseReserve(string productID, string location, string currency, string price)
	{
		// Locking again restarts the 3-second unlock timer.
		LockPurchaseInput ();

		Logger.Log ("PurchaseReserve , productID = " + productID + ", location = " + location + ", currency = " + currency + ", price = " + price);

		// Builds the server reservation request from the user number and the product's price
		// details, then sends it over HTTP.
		REQ_PurchaseReserve msg = new REQ_PurchaseReserve();
		msg.userNo = LPCommon.instance.user._number;
		msg.productId = productID;
		msg.location = location;
		msg.currency = currency;
		msg.price = price;

		msg.redirectUrl = "redirectUrl hello?";
		msg.returnParam = "returnParam what?";
		msg.remoteip = "?"; 
		NetworkController.instance.HttpAsyncCall (msg, true, false, -1);
	}

	public void RequestAggregatedInfo()
	{
	}

	/// <summary>
	/// Sends the nelo log.
	/// </summary>
	/// <param name="location">Location.</param>
	/// <param name="message">Message.</param>
	/// <param name="logLevel">Log level.</param>
	/// <param name="errorCode">Error code.</param>
	public void SendNeloLog(string location, string message, int logLevel, int errorCode)
	{
    }

	/// <summary>
	/// Requests the get my profile.
	/// </summary>
	public void RequestGetMyProfile()
	{
		// The reply is handled by the getMyProfile branch of reverseCallbackFromCore, which
		// overwrites the stored mid, nickname and photo; callback has no branch for this service.
		string transactionId = random.Next (0, 100000000).ToString ();

		ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
		requestModel.serviceId = "getMyProfile"; 
		requestModel.transactionId = transactionId;

		mBehavior.callNative((string aParam) => 
			{
				callback(aParam);
			}, requestModel);
	}

	public void RequestUserDefaultInfo()
	{
    }
}
