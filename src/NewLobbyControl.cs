/*
 * Drives the lobby screen as a single registered instance and runs the timed checks it inherits
 * from LPDailyRefresh. NewLobbyActivate starts the _OnActivate coroutine. That coroutine loads
 * stage data and first waits for the flyweights to start. It then requests lobby info and waits
 * until the two response handlers below have set their ready flags, and after that waits for event
 * data sync. Only then does it build the stage list, choose between the stage view and the beer
 * park view, set isAllReady and pick at most one start-up popup. Initialize clears those flags and
 * stops the coroutine so a later activation waits again from scratch. Most click handlers play a
 * sound, stop on an offline hint, and otherwise send an HTTP request or open a popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public class NewLobbyControl : LPDailyRefresh
{
	[SerializeField]
	private Flyweights _flyweights;

	[SerializeField]
	private GameObject _beerStar;

	[SerializeField]
	private GameObject _beerLock;

	[SerializeField]
	private GameObject _beerLockBg;

	[SerializeField]
	private GameObject _beerUnLockAnim;

	/// <summary>
	/// Backing field for instance. Awake assigns it and OnDestroy clears it, so a second lobby's
	/// Awake would replace the first.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private static NewLobbyControl _instance;

	/// <summary>
	/// Members are numbered from zero in declaration order, so HorizontalGate is 0 and InviteButton
	/// is 22.
	/// </summary>
	public enum indexer
	{
		HorizontalGate,
		HorizontalBonus,
		HorizontalLevel,
		HorizontalDeco,
		HorizontalBG,
		HorizontalPhoto,
		HorizontalAni,
		HorizontalSprite,
		HorizontalRoad,
		HorizontalBalloon,
		HorizontalMedalEffect,
		HorizontalArrow,
		HorizontalReward,
		SideMapLevelPoint,
		SideMapPhoto,
		HorizontalStageAllGoldEff,
		HorizontalPhotoPanel,
		HorizontalPhotoInfo,
		HorizontalMap,
		HorizontalLevelBeer,
		HorizontalEffect,
		HorizontalLevelNum,
		InviteButton
	}

	private const int LEVEL_PARK = 45;

	public HorizontalStageController _stageController;

	public BeerParkController _beerParkController;

	public OpenBonusLevel _openBonusLevel;

	public GameObject _beerObj;

	public GameObject turntableBtn;

	public ChapterList chapterList;

	public GameObject _signBtn;

	public GameObject _monthCardBtn;

	public GameObject _monthCardBtn_countbg;

	public bool _isShowMonthAnimation;

	public LPFunctionIcon[] functionIcons;

	public GameObject _oneYuanButton;

	public TimeBaseItem _buffUI;

	public GameObject _eventRoot;

	public GameObject _anchor;

	public GameObject WelcomeStampBtn;

	public DateTime eventStartTime;

	public double eventTotalTime;

	private double _eventRemainTime;

	public bool isEventLobbyShown;

	public bool isEventStageOngoing;

	public bool isEventShown;

	/// <summary>
	/// Readiness flags read by _OnActivate. OnUserStageLobbyInfo sets isLobbyInfoReady,
	/// OnStageOpenPriceInfo sets isChapterPriceInfoReady, and _OnActivate sets isAllReady at its
	/// end. Initialize resets every one of them to false.
	/// </summary>
	public bool isLobbyInfoReady;

	/// <summary>
	/// _OnActivate's third wait loop ends only once this becomes true. Within this class it is only
	/// ever cleared.
	/// </summary>
	public bool isEventDataSyncReady;

	public bool isEventInfoReady;

	public bool isEventLobbyInfoReady;

	public bool isChapterPriceInfoReady;

	/// <summary>
	/// Gates OnDailyRefresh, so no asset or shop sync runs before the lobby has finished
	/// activating.
	/// </summary>
	public bool isAllReady;

	private bool _blockInput;

	private int _blockFrame;

	private int startY = -30;

	private UIRoot _uiRoot;

	[SerializeField]
	private UILabel _spritRewardCount;

	[SerializeField]
	private GameObject _spritRewardContainer;

	[SerializeField]
	private GameObject _spritRewardBtn;

	[SerializeField]
	private GameObject _brownCountBg;

	[SerializeField]
	private UILabel _brownCount;

	public GameObject _everyDayBtn;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int _spriteRewardLeftSeconds;

	private DateTime _lastServerTime;

	/// <summary>
	/// Read-only access to the serialized Flyweights. _OnActivate polls its started flag before
	/// sending any lobby request.
	/// </summary>
	public Flyweights flyweights
	{
		get
		{
			return this._flyweights;
		}
	}

	public static NewLobbyControl instance
	{
		get
		{
			return NewLobbyControl._instance;
		}
		private set
		{
			NewLobbyControl._instance = value;
		}
	}

	/// <summary>
	/// Only the hide case (isShow false) does anything. If the sign icon is not already flying, the
	/// lobby sign button is shown with only its icon visible, and the left-bottom panel's copy is
	/// hidden. The icon then flies to that panel's close-button position, passing 1f to PlayAnim.
	/// The callback swaps the two buttons back. The isFlying check keeps a second call from
	/// restarting a flight already in progress.
	/// </summary>
	public void IsShowSignBtnFly(bool isShow, Action onResult)
	{
		if (!isShow)
		{
			LPMainHudFly component = this._signBtn.transform.Find("shignIcon").GetComponent<LPMainHudFly>();
			if (component && !component.isFlying)
			{
				this._signBtn.SetActive(true);
				NewLeftBottomPanel.instance.SetSignBtnShow(false);
				this._signBtn.transform.Find("ribbon01").gameObject.SetActive(false);
				this._signBtn.transform.Find("bg").gameObject.SetActive(false);
				this._signBtn.transform.Find("Bottom").gameObject.SetActive(false);
				this._signBtn.transform.Find("CountBg").gameObject.SetActive(false);
				this._signBtn.transform.Find("shignIcon").gameObject.SetActive(true);
				this._signBtn.transform.Find("shignIcon").GetComponent<LPMainHudFly>().PlayAnim(NewLeftBottomPanel.instance.GetCloseBtnPostion(), 1f, delegate
				{
					NewLeftBottomPanel.instance.SetSignBtnShow(true);
					this._signBtn.SetActive(false);
				});
			}
		}
	}

	/// <summary>
	/// Same hand-off as IsShowSignBtnFly, but for the month card icon. It passes 1.4f to PlayAnim
	/// and targets NewLobbyBottomPanel instead of the left-bottom panel. updateMonthCardBtn calls
	/// it once a paid card has been collected today.
	/// </summary>
	public void IsShowMonthCardBtnFly(bool isShow, Action onResult)
	{
		if (!isShow)
		{
			LPMainHudFly component = this._monthCardBtn.transform.Find("monthCardIcon").GetComponent<LPMainHudFly>();
			if (component && !component.isFlying)
			{
				this._monthCardBtn.SetActive(true);
				NewLobbyBottomPanel.instance.SetMonthCardBtnShow(false);
				this._monthCardBtn.transform.Find("ribbon01").gameObject.SetActive(false);
				this._monthCardBtn.transform.Find("bg").gameObject.SetActive(false);
				this._monthCardBtn.transform.Find("Bottom").gameObject.SetActive(false);
				this._monthCardBtn.transform.Find("CountBg").gameObject.SetActive(false);
				this._monthCardBtn.transform.Find("monthCardIcon").gameObject.SetActive(true);
				this._monthCardBtn.transform.Find("monthCardIcon").GetComponent<LPMainHudFly>().PlayAnim(NewLobbyBottomPanel.instance.GetCloseBtnPostion(), 1.4f, delegate
				{
					NewLobbyBottomPanel.instance.SetMonthCardBtnShow(true);
					this._monthCardBtn.SetActive(false);
				});
			}
		}
	}

	/// <summary>
	/// Restores the full sign button look, with ribbon, background and bottom, and shows the count
	/// badge only when isShow is true. The left-bottom panel's sign button always gets the opposite
	/// visibility.
	/// </summary>
	public void SetSignTips(bool isShow)
	{
		this._signBtn.SetActive(isShow);
		this._signBtn.transform.Find("CountBg").gameObject.SetActive(isShow);
		this._signBtn.transform.Find("ribbon01").gameObject.SetActive(true);
		this._signBtn.transform.Find("bg").gameObject.SetActive(true);
		this._signBtn.transform.Find("Bottom").gameObject.SetActive(true);
		// The fly animation moves the icon, so it is put back at the origin before being hidden.
		// Without this, the next flight would start from where the last one ended.
		this._signBtn.transform.Find("shignIcon").transform.localPosition = Vector3.zero;
		this._signBtn.transform.Find("shignIcon").gameObject.SetActive(false);
		NewLeftBottomPanel.instance.SetSignBtnShow(!isShow);
		if (isShow)
		{
			// Stores the sign-in request as a deferred action on LPCommon. If
			// LPCommon.isSignInShownow is already set, the action runs at once, then the delegate
			// and flag are cleared and hasShowSign is set, so this path sends the request once per
			// flag.
			LPCommon.instance.SignInEvent = delegate
			{
				REQ_SignInfo req_SignInfo = new REQ_SignInfo();
				req_SignInfo.userNo = LPCommon.instance.user._number;
				NetworkController.instance.HttpAsyncCall(req_SignInfo, true, false, -1L, "rest/");
				NewLobbyBottomPanel.instance.Hide(true);
				NewLeftBottomPanel.instance.Hide(true);
			};
			if (LPCommon.isSignInShownow)
			{
				LPCommon.instance.SignInEvent();
				LPCommon.instance.SignInEvent = null;
				LPCommon.isSignInShownow = false;
				LPCommon.instance.hasShowSign = true;
			}
		}
	}

	public void SetTurntableTips(bool isShow)
	{
		this.turntableBtn.transform.Find("CountBg").gameObject.SetActive(isShow);
	}

	public void setEveryDayObjEnable(bool enabled, bool useAnim = false)
	{
		this._everyDayBtn.SetActive(enabled);
	}

	public void SetEveryDayTips(bool isShow)
	{
		this._everyDayBtn.transform.Find("CountBg").gameObject.SetActive(isShow);
	}

	/// <summary>
	/// Three states. Locked (enabled false) shows the lock and its background and freezes the
	/// animator with speed 0 while disabled; useAnim is then ignored. Unlocked without animation
	/// hides all overlays and resumes the animator. Unlocked with animation starts from the locked
	/// look and lets PlayBeerUnlockAnim finish the change.
	/// </summary>
	public void setBeerObjEnable(bool enabled, bool useAnim = false)
	{
		if (enabled)
		{
			if (useAnim)
			{
				this._beerUnLockAnim.SetActive(false);
				this._beerLockBg.SetActive(true);
				this._beerLock.SetActive(true);
				this._beerObj.GetComponent<Animator>().speed = 0f;
				this._beerObj.GetComponent<Animator>().enabled = false;
				// Started by name, so StopCoroutine("PlayBeerUnlockAnim") can stop it. Each call
				// starts another copy.
				base.StartCoroutine("PlayBeerUnlockAnim");
			}
			else
			{
				this._beerUnLockAnim.SetActive(false);
				this._beerLockBg.SetActive(false);
				this._beerLock.SetActive(false);
				this._beerObj.GetComponent<Animator>().speed = 1f;
				this._beerObj.GetComponent<Animator>().enabled = true;
			}
		}
		else
		{
			this._beerUnLockAnim.SetActive(false);
			this._beerLockBg.SetActive(true);
			this._beerLock.SetActive(true);
			this._beerObj.GetComponent<Animator>().speed = 0f;
			this._beerObj.GetComponent<Animator>().enabled = false;
		}
	}

	[DebuggerHidden]
	private IEnumerator PlayBeerUnlockAnim()
	{
		yield return new WaitForSeconds(1.5f);
		this._beerLock.SetActive(false);
		this._beerUnLockAnim.SetActive(true);
		yield return new WaitForSeconds(1f);
		this._beerUnLockAnim.SetActive(false);
		this._beerLockBg.SetActive(false);
		this._beerLock.SetActive(false);
		this._beerObj.GetComponent<Animator>().speed = 1f;
		this._beerObj.GetComponent<Animator>().enabled = true;
	}

	public double eventRemainTime
	{
		get
		{
			return this._eventRemainTime;
		}
		set
		{
			this._eventRemainTime = value;
		}
	}

	/// <summary>
	/// Forwards to the UIRoot that Awake found in the parents. It needs that lookup to have
	/// succeeded, because _uiRoot stays null when Awake logs its warning.
	/// </summary>
	public int manualHeight
	{
		get
		{
			return this._uiRoot.manualHeight;
		}
		set
		{
			this._uiRoot.manualHeight = value;
		}
	}

	private void Update()
	{
	}

	private void refreshBtn()
	{
	}

	public void SetAchievementCount(int count)
	{
		NewLobbyBottomPanel.instance.SetAchievementCount(count);
	}

	/// <summary>
	/// A positive count shows the badge and writes the number. Zero or a negative count hides the
	/// badge and leaves the old text in the label.
	/// </summary>
	public void SetBrownPlayCount(int count)
	{
		if (count > 0)
		{
			this._brownCountBg.SetActive(true);
			this._brownCount.text = count.ToString();
		}
		else
		{
			this._brownCountBg.SetActive(false);
		}
	}

	public int spriteRewardLeftSeconds
	{
		get
		{
			return this._spriteRewardLeftSeconds;
		}
		private set
		{
			this._spriteRewardLeftSeconds = value;
		}
	}

	/// <summary>
	/// Badge and timer are set independently. With seconds above 0, the button follows whether
	/// SPRIT_REWARD is shown. Otherwise the stored seconds are clamped to 0, so -5 becomes 0, and
	/// the button is hidden.
	/// </summary>
	public void SetSprintRewardData(int seconds, int count)
	{
		this.setRewardCount(count);
		this.spriteRewardLeftSeconds = seconds;
		if (seconds > 0)
		{
			this._spritRewardBtn.SetActive(FuncOpenHelper.instance.IsFuncShown(FunctionType.SPRIT_REWARD));
		}
		else
		{
			this.spriteRewardLeftSeconds = 0;
			this._spritRewardBtn.SetActive(false);
			this.refreshBtn();
		}
	}

	public void setRewardCount(int count)
	{
		if (count > 0)
		{
			this._spritRewardContainer.SetActive(true);
			this._spritRewardCount.text = count.ToString();
		}
		else
		{
			this._spritRewardContainer.SetActive(false);
		}
	}

	[DebuggerHidden]
	private IEnumerator _updateRewardTime(double total)
	{
		while (this.spriteRewardLeftSeconds > 0)
		{
			TimeSpan elapsed = DateTime.Now.Subtract(this._lastServerTime);
			int leftSeconds = this.spriteRewardLeftSeconds - (int)elapsed.TotalSeconds;
			if (leftSeconds <= 0)
			{
				this._spritRewardBtn.SetActive(false);
				this.refreshBtn();
			}
			yield return new WaitForSeconds(1f);
		}
		yield return null;
	}

	/// <summary>
	/// The daily refresh runs only while the lobby is enabled. OnDisable and OnApplicationPause
	/// stop it, and OnApplicationPause restarts it on resume.
	/// </summary>
	private void OnEnable()
	{
		this.ShoworCloseWelcomeStamp();
		base.StartDailyRefresh();
	}

	private void OnDisable()
	{
		base.StopDailyRefresh();
	}

	/// <summary>
	/// Registers the singleton in Awake so other components can reach instance from their own Start
	/// or later. The UIRoot is looked up once here and the project-wide manual height is applied to
	/// it.
	/// </summary>
	private void Awake()
	{
		NewLobbyControl.instance = this;
		this._uiRoot = NGUITools.FindInParents<UIRoot>(base.gameObject);
		if (this._uiRoot == null)
		{
			Logger.LogWarning("UICameraResizer - can't find UIRoot Component.");
		}
		else
		{
			this.manualHeight = UITools.GetNGUIRootManualHeight();
		}
	}

	/// <summary>
	/// On iPhone X layouts, the top event root and the bottom chapter list are restricted to the
	/// screen's usable area.
	/// </summary>
	private void Start()
	{
		if (UITools.isIphoneX)
		{
			UITools.RestrictForIphoneXTop(this._eventRoot.transform);
			UITools.RestrictForIphoneXBottom(this.chapterList.transform);
		}
	}

	/// <summary>
	/// Stops any running activation by the same name NewLobbyActivate uses and clears every
	/// readiness flag. A following NewLobbyActivate therefore waits for fresh server responses
	/// instead of passing on stale flags.
	/// </summary>
	public void Initialize()
	{
		base.StopCoroutine("_OnActivate");
		this.isEventLobbyShown = false;
		this.isEventStageOngoing = false;
		this.isEventShown = false;
		this.isLobbyInfoReady = false;
		this.isEventDataSyncReady = false;
		this.isEventInfoReady = false;
		this.isEventLobbyInfoReady = false;
		this.isChapterPriceInfoReady = false;
		this.isAllReady = false;
		this._buffUI.remainTime = 0.0;
	}

	public void AddEventStageButton(bool isOpen)
	{
		Logger.Log("ShowEventStageButton");
	}

	public void AddWakeupButton()
	{
		Logger.Log("ShowWakeupButton");
		this.isEventStageOngoing = true;
	}

	public void OnFriendPointButtonClicked()
	{
		LobbyUIControl.instance.OnFriendPointButtonClicked();
	}

	public void OnRubyShopClicked()
	{
		LobbyUIControl.instance.OnHeartShopButtonClicked();
	}

	/// <summary>
	/// Started by string name so that Initialize can stop it. A second call without Initialize runs
	/// a second copy alongside the first.
	/// </summary>
	public void NewLobbyActivate()
	{
		base.StartCoroutine("_OnActivate");
	}

	[DebuggerHidden]
	private IEnumerator _OnActivate()
	{
		Logger.Log("_OnActivate");
		this.LoadStageData();
		this.InitLobby();
		Logger.Log("_OnActivate -- 0");
		float waitTime = 0f;
		// Each wait loop yields one frame per pass. waitTime only records whether 90 s have
		// passed: once past 90 it becomes -1 and stops growing, and the loop still keeps waiting
		// on its condition.
		while (!this.flyweights.started || LPCommon.instance.waitingForChargeEvent)
		{
			if (waitTime >= 0f)
			{
				waitTime += Time.deltaTime;
			}
			if (waitTime > 90f)
			{
				waitTime = -1f;
			}
			yield return null;
		}
		Logger.Log("_OnActivate -- 1");
		// The request goes out only after the flyweights have started and no charge event is
		// pending. The next loop needs both OnUserStageLobbyInfo and OnStageOpenPriceInfo to have
		// run.
		this.RequestStageLobbyInfo();
		waitTime = 0f;
		while (!this.isLobbyInfoReady || !this.isChapterPriceInfoReady)
		{
			if (waitTime >= 0f)
			{
				waitTime += Time.deltaTime;
			}
			if (waitTime > 90f)
			{
				waitTime = -1f;
			}
			yield return null;
		}
		waitTime = 0f;
		Logger.Log("_OnActivate -- 2");
		while (!this.isEventDataSyncReady)
		{
			if (waitTime >= 0f)
			{
				waitTime += Time.deltaTime;
			}
			if (waitTime > 90f)
			{
				waitTime = -1f;
			}
			yield return null;
		}
		Logger.Log("_OnActivate -- 3");
		this.isEventShown = false;
		Logger.Log("_OnActivate -- 7");
		this._stageController.InitStageList();
		NewbieDotController.Send("scene", "show", "lobby", "stagelist");
		// _advanceProcessState is set when the player entered the beer park through
		// OnBearParkButtonClick. Returning to the lobby then reopens the park view instead of the
		// stage list, carrying over gotoNextLevel.
		if (LPCommon._advanceProcessState)
		{
			this._beerParkController.gotoNextLevel = LPCommon.instance.gotoNextLevel;
			this._stageController.gameObject.SetActive(false);
			this._beerParkController.gameObject.SetActive(true);
			BeerParkController.instance.returnFromStage();
		}
		else
		{
			LPCommon.instance.isSelectedLevelCompleted = false;
		}
		// The two yields let two frames pass after the stage list is built and before the UI state
		// and buttons are checked.
		yield return null;
		yield return null;
		bool hideUnseen = false;
		this.CheckEventShown(hideUnseen);
		this.CheckButtons();
		// From here on OnDailyRefresh may run its syncs.
		this.isAllReady = true;
		if (LPCommon.instance.hasCameBackLobby)
		{
			LPCommon.instance.CheckNextPopupOnLobby();
		}
		LPCommon.instance.hasCameBackLobby = false;
		if (!LPCommon.instance.isProcessStepCompleted)
		{
			LPCommon.instance.SendCountedProcessStep();
		}
		// At most one start-up popup is chosen, in this priority: the Outside_7 tutorial step,
		// then the beginner reward once curLevel is at least 3, then the new-function popup.
		if (TutorialManager.instance.checkstep(TutorialManager.TutorialStep.Outside_7))
		{
			TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_7, false);
		}
		else if (LPCommon.instance.curLevel >= 3 && LPCommon.instance.HasBeginnerReward())
		{
			LPCommon.instance.CheckBeginnerReward();
		}
		else if (FuncOpenHelper.instance.HasNewFunc())
		{
			FuncOpenHelper.instance.ShowFuncOpenPopup();
		}
		if (NetworkProxy.isNetWorkReachable())
		{
			this.requestShopPackages();
		}
		// If the pending game start targets an EveryDay-mode map and the network is reachable, the
		// daily level popup opens automatically.
		if (LPCommon.instance.startGameInfo != null)
		{
			GameMode gameMode = LPCommon.instance.GetGameModeByLevel(LPCommon.instance.startGameInfo.mapID);
			if (gameMode == GameMode.EveryDay && NetworkProxy.isNetWorkReachable())
			{
				this.OnEveryDayLevelClick();
			}
		}
	}

	/// <summary>
	/// Sent at the end of activation and on daily refresh while a month card button is visible.
	/// updateMonthCardBtn works from LobbyUIControl.res_ShopPackages.
	/// </summary>
	public void requestShopPackages()
	{
		REQ_ShopPackages req_ShopPackages = new REQ_ShopPackages();
		req_ShopPackages.userNo = LPCommon.instance.user._number;
		NetworkController.instance.HttpAsyncCall(req_ShopPackages, true, false, -1L, "rest/");
	}

	public void CheckValidChapter()
	{
	}

	public void InitLobby()
	{
		Logger.Log("InitLobby");
		Speaker.instance.PlayMusic(SoundTags.LobbyMusic);
	}

	public void CheckButtons()
	{
		this.CheckOneYuanBtnVisible();
	}

	public void CheckFirstChargeBtnVisible()
	{
	}

	/// <summary>
	/// The one-yuan button shows only when ONEYUANGIFT is shown and LPCommon reports the gift not
	/// yet received. Otherwise it is hidden.
	/// </summary>
	public void CheckOneYuanBtnVisible()
	{
		if (FuncOpenHelper.instance.IsFuncShown(FunctionType.ONEYUANGIFT))
		{
			this._oneYuanButton.gameObject.SetActive(!LPCommon.instance.OneYuanReceive);
		}
		else
		{
			this._oneYuanButton.gameObject.SetActive(false);
		}
		this.refreshBtn();
	}

	/// <summary>
	/// While the beer park panel is up, only the top UI is used; otherwise both top and bottom bars
	/// are. The anchor is reset to the origin and the all-gold stage effect is turned on.
	/// </summary>
	public void CheckEventShown(bool hideUnseen)
	{
		if (LPCommon._advancePanelIsShow)
		{
			LobbyUIControl.instance.uiState = UIState.TopUI;
		}
		else
		{
			LobbyUIControl.instance.uiState = UIState.TopNBottom;
		}
		this._anchor.transform.localPosition = new Vector3(0f, 0f, 0f);
		this._stageController.ShowAllGoldEffect(true);
	}

	/// <summary>
	/// Drops the held references and clears the singleton, so later reads of instance return null
	/// instead of this destroyed lobby.
	/// </summary>
	private void OnDestroy()
	{
		this._stageController = null;
		this._anchor = null;
		this._openBonusLevel = null;
		this._buffUI = null;
		this._flyweights = null;
		NewLobbyControl.instance = null;
	}

	public HorizontalStageData GetStageData(int stageIndex)
	{
		return this._stageController.GetStageData(stageIndex);
	}

	public void RequestStageLobbyInfo()
	{
		NewbieDotController.Send("scene", "stamp", "requestlobbyinfo", string.Empty);
		NetworkController.instance.HttpAsyncCall(new REQ_UserStageLobbyInfo_v244(), true, false, -1L, "rest/");
	}

	public void RequestEventStageLobbyInfo()
	{
		NetworkController.instance.HttpAsyncCall(new REQ_V170_EventStageLobbyInfo(), true);
	}

	/// <summary>
	/// The data is handed to the stage controller before the flag is raised, so _OnActivate never
	/// sees the flag without the data.
	/// </summary>
	public void OnUserStageLobbyInfo(RES_UserStageLobbyInfo_v244 msg)
	{
		Logger.Log("OnUserStageLobbyInfo");
		this._stageController.SetUserStageLobbyInfo(msg);
		this.isLobbyInfoReady = true;
	}

	/// <summary>
	/// Besides storing prices, this dims the background curtain to 70% black and puts the top UI
	/// one depth above the stage panel; for example, a panel depth of 10 gives the top UI 11.
	/// </summary>
	public void OnStageOpenPriceInfo(RES_StageOpenPriceInfo msg)
	{
		Logger.Log("OnStageOpenPriceInfo");
		this._stageController.SetStageOpenPriceInfo(msg);
		LobbyUIControl.instance._bgCurtain.color = new Color(0f, 0f, 0f, 0.7f);
		LobbyUIControl.instance._topUI.SetDepth(this._stageController._panel.depth + 1);
		this.isChapterPriceInfoReady = true;
	}

	public void LoadStageData()
	{
		Logger.Log("LoadStageData");
		this._stageController.Read();
	}

	public void ShowOpenBonusLevel(List<HorizontalButton> buttons, Action next)
	{
		this._openBonusLevel.ShowOpenBonusLevel(buttons, next);
	}

	public void OnGiftBoxInfoOnLobby(RES_V180_GiftBoxInfoOnLobby msg)
	{
	}

	public void OnHeartSubscriptionSaleInfoOnLobby(RES_V180_HeartSubscriptionSaleInfoOnLobby msg)
	{
	}

	public void OnJamesButtonClick()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		REQ_V180_GiftBoxInfo req = new REQ_V180_GiftBoxInfo();
		NetworkController.instance.HttpAsyncCall(req, true, false, -1L, "rest/");
	}

	public void OnBrownButtonClick()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		REQ_V180_HeartSubscriptionSaleInfo req = new REQ_V180_HeartSubscriptionSaleInfo();
		NetworkController.instance.HttpAsyncCall(req, true, false, -1L, "rest/");
	}

	public void OnGiftBoxInfo(RES_V180_GiftBoxInfo msg)
	{
	}

	public void OnHeartSubscriptionSaleInfo(RES_V180_HeartSubscriptionSaleInfo msg)
	{
	}

	/// <summary>
	/// The tracking event is sent before the offline check, so it is recorded even when the hint
	/// aborts the click.
	/// </summary>
	public void OnFirstChargeClick()
	{
		NewbieDotController.Send("scene", "touch", "lobby", "firstcharge");
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		LPCommon.instance.firstChargeRewardView = true;
		LPPopupController.instance.RequestFirstChangeInfo();
	}

	public void OnOneYuanButtonClick()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		REQ_OneYuanBuyInfo req_OneYuanBuyInfo = new REQ_OneYuanBuyInfo();
		req_OneYuanBuyInfo.userNo = LPCommon.instance.user._number;
		NetworkController.instance.HttpAsyncCall(req_OneYuanBuyInfo, true, false, -1L, "rest/");
	}

	public void OnVipGiftBtnClick()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		REQ_VipGiftInfo req_VipGiftInfo = new REQ_VipGiftInfo();
		req_VipGiftInfo.userNo = LPCommon.instance.user._number;
		NetworkController.instance.HttpAsyncCall(req_VipGiftInfo, true, false, -1L, "rest/");
	}

	/// <summary>
	/// The Outside_16 tutorial step advances before the offline check, so it moves on even when no
	/// request is sent.
	/// </summary>
	public void OnActivityClick()
	{
		NewbieDotController.Send("scene", "touch", "lobby", "activity");
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_16, false);
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		REQ_V236_ActivityInfo req_V236_ActivityInfo = new REQ_V236_ActivityInfo();
		req_V236_ActivityInfo.nUserNo = LPCommon.instance.user._number;
		NetworkController.instance.HttpAsyncCall(req_V236_ActivityInfo, true, false, -1L, "rest/");
	}

	/// <summary>
	/// The popup is set up and shown only if it is not already on screen. Its delegate is its own
	/// DestroyItem.
	/// </summary>
	public void OnSpritRewardButtonClick()
	{
		NewbieDotController.Send("scene", "touch", "lobby", "spritreward");
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		SpritReward popup = PopupManager.instance.GetPopup<SpritReward>();
		if (!PopupManager.instance.IsPopupShown(popup))
		{
			popup.SetDelegate(new Action(popup.DestroyItem), false);
			popup.InitPopup();
			PopupManager.instance.ShowPopup(popup, null, 0f, false, false);
		}
	}

	/// <summary>
	/// The popup's content is hidden until the show callback runs, with 0.1f passed as the show
	/// delay argument.
	/// </summary>
	public void OnEveryDayLevelClick()
	{
		NewbieDotController.Send("scene", "touch", "lobby", "dailylevel");
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		EveryDayLevelPopup popup = PopupManager.instance.GetPopup<EveryDayLevelPopup>();
		popup.InitREQ();
		popup.HideEveryDayContent();
		PopupManager.instance.ShowPopup(popup, delegate
		{
			popup.ShowEveryDayContent();
		}, 0.1f, false, false);
		this.ChangeEveryDayButton(false);
	}

	public void ChangeEveryDayButton(bool isShow)
	{
	}

	/// <summary>
	/// Sends a version check with osType 1, then initialises the turntable popup's data without
	/// waiting for that response.
	/// </summary>
	public void OnTurntableActivityClick()
	{
		NewbieDotController.Send("scene", "touch", "lobby", "turntable");
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		this.TetsVision();
		PopupManager.instance.GetPopup<TurntableActivityPopup>().InitPopupData();
	}

	private void TetsVision()
	{
		REQ_CheckVersion req = new REQ_CheckVersion
		{
			osType = 1
		};
		NetworkController.instance.HttpAsyncCall(req, true, false, -1L, "rest/");
	}

	/// <summary>
	/// Toggles between the stage list and the beer park, choosing the direction by whether the
	/// stage controller is active. Entering requires BEAR_PARK to be open, otherwise a
	/// level-requirement popup appears, and it also requires a network connection. It hides the
	/// lobby pieces and sets the two static flags that _OnActivate and CheckEventShown read.
	/// Exiting reverses every step, rebuilds and repositions the stage list, and restarts the lobby
	/// music.
	/// </summary>
	public void OnBearParkButtonClick()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		// Runs on every click in either direction, before any check can return.
		this.SetBrownPlayCount(LPCommon.instance.brownPlayCount);
		if (this._stageController.gameObject.activeSelf)
		{
			NewbieDotController.Send("scene", "touch", "lobby", "bearpark");
			if (!FuncOpenHelper.instance.IsFuncOpened(FunctionType.BEAR_PARK))
			{
				PopupManager.instance.ShowPopup<FuncOpenLevelPopup>(null, 0f, false, false).InitPopup(FuncOpenHelper.instance.GetFunc(FunctionType.BEAR_PARK), null);
				return;
			}
			if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
			{
				return;
			}
			this._everyDayBtn.SetActive(false);
			this.chapterList.gameObject.SetActive(false);
			this._stageController.gameObject.SetActive(false);
			this._beerParkController.gameObject.SetActive(true);
			LobbyUIControl.instance._bottomPanel.gameObject.SetActive(false);
			LobbyUIControl.instance._leftBottomPanel.gameObject.SetActive(false);
			NewLobbyControl.instance._eventRoot.gameObject.SetActive(false);
			this._beerParkController.show();
			LPCommon._advanceProcessState = true;
			LPCommon._advancePanelIsShow = true;
			LobbyUIControl.instance.uiState = UIState.TopUI;
		}
		else
		{
			NewbieDotController.Send("scene", "touch", "bearpark", "exit");
			this._everyDayBtn.SetActive(true);
			this.chapterList.gameObject.SetActive(true);
			this._stageController.gameObject.SetActive(true);
			this._stageController.InitStageList();
			this._stageController.UpdatePosition();
			this._beerParkController.SetScrollPosition();
			this._beerParkController.gameObject.SetActive(false);
			this._beerParkController.animator.gameObject.SetActive(false);
			LPCommon._advanceProcessState = false;
			LPCommon._advancePanelIsShow = false;
			LobbyUIControl.instance._bottomPanel.gameObject.SetActive(true);
			LobbyUIControl.instance._leftBottomPanel.gameObject.SetActive(true);
			NewLobbyControl.instance._eventRoot.gameObject.SetActive(true);
			Speaker.instance.PlayMusic(SoundTags.LobbyMusic);
			LobbyUIControl.instance.uiState = UIState.TopNBottom;
		}
	}

	[DebuggerHidden]
	private IEnumerator changeStageEffect(GameObject hideObj, GameObject showObj, Action next, Action next1)
	{
		TweenAlpha tweenAlpha;
		if (!hideObj.gameObject.activeSelf)
		{
			hideObj.gameObject.SetActive(true);
		}
		if (!showObj.gameObject.activeSelf)
		{
			showObj.gameObject.SetActive(true);
		}
		tweenAlpha = TweenAlpha.Begin(hideObj, 0.6f, 0.1f);
		tweenAlpha.from = 1f;
		tweenAlpha = TweenAlpha.Begin(showObj, 0.6f, 1f);
		tweenAlpha.from = 0.1f;
		yield return new WaitForSeconds(0.3f);
		if (next != null)
		{
			next();
		}
		yield return new WaitForSeconds(0.5f);
		if (next1 != null)
		{
			next1();
		}
		hideObj.SetActive(false);
		showObj.SetActive(true);
		hideObj.GetComponent<UIPanel>().alpha = 1f;
		showObj.GetComponent<UIPanel>().alpha = 1f;
		yield return null;
	}

	public void OnMonthlyClick()
	{
	}

	public void ChangeSceneCheckOpenPanel()
	{
	}

	/// <summary>
	/// Sends the same request as the deferred SignInEvent, with tracking and an offline check
	/// added.
	/// </summary>
	public void OpenSignInPanel()
	{
		NewbieDotController.Send("scene", "touch", "lobby", "sginin");
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		REQ_SignInfo req_SignInfo = new REQ_SignInfo();
		req_SignInfo.userNo = LPCommon.instance.user._number;
		NetworkController.instance.HttpAsyncCall(req_SignInfo, true, false, -1L, "rest/");
		NewLobbyBottomPanel.instance.Hide(true);
		NewLeftBottomPanel.instance.Hide(true);
	}

	/// <summary>
	/// If the welcome stamp was already shown, the button is hidden. If not, it is shown only when
	/// WELCOME_STAMP is shown. In any other case its visibility is left as it was.
	/// </summary>
	public void ShoworCloseWelcomeStamp()
	{
		if (this.WelcomeStampBtn != null)
		{
			if (LPCommon.instance.welcomeShow)
			{
				this.WelcomeStampBtn.SetActive(false);
			}
			else if (FuncOpenHelper.instance.IsFuncShown(FunctionType.WELCOME_STAMP))
			{
				this.WelcomeStampBtn.SetActive(true);
			}
			this.refreshBtn();
		}
		else
		{
			Logger.Log("bug btn  is null");
		}
	}

	public void ShowEveryRewards()
	{
		NewbieDotController.Send("scene", "touch", "lobby", "welcomestamp");
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		LPCommon.FirstOpenWelcome = true;
		REQ_V170_NewbieStamp req_V170_NewbieStamp = new REQ_V170_NewbieStamp();
		req_V170_NewbieStamp.userNo = LPCommon.instance.user._number;
		NetworkController.instance.HttpAsyncCall(req_V170_NewbieStamp, true, false, -1L, "rest/");
	}

	public void showMonthCardUI()
	{
		NewbieDotController.Send("scene", "touch", "lobby", "monthcard");
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		ShopPopup.Show(1, false);
	}

	/// <summary>
	/// Three cases, based on the last shop-packages response, doing nothing while it is null. Not
	/// paid: the lobby button follows MONTH_CARD visibility and the bottom-panel copy is hidden.
	/// Paid and collected today: a visible lobby button that is armed for animation flies to the
	/// bottom panel, and otherwise the two buttons swap directly. Paid but not collected: the full
	/// lobby button shows with its badge and arms the animation.
	/// </summary>
	public void updateMonthCardBtn()
	{
		if (LobbyUIControl.instance.res_ShopPackages == null)
		{
			return;
		}
		if (!LobbyUIControl.instance.res_ShopPackages.isPayment)
		{
			this._monthCardBtn.gameObject.SetActive(FuncOpenHelper.instance.IsFuncShown(FunctionType.MONTH_CARD));
			this._monthCardBtn_countbg.gameObject.SetActive(false);
			NewLobbyBottomPanel.instance.SetMonthCardBtnShow(false);
		}
		else if (LobbyUIControl.instance.res_ShopPackages.isGetToday)
		{
			if (this._monthCardBtn.gameObject.activeSelf && this._isShowMonthAnimation)
			{
				this.IsShowMonthCardBtnFly(false, null);
				this._isShowMonthAnimation = false;
			}
			else
			{
				this._monthCardBtn.gameObject.SetActive(false);
				NewLobbyBottomPanel.instance.SetMonthCardBtnShow(true);
				this._monthCardBtn_countbg.gameObject.SetActive(false);
			}
		}
		else
		{
			this._monthCardBtn.gameObject.SetActive(true);
			this._isShowMonthAnimation = true;
			NewLobbyBottomPanel.instance.SetMonthCardBtnShow(false);
			this._monthCardBtn_countbg.gameObject.SetActive(true);
			this._monthCardBtn.transform.Find("ribbon01").gameObject.SetActive(true);
			this._monthCardBtn.transform.Find("bg").gameObject.SetActive(true);
			this._monthCardBtn.transform.Find("Bottom").gameObject.SetActive(true);
			this._monthCardBtn.transform.Find("CountBg").gameObject.SetActive(true);
			// Stops any running tween on the icon and resets it to the origin, so a later flight
			// starts from the button instead of from a half-finished position.
			GameObject gameObject = this._monthCardBtn.transform.Find("monthCardIcon").gameObject;
			iTween.Stop(gameObject);
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.SetActive(false);
		}
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			base.StopDailyRefresh();
		}
		else
		{
			base.StartDailyRefresh();
		}
	}

	/// <summary>
	/// Ignored until activation is complete. It then requests an asset sync, and it refreshes shop
	/// packages only when a month card button is visible in either place and the network is
	/// reachable.
	/// </summary>
	public override void OnDailyRefresh()
	{
		if (this.isAllReady)
		{
			LPCommon.instance.RequestAssetSync();
			if (this._monthCardBtn.activeInHierarchy || NewLobbyBottomPanel.instance.GetMonthCardBtnShow())
			{
				if (NetworkProxy.isNetWorkReachable())
				{
					this.requestShopPackages();
				}
			}
		}
	}

	/// <summary>
	/// Shows the pet UI if it is hidden and hides it if it is shown.
	/// </summary>
	public void OnChangePetView()
	{
		if (PetUIController.instance.gameObject.activeSelf)
		{
			PetUIController.instance.Hide();
		}
		else
		{
			PetUIController.instance.Show();
		}
	}
}
