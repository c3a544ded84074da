/*
 * Runs the intro and login screen. It sets the language of the loading texts and starts a login
 * path: third-party or typed name, online or offline. It loads the Common and NewLobby scenes
 * additively and shows `LPCommon.loadingState` as one of four status sprites. From a server
 * message it downloads a scripts archive and then a resource archive from a rotating CDN, showing
 * both on one progress bar and retrying on failure. `downloadStep` tells the one completion
 * callback which archive just finished. `LoadLobbyScene` waits for the lobby and the network, then
 * either starts tutorial level 1 or fades out and destroys this object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour
{
	/// <summary>
	/// Set in `Awake` and cleared in `OnDestroy`, so `instance` returns null before the first
	/// `Awake` and after this object is destroyed.
	/// </summary>
	private static Intro _instance = null;

	/// <summary>
	/// `downloadStep` holds one of these values while an archive is in flight. `DownloadCompleter`
	/// and `DownloadLoader` read it to tell the scripts phase from the resources phase.
	/// </summary>
	public enum DownloadStep
	{
		NONE	=	0,
		SCRIPTS	=	1,
		RES		=	2,
	}

	public UISprite _verifying;
	public UISprite _connectingServer;
	public UISprite _download;
	public UISprite _loadingData;

	public GameObject _startButton;
	public GameObject _loadingBG;
	public UISlider  _progress;
	public UILabel	 _progressLabel;

	public UIFont uiFont = null;
	public GameObject inputObj = null;
	private UIInput nameInput;

	/** 偶先行镜头 **/
	public Camera camera;
	public GameObject Anchor;

	public GameObject copyrightImg;

	public GameObject _QQ_btn;
	public GameObject _WX_btn;
	public GameObject _Guest_btn;

	public DownloadStep downloadStep = DownloadStep.NONE;

    /// <summary>
    /// Retry counters pick an entry by counter % 3, so attempts rotate through the three bases:
    /// with a count of 0, 1, 2, 3 they use entries 0, 1, 2, 0.
    /// </summary>
    public static string[] _strUrls = "http://cdn1.example/game/real_u5/game-cdn,http://cdn2.example/game/real_u5/game-cdn,http://res.example/game/real_u5/game-cdn".Split(',');

    /// <summary>
    /// `DownloadShareImage` fills one local path per entry of `_shareImageName`, so both arrays
    /// must keep the same length.
    /// </summary>
    public static string[] _shareImagePath = new string[2];

	private string _strMulName = "intro.mul";
	private string _strDownloadAddress = "http://cdn1.example/game/iostf20170322/game-cdn";
	private string _shareImageAddress = "http://cdn1.example/game/real_u5/game-cdn/AssetBundles/share";
	private string mDownloadBaseUrl;
	private string _strDownloadUris = string.Empty;
    private int _strDownloadPort;
    private string[] _shareImageName = new string[]{ "WechatShareMain","WechatShareMain1"};
	public DateTime _startDownloadMul;

    private Action<string> _shareResult;

    private int _iConnectCount = 0;
    /// <summary>
    /// Counts failed archive downloads. `startDownLoad` uses it to choose a CDN, and from six
    /// failures on `DownloadFailer` asks the user before retrying.
    /// </summary>
    private int _downCount = 0;
    /// <summary>
    /// Counts share-image retries. `DownShareResult` caps it at 3, and `DownloadShareImage` uses it
    /// to rotate the CDN separately from `_downCount`.
    /// </summary>
    private int _ShareImgCount = 0;
    /// <summary>
    /// Both this and `_serVersion` hold a dotted version with its dots removed and the rest parsed
    /// as an int, for example "1.0.12" becomes 1012.
    /// </summary>
    private int _loaclVersion;
    private int _serVersion;
    /// <summary>
    /// Keeps the last server message so `DownloadResources` can retry a failed download without
    /// asking for a new URL.
    /// </summary>
    private RES_GetConnectedUrl_V236 _resVerStatus = null;
    private string _version;

	/// <summary>
	/// True while the name field shows the placeholder `inputValue` rather than text the user
	/// typed; `Update` keeps the two in step.
	/// </summary>
	private bool isInitialState = true;
	private const string inputValue = "请输入名字";

	public static Intro instance {
		get {
			return _instance;
		}
	}

	/// <summary>
	/// Must run before `Start` and `Update`: it registers the singleton, wires the OK button to
	/// `SetUserName` and caches `nameInput`, which `Update` reads every frame. `inputObj` must have
	/// children named "btn_ok" and "inputfield".
	/// </summary>
	void Awake() {
		_instance = this;
		setCamera();
		InitYYBLogin();

		StartCoroutine(RequestCharactersInTexture());

		UIEventListener.Get(inputObj.transform.Find("btn_ok").gameObject).onClick = new UIEventListener.VoidDelegate(SetUserName);
		nameInput		= inputObj.transform.Find("inputfield").GetComponent<UIInput>();

		TutorialManager tutorialInstance	= TutorialManager.instance;

		_startButton.SetActive(false);
	}

	/// <summary>
	/// Checks reachability again when the coroutine starts. If the network is back it takes the
	/// online `ThirdLogin` path; otherwise it waits one second and asks for offline verification.
	/// </summary>
	public IEnumerator offlineLogin()
	{
		// 오프라인 로그인
		if(NetworkProxy.isNetWorkReachable() == true)
		{
			ThirdLogin();
		}
		else
		{
			yield return new WaitForSeconds(1f);
			LPPopupController.instance.RequestUserVerify_new();
		}
	}

	// third platform login
	public void ThirdLogin()
	{
		Debug.Log("ThirdLogin");
        if(!NetworkProxy.isNetWorkReachable())
        {
            LPCommon.IsOfflineLogin = true;
            StartCoroutine(this.offlineLogin());
        }
        else
        {
            LPCommon.IsOfflineLogin = false;
            GrowthyController.TrackSequentialEvent_INFLOW_SEQUENTIAL("SDK_LOGIN_S");

            Debug.Log("intro  PLATFORM_TELBEROAOS  1 ThirdLogin");
            if (GameController.instance.mThirdLogin)
            {
                Debug.Log("intro  PLATFORM_TELBEROAOS  2 ThirdLogin");
                TelbeRoSDKUtil.instance.ShowLoginView();
            }
        }
	}

    public void setCamera() {
		Anchor.transform.localScale = new Vector3(1,1,1);
	}

	IEnumerator RequestCharactersInTexture(){
		yield return null;
	}

    /// <summary>
    /// A GameObject named UI_Popup already existing in a loaded scene sends the flow straight to
    /// the login button. Otherwise the saved language picks Japanese or default texts and the state
    /// is set to VERIFYING.
    /// </summary>
    void Start()
    {
        if (GameObject.Find("UI_Popup"))
        {
            ShowLoginButton();
        }
        else
		{
            string language = PlayerPrefs.GetString("LPLanguage", string.Empty);
            if (language == SystemLanguage.Japanese.ToString())
                SetLoadingMessage("jp");
			LPCommon.loadingState = LOADING_STATE.VERIFYING;

        }
    }

	/// <summary>
	/// Runs the placeholder swap for the name field. The first time the field gets focus it clears
	/// the placeholder. If the field loses focus while empty, the placeholder comes back, which
	/// `SetUserName` then refuses.
	/// </summary>
	void Update() {
		if (isInitialState == true && nameInput.isSelected == true) {
			isInitialState = false;
			nameInput.value = string.Empty;
		}

		if (isInitialState == false && nameInput.isSelected == false && nameInput.value == string.Empty) {
			isInitialState = true;
			nameInput.value = inputValue;
		}
	}

    /// <summary>
    /// `language` is fixed to "Chinese", so the else branch runs. That value is not "Japanese", so
    /// country stays "en", the English sprites are set and `StartLoad` starts. The popup branch
    /// runs only when `language` is empty.
    /// </summary>
    public void InitLoginScene()
    { 
		GrowthyController.TrackSequentialEvent_INFLOW_SEQUENTIAL("SPLASH");
        string language = "Chinese";
        GrowthyController.TrackSequentialEvent_INFLOW_SEQUENTIAL("LANG_SEL_S");
        string country = "en";

        if (language == string.Empty)
        {
            if (Application.systemLanguage == SystemLanguage.Japanese)
                country = "jp";
            
            SetLoadingMessage(country);
            ShowLanguageSettingPopup();
        }
        else
        {
            if (language == SystemLanguage.Japanese.ToString())
                country = "jp";
            
            SetLoadingMessage(country);
            StartCoroutine(StartLoad());
        }
    }

    /// <summary>
    /// Builds each sprite name as a prefix plus the country code, for example "text_verifying_jp".
    /// The atlas must hold a sprite for every code passed in. `MakePixelPerfect` resizes each
    /// sprite to its new sprite's size, and every call sends the LANG_SEL_E event again.
    /// </summary>
    private void SetLoadingMessage(string country)
    {
        GrowthyController.TrackSequentialEvent_INFLOW_SEQUENTIAL("LANG_SEL_E");

        string verifyingStr = "text_verifying_";
        string connectingServerStr = "text_connectingserver_";
        string loadingDataStr = "text_loadingdata_";
        string loadingMapFileStr = "text_loadingmapfile_";

        _verifying.spriteName = verifyingStr + country;
        _verifying.MakePixelPerfect();

        _connectingServer.spriteName = connectingServerStr + country;
        _connectingServer.MakePixelPerfect();

        _loadingData.spriteName = loadingDataStr + country;
        _loadingData.MakePixelPerfect();

        _download.spriteName = loadingMapFileStr + country;
        _download.MakePixelPerfect();
    }

    /// <summary>
    /// Clears the singleton so `instance` returns null afterwards, then unloads unused assets and
    /// forces a garbage collection.
    /// </summary>
    void OnDestroy()
    {
        _verifying = null;
        _connectingServer = null;
        _loadingData = null;
        _download = null;
        _startButton = null;
        _loadingBG = null;
        _progress = null;
        _progressLabel = null;

        _instance = null;
		isInitialState = true;

        Resources.UnloadUnusedAssets();
        GC.Collect();
    }
    /// <summary>
    /// Loads the popup prefab from Resources and parents it under this object at unit scale. Its
    /// confirm delegate reads the saved language and starts `StartLoad`. If the prefab is missing
    /// or fails to instantiate, the method only logs, and the state stays VERIFYING with no load
    /// started.
    /// </summary>
    private void ShowLanguageSettingPopup()
    {
		LPCommon.loadingState = LOADING_STATE.VERIFYING;
        UnityEngine.Object prefab = Resources.Load("Prefabs/Popup/LanguageSettingPopup");
        if (prefab == null)
        {
            Logger.Log("File is not found. : Prefabs/Popup/LanguageSettingPopup");
            return;
        }

        GameObject LanguageSettinngPopup = GameObject.Instantiate(prefab) as GameObject;
        if (LanguageSettinngPopup == null)
        {
            Logger.Log("Instantiating a prefab is failed. : " + prefab.name);
            prefab = null;
            return;
        }

        LanguageSettinngPopup.name = prefab.name;
        LanguageSettinngPopup.transform.parent = this.gameObject.transform;
        LanguageSettinngPopup.transform.localScale = Vector3.one;
        LanguageSettingPopup uiLanguageSetting = LanguageSettinngPopup.GetComponent<LanguageSettingPopup>();
        uiLanguageSetting.SetDelegate(() => {
            string language = PlayerPrefs.GetString("LPLanguage", string.Empty);
            string country = "en";
            if (language == SystemLanguage.Japanese.ToString())
                country = "jp";

            SetLoadingMessage(country);
            StartCoroutine(StartLoad());
        });
    }

    /// <summary>
    /// Maps `LPCommon.loadingState` to which single status sprite is shown. The background is shown
    /// for every state except NONE, and the name input only for INPUTNAME. The VERIFYING branch and
    /// the final else branch each send a platform breakpoint on every call. It yields one frame at
    /// the end.
    /// </summary>
    public IEnumerator SetLoadingState()
    {
        Logger.Log("SetLoadingState Start");
        _loadingBG.SetActive(LPCommon.loadingState != LOADING_STATE.NONE);

		if (inputObj)
        	inputObj.SetActive(LPCommon.loadingState == LOADING_STATE.INPUTNAME);
        if (LPCommon.loadingState == LOADING_STATE.VERIFYING)
        {
			TelbeRoSDKUtil.instance.PlatformBreakpoint("Game_Load_Start"); //로딩하는 단계에서 실행되는 이벤트함수
            _verifying.gameObject.SetActive(true);
            _connectingServer.gameObject.SetActive(false);
            _download.gameObject.SetActive(false);
            _loadingData.gameObject.SetActive(false);
        }
        else if(LPCommon.loadingState == LOADING_STATE.CONNECTSERVER)
        {
            _connectingServer.gameObject.SetActive(true);
            _verifying.gameObject.SetActive(false);
            _download.gameObject.SetActive(false);
            _loadingData.gameObject.SetActive(false);
        }
		else if (LPCommon.loadingState == LOADING_STATE.DOWNLOAD)
		{
			_loadingData.gameObject.SetActive(false);
			_connectingServer.gameObject.SetActive(false);
			_verifying.gameObject.SetActive(false);
			_download.gameObject.SetActive(true);
		}
        else if (LPCommon.loadingState == LOADING_STATE.LOADINGDATA)
        {
            _loadingData.gameObject.SetActive(true);
            _connectingServer.gameObject.SetActive(false);
            _verifying.gameObject.SetActive(false);
            _download.gameObject.SetActive(false);
        }
		else if (LPCommon.loadingState == LOADING_STATE.INPUTNAME)
		{
			_verifying.gameObject.SetActive(false);
			_connectingServer.gameObject.SetActive(false);
			_loadingData.gameObject.SetActive(false);
			_download.gameObject.SetActive(false);
		}
        else if (LPCommon.loadingState == LOADING_STATE.WAITTHIRDLOGIN)
        {
            _loadingData.gameObject.SetActive(false);
            _connectingServer.gameObject.SetActive(false);
            _verifying.gameObject.SetActive(false);
            _download.gameObject.SetActive(false);
            //nothing show . only this._loadingBG
        }
        else
        {
			TelbeRoSDKUtil.instance.PlatformBreakpoint("Game_Load_Succeed");
            _verifying.gameObject.SetActive(false);
            _connectingServer.gameObject.SetActive(false);
            _loadingData.gameObject.SetActive(false);
            _download.gameObject.SetActive(false);
        }
        Logger.Log("SetLoadingState Done");
        yield return null;
    }

    /// <summary>
    /// State NONE hides the loading background the next time `SetLoadingState` runs.
    /// </summary>
    public void ShowLoginButton()
    {
        LPCommon.loadingState = LOADING_STATE.NONE;

        if (LPPopupController.instance)
            LPPopupController.instance.ResetRoot(true);
    }

    public void OnLoginButtonClicked()
    {
        LPCommon.loadingState = LOADING_STATE.VERIFYING;
        StartCoroutine(Reentrant());
    }

    /// <summary>
    /// Loads NewLobby only when no UI_HLobby object exists; `GameObject.Find` returns null, which
    /// Unity's bool conversion makes false. Then it asks for user verification.
    /// </summary>
    public IEnumerator Reentrant()
    {
		//구버전 로그인
		if (GameObject.Find("UI_HLobby") == false) 
		{
			LPCommon._loadingScene = true;
			LPCommon._nextScene = "NewLobby";
			SceneManager.LoadScene("NewLobby", LoadSceneMode.Additive);
			// An additive `LoadScene` finishes in the next frame, so the scene bookkeeping is
			// updated only after this yield.
			yield return 0;

			LPCommon._preScene = LPCommon._curScene;
			LPCommon._curScene = LPCommon._nextScene;

			Debug.Log("_curScene:"+LPCommon._curScene);
			LPCommon._loadingScene = false;
		}

		if (LPPopupController.instance)
		{
			LPPopupController.instance.RequestUserVerify();
		}
    }

    /// <summary>
    /// Reads the field again rather than using `nameInput`. An empty field or the placeholder shows
    /// the prompt and stops. Otherwise it saves the name, enables server login, sets VERIFYING and
    /// picks online or offline verification by reachability. No verification is sent when
    /// `LPPopupController` is absent.
    /// </summary>
    public void SetUserName(GameObject btn)
    {
        UIInput inputfield	= inputObj.transform.Find("inputfield").GetComponent<UIInput>();

        if(string.IsNullOrEmpty(inputfield.value) || inputValue == inputfield.value)
        {
			LPCommonShowItems.instance.SetInfo(inputValue);
            return;
        }
        PlayerPrefs.SetString("PlayerName", WWW.EscapeURL(inputfield.value));
        AbsPlatUtils.instance.EnableGameServerLogin();
        LPCommon.loadingState = LOADING_STATE.VERIFYING;

        if (LPPopupController.instance)
        {
			if (NetworkProxy.isNetWorkReachable()) {
				LPCommon.IsOfflineLogin = false;
				LPPopupController.instance.RequestUserVerify();
			} else {
				LPCommon.IsOfflineLogin = true;
				LPPopupController.instance.RequestUserVerify_new();//请求用户的验证
			}
        }
    }

	/// <summary>
	/// Loads the Common scene additively and waits one frame so it is loaded. Then it resets the
	/// popup root, updates the scene bookkeeping, turns on login synchronisation and starts the
	/// login cartoon.
	/// </summary>
	public IEnumerator StartLoad()
	{
        LPCommon.loadingState = LOADING_STATE.VERIFYING;
        LPCommon._loadingScene = true;
        LPCommon._nextScene = "Common";

		//登录场景  第一次加载
		SceneManager.LoadScene ("Common", LoadSceneMode.Additive);  
		yield return 0;

        if (LPPopupController.instance)
            LPPopupController.instance.ResetRoot(true);

        LPCommon._preScene = LPCommon._curScene;
        LPCommon._curScene = LPCommon._nextScene;
        LPCommon._loadingScene = false;

        LPRefreshController.instance.isLoginSynchronize = true;
        LoginCartoon.instance.StartCartoon();
    }

    /// <summary>
    /// Runs its steps in a fixed order. First it activates the lobby and waits until it reports all
    /// ready. Then it waits until no network response is pending before asking for a game data
    /// sync. Last it chooses the tutorial or the lobby. Each wait yields once per frame with no
    /// timeout.
    /// </summary>
    public IEnumerator LoadLobbyScene()
    {
        Logger.Log("LoadLobbyScene");
        LPCommon.loadingState = LOADING_STATE.LOADINGDATA;
        LPCommon._firstConnect = true;
        Logger.Log("LoadLobbyScene -- 1");
        if (NewLobbyControl.instance)
        {
            Logger.Log("GameObject.Find(UI_HLobby)");

            NewLobbyControl.instance.NewLobbyActivate();

            while (!NewLobbyControl.instance.isAllReady)
            {
                yield return null;
            }
        }

        Logger.Log("LoadLobbyScene -- 2");

		if (LPPopupController.instance)
        {
			while (NetworkController.isWaitingForResponse) {
				yield return null;
			}
            LPPopupController.instance.RequestGameDataSync();
        }

        Logger.Log("LoadLobbyScene -- 3");

        Logger.Log("ScreenFade.Fade >>> 1!!!");
        int clickedLevel	= LPCommon.instance.clickedLevel;
        int lastLevel		= LPCommon.instance.lastLevel;

        // A player whose last level is 1 and who still has hearts goes straight into tutorial
        // level 1 with in-game escape enabled.
        if (lastLevel == 1 && LPCommon.instance.heartCount > 0)
        {
			LPCommon.instance.clickedLevel = 1;
			LPCommon.instance.StartTutorialLevel1();

            NetworkController.instance.isEnableInGameEscape = true;
        }
        else
        {
            NetworkController.instance.isEnableInGameEscape = false;

            // Escape stays disabled during this fade to black. `SelfDestruction` runs when the
            // fade finishes, and the fade back started there re-enables escape.
            ScreenFade.Fade(Color.black, 0f, 1f, 0.4f, 0f, false, SelfDestruction);
        }

        GrowthyController.TrackSequentialEvent_INFLOW_SEQUENTIAL("INTRO_E");
    }

    /// <summary>
    /// Starts the reverse fade, whose callback re-enables in-game escape, then destroys this
    /// object. `OnDestroy` then clears the singleton and unloads assets.
    /// </summary>
    public void SelfDestruction()
    {
        ScreenFade.Fade(Color.black, 1f, 0f, 0.8f, 0f, false, () => {
            NetworkController.instance.isEnableInGameEscape = true;
        });

        if (this.gameObject != null)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Reuses the cached server message for retries. A new URL is requested from the server only
    /// when no message has arrived yet.
    /// </summary>
    public void DownloadResources() 
    {
        if (_resVerStatus != null)
        {
            startDownLoad(_resVerStatus);
        }
        else
        {
            LPPopupController.instance.RequestNewUrl();
        }
    }

    /// <summary>
    /// Caches the message and stores its asset, script and share-pool values in storage and
    /// PlayerPrefs. It resets the progress UI and sets the DOWNLOAD state. It then picks the base
    /// URL and starts with the scripts archive only when a Lua script version is stored.
    /// </summary>
    public void startDownLoad(RES_GetConnectedUrl_V236 msg)
    {
        _resVerStatus = msg;                               
        _version = msg.url;

        NetworkProxy.instance.storage.setCDNVersion(_version);
        NetworkProxy.instance.storage.setLuaScriptsVersion(msg.luaVersion);
        NetworkProxy.instance.storage.setSharepoolUrl(msg.sharePoorUrl);
        LPCommon.instance.sharePoolURL = msg.sharePoorUrl;

        PlayerPrefs.SetString("local_assets_cdn_version", msg.url);
        PlayerPrefs.SetString("local_luascripts_cdn_version", msg.luaVersion);

        _progress.gameObject.SetActive(false);
        _progress.value = 0;
        _progressLabel.text = string.Empty;

		LPCommon.loadingState = LOADING_STATE.DOWNLOAD;
		GrowthyController.TrackSequentialEvent_INFLOW_SEQUENTIAL("CDN_DOWNLOAD_S");
        mDownloadBaseUrl = _strDownloadAddress;
        _strDownloadAddress = null;
        if(_strDownloadAddress!= null)
        {
            mDownloadBaseUrl = _strDownloadAddress;
        }
        else
        {
            // The GAME_CDN_URL environment variable, when set, fixes the base for every attempt.
            // Otherwise the retry count rotates the bases, for example a `_downCount` of 4 picks
            // index 1.
            mDownloadBaseUrl = System.Environment.GetEnvironmentVariable("GAME_CDN_URL") ?? _strUrls[_downCount % 3];
        }
        _shareImageAddress = mDownloadBaseUrl;
        if(!string.IsNullOrEmpty( NetworkProxy.instance.storage.getLuaScriptsVersion()))
        {
            DownloadScripts();
        }
        else
        {
            DownloadRes();
        }
    }

    /// <summary>
    /// Downloads "scripts_&lt;luaVersion&gt;.mul", for example Lua version "12" gives
    /// "scripts_12.mul". It shares its callbacks with `DownloadRes`, so `downloadStep` must be set
    /// before the call.
    /// </summary>
    private void DownloadScripts()
    {
        NewbieDotController.Send("scene", "stamp", "download", "lua");
        downloadStep = DownloadStep.SCRIPTS;
        string filename = string.Format("{0}{1}.{2}", "scripts_", NetworkProxy.instance.storage.getLuaScriptsVersion(), "mul");
        LPDownload.instance.DownloadMUL(mDownloadBaseUrl, filename, DownloadCompleter, DownloadLoader, DownloadFailer);		
    }
    /// <summary>
    /// Downloads "intro_&lt;version&gt;.mul". The last unlock stage passed on is at least 1, so a
    /// stored 0 becomes 1.
    /// </summary>
    private void DownloadRes()
    {
        NewbieDotController.Send("scene", "stamp", "download", "res");
        downloadStep = DownloadStep.RES;
        string filename = string.Format("{0}{1}.{2}", "intro_", _version, "mul");
        LPDownload.instance.SetUserLastUnlockStage(Mathf.Max(NetworkProxy.instance.storage._userFile.getLastUnlockStage(), 1));
        LPDownload.instance.DownloadMUL(mDownloadBaseUrl, filename, DownloadCompleter, DownloadLoader, DownloadFailer);	
    }

    /// <summary>
    /// An error string starts another attempt, each one raising `_ShareImgCount` and so switching
    /// the CDN, up to three retries in total. An empty string ends the chain.
    /// </summary>
    private void  DownShareResult(string errStr)
    {
        if (!string.IsNullOrEmpty(errStr) && _ShareImgCount < 3)
        {
            _ShareImgCount +=1;
            DownloadShareImage(DownShareResult);
        }
    }

    /// <summary>
    /// Removes the dots and parses the rest, for example "2.1.0" becomes 210. A missing
    /// "Img_version" key gives 0, which is below any positive server version. `int.Parse` throws
    /// when a part is not digits or the number does not fit an int.
    /// </summary>
    private void UpdateVersion()
    {
        string imgVersion = string.Empty;
        imgVersion = PlayerPrefs.GetString("Img_version");
        _serVersion = int.Parse(string.Concat(_version.Split('.')));
        if (string.IsNullOrEmpty(imgVersion))
        {
            _loaclVersion = 0;
        }
        else
            _loaclVersion = int.Parse(string.Concat(imgVersion.Split('.')));
    }
    // Download share Image
    private void DownloadShareImage( Action<string> result)
    {
        // For each share image it builds the remote URL
        // base/AssetBundles/share/<name>_<version>.jpg and a local path in the temp cache. A newer
        // server version deletes the old local file and downloads again. An equal or older server
        // version downloads only when the current version's file is missing.
        string imgURL = string.Empty;
        bool bDownLoad = true;
        string LocaPath = string.Empty;
        UpdateVersion();
        // Stored so that `DownloadImage` can report its failure to the caller.
        _shareResult = result;
        _shareImageAddress = _strUrls[_ShareImgCount % 3];
        int imgcount = _shareImageName.Length;
        for (int i = 0; i < imgcount;i++)
        {
            string temPath = string.Empty;
            imgURL = string.Format("{0}{1}{2}{3}{4}{5}", _shareImageAddress, "/AssetBundles/share/", _shareImageName[i], "_",  _version, ".jpg");
			_shareImagePath[i] = string.Format("{0}{1}{2}{3}{4}{5}", Application.temporaryCachePath, "/", _shareImageName[i], "_",  _version, ".jpg");
            if (_loaclVersion == 0)
            {
                // With no recorded version the old path has an empty version part, that is
                // "<name>_.jpg".
                LocaPath = string.Format("{0}{1}{2}{3}{4}{5}", Application.temporaryCachePath, "/", _shareImageName[i], "_" , string.Empty, ".jpg");
            }
            else
            {
                temPath = PlayerPrefs.GetString("Img_version");
                LocaPath = string.Format("{0}{1}{2}{3}{4}{5}", Application.temporaryCachePath, "/", _shareImageName[i], "_", temPath, ".jpg");
            }
            if (_loaclVersion == _serVersion)
            {
                bDownLoad = false;
            }
            else if (_loaclVersion < _serVersion)
            {
                bDownLoad = true;
                if (File.Exists(LocaPath))
                    File.Delete(LocaPath);
            }
            else
            {
                bDownLoad=false;
            }
            if (bDownLoad || !File.Exists(_shareImagePath[i]))
            {
                StartCoroutine(DownloadImage(imgURL, _shareImagePath[i]));
            }
            

        }
    }
    private IEnumerator DownloadImage(string url, string localPath)
    {
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            Texture2D tex = www.texture;

            byte[] array = tex.EncodeToJPG();
            File.WriteAllBytes(localPath, array);

            www.Dispose();
            PlayerPrefs.SetString("Img_version", _version);
        }
        else
        {
            if (_shareResult != null)
                _shareResult(www.error);
        }

    }

    /// <summary>
    /// After the scripts archive it starts `HotFixEngine` and chains the resource download. After
    /// the resource archive it finishes the download phase.
    /// </summary>
    void DownloadCompleter(WWW www)
    {
        if (downloadStep == DownloadStep.SCRIPTS)
        {
            NewbieDotController.Send("scene", "stamp", "downloadcomplete", "lua");
            HotFixEngine.instance.Start();
            DownloadRes();
            return;
        }

        OnAllResDownloaded();
    }

    /// <summary>
    /// Hands the late-download list to `LPSimpleDownload`, fills the progress bar, starts the HTTP
    /// check, reloads localisation and tutorial data, and marks all resources as downloaded in
    /// storage.
    /// </summary>
    public void OnAllResDownloaded()
    {
        NewbieDotController.Send("scene", "stamp", "downloadcomplete", "res");

        LPSimpleDownload.instance.totalItems = LPDownload.instance.GetLateDownloadList();

        GrowthyController.TrackSequentialEvent_INFLOW_SEQUENTIAL("CDN_DOWNLOAD_E");
        _progress.value = 1;
        NetworkProxy.instance.StartHttpCheck();
        LPLocalization.UpdateTextAsset();
        TutorialManager.instance.control.LoadTutorialData();
        NetworkProxy.instance.storage.setIsAllResDownloaded(true);
    }

    /// <summary>
    /// Maps the two phases onto one bar: scripts fill 0 to 0.3 and resources fill 0.3 to 1. For
    /// example, resource progress 0.5 gives 0.3 + 0.35 = 0.65, shown as "65%". The int cast
    /// truncates, so 0.999 shows "99%".
    /// </summary>
    private void DownloadLoader(string path)
    {
        if (_progress == null)
            return;

        if (!_progress.gameObject.activeSelf)
            _progress.gameObject.SetActive(true);

        if (LPDownload.instance != null)
        {
            if (downloadStep == DownloadStep.SCRIPTS)
            {
                _progress.value = LPDownload.instance.downloadProgress * 0.3f;
            }
            else if (downloadStep == DownloadStep.RES)
            {
                _progress.value = 0.30f + LPDownload.instance.downloadProgress * 0.7f;
            }
        }

        if (_progressLabel != null) _progressLabel.text = (int)(_progress.value * 100) + "%";
    }

    /// <summary>
    /// While `_downCount` is below 6 it retries at once; after that it shows the error and retries
    /// only when the user presses OK, or quits when the disk is full.
    /// </summary>
    private void DownloadFailer(string desc, bool isDiskFull)
    {
        if (_downCount >= 6) {
            LPCommonDialog.ShowOkay(desc, () => {
                if (isDiskFull)
                {
                    Application.Quit();
                }
                else if (!NetworkProxy.isNetWorkReachable())
                {
                    this.DownloadResources();
                }
                else
                {
                    this.DownloadResources();
                }
            });
        }
        else
        {
            this.DownloadResources();
        }
        // The count is raised after the retry has started. The first failure retries with the CDN
        // index of count 0, and the second with index 1.
        _downCount += 1;
    }

    #region PLATFORM_TELBEROAOS

    private void InitYYBLogin()
    {
    }

    public void OnClickQQLoginBtn()
    {
    }

    public void OnClickWXLoginBtn()
    { 
    }

    public void OnClickGUESTLoginBtn()
    {
    }

    #endregion

}
