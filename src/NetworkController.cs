/*
 * Sends game requests to the server over HTTP and turns the replies back into message objects.
 * Awake registers message types from _lstProtocol into a map keyed by each type's static nMsgID.
 * HttpAsyncCall passes a request to the NetworkProxy component, and SendRequest starts the Send
 * coroutine. Send serializes the message, wraps it in a JSON envelope, compresses and encrypts it,
 * and POSTs it with retries and timeouts. It then decodes the reply through the protocol map and
 * hands the messages to proxy.OnResponse. The same singleton also handles the Escape key and the
 * exit dialog, posts crash reports, supplies helpers for delegate chains, and keeps per-zone
 * address tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Networking;
using Newtonsoft.Json;
using RENVIVIA;

using Request = UnityEngine.Networking.UnityWebRequest;
using RequestHeader = System.Collections.Generic.Dictionary<string, string>;

/// <summary>
/// A singleton MonoBehaviour: Awake stores it in _instance and keeps it across scene loads. The
/// static helpers AddProtocol and Send rely on that instance existing first.
/// </summary>
public class NetworkController : MonoBehaviour
{
	// network host
	public string serverUrl = string.Empty;
	public string serverName = "POP2";

	/// <summary>
	/// Set in Awake. AddProtocol dereferences it, so it must be assigned before any protocol is
	/// registered.
	/// </summary>
	private static NetworkController _instance = null;
	///////////////////////////////////
	// Handler tratis

	public delegate void Handler();
	public delegate void Handler<TArg>(TArg arg);
	public delegate void Handler<TArg0, TArg1>(TArg0 arg0, TArg1 arg1);

	/// <summary>
	/// Each delegate shape has one shared no-op instance. IsEmptyHandler compares against it as the
	/// "no subscriber" sentinel, and RemoveHandler restores it when a chain empties, so invoking a
	/// handler never meets null.
	/// </summary>
	public class HandlerTraits
	{
		public static Handler
		_default =
			() => { }
		;
	}
	
	public class HandlerTraits<TArg>
	{
		public static Handler<TArg>
		_default =
			(TArg arg) => { }
		;
	}

	public class HandlerTraits<TArg0, TArg1>
	{
		public static Handler<TArg0, TArg1>
		_default =
			(TArg0 arg0, TArg1 arg1) => { }
		;
	}

	///////////////////////////////////
	// Client version

	public string _clientVersion = "1.0.0";

	///////////////////////////////////
	// Network Model

	private const float DOWNLOAD_TIMEOUT = 30.0f;
	/// <summary>
	/// Limit on failed attempts in Send. Send also writes the literal 4 into failCount to end its
	/// loop at once, which only works while that literal equals this value.
	/// </summary>
	private const int RETRY_COUNT = 4;

	/// <summary>
	/// Created in Awake. Send draws transaction ids from it, so no request may be sent before Awake
	/// has run.
	/// </summary>
	private System.Random random = null;
	/// <summary>
	/// Maps a message ID to the concrete type that Send instantiates when decoding a reply. A reply
	/// stream whose ID is missing from this map is skipped.
	/// </summary>
	private Dictionary<int, Type> _protocols = new Dictionary<int, Type>();

	/// <summary>
	/// Each entry is split in Awake. The text before the first comma is the type name. Everything
	/// from the second comma on, that comma included, is appended after the assembly name. The
	/// segment between the two commas is ignored.
	/// </summary>
	[HideInInspector]
	public List<String> _lstProtocol = new List<string>();

	///////////////////////////////////
	// Crash report
	
	[HideInInspector]
	public string[] _bugReports =
		{
			"SampleTest",
			"SampleException",
			"SampleOS",
			"SampleModel"	
		}
	;

	/// <summary>
	/// When set, UpdateReport does not quit after the crash report finishes, and the quit is left
	/// to AlertReport through OnAlert.
	/// </summary>
	private bool _quitOnAlert = false;

	/// <summary>
	/// The crash report currently in flight. While it is non-null, DefaultException sends no
	/// further reports.
	/// </summary>
	private WWW _reportWWW = null;
	
	/// <summary>
	/// Created lazily by the proxy property. Never read this field directly.
	/// </summary>
	private NetworkProxy _proxy = null;
	/// <summary>
	/// Counts requests started with blockInput that have not yet finished. Send increments it on
	/// entry and decrements it once on every exit path: a body build failure, a final failure, or
	/// just before a reply is decoded.
	/// </summary>
	public 
	static
	volatile
	int
	waitingCount = 0
	;

	/// <summary>
	/// Every read writes a log line. Avoid polling this in tight loops if log volume matters.
	/// </summary>
	public 
	static
	bool
	isWaitingForResponse
	{
		get { 
			
			Logger.Log ("isWaitingForResponse : waitingCount = " + waitingCount);
			
			return
				waitingCount > 0
			;
		}
	}
	
	/// <summary>
	/// Returns the enum member name of _serverZone, for example "REAL".
	/// </summary>
	public string serverZone { 
		
		get {
			
			return
				_serverZone.
				ToString()
			;
		}
		
	}


	/// <summary>
	/// GetEnvironmentVariable returns null when the variable is unset. Only then does the built-in
	/// local address apply; a variable set to an empty string is kept as is.
	/// </summary>
	private void setServerUrl()
	{ 
		// dev server
		serverUrl = System.Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? @"http://api.example/game-server-local/";
	}

	/// <summary>
	/// Left empty because Unity creates MonoBehaviours through AddComponent. All setup happens in
	/// Awake.
	/// </summary>
	public NetworkController(){

	}


	/// <summary>
	/// Requires _clientVersion to have at least three dot-separated integer parts, for example
	/// "1.0.0" gives 1, 0, 0. Fewer parts raise IndexOutOfRangeException, and non-numeric parts
	/// raise FormatException.
	/// </summary>
	public void GetClientVersion(out int major, out int minor, out int build){
		Logger.Log ("client Version = " + _clientVersion);
		string[] strList = _clientVersion.Split ('.');
		major = int.Parse (strList [0]);
		minor = int.Parse (strList [1]);
		build = int.Parse (strList [2]);
		Logger.Log("client Version major = " + major + ", minor = " + minor + " build = " + build);
	}

	///////////////////////////////////
	// NetworkController


	public static NetworkController instance {
		
		get {
			return
				_instance
			;
		}
		
	}

	///////////////////////////////////
	// Properties

	public Dictionary<int, Type> protocols {
		
		get {
			
			return
				_protocols	
			;
		
		}
		
	}

	/// <summary>
	/// On first use adds a NetworkProxy component to this GameObject, then returns that same
	/// component on every later call.
	/// </summary>
	private NetworkProxy proxy {
		
		get {
			
			if (_proxy == null) {
				
				_proxy =
					gameObject.
					AddComponent<NetworkProxy>()
				;
				
			}
			
			return
				_proxy
			;
		}
		
	}

	///////////////////////////////////
	// MonoBehaviour



	private void Awake()
	{
		setServerUrl ();
		DontDestroyOnLoad(this);
		// Must come before the protocol loop, because AddProtocol writes through
		// instance.protocols.
		_instance = this;

		// Slots 2 and 3 of _bugReports feed the os_version and model_name fields of the crash
		// form. Slots 0 and 1 keep their inspector values.
		_bugReports [2] = SystemInfo.operatingSystem;
		_bugReports [3] = SystemInfo.deviceModel;

		// DefaultException now receives every log message. It may unregister itself after sending
		// the first report.
		BuglyAgent.RegisterLogCallback (DefaultException);

		//load protocols
		foreach( String lpct  in _lstProtocol  ){

			// Example: "Game.ReqLogin, X, Version=1" yields the name "Game.ReqLogin" and the
			// suffix ", Version=1". An entry with no second comma makes IndexOf return -1, and
			// Substring then throws, so each entry needs at least two commas.
			int ntStart, ntEnd;
			ntStart = lpct.IndexOf (',');
			string strProtocol = lpct.Substring (0, ntStart);

			ntEnd = lpct.IndexOf (',' ,ntStart + 1);
			string strAssemble = lpct.Substring (ntEnd);

			// The firstpass assembly is tried before the main game assembly, so if both contain
			// the same name the firstpass type is registered.
			Type t = Type.GetType(strProtocol + ", Assembly-CSharp-firstpass" + strAssemble);
			if (t==null) t = Type.GetType(strProtocol + ", Assembly-CSharp"+ strAssemble);
            if (t == null)
            {
                Logger.LogError("ProtocolNotFound name: " + strProtocol);
                continue;
            }

            // If two types share one nMsgID, the one listed later replaces the earlier one in the
            // map.
            AddProtocol (t);
			Logger.Log("Successfully loaded protocol," + strProtocol);

		}

		random =
			new
			System.
			Random()
		;

	}

	/// <summary>
	/// Reacts to Escape released or Up Arrow pressed. Both branches are checked in the same frame,
	/// and Escape takes priority.
	/// </summary>
	private void Update()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Logger.Log("Input.GetKeyUp(KeyCode.KeypadEnter)");
			HandleEscape();
		} else if(Input.GetKeyDown(KeyCode.UpArrow)){
			LPCommon.instance.GotoLogin ();
		}
	}

	/// <summary>
	/// Acts only when GameController reports a third-party login. In that case the exit decision
	/// goes to TelbeRoSDKUtil.IsExitGame.
	/// </summary>
	void HandleEscape(){

		Logger.Log ("HandleEscape!!!!!!");

		if (GameController.instance.mThirdLogin) {
			TelbeRoSDKUtil.instance.IsExitGame();
		}

	}

	///////////////////////////////////
	// Properties

	private bool mIsEnableInGameEscape = false;

	public bool isEnableInGameEscape {

		get { return mIsEnableInGameEscape; }
		set { mIsEnableInGameEscape = value; }

	}

	/// <summary>
	/// The guards return early in order: the feature flag, lobby input disabled, a scene load in
	/// progress, or a tutorial step above zero. Otherwise Escape closes the top popup, or acts for
	/// the current scene, or asks whether to exit.
	/// </summary>
	public  void HandleInGameEscape()
	{

		if (!isEnableInGameEscape) {
			return;
		}

		if (LobbyUIControl.instance && !LobbyUIControl.instance.GetInputEnabled ()) {
			return;
		}

		if (LPCommon._loadingScene || TutorialManager.instance.control.tutorialStep > 0) {
			return;
		}

		// Only the topmost popup is affected, so each Escape press closes at most one popup.
		if (PopupManager.instance.enabledPopupsCount > 0) {

			LPCommonPopup popup =
				PopupManager.instance.GetTop()
				;

            if (popup.ignoreEscape)
            {
                return;
            }

            // A common dialog is treated as a "no" answer; any other popup gets its close-button
            // action.
            if (popup.GetName() == "LPCommonDialog")
            {
                (popup as LPCommonDialog).OnDeny();
            }
            else
            {
					popup.OnClosePopupButtonClicked();
            }
		} else {

			if (LPCommon._curScene == "Stage") {

				GameUIControl.instance.OnButtonSetting ();

			} else if(LPCommon._curScene == "NewLobby" && LPCommon._advancePanelIsShow) {
				BeerParkController.instance.Exit();
			}else{
				string strMsg = string.Empty;
				string strYes = string.Empty;
				string strNo = string.Empty;
				// The heart-count wording is formatted with the current count. With zero hearts, a
				// generic exit message is used instead.
				if (LPCommon.instance.heartCount >= 1) {
					
					strMsg = string.Format (Localization.Get ("lb_exit_msg_heart"), LPCommon.instance.heartCount);
					strYes = Localization.Get ("lb_cruel_exit_heart");
					strNo = Localization.Get ("lb_cancel_exit_heart");
					
				} else {
					
					strMsg = Localization.Get ("lb_exit_game_msg");
					strYes = Localization.Get ("lb_cruel_exit");
					strNo = Localization.Get ("lb_cancel_exit");
					
				}

				// With time-based hearts only the message text is replaced. The yes and no labels
				// still come from the heart-count branch above.
				if(LPCommon.instance.isTimeBaseHeartEnabled){

					strMsg = Localization.Get("lb_exit_game_msg_hour");

					// Yes quits and also requests logout with argument 1. No only reactivates an
					// ongoing tutorial. The two dialogs below differ only in strMsg.
					LPCommonDialog.ShowYesNo(
						strMsg,
						
						()=> {
							Application.Quit();
							LPPopupController.instance.RequestUserLogout(1);
						},
						
						()=>{
							if (TutorialManager.instance.isOnGoing) {
								TutorialManager.instance.gameObject.SetActive (true);
							}
							
						},
						strYes, strNo

						);
					
				}else{
					
					LPCommonDialog.ShowYesNo(
						strMsg,
						
						()=> {
							Application.Quit();
							LPPopupController.instance.RequestUserLogout(1);
						},
						
						()=>{
							if (TutorialManager.instance.isOnGoing) {
								TutorialManager.instance.gameObject.SetActive (true);
							}
							
						},
						strYes, strNo
						
						);
					
				}

			}

		}
	}

	/// <summary>
	/// Public entry point. The single silent flag is used both as ignoreFailure and as hideLoading,
	/// and forcedRequest and gotoLogin are always false here.
	/// </summary>
	public void HttpAsyncCall( IMessage msg , 
							  bool blockInput = true , bool silent = false ,
							  long txId = -1 , 
							  string type = "rest/"
	)
	{

        HttpAsyncCall(msg, txId, type, silent, false, false, silent, blockInput);

    }

	private void HttpAsyncCall(IMessage reqMessage,
	                           long txid, string type,
	                           bool ignoreFailure = false, 
	                           bool forcedRequest = false, 
	                           bool gotoLogin = false,
	                           bool hideLoading = false,
	                           bool blockInput = true
	                           ) {

		// This forwards to the proxy, whose argument order (type before hideLoading) differs from
		// this class's SendRequest.
		proxy.SendRequest(reqMessage, ignoreFailure, forcedRequest, gotoLogin, type, hideLoading, txid , blockInput);

	}
	
	/// <summary>
	/// Starts Send as a coroutine on this component, so the request ends if this GameObject is
	/// destroyed or deactivated.
	/// </summary>
	public void SendRequest(IMessage reqMessage, bool ignoreFailure, bool forcedRequest, bool gotoLogin, bool hideLoading, long txid, bool blockInput , string type) {
		StartCoroutine(Send(reqMessage, ignoreFailure, forcedRequest, gotoLogin, hideLoading, txid , blockInput , type ));

	}

	/// <summary>
	/// Coroutine that runs one request: serialize, send with timeouts and retries, then decode and
	/// dispatch. Each failure path either shows a retry dialog or re-issues the request. A retry
	/// goes through HttpAsyncCall as a new coroutine rather than looping here.
	/// </summary>
	private IEnumerator Send(IMessage reqMessage, bool ignoreFailure, bool forcedRequest, bool gotoLogin, bool hideLoading, long txid, bool blockInput , string type) {

		Logger.Log ("--------------SendJsonData = "+ reqMessage.GetID ());
		
		if (blockInput) {
			
			waitingCount++;
			
		}

		string urlHead =
			(_serverZone != ServerZone.DEV)
			? // alpha or real
			"https://"
			: // dev
			"http://"
			;


			
			// The endpoint is serverUrl, then type (default "rest/"), then the full type name of
			// the message, so every message class has its own path.
			string reqUrl =
				this.serverUrl +
				type +
				reqMessage.GetType ().ToString ()
			;


			
			string jsonData = string.Empty;
			RequestHeader doanloadHeader =
				new RequestHeader ()
			;
			
			
			MemoryStream ms =
				new MemoryStream ()
			;
			
			BinaryWriter w =
				new BinaryWriter (ms)
			;
			
			byte[] jsonDataBytes =
				null
			;
			bool isException =
				false
			;

			// Building the body: the message's binary Save output is copied into a byte array,
			// embedded as streams in the envelope, JSON-serialized, compressed and encrypted to a
			// string, and finally UTF-8 encoded.
			try {
				reqMessage.Save (w);
				w.Flush ();

				// The stream must be rewound after writing, or Read would start at the end and
				// copy nothing.
				ms.Position = 0;
				byte[] buffer = new byte[ms.Length];
				ms.Read (buffer, 0, buffer.Length );


				RENVIVIA.
				RequestModel
				req =
					new RENVIVIA.
					RequestModel()
				;


				req.id = reqMessage.GetType ().ToString ();
			
				// The stored osType is overwritten with 2 before every request, so the envelope
				// always carries that value.
				LPCommon.instance.osType = 2;
				req.os = LPCommon.instance.osType; // 1 = and, 2 = ios, hardcode

				int major, minor, build;
				GetClientVersion (out major, out minor, out build);
				// Each version part is cast to sbyte, so it must lie in -128..127. In the default
				// unchecked context a part such as 200 arrives as -56.
				req.major = (sbyte)major;
				req.minor = (sbyte)minor	;
				req.build = (sbyte)build;



				req.countryCode = LPCommon.instance.user._channelId;
				req.userNo = LPCommon.instance.user._number;
				// A fixed set of message IDs may be sent with userNo 0. For any other message,
				// userNo 0 is only logged; the request still goes out.
				int reqID = reqMessage.GetID ();
				if (reqID != 10660 &&
					reqID != 10810 &&
					reqID != 6158202 &&
					reqID != 11110 &&
					reqID != 11120 &&
					reqID != 11100 &&
					reqID != 11160 &&
					req.userNo == 0
				) {
					Logger.LogError (reqMessage.GetName() + "  userNo:0");
				}
				req.streams = buffer;
			
				// A txid of -1 gets a random id in [0, 100000000). Retries pass the original txid
				// on, so a request that started with -1 gets a fresh random id on each retry.
				req.txid =
					(txid == -1)
					? this.random.Next (0, 100000000)
					: txid
				;


				Logger.Log("reqtxId >>>>>>>>>>>>>>>> " + req.txid);

				jsonData =
					JsonConvert.
					SerializeObject (
					req
				)
				;


				System.Text.
					Encoding
				
				utf8 =
					new System.Text.UTF8Encoding ()
				;

				Logger.Log (jsonData);
				
				doanloadHeader.Add ("Content-Type", "application/json; charset=utf-8");
				
				string zipData = Zipper.CompressAndEncrypt128String (jsonData);
				
				Logger.Log (zipData);
			
				doanloadHeader.Add ("Content-Length", zipData.Length.ToString ());
			
				jsonDataBytes = utf8.GetBytes (zipData);

		} catch (Exception e) {
			// Any failure while building the body ends up here. No network call has been made yet.
			Logger.Log("SendJsonData catch 1");
				Logger.LogError (reqUrl + " Create Request jsonData Exception:" + e.Message);
				isException =
					true
				;
				doanloadHeader.Clear ();

				LPLoading.HideLoading ();

				// Yes re-issues the whole call as a new coroutine. No leaves a Stage scene for the
				// lobby. waitingCount is released below without waiting for the answer.
				if (!ignoreFailure) {
					LPCommonDialog.ShowYesNo (
					Localization.Get ("lb_data_sync_err"),
					() => {
						HttpAsyncCall (reqMessage, txid, type, ignoreFailure, forcedRequest, gotoLogin, hideLoading, blockInput);
					}, () => {
						if (LPCommon._curScene == "Stage") {
							LPCommon.instance.GotoLobby ();
						}
					}, 
					"msg_btn_yes", "msg_btn_no"
					);
				}

			}
			
			if (isException) {
				if (blockInput) {
					
					waitingCount--;
					
				}	
				yield break;
			}
			
			
			int failCount =
				0
			;
			
			// attempt is the upload-start budget in seconds. It starts at 15, grows by one after
			// each failed attempt, and returns to 15 after the third failure.
			int retryCount =
				RETRY_COUNT
			;

			int attempt =
				15
			;
			
			Request www =
				null
			;
			
			// Only attempts that end with a request error are retried. An unreachable network or a
			// timeout sets failCount to 4, and the increment below makes it 5, so no further
			// attempt is made.
			while (failCount < retryCount) {
				
				
				
				if (!NetworkProxy.isNetWorkReachable ()) {
					
					failCount = 4;
					break;
					
				} else {
					
					Logger.Log (" www retry count = " + failCount);
					
					if (blockInput) {
						
						if (LobbyUIControl.instance) LobbyUIControl.instance.SetInputEnabled (false);
						
					}
				
					Debug.Log ("@@@@@@@@ Do UnityWebRequest: " + reqUrl);

					// A new request object is built on every attempt, because a sent
					// UnityWebRequest cannot be sent again.
					www = new Request (reqUrl, "POST");
					www.uploadHandler = new UploadHandlerRaw (jsonDataBytes);
					www.downloadHandler = new DownloadHandlerBuffer ();
				
					www.SetRequestHeader ("Content-Type", "application/json");

					float requestTimer = 0;
					float requestPregress = 0;
					
					AsyncOperation aop = www.Send ();
					
					// Polls once per frame until the request completes or reports an error, with
					// two separate time budgets.
					while (!aop.isDone && String.IsNullOrEmpty (www.error)) {

						if(!NetworkProxy.isNetWorkReachable ()){
							
							www.Dispose ();
							www = null;
							
							failCount = 4;
							break;
						}

						// While nothing has been uploaded, elapsed time counts against attempt.
						// Example: on the first attempt the request gives up after 15 seconds with
						// no upload progress.
						if (www.uploadProgress == 0) {

							if (requestTimer < attempt) {
								
								requestTimer += Time.deltaTime;

								// The loading indicator appears once the two timers add up to one
								// second, unless hideLoading was requested.
								if(requestPregress + requestTimer >= 1 && hideLoading == false){

									LPLoading.ShowLoaing ();

								}

								yield return 0;
							} else {
								Logger.Log (" www.progress = 0 break;");
								www.Dispose ();
								www = null;
								
								failCount = 4;
								break;
							}
							
						} else {
							
							if(requestPregress + requestTimer >= 1 && hideLoading == false){
								LPLoading.ShowLoaing ();
							}

							// Once upload has started, requestPregress accumulates elapsed time up
							// to DOWNLOAD_TIMEOUT, giving 30 seconds before the attempt is
							// abandoned.
							if (requestPregress < DOWNLOAD_TIMEOUT) {
								
								requestPregress += Time.deltaTime;
								
								yield return 0;
								
							} else {
								Logger.Log (" www.progress = 1 break;");
								www.Dispose ();
								www = null;
								
								failCount = 4;
								
								break;
							}
							
						}
						
					}

			if (LobbyUIControl.instance) LobbyUIControl.instance.SetInputEnabled (true);

			if (www != null) {
				if(!www.isDone && String.IsNullOrEmpty(www.error)){
					Logger.Log (" www.isDone 1 = false");
				}else{
					Logger.Log (" www.isDone 1 = true");
				}
			}
			
			
			// Completion with no error is the only way out of the loop with failCount below
			// RETRY_COUNT.
			if (www != null && www.isDone) {
				if (www.error == null || www.error == string.Empty) {
					Logger.Log (" www.isDone 2 = true, error = "+ www.error);

					break;
				}
			}
			
			if (www != null) {
				Logger.Log (" www.isDone 2 = false, error = "+ www.error);
			} else {
				Logger.Log (" www == null");
			}
				
				// Trace with only request errors: failCount 1 with attempt 16, then 2 with attempt
				// 17 (the loading indicator shows if allowed), then 3 with attempt reset to 15,
				// then 4 and the loop ends.
				failCount++;
				attempt++;
				
				if (failCount == 2 && !ignoreFailure && !hideLoading) {
					
					LPLoading.ShowLoaing ();
					
				} else if (failCount == 3) {
				attempt = 15;
				}
				
			}

			
		}
		// Runs on both success and failure, so the loading indicator and lobby input are always
		// restored after the send phase.
		LPLoading.HideLoading ();
		if (LobbyUIControl.instance) LobbyUIControl.instance.SetInputEnabled (true);
		if (failCount >= RETRY_COUNT) {
			if (www != null && www.isDone && String.IsNullOrEmpty (www.error)) {
			} else {
				// When failures are not ignored, the proxy's network is closed and the request is
				// re-issued at once with no dialog. With ignoreFailure set, the request simply
				// ends here.
				if (!ignoreFailure) {
					string msgName = reqMessage.GetName ();
					Logger.Log ("HttpRequest error TIMEOUT...MessageName is " + msgName);
					NetworkProxy.instance.CloseNet ();
					instance.HttpAsyncCall (reqMessage, txid, type, ignoreFailure, forcedRequest, gotoLogin, hideLoading, blockInput);
				}

				if (www != null) {
					www.Dispose ();
				}
				doanloadHeader.Clear ();
				if (blockInput) {
					waitingCount--;
				}
				yield break;
			}
		}
		
		// These values are read before Dispose, which releases the request and its download
		// handler.
		bool isDone = www.isDone;
		string error = www.error;
		string downloadHandlerText = www.downloadHandler.text;
		


		doanloadHeader.Clear ();
		www.Dispose ();
		www = null;
		
		// The counter is released before the reply is decoded, so isWaitingForResponse is already
		// false while OnResponse handlers run.
		if (blockInput) {
			
			waitingCount--;
			
		}

		if (isDone && String.IsNullOrEmpty (error)) {
			

			try {
				RENVIVIA.
				ResponseModel
				res=
					new RENVIVIA.
					ResponseModel()
				;
				
				Logger.Log ("---------------SendJsonData catch------1--- " + reqMessage.GetName() );
				Logger.Log ("length = " + downloadHandlerText.Length + ", text = " + downloadHandlerText );
				// The reply body reverses the request encoding: decrypt and decompress the text,
				// then deserialize the JSON into the response envelope.
				string decryData = Zipper.Decrypt128AndDeCompressString (downloadHandlerText);
				Logger.Log ("length = " + decryData.Length + ", text = " + decryData );
				res =
					JsonConvert.
					DeserializeObject<
					RENVIVIA.
					ResponseModel
				>
				(decryData)
				;


				List<IMessage> iMessageList =
					new List<IMessage>();
				
				// Each stream holds one message. Its leading int is the message ID, and the rest
				// is the body that LoadMessage reads into a new instance.
				foreach (byte[] arrStreamChild in res.arrStream) {
					
					MemoryStream msChild = new MemoryStream ();
					msChild.Write (arrStreamChild, 0, arrStreamChild.Length);

					msChild.Position = 0;

					BinaryReader	reader			= new BinaryReader(msChild );
					
					int	nMsgID = RENVIVIA.Translator.Serializer.LoadInt(reader);
	
					Type msgType = null;
					
					if (this.protocols.TryGetValue(nMsgID, out msgType)) {
						
						// Creates the instance through its public parameterless constructor, so
						// every registered protocol type needs one.
						IMessage imsg =
							( IMessage ) msgType.InvokeMember
							(
								null,
								BindingFlags.CreateInstance
								| BindingFlags.Public | BindingFlags.Instance,
								null,
								null,
								default( object[] )
							)
						;
						
						try{
						RENVIVIA.Translator.Serializer.LoadMessage(reader , imsg);

						  msChild.Close();
						  Logger.Log ("httpWebResponse message = " + imsg.GetName() );
						  reader.Close();
						  msChild.Dispose();
						  iMessageList.Add (imsg);

						}
						catch (Exception e){  
							Logger.LogError (e.Message); 
							
							// A body that fails to load aborts the whole reply. The rethrown
							// exception reaches the outer catch and its retry dialog.
							throw new Exception (imsg.GetName ()+ "Load Error");
							
						}
						
					} else {
						
						// An unknown ID drops only this stream. The remaining messages are still
						// decoded and delivered.
						Logger.LogError ("ProtocolNotFound : " + nMsgID + "nMsgID=" + nMsgID);
						isException = true;
						
						continue;

					}

				}


				// The first message with ID 11025 is moved to the end so it is handled last.
				// Example: [A, X, B] with X having that ID becomes [A, B, X]. Only the first
				// occurrence moves.
				int reportCC=iMessageList.Count;
				for (int nIndex = 0; nIndex < reportCC; nIndex++) {
					IMessage omsg = iMessageList [nIndex];
					if (omsg.GetID () == 11025 ) {
						iMessageList.RemoveAt (nIndex);
						iMessageList.Add (omsg);
						reportCC=iMessageList.Count;
						break;
					}
				}

				// An empty reply shows a retry dialog, but the call below still runs OnResponse
				// with an empty array.
				if (res.arrStream.Count == 0) {
					isException = true;
					LPCommonDialog.ShowYesNo ( Localization.Get ("lb_data_sync_err"),() => {
						HttpAsyncCall (reqMessage, txid, type, ignoreFailure, forcedRequest, gotoLogin, hideLoading, blockInput);
					}, null , 
					"msg_btn_yes", "msg_btn_no"
					);
				} else {
					Logger.Log ("----------OFFLINE_SUPPORT-----SendJsonData catch------1--- " + reqMessage.GetName() );
				}

				// Exceptions thrown by response handlers are rewrapped with the request name and
				// then caught by the outer catch below.
				try{
					proxy.
						OnResponse (
						iMessageList.
						ToArray ()
					);
				}
				catch (Exception e){  
					Logger.LogError (e.Message); 

					throw new Exception (reqMessage.GetName ()+ " proxy.OnResponse Error");
					
				}
			} catch (Exception e) {
				// Any decode or dispatch failure shows the retry dialog unless failures are
				// ignored. Messages already dispatched are not rolled back.
				Logger.LogError (reqUrl + " Exception:" + e.Message);
					Logger.Log ("SendJsonData catch 2 >> " + reqMessage.GetName());
				isException = true;
				if (!ignoreFailure) {
					
					LPCommonDialog.ShowYesNo (
						Localization.Get ("lb_data_sync_err"),
						() => {
							HttpAsyncCall (reqMessage, txid, type, ignoreFailure, forcedRequest, gotoLogin, hideLoading, blockInput);
						}, null, 
						"msg_btn_yes", "msg_btn_no"
					);
					
				}
				
			}
			if (isException) {
				yield break;
			}
		} else {
			// Reached only when the request did not complete cleanly. The handling below depends
			// on whether the network is reachable.
			Logger.LogError (reqUrl + " error : " + error );
			if (!ignoreFailure) {

				System.Action retry = () => {

					HttpAsyncCall (reqMessage, txid, type, ignoreFailure, forcedRequest, gotoLogin, hideLoading, blockInput);

				};

				System.Action onNo =
					!forcedRequest
					?

					()=>{

						if (Intro.instance && gotoLogin) {

							LPCommon.instance.GotoLogin ();

						} else if (LPCommon._curScene == "Stage") {
							LPCommon.instance.GotoLobby ();
						}

					}
					: // AUTO RETRY
					retry
				;


				// With no network, the request is re-issued right away without a dialog. Otherwise
				// the user is asked whether to retry.
				if( !NetworkProxy.isNetWorkReachable() ){

					HttpAsyncCall (reqMessage, txid, type, ignoreFailure, forcedRequest, gotoLogin, hideLoading, blockInput);
					Logger.Log("HttpRequest NetworkReachability.NotReachable--2");
				
				}else{
					Logger.Log("HttpRequest error");
					LPCommonDialog.ShowYesNo (Localization.Get ("lb_data_sync_err"), 
				       retry,
				       null, 
				       "msg_btn_yes", "msg_btn_no"
				    );
				}

			}
			
		}
		yield return 0;
		
	}





	/// <summary>
	/// Registers a message type under the value of its public static field nMsgID. That field must
	/// hold an int, because the unboxing cast throws for any other type. A later type with the same
	/// ID replaces the earlier one.
	/// </summary>
	public static void AddProtocol(Type type){

		if ( !type.IsSubclassOf(typeof(IMessage)) ) {

			return;

		}

		Logger.Log ("AddProtocol type = " + type ); 
		instance.
		protocols [
		(int)
		type.
		InvokeMember
		(
			"nMsgID",
			BindingFlags.Static | 
			BindingFlags.Public |
			BindingFlags.GetField,
			null, // Binder
			null, // Target
			null  //Args
		)
		] =
			type
		;
			
	}

		/// <summary>
		/// If the handler is still the shared no-op default, it is replaced rather than chained.
		/// Otherwise newHandler is first removed and then appended, so adding the same handler
		/// twice leaves a single copy, placed at the end.
		/// </summary>
		public static void AddHandler(ref Handler handler, Handler newHandler)
		{
			
			if (IsEmptyHandler(handler)) {
				
				handler =
					newHandler
				;
				
			} else {

				handler = (Handler)Delegate.Remove(handler, newHandler);
				handler =
					(Handler)
					Delegate.
					Combine(
					handler,
					newHandler
				)
					;
				
			}
			
		}
		
		public static void AddHandler<TArg>(ref Handler<TArg> handler, Handler<TArg> newHandler)
		{
			
			if (IsEmptyHandler<TArg>(handler)) {
				
				handler =
					newHandler
				;
				
			} else {
				handler = (Handler<TArg>)Delegate.Remove(handler, newHandler);
				handler =
					(Handler<TArg>)
					Delegate.
					Combine(
					handler,
					newHandler
				)
					;
				
			}
			
		}
		
		public static void AddHandler<TArg0, TArg1>(ref Handler<TArg0, TArg1> handler, Handler<TArg0, TArg1> newHandler)
		{
			
			if (IsEmptyHandler<TArg0, TArg1>(handler)) {
				
				handler =
					newHandler
				;
				
			} else {
				handler = (Handler<TArg0, TArg1>)Delegate.Remove(handler, newHandler);
				handler =
					(Handler<TArg0, TArg1>)
					Delegate.
					Combine(
					handler,
					newHandler
				)
					;
				
			}
			
		}
		
		/// <summary>
		/// Uses "__wrappedHandler" as the field to look for, so wrapper delegates that store
		/// oldHandler in that private field are removed as well.
		/// </summary>
		public static void RemoveHandler(ref Handler handler, Handler oldHandler)
		{
			RemoveHandler(ref handler, oldHandler, "__wrappedHandler", oldHandler);
		}
			
		/// <summary>
		/// handler must not be null, because GetInvocationList is called on it. A direct match
		/// removes only that delegate. Otherwise every delegate whose target object has a private
		/// instance field fieldName equal to fieldValue is removed.
		/// </summary>
		public static void RemoveHandler
		(ref Handler handler, Handler oldHandler, string fieldName, object fieldValue)
		{
			
			Delegate[] delegates =
				handler.GetInvocationList()
			;
			
			// Search non-delegating handler
			
			if (
				oldHandler != null &&
				Array.IndexOf(
					delegates,
					oldHandler
				) >= 0
			) {
				
				handler =
					(Handler)
					Delegate.
					Remove(
					handler,
					oldHandler
				)
				;
				
			} else {
				
				// Search delegating handler
				
				foreach ( Delegate item  in  delegates ) {
					
					// Static methods have no target and so cannot be wrappers; they are skipped.
					object target =
						item.Target
					;
					
					if (target == null) {
						
						continue;
						
					}
					
					var info =
						target.
						GetType ().
						GetField (
							fieldName,
							BindingFlags.NonPublic | BindingFlags.Instance
						)
					;
					
					if (
						info != null &&
						fieldValue.
						Equals(
							info.
							GetValue( target )
						)
					) {
						
						handler =
							(Handler)
							Delegate.
							Remove(
							handler,
							(Handler) item
						)
						;
					}
					
				}
				
			}
			
			// Removing the last subscriber leaves null. Restoring the shared no-op keeps the
			// handler safe to invoke and lets IsEmptyHandler recognize it.
			if (handler == null) {
				
				handler =
					DefaultHandler()
				;
				
			}
			
		}
		
		public static void RemoveHandler<TArg>(ref Handler<TArg> handler, Handler<TArg> oldHandler)
		{
			RemoveHandler<TArg>(ref handler, oldHandler, "__wrappedHandler", oldHandler);
		}
			
		/// <summary>
		/// Same matching rules as the non-generic overload, for single-argument handlers.
		/// </summary>
		public static void RemoveHandler<TArg>
		(ref Handler<TArg> handler, Handler<TArg> oldHandler, string fieldName, object fieldValue)
		{
			
			Delegate[] delegates =
				handler.GetInvocationList()
			;
			
			// Search non-delegating handler
			
			if (
				oldHandler != null &&
				Array.IndexOf(
					delegates,
					oldHandler
				) >= 0
			) {
				
				handler =
					(Handler<TArg>)
					Delegate.
					Remove(
					handler,
					oldHandler
				)
				;
				
			} else {
				
				// Search delegating handler
				
				foreach ( Delegate item  in  delegates ) {
					
					object target =
						item.Target
					;
					
					if (target == null) {
						
						continue;
						
					}
					
					var info =
						target.
						GetType ().
						GetField (
							fieldName,
							BindingFlags.NonPublic | BindingFlags.Instance
						)
					;
					
					if (
						info != null &&
						fieldValue.
						Equals(
							info.
							GetValue( target )
						)
					) {
						
						handler =
							(Handler<TArg>)
							Delegate.
							Remove(
							handler,
							(Handler<TArg>) item
						)
						;
					}
					
				}
				
			}
			
			if (handler == null) {
				
				handler =
					DefaultHandler<TArg>()
				;
				
			}
			
		}
		
		public static void RemoveHandler<TArg0, TArg1>(ref Handler<TArg0, TArg1> handler, Handler<TArg0, TArg1> oldHandler)
		{
			RemoveHandler<TArg0, TArg1>(ref handler, oldHandler, "__wrappedHandler", oldHandler);
		}
			
		/// <summary>
		/// Same matching rules as the non-generic overload, for two-argument handlers.
		/// </summary>
		public static void RemoveHandler<TArg0, TArg1>
		(ref Handler<TArg0, TArg1> handler, Handler<TArg0, TArg1> oldHandler, string fieldName, object fieldValue)
		{
			
			Delegate[] delegates =
				handler.GetInvocationList()
			;
			
			// Search non-delegating handler
			
			if (
				oldHandler != null &&
				Array.IndexOf(
					delegates,
					oldHandler
				) >= 0
			) {
				
				handler =
					(Handler<TArg0, TArg1>)
					Delegate.
					Remove(
					handler,
					oldHandler
				)
				;
				
			} else {
				
				// Search delegating handler
				
				foreach ( Delegate item  in  delegates ) {
					
					object target =
						item.Target
					;
					
					if (target == null) {
						
						continue;
						
					}
					
					var info =
						target.
						GetType ().
						GetField (
							fieldName,
							BindingFlags.NonPublic | BindingFlags.Instance
						)
					;
					
					if (
						info != null &&
						fieldValue.
						Equals(
							info.
							GetValue( target )
						)
					) {
						
						handler =
							(Handler<TArg0, TArg1>)
							Delegate.
							Remove(
							handler,
							(Handler<TArg0, TArg1>) item
						)
						;
					}
					
				}
				
			}
			
			if (handler == null) {
				
				handler =
					DefaultHandler<TArg0, TArg1>()
				;
				
			}
			
		}
		
		/// <summary>
		/// Delegate equality compares method and target, so this is true only for the shared no-op
		/// itself and not for other empty lambdas.
		/// </summary>
		public static bool IsEmptyHandler(Handler handler)
		{
			
			return
				handler ==
				HandlerTraits._default
			;
			
		}
		
		public static bool IsEmptyHandler<TArg>(Handler<TArg> handler)
		{
			
			return
				handler ==
				HandlerTraits<TArg>._default
			;
			
		}
		
		public static bool IsEmptyHandler<TArg0, TArg1>(Handler<TArg0, TArg1> handler)
		{
			
			return
				handler ==
				HandlerTraits<TArg0, TArg1>._default
			;
			
		}
		
		/// <summary>
		/// Each closed generic HandlerTraits type has its own default instance, so defaults of
		/// different argument types never compare equal.
		/// </summary>
		public static Handler DefaultHandler()
		{
			
			return
				HandlerTraits._default
			;
			
		}
		
		public static Handler<TArg> DefaultHandler<TArg>()
		{
			
			return
				HandlerTraits<TArg>._default
			;
			
		}
		
		public static Handler<TArg0, TArg1> DefaultHandler<TArg0, TArg1>()
		{
			
			return
				HandlerTraits<TArg0, TArg1>._default
			;
			
		}
		



	/// <summary>
	/// Log callback that reacts only to exceptions. It posts one crash report at a time and may
	/// quit the application once the report has finished.
	/// </summary>
	public void DefaultException(string condition, string stack, LogType type)
	{
		bool blFullDisk = false;
		if (type != LogType.Exception) {
			return;
		}
		// The disk-full check runs before the in-flight check, so it happens even when a report is
		// already being sent.
		if (condition.Contains ("Disk full")&&LPDownload.instance) {
			blFullDisk=LPDownload.instance.DiskFull ();
		}
		if (_reportWWW != null) {
			return;
		}
		Logger.Log ("DefaultException,condition=" + condition);
		string message;
		if (condition.StartsWith ("IOException")) {
			message = Report.Message_IO;
		} else if (condition.StartsWith ("UnauthorizedAccessException")) {
			message = Report.Message_UnauthorizedAccess;
		} else {
			message = null;
		}
		// A prefix match counts only if its Report message string is non-null. In that case the
		// quit is left to OnAlert; otherwise UpdateReport quits after posting.
		if (message != null) {
			AddHandler (ref OnAlert, AlertReport);
			_quitOnAlert = true;
		}

		WWWForm form = new WWWForm ();
		form.AddField ("project", _bugReports [0]);
		form.AddField ("subject", _bugReports [1]);
		form.AddField ("version", _clientVersion);
		form.AddField ("os_version", _bugReports [2]);
		form.AddField ("model_name", _bugReports [3]);
		form.AddField ("exception", condition);
		form.AddField ("callstack", stack);
		// The report URL uses the Bug entries of the address, port and URI tables for the current
		// _serverZone.
		_reportWWW= new UnityEngine.WWW (
				"http://"
				+ addresses [Address.Bug]
				+ ":"
				+ ports [Address.Bug]
				+ uris [Address.Bug],
				form
			);
		// UpdateReport is subscribed to OnUpdate and must be invoked repeatedly until the post
		// finishes.
		AddHandler (ref OnUpdate, UpdateReport);
		
		// After the first report, further exceptions are no longer captured, unless the disk was
		// reported full.
		if (!blFullDisk) {
			BuglyAgent.RegisterLogCallback (null);
		}
	}
	
	/// <summary>
	/// Does nothing until the report post is done. It then releases the request, unsubscribes
	/// itself, and quits unless an alert is expected to do so.
	/// </summary>
	private void UpdateReport()
	{
		if (_reportWWW == null
			|| !_reportWWW.isDone) {
			return;
		}
		
		Logger.Log ("UpdateReport,error=" + _reportWWW.error + ',' + _reportWWW.url);
		
		_reportWWW.
		Dispose ();
		_reportWWW =
			null;
		
		RemoveHandler (ref OnUpdate, UpdateReport);
		
		if (!_quitOnAlert) {
			
			// Abnormial termination
			
			Application.Quit ();
		}
	}
	
	/// <summary>
	/// The button index is ignored; any answer quits.
	/// </summary>
	private void AlertReport(int button)
	{
				
		Application.Quit ();
	}
	
	///////////////////////////////////
	//  Reporter

	public class Report
	{
		/// <summary>
		/// Prefix that DefaultException matches against the start of the exception text.
		/// </summary>
		public 
		const
		string
		IOException = "IOException"
		;

		public
		static
		string
		Message_IO
		;

		public 
		const
		string
		UnauthorizedAccessException = "UnauthorizedAccessException"
		;

		/// <summary>
		/// These static strings start out null. DefaultException uses a message only when it is
		/// non-null.
		/// </summary>
		public
		static
		string
		Message_UnauthorizedAccess
		, Title
		, Button
		;
		
		
		public Report()
		{ }
		
	}

	///////////////////////////////////
	// Handlers

	public Handler<IMessage[]>
	OnRelayLobby =
		HandlerTraits<IMessage[]>._default
	;

	/// <summary>
	/// Starts as the shared no-op. DefaultException chains AlertReport onto it for IO and access
	/// errors.
	/// </summary>
	public Handler<int>
	OnAlert =
		HandlerTraits<int>._default
	;

	/// <summary>
	/// Starts as the shared no-op. UpdateReport is added while a crash report is in flight and
	/// removes itself once the report is done.
	/// </summary>
	public Handler
	OnUpdate =
		HandlerTraits._default
	;



	/// <summary>
	/// The member order is significant: each member's integer value selects a block of three
	/// entries in the address, port and URI tables.
	/// </summary>
	public
	enum ServerZone
	{
		
		REAL,
		ALPHA,
		DEV,
		
	}

	/// <summary>
	/// Chooses which block of the tables the map properties read from. Defaults to REAL.
	/// </summary>
	[HideInInspector]
	public ServerZone
	_serverZone = ServerZone.REAL;
	
	/// <summary>
	/// Laid out as three entries per zone, in Address order. Blocks follow ServerZone order, so the
	/// index is zone times 3 plus address.
	/// </summary>
	[HideInInspector]
	public string[]
	_addresses =
		new string[] {
			"10.77.29.68",
			"launch.example",
			"203.0.113.1",

			"10.77.29.68",
			"203.0.113.2",
			"203.0.113.1",

			"10.77.29.68",
			"203.0.113.2",
			"203.0.113.1"
        }
	;
	
	/// <summary>
	/// Uses the same nine-slot layout as _addresses: one block of three per zone.
	/// </summary>
	[HideInInspector]
	public int[]
	_ports =
		new int[] {
			10043,
			10080,
			10000,
			8443,
		    10080,
			10000,
		    10080,
			10080,
			10000,
		}
	;
	
	/// <summary>
	/// Uses the same layout: one block per zone, and within each block the Server, Launch and Bug
	/// entries.
	/// </summary>
	[HideInInspector]
	public string[]
	_uris =
		new string[] {
			string.Empty,		// REQ agent
			"/hsp/lnc/",		// DOWNLOAD server
			"/post.php",		// REQ agent

			string.Empty,
			"/hsp/lnc/",
			"/post.php",

			string.Empty,
			"/hsp/lnc/",
			"/post.php",
		}
	;




	/// <summary>
	/// The number of members, currently 3, is the block size used by AddressIndex. Adding a member
	/// shifts every zone's slots.
	/// </summary>
	public enum Address
	{
		
		Server,
		Launch,
		Bug,
		
	}
	
	/// <summary>
	/// Example: ALPHA and Bug give 3 * 1 + 2 = 5, and DEV and Launch give 3 * 2 + 1 = 7.
	/// </summary>
	public 
	static
	int
	AddressIndex(ServerZone zone, Address index)
	{
		return
			System.
			Enum.
			GetValues( typeof( Address ) ).
			Length
			* ( int ) zone +
			( int ) index
		;
	}
	
	/// <summary>
	/// Keeps the zone from the moment it was created and a reference to the shared array. Writes
	/// through the indexer change the controller's own table.
	/// </summary>
	public class AddressMap
	{
		
		public string this[Address index] {
			
			get { return _addresses[AddressIndex(_zone, index)]; }
			set { _addresses[AddressIndex(_zone, index)] = value; }
			
		}
		
		private ServerZone
		_zone;
		
		private string[]
		_addresses;

		public AddressMap(ServerZone zone, string[] addresses)
		{
			
			_zone = zone;
			_addresses = addresses;
			
		}
		
	}

	/// <summary>
	/// Each read builds a new map from the current _serverZone. A map held from an earlier read
	/// keeps its old zone.
	/// </summary>
	public AddressMap
	addresses {
		
		get {
			
			return
				new AddressMap(_serverZone, _addresses)
			;
		}
		
	}

	
	/// <summary>
	/// Works like AddressMap, over the port table.
	/// </summary>
	public class PortMap
	{
		
		public int this[Address index] {
			
			get { return _ports[AddressIndex(_zone, index)]; }
			set { _ports[AddressIndex(_zone, index)] = value; }
			
		}
		
		private ServerZone
		_zone;
		
		private int[]
		_ports;
		
		public PortMap(ServerZone zone, int[] ports)
		{
			
			_zone = zone;
			_ports = ports;
			
		}
		
	}
	
	public PortMap
	ports {
		
		get {
			
			return
				new PortMap(_serverZone, _ports)
			;
		}
		
	}
	
	/// <summary>
	/// Works like AddressMap, over the URI table.
	/// </summary>
	public class UriMap
	{
		
		public string this[Address index] {
			
			get { return _uris[AddressIndex(_zone, index)]; }
			set { _uris[AddressIndex(_zone, index)] = value; }
			
		}
		
		private ServerZone
		_zone;
		
		private string[]
		_uris;

		public UriMap(ServerZone zone, string[] uris)
		{
			
			_zone = zone;
			_uris = uris;
			
		}
		
	}
	
	public UriMap
	uris {
		
		get {
			
			return 
				new UriMap(_serverZone , _uris )
			;
		}
		
	}
	
}
