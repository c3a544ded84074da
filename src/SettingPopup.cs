/*
 * Drives the lobby settings popup: sound, background music and heart-alert toggles stored in
 * PlayerPrefs, the language picker, nickname and head-icon editing, and buttons that open other
 * popups or send server requests. InitPopup resets the visible state, and the settingState
 * property switches between the main panel and the language panel. Name changes pass through
 * CheckNameLen, IsRepeatName, CheckNameEnd and a confirmation dialog before SendModifyUserNameMsg
 * sends them. Server replies come back through SetInfoNameTimes, OnReceiveChangeName and
 * OnReceiveChangeIcon. While the head-icon panel is up, the objects in mutexObjLst are hidden, and
 * they are shown again when it closes or the popup is disabled.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class SettingPopup : LPCommonPopup
{
	private SettingState _settingState;

	public UIButton _BGMOn;

	public UIButton _BGMOff;

	public UIButton _EFFOn;

	public UIButton _EFFOff;

	public UIButton _HeartAlertOn;

	public UIButton _HeartAlertOff;

	public UILabel _clientVersion;

	public UILabel _userNo;

	public GameObject _settingMain;

	public GameObject _couponButton;

	public GameObject _bugButton;

	public GameObject _bindButton;

	public GameObject _swicthUserButton;

	public UISprite _flag;

	public UISprite headIcon;

	public HeadIconPanel headPanel;

	public GameObject[] mutexObjLst;

	public UIInput nameInput;

	public GameObject namePrompt;

	[SerializeField]
	private UITexture _headIconURL;

	[SerializeField]
	private GameObject _iconArrow;

	public GameObject namePutBtn;

	private RES_GetModifyNickInfo _nickInfoMsg;

	/// <summary>
	/// True only while the head is a built-in sprite (no head URL). OnChangeHeadClick ignores
	/// clicks while it is false.
	/// </summary>
	private bool _isCanClickIcon;

	public UIGrid grid;

	/// <summary>
	/// Indexed by the integer value of LPLanguage, so the inspector order must match the enum
	/// order; SelectLanguage requires this array and _languageSelRound to have the same length.
	/// </summary>
	public UISprite[] _languageButtons = new UISprite[5];

	public GameObject[] _languageSelRound = new GameObject[5];

	private LPLanguage selectLang;

	/// <summary>
	/// Last committed language. A declined change in the confirmation dialog copies it back into
	/// selectLang.
	/// </summary>
	private LPLanguage preSelectLang;

	/// <summary>
	/// -1 means no icon picked, in which case SendModifyUserImageMsg falls back to LPCommon.HeadID.
	/// It is reset to -1 after every name or image request.
	/// </summary>
	private int selectedIconIndex = -1;

	public SettingState settingState
	{
		get
		{
			return this._settingState;
		}
		set
		{
			// Only Main and Language change the UI; any other state is stored without showing or
			// hiding anything.
			this._settingState = value;
			if (this._settingState == SettingState.Main)
			{
				this._settingMain.SetActive(true);
			}
			else if (this._settingState == SettingState.Language)
			{
				this._settingMain.SetActive(false);
				this.InitLanguage();
			}
		}
	}

	public override void Awake()
	{
		base.Awake();
		this.headPanel.Init();
		// Picking an icon in the panel goes straight to OnHeadIconClick, which sends the image
		// change request at once.
		this.headPanel.HeadIconClickHandler = new Action<int>(this.OnHeadIconClick);
		this.SetMyphoto();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		this._BGMOn = null;
		this._BGMOff = null;
		this._EFFOn = null;
		this._EFFOff = null;
		this._clientVersion = null;
		this._flag = null;
		this._userNo = null;
		this._nickInfoMsg = null;
	}

	private void OnEnable()
	{
		// The label shows the client version, plus a localized suffix chosen by whether it equals
		// the version in the lobby info. The label is moved left to fit the longer text, or right
		// (x 27) when the lobby has no version to compare.
		if (this._clientVersion && NetworkController.instance)
		{
			this._clientVersion.text = NetworkController.instance._clientVersion;
			if (LPCommon.instance.userStageLobbyInfo.clientVersion != null)
			{
				if (NetworkController.instance._clientVersion == LPCommon.instance.userStageLobbyInfo.clientVersion)
				{
					this._clientVersion.text = this._clientVersion.text + Localization.Get("lb_zuixinbanben");
					this._clientVersion.transform.localPosition = new Vector3(-40f, -274f, 0f);
				}
				else
				{
					this._clientVersion.text = this._clientVersion.text + Localization.Get("lb_youxinbanben");
					this._clientVersion.transform.localPosition = new Vector3(-50f, -274f, 0f);
				}
			}
			else
			{
				this._clientVersion.transform.localPosition = new Vector3(27f, -274f, 0f);
			}
		}
		this.SetMyphoto();
	}

	private void OnDisable()
	{
		// Writes the toggle and language values set with PlayerPrefs.Set* to disk before the popup
		// goes away.
		PlayerPrefs.Save();
		this.headPanel.Clear();
		this.ShowMutexObj();
		if (Application.isPlaying)
		{
			// Destroys the downloaded head texture and cancels a download still pending for the
			// head URL, so a later SetMyphoto starts from the built-in sprite.
			this.SetDefaultTexture();
			if (string.IsNullOrEmpty(LPCommon.headUrl))
			{
				return;
			}
			if (DownLoadUrl.instance)
			{
				DownLoadUrl.instance.CancelDownload(LPCommon.headUrl, this._headIconURL);
			}
		}
	}

	public void UpdateBtnState()
	{
		if (this._swicthUserButton == null || this._bindButton == null)
		{
			return;
		}
		// The switch-user button needs both a completed third-party bind and the switch flag; the
		// bind button shows only while no bind has happened.
		this._swicthUserButton.SetActive(LPCommon.ThirdBindResult && LPCommon.IsSwicthThirdBtn);
		this._bindButton.SetActive(!LPCommon.ThirdBindResult);
	}

	public void InitPopup()
	{
		this.settingState = SettingState.Main;
		this.GetNameTimesREQ();
		this._userNo.text = Tools.XorUserNo(LPCommon.instance.user._number);
		this.nameInput.value = LPCommon.Nick;
		// A missing key defaults to 1, so each toggle starts on; Convert.ToBoolean treats any
		// nonzero int as true.
		bool isOn = Convert.ToBoolean(PlayerPrefs.GetInt("soundEff", 1));
		this._EFFOn.gameObject.SetActive(isOn);
		this._EFFOff.gameObject.SetActive(!isOn);
		isOn = Convert.ToBoolean(PlayerPrefs.GetInt("soundBGM", 1));
		this._BGMOn.gameObject.SetActive(isOn);
		this._BGMOff.gameObject.SetActive(!isOn);
		isOn = Convert.ToBoolean(PlayerPrefs.GetInt("heartAlert", 1));
		this._HeartAlertOn.gameObject.SetActive(isOn);
		this._HeartAlertOff.gameObject.SetActive(!isOn);
		this.nameInput.enabled = false;
		this.nameInput.isSelected = false;
		// Both buttons are hidden first so that when UpdateBtnState returns early on a null
		// reference they stay hidden.
		this._bindButton.SetActive(false);
		this._swicthUserButton.SetActive(false);
		this.UpdateBtnState();
		if (LPCommon.BugOpen)
		{
			if (this._bugButton)
			{
				this._bugButton.SetActive(true);
			}
		}
		else if (this._bugButton)
		{
			this._bugButton.SetActive(false);
		}
		if (LPCommon.CDKeyOpen)
		{
			if (this._couponButton)
			{
				this._couponButton.SetActive(true);
			}
		}
		else
		{
			this._couponButton.SetActive(false);
		}
		if (this.grid != null)
		{
			// Lays the grid out again after the button visibility above has changed.
			this.grid.repositionNow = true;
			this.grid.Reposition();
		}
	}

	public void SetMyphoto()
	{
		// No head URL means the built-in sprite for the current head ID is shown and can be
		// clicked to pick another. The arrow hint appears only when the network is reachable,
		// since changing the icon needs a request.
		if (string.IsNullOrEmpty(LPCommon.headUrl))
		{
			this.headIcon.spriteName = LPCommon.GetHeadIDStr(-1);
			this.headIcon.gameObject.SetActive(true);
			this._isCanClickIcon = true;
			this._headIconURL.gameObject.SetActive(false);
			if (NetworkProxy.isNetWorkReachable())
			{
				this._iconArrow.SetActive(true);
			}
			else
			{
				this._iconArrow.SetActive(false);
			}
		}
		else
		{
			this._isCanClickIcon = false;
			this._iconArrow.SetActive(false);
			this.headIcon.gameObject.SetActive(false);
			this._headIconURL.gameObject.SetActive(true);
			// A URL photo turns icon picking off and loads the texture into _headIconURL, keyed by
			// the user number.
			DownLoadUrl.instance.Download(this._headIconURL, LPCommon.headUrl, LPCommon.instance.user._number.ToString());
		}
	}

	/// <summary>
	/// The Off button is the one visible while music is off, so clicking it turns music on; the
	/// same pairing holds for effects and heart alerts.
	/// </summary>
	public void OnBGMOffButtonClicked()
	{
		this.SetBGM(true);
	}

	public void OnBGMOnButtonClicked()
	{
		this.SetBGM(false);
	}

	public void OnEFFOffButtonClicked()
	{
		this.SetEFF(true);
	}

	public void OnEFFOnButtonClicked()
	{
		this.SetEFF(false);
	}

	private void SetBGM(bool bOn)
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		this._BGMOn.gameObject.SetActive(bOn);
		this._BGMOff.gameObject.SetActive(!bOn);
		// Volume is either 0 or Speaker.DEFAULT_VOLUME, and the stored value is 0 or 1.
		Speaker.instance.MusicVolume = ((!bOn) ? 0f : Speaker.DEFAULT_VOLUME);
		PlayerPrefs.SetInt("soundBGM", Convert.ToInt32(bOn));
	}

	private void SetEFF(bool bOn)
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		this._EFFOn.gameObject.SetActive(bOn);
		this._EFFOff.gameObject.SetActive(!bOn);
		Speaker.instance.EffectVolume = ((!bOn) ? 0f : Speaker.DEFAULT_VOLUME);
		PlayerPrefs.SetInt("soundEff", Convert.ToInt32(bOn));
	}

	public void OnPurchaseInfoButtonClicked()
	{
		Logger.Log("OnPurchaseInfoButtonClicked");
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		REQ_GetCoinBalance rEQ_GetCoinBalance = new REQ_GetCoinBalance();
		rEQ_GetCoinBalance.userNo = LPCommon.instance.user._number;
		// Only sends the request; the reply is not handled in this method.
		NetworkController.instance.HttpAsyncCall(rEQ_GetCoinBalance, true, false, -1L, "rest/");
	}

	public void OnNoticeButtonClicked()
	{
		Logger.Log("OnNoticeButtonClicked");
		this.HideHeadIconPanel();
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (LobbyUIControl.instance)
		{
			LobbyUIControl.instance.OnInfoButtonClicked();
		}
	}

	public void OnBingButtonClicked()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		LPCommon.IsThirdBindIng = true;
		TelbeRoSDKUtil.instance.PaltfromShowBindView();
	}

	public void OnSwicthUserButtonClicked()
	{
		Debug.Log("OnSwicthUserButtonClicked");
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		AbsPlatUtils.instance.SwitchAccount();
	}

	public void OnHelpButtonClicked()
	{
		Logger.Log("OnHelpButtonClicked");
		this.HideHeadIconPanel();
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
	}

	public void OnCustomerInquiryButtonClicked()
	{
		Logger.Log("Customer Inquiry Button Clicked");
		this.HideHeadIconPanel();
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		PopupManager.instance.ShowPopup<CustomerInquiryPopup>(null, 0f, false, false);
	}

	public void OnHowToPlayButtonClicked()
	{
		Logger.Log("OnHowToPlayButtonClicked");
		this.HideHeadIconPanel();
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (LobbyUIControl.instance)
		{
			PopupManager.instance.ShowPopup<LevelHelpPopup>(delegate
			{
				PopupManager.instance.GetPopup<LevelHelpPopup>().ChangeScrollDepth();
			}, 0.1f, false, false);
		}
	}

	public void OnCSButtonClicked()
	{
		Logger.Log("OnCSButtonClicked");
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
	}

	public void OnLanguageButtonClicked()
	{
		Logger.Log("OnLanguageButtonClicked");
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		this.settingState = SettingState.Language;
	}

	public void ShowPurchaseInfoPopup(RES_GetCoinBalance info)
	{
		// Opens the purchase info popup and fills it from the given coin balance reply.
		PopupManager.instance.ShowPopup<PurchaseInfoPopup>(null, 0f, false, false).SetInfo(info);
	}

	public void OnSettingCloseButtonClicked()
	{
		// Closing from the language panel returns to the main panel instead of closing the popup.
		Logger.Log("OnSettingCloseButtonClicked(");
		if (this._settingState == SettingState.Main)
		{
			base.OnClosePopupButtonClicked();
		}
		else
		{
			Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
			this.settingState = SettingState.Main;
		}
		PlayerPrefs.Save();
	}

	public void InitLanguage()
	{
		// Defaults to "Chinese" when nothing is stored. Enum.Parse throws ArgumentException if the
		// stored string is not an LPLanguage member name.
		string value = PlayerPrefs.GetString("LPLanguage", "Chinese");
		this.selectLang = (LPLanguage)Enum.Parse(typeof(LPLanguage), value);
		this.SelectLanguage();
	}

	/// <summary>
	/// Marks the button whose index equals selectLang and clears the rest, then commits selectLang
	/// as preSelectLang and persists it. It is called on opening the language panel and as the
	/// confirm callback of the change dialog.
	/// </summary>
	private void SelectLanguage()
	{
		if (this._languageButtons.Length != this._languageSelRound.Length)
		{
			Logger.LogError("Select Language Error!!!!!");
			return;
		}
		for (int i = 0; i < this._languageButtons.Length; i++)
		{
			if (i == (int)this.selectLang)
			{
				this._languageButtons[i].spriteName = "set_SelectOn_btn";
				this._languageSelRound[i].SetActive(true);
			}
			else
			{
				this._languageButtons[i].spriteName = "set_SelectOff_btn";
				this._languageSelRound[i].SetActive(false);
			}
		}
		this.preSelectLang = this.selectLang;
		PlayerPrefs.SetString("LPLanguage", this.selectLang.ToString());
	}

	public void OnSelectLanguageButtonClicked()
	{
		// Nothing happens when the picked language is already the committed one or no lobby
		// controller exists. Otherwise the dialog either commits through SelectLanguage or
		// restores selectLang from preSelectLang.
		if (this.selectLang != this.preSelectLang && LobbyUIControl.instance)
		{
			LobbyUIControl.instance.ShowLanguageChangePopup(this.selectLang, new Action(this.SelectLanguage), delegate
			{
				this.selectLang = this.preSelectLang;
			});
		}
	}

	private void OnLangJapaneseButtonClicked()
	{
		Logger.Log("OnLangJapaneseButtonClicked(");
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		this.selectLang = LPLanguage.Japanese;
		this.OnSelectLanguageButtonClicked();
	}

	private void OnLangEnglishButtonClicked()
	{
		Logger.Log("OnLangEnglishButtonClicked(");
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		this.selectLang = LPLanguage.English;
		this.OnSelectLanguageButtonClicked();
	}

	private void OnLangTaiwanButtonClicked()
	{
		Logger.Log("OnLangTaiwanButtonClicked(");
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		// The Taiwan button maps to LPLanguage.Chinese.
		this.selectLang = LPLanguage.Chinese;
		this.OnSelectLanguageButtonClicked();
	}

	private void OnLangThailandButtonClicked()
	{
		Logger.Log("OnLangThailandButtonClicked(");
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		this.selectLang = LPLanguage.Thai;
		this.OnSelectLanguageButtonClicked();
	}

	private void OnLangKoreanButtonClicked()
	{
		Logger.Log("OnLangKoreanButtonClicked(");
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		this.selectLang = LPLanguage.Korean;
		this.OnSelectLanguageButtonClicked();
	}

	public void OnCouponButtonClicked()
	{
		// CheckOfflineAndShowHint returns true when offline, and then the coupon popup is not
		// opened.
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		Logger.Log("OnCouponButtonClicked");
		this.HideHeadIconPanel();
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		PopupManager.instance.ShowPopup<CouponInputPopup>(null, 0f, false, false);
	}

	public void OnHeartAlertOffButtonClicked()
	{
		this.SetHeartAlert(true);
	}

	public void OnHeartAlertOnButtonClicked()
	{
		this.SetHeartAlert(false);
	}

	private void SetHeartAlert(bool bOn)
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		this._HeartAlertOn.gameObject.SetActive(bOn);
		this._HeartAlertOff.gameObject.SetActive(!bOn);
		// Stored as 0 or 1 under "heartAlert", the same key InitPopup reads.
		PlayerPrefs.SetInt("heartAlert", Convert.ToInt32(bOn));
	}

	public void OnColorBlindnessButtonClicked()
	{
		Logger.Log("OnColorBlindnessButtonClicked");
		this.HideHeadIconPanel();
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		PopupManager.instance.ShowPopup<ColorBlindnessPopup>(null, 0f, false, false).InitPopup();
	}

	public void OnBugButtonClicked()
	{
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		PopupManager.instance.ShowPopup<BugPopup>(null, 0f, false, false).SetInfo();
	}

	private void SetMutexObjVis(bool value)
	{
		for (int i = 0; i < this.mutexObjLst.Length; i++)
		{
			// Each entry must be non-null, since the loop calls SetActive on every element.
			this.mutexObjLst[i].SetActive(value);
		}
	}

	private void ShowMutexObj()
	{
		this.SetMutexObjVis(true);
	}

	private void HideMutexObj()
	{
		this.SetMutexObjVis(false);
	}

	public void OnChangeHeadClick()
	{
		if (!NetworkProxy.isNetWorkReachable())
		{
			LPCommonDialog.ShowOkay(Localization.Get("offline_need_network"), null);
			return;
		}
		if (!this._isCanClickIcon)
		{
			return;
		}
		// The main panel is hidden while the head panel is shown. HideMutexObj is handed to Show,
		// and HideHeadIconPanel hands ShowMutexObj to Hide, so these objects are hidden and
		// restored as a pair.
		this._settingMain.SetActive(false);
		this.headPanel.Show(new Action(this.HideMutexObj), null);
	}

	public void OnChangeNameClick()
	{
		if (!NetworkProxy.isNetWorkReachable())
		{
			LPCommonDialog.ShowOkay(Localization.Get("offline_need_network"), null);
			return;
		}
		// Toggles edit mode. Entering it clears the field for a new name, and leaving it restores
		// the current nickname.
		bool flag = !this.nameInput.enabled;
		this.nameInput.enabled = flag;
		this.nameInput.isSelected = flag;
		if (flag)
		{
			this.nameInput.value = string.Empty;
		}
		else
		{
			this.nameInput.value = LPCommon.Nick;
		}
	}

	private void GetNameTimesREQ()
	{
		if (!NetworkProxy.isNetWorkReachable())
		{
			return;
		}
		REQ_GetModifyNickInfo rEQ_GetModifyNickInfo = new REQ_GetModifyNickInfo();
		rEQ_GetModifyNickInfo.nUserNo = LPCommon.instance.user._number;
		NetworkController.instance.HttpAsyncCall(rEQ_GetModifyNickInfo, true, false, -1L, "rest/");
	}

	public void SetInfoNameTimes(RES_GetModifyNickInfo msg)
	{
		if (msg != null)
		{
			this._nickInfoMsg = msg;
			// The rename prompt shows only when modifyTimes is exactly 1. removeFocus uses the
			// same test to pick the dialog text.
			if (this._nickInfoMsg.modifyTimes == 1)
			{
				this.namePrompt.SetActive(true);
			}
			else
			{
				this.namePrompt.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Unlike OnChangeNameClick, this always enters edit mode and does not check the network.
	/// </summary>
	public void OnChangeNameClickRepeat()
	{
		bool flag = true;
		this.nameInput.enabled = flag;
		this.nameInput.isSelected = flag;
		this.nameInput.value = string.Empty;
	}

	private void showInputName()
	{
		if (LPCommon.HasModify)
		{
			return;
		}
		this.namePutBtn.SetActive(true);
	}

	public void OnHeadIconClick(int index)
	{
		this.selectedIconIndex = index;
		this.SendModifyUserImageMsg();
	}

	public void OnReceiveChangeName()
	{
		this.nameInput.value = LPCommon.Nick;
		this.nameInput.enabled = false;
		this.nameInput.isSelected = false;
		// SetSystemCount receives !HasModify, which is false right after this assignment.
		LPCommon.HasModify = true;
		this.namePutBtn.SetActive(true);
		LobbyUIControl._instance.SetSystemCount(!LPCommon.HasModify);
		// Requests the rename info again so _nickInfoMsg and the prompt reflect the new count.
		this.GetNameTimesREQ();
		LPCommonShowItems.instance.SetInfo(Localization.Get("lb_setting_rename_success"));
	}

	public void OnReceiveChangeIcon()
	{
		this.HideHeadIconPanel();
		this.headIcon.spriteName = LPCommon.GetHeadIDStr(-1);
		GameObject x = LPCommon._myPhoto;
		if (x != null)
		{
			HorizontalPhoto component = x.GetComponent<HorizontalPhoto>();
			// Also updates the lobby's own photo when one exists, so it matches the new icon.
			component.SetMyHeadIcon(-1);
		}
	}

	public void ReturnOldName()
	{
		this.namePutBtn.SetActive(true);
		this.nameInput.value = LPCommon.Nick;
		this.nameInput.enabled = false;
		this.nameInput.isSelected = false;
	}

	public void HideHeadIconPanel()
	{
		this.headPanel.Hide(null, new Action(this.ShowMutexObj));
		this._settingMain.SetActive(true);
	}

	private void SendModifyUserNameMsg()
	{
		REQ_ModifyUserName rEQ_ModifyUserName = new REQ_ModifyUserName();
		rEQ_ModifyUserName.userNo = LPCommon.instance.user._number;
		// \p{Cs} matches UTF-16 surrogate code units, so characters outside the Basic Multilingual
		// Plane are stripped before sending.
		rEQ_ModifyUserName.name = Regex.Replace(this.nameInput.value, "\\p{Cs}", string.Empty);
		NetworkController.instance.HttpAsyncCall(rEQ_ModifyUserName, true, false, -1L, "rest/");
		this.selectedIconIndex = -1;
	}

	private void SendModifyUserImageMsg()
	{
		REQ_ModifyUserImage rEQ_ModifyUserImage = new REQ_ModifyUserImage();
		rEQ_ModifyUserImage.userNo = LPCommon.instance.user._number;
		REQ_ModifyUserImage rEQ_ModifyUserImage2 = rEQ_ModifyUserImage;
		// Example: with no pick (-1) and HeadID 3, the request carries "3". DownloadPhoto treats
		// such numeric strings as built-in sprite IDs.
		int num = (this.selectedIconIndex != -1) ? this.selectedIconIndex : LPCommon.HeadID;
		rEQ_ModifyUserImage2.userSpriteUrl = num.ToString();
		NetworkController.instance.HttpAsyncCall(rEQ_ModifyUserImage, true, false, -1L, "rest/");
		this.selectedIconIndex = -1;
	}

	public void OnNameChange()
	{
		this.CheckNameLen();
	}

	public void removeFocus()
	{
		// Order matters: the name is trimmed first, then checked against the current nickname,
		// then against the allowed characters. Each failed check shows its own dialog, and that
		// dialog's callback cancels the edit.
		this.CheckNameLen();
		if (this.IsRepeatName() || this.CheckNameEnd())
		{
			return;
		}
		string text = string.Empty;
		if (this._nickInfoMsg != null)
		{
			// Both texts receive the new name and the absolute value of modifyCost. Without rename
			// info, only the name is passed to the "lb_00035" format.
			if (this._nickInfoMsg.modifyTimes == 1)
			{
				text = string.Format(Localization.Get("lb_00035"), this.nameInput.value, Mathf.Abs(this._nickInfoMsg.modifyCost));
			}
			else
			{
				text = string.Format(Localization.Get("lb_00035_1"), this.nameInput.value, Mathf.Abs(this._nickInfoMsg.modifyCost));
			}
		}
		else
		{
			text = string.Format(Localization.Get("lb_00035"), this.nameInput.value);
		}
		Logger.Log("txt : " + text);
		LPCommonDialog.ShowYesNo(text, delegate
		{
			this.DetermineChangeName();
		}, delegate
		{
			this.CancelNameChange();
		}, "lobby_ok", "lobby_cancel", 0);
	}

	private void DetermineChangeName()
	{
		// An empty name or one equal to the current nickname cancels; only a different, non-empty
		// name is sent.
		if (!string.IsNullOrEmpty(this.nameInput.value))
		{
			Logger.Log("LPCommon.Nick" + LPCommon.Nick + "nameInput : " + this.nameInput.value);
			if (this.nameInput.value != LPCommon.Nick)
			{
				this.SendModifyUserNameMsg();
			}
			else
			{
				Logger.Log("与上次名字相同");
				this.CancelNameChange();
			}
		}
		else
		{
			this.CancelNameChange();
		}
	}

	/// <summary>
	/// Puts the field back to the current nickname and leaves edit mode.
	/// </summary>
	private void CancelNameChange()
	{
		this.nameInput.value = LPCommon.Nick;
		this.nameInput.enabled = false;
		this.nameInput.isSelected = false;
		this.namePutBtn.SetActive(true);
	}

	private bool CheckNameEnd()
	{
		Regex regex = new Regex("\\p{Cs}");
		// Allowed characters: CJK ideographs U+4E00–U+9FA5, underscore, ASCII letters and digits,
		// Hiragana, Katakana and its phonetic extensions, Hangul compatibility jamo and Hangul
		// syllables. The + requires at least one character, so an empty name fails.
		Regex regex2 = new Regex("^[\\u4e00-\\u9fa5_a-zA-Z0-9\\u3040-\\u309F\\u30A0-\\u30FF\\u31F0-\\u31FF\\u3130-\\u318F\\uAC00-\\uD7AF]+$");
		if (regex.IsMatch(this.nameInput.value))
		{
			LPCommonDialog.ShowOkay(Localization.Get("lb_setting_not_requirements"), delegate
			{
				this.CancelNameChange();
			});
			return true;
		}
		if (!regex2.IsMatch(this.nameInput.value))
		{
			LPCommonDialog.ShowOkay(Localization.Get("lb_setting_not_requirements"), delegate
			{
				this.CancelNameChange();
			});
			return true;
		}
		return false;
	}

	private bool IsRepeatName()
	{
		if (this.nameInput.value.Equals(LPCommon.Nick))
		{
			LPCommonDialog.ShowOkay(Localization.Get("lb_setting_rename"), delegate
			{
				this.CancelNameChange();
			});
			return true;
		}
		return false;
	}

	private void CheckNameLen()
	{
		this.nameInput.value = this.nameInput.value.Replace("\n", string.Empty);
		string value = this.nameInput.value;
		// Names of 7 or fewer characters are never cut. Longer ones are weighted, with chars
		// U+4E00–U+9FBB counting 2 and all others 1. The name is cut just before the character
		// that pushes the total past 14. Example: 8 CJK chars reach 16 at index 7, leaving 7
		// chars; 16 ASCII chars reach 15 at index 14, leaving 14.
		if (value.Length > 7)
		{
			char[] array = value.ToCharArray();
			int num = 0;
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] >= '\u4e00' && array[i] <= '\u9fbb')
				{
					num += 2;
				}
				else
				{
					num++;
				}
				if (num > 14)
				{
					this.nameInput.value = value.Substring(0, i);
					break;
				}
			}
		}
	}

	public void SetDefaultTexture()
	{
		if (!MUtilUnity.IsNullOrDestroyed(this._headIconURL.mainTexture))
		{
			Texture mainTexture = this._headIconURL.mainTexture;
			if (mainTexture)
			{
				// DestroyImmediate with allowDestroyingAssets true frees the texture object
				// itself, not just the reference; the field is then cleared so it is not reused.
				UnityEngine.Object.DestroyImmediate(mainTexture, true);
				this._headIconURL.mainTexture = null;
			}
		}
		if (this.headIcon)
		{
			this.headIcon.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Uses the same weighting as CheckNameLen, with a limit of length*2, and appends "..." when it
	/// cuts. Example: length 5 and 12 ASCII chars reach 11 at index 10, giving the first 10 chars
	/// plus "...". An ASCII string of 6 to 10 chars is returned unchanged. A null string becomes
	/// the localized default name.
	/// </summary>
	public static string CutUotStr(string Str, int length)
	{
		if (Str == null)
		{
			Str = Localization.Get("lb_default_name");
		}
		string text = Str;
		if (text.Length > length)
		{
			char[] array = text.ToCharArray();
			int num = 0;
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] >= '\u4e00' && array[i] <= '\u9fbb')
				{
					num += 2;
				}
				else
				{
					num++;
				}
				if (num > length * 2)
				{
					text = text.Substring(0, i) + "...";
					break;
				}
			}
		}
		return text;
	}

	public static void DownloadPhoto(UISprite photo, UITexture icon, string iconUrl, long number)
	{
		int id = 0;
		// A numeric iconUrl is a built-in head ID shown as a sprite. Anything else is treated as a
		// URL and loaded into the texture. Either photo or icon may be null.
		if (Tools.isNumberic(iconUrl, out id))
		{
			if (photo != null)
			{
				photo.spriteName = LPCommon.GetHeadIDStr(id);
				photo.gameObject.SetActive(true);
			}
			if (icon != null)
			{
				icon.gameObject.SetActive(false);
			}
		}
		else
		{
			if (photo != null)
			{
				photo.gameObject.SetActive(false);
			}
			if (icon != null)
			{
				icon.gameObject.SetActive(true);
				// CancelDownload is called for the same URL and icon before Download starts the
				// new one.
				DownLoadUrl.instance.CancelDownload(iconUrl, icon);
				DownLoadUrl.instance.Download(icon, iconUrl, number.ToString());
			}
		}
	}
}
