/*
 * Holds the game's process-wide client state in one lazily created singleton. That state covers
 * the user profile, currencies, hearts and buff timers, shop goods data, level-progress fields and
 * queued popup callbacks, alongside static scene, login and UI helpers. Server responses are
 * pushed in through the Init, Update and Set methods, and the ruby and friend coin setters copy
 * each change into the lobby UI before storing it. Heart and buff countdowns run through
 * CountDownManager callbacks that end by asking the server for an asset sync. Map data is loaded
 * lazily: per-family version lists come from binary assets, then each map file is decrypted,
 * parsed as JSON and checked against those versions, while queued popup callbacks are drained one
 * at a time in a fixed priority order.
 */
using Calvirix;
using MiniJSON;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using UnityEngine.UI;
using RENVIVIA;

public class LPCommon
{
	/// <summary>
	/// Plain field record with no behavior of its own.
	/// </summary>
	public class SkillInfo
	{
		public string description;

		public string gachaDescription;

		public int id;

		public int type;

		public int time;

		public int ratio;

		public int cnt;

		public int pid;

		public int eid;

		public int oid;
	}

	/// <summary>
	/// StartProcessStep stores the member's integer value in PlayerPrefs and SendCountedProcessStep
	/// turns it back into a name, so reordering the members changes what already saved values mean.
	/// </summary>
	public enum ProcessStepCategory
	{
		CLEAR,
		FAIL,
		CONTINUE
	}

	/// <summary>
	/// Per-run level start data; one instance lives in _startGameInfo, and InitGlobalVariables
	/// resets its map ID, turn and equip list but leaves the other fields as they are.
	/// </summary>
	public class StartGameInfo
	{
		public int mapID;

		public int turn;

		public int minimonID;

		/// <summary>
		/// Cleared in place, not replaced, by InitGlobalVariables, so any reference taken to this
		/// list sees the reset.
		/// </summary>
		public List<CommonRewardType> _lstEquipItems = new List<CommonRewardType>();

		public List<int> lstMinimonSkills = new List<int>();

		public long nTxId;

		public bool showActivity;

		public int levelStartTime;

		/// <summary>
		/// Not initialized here; GetItemLimit reads it directly, so it has to be assigned before
		/// that method is called.
		/// </summary>
		public List<MapExtraItemLimit> itemLimit;

		/// <summary>
		/// Per-item usage counter keyed by in-game item type; a missing key stands for zero uses.
		/// </summary>
		public Dictionary<Stage.ItemTypeInGame, int> itemUseLog = new Dictionary<Stage.ItemTypeInGame, int>();

		/// <summary>
		/// Linear search for the first limit whose itemId equals the enum's integer value; returns
		/// null when no entry matches.
		/// </summary>
		public MapExtraItemLimit GetItemLimit(CommonRewardType type)
		{
			int count = this.itemLimit.Count;
			for (int i = 0; i < count; i++)
			{
				if (this.itemLimit[i].itemId == (int)type)
				{
					return this.itemLimit[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Creates the entry with count on first use and adds to it afterwards, e.g. two default
		/// calls for the same type leave 2 and a further call with 3 leaves 5.
		/// </summary>
		public void AddItemUseLog(Stage.ItemTypeInGame type, int count = 1)
		{
			if (!this.itemUseLog.ContainsKey(type))
			{
				this.itemUseLog.Add(type, count);
			}
			else
			{
				this.itemUseLog[type] += count;
			}
		}

		/// <summary>
		/// Types never logged return 0 instead of hitting the dictionary indexer, which would throw
		/// for a missing key.
		/// </summary>
		public int GetItemUsedCount(Stage.ItemTypeInGame type)
		{
			if (!this.itemUseLog.ContainsKey(type))
			{
				return 0;
			}
			return this.itemUseLog[type];
		}
	}

	/// <summary>
	/// Profile bundle held in the static _user, so every LPCommon instance shares one;
	/// SetUserProfile fills the mid and number from the verify response.
	/// </summary>
	public class MyProfile
	{
		public LPUser _profile = new LPUser();

		/// <summary>
		/// Server user number; RequestAssetSync logs an error and sends nothing while it is 0.
		/// </summary>
		public long _number;

		public string _channelId = string.Empty;

		public string _verifyToken = string.Empty;
	}

	/// <summary>
	/// Stage layout read by GetNextLevelType: the highest map ID and the IDs of gate levels.
	/// </summary>
	public class CurStageInfo
	{
		public int lastMapID;

		public List<int> _lstGateID = new List<int>();
	}

	/// <summary>
	/// Backing field of the singleton; the constructor overwrites it, so constructing another
	/// LPCommon replaces the shared instance.
	/// </summary>
	private static LPCommon _instance = null;

	public string sharePoolURL = string.Empty;

	public static bool _mapEditor = false;

	/// <summary>
	/// Reference resolution of 640 by 1136 that ResizeCamera compares with the real screen or
	/// camera pixel size.
	/// </summary>
	public static float SCREEN_WIDTH = 640f;

	public static float SCREEN_HEIGHT = 1136f;

	/// <summary>
	/// ChangeScene compares _curScene with the requested name and writes _nextScene before loading
	/// the loader scene.
	/// </summary>
	public static string _preScene = "Common";

	public static string _curScene = "Common";

	public static string _nextScene = "Common";

	/// <summary>
	/// Set by ChangeScene while a load is pending; later ChangeScene calls are ignored while it is
	/// true, and within this class only ClearLPCommonData sets it back to false.
	/// </summary>
	public static bool _loadingScene = false;

	public static bool _firstConnect = false;

	public static bool _donotCallLAN = false;

	/// <summary>
	/// Default of 17 is restored by ClearLPCommonData.
	/// </summary>
	public static int StartPanelItemOpenLevel = 17;

	public static bool _isGift = false;

	public static ActorName _actorRandomName = ActorName.XiongMifeng;

	/// <summary>
	/// ClearLPCommonData replaces this with a fresh one-entry list rather than clearing it.
	/// </summary>
	public static List<string> _shareShieldChanelIDs = new List<string>
	{
		"2078"
	};

	public static int _clickAdvanceGiftBoxLevelId = -1;

	public static bool _advanceProcessState = false;

	public static bool _advancePanelIsShow = false;

	public static bool _isFirstRechargeSelfPop = true;

	public static bool _isShowEveryDayLevel = false;

	public static bool isLoginOneYuanRES = false;

	public static GameObject _myPhoto = null;

	public static GameObject _myPhotoSide = null;

	public static bool PartnerPopupBtnHighlight = false;

	public static bool _qihooPaytype = true;

	/// <summary>
	/// Completion callback handed to ChangeScene and kept in a static so it outlives the scene
	/// load; ClearLPCommonData drops it.
	/// </summary>
	public static Action _completeChangeSceneAction = null;

	/// <summary>
	/// Per-box price used for the oven count in the friendCoin setter; a value of 0 or less falls
	/// back to 300 there.
	/// </summary>
	public int _defaultOvenPrice = 0;

	/// <summary>
	/// Total and already used box counts; their difference caps the oven count shown in the lobby.
	/// </summary>
	public int _openTreasureBoxCount = 0;

	public int _openTreasureBoxCountAlready = 0;

	public int _key_registered_user_count = 0;

	/// <summary>
	/// Goods entries keyed by goods id, rebuilt by InitGoodsData, flagged by UpdateGoodsEvent and
	/// scanned by item type in AdjustGoodsEventByItemType.
	/// </summary>
	private Dictionary<int, GoodsData> _dictGoodsData = new Dictionary<int, GoodsData>();

	/// <summary>
	/// AdjustGoodsEventByItemType treats the presence of an item type's integer key here as the
	/// sale case; the stored value itself is not read in this class.
	/// </summary>
	public Dictionary<int, int> _dictItemState = new Dictionary<int, int>();

	public Reward _everyDayReward;

	public bool _everyDayCanEnable = false;

	public MissionType _misType;

	public List<Mission.Objective> _misList = null;

	public HorizontalStageData curUnlockingStageData = null;

	public RES_UserStageLobbyInfo_v244 userStageLobbyInfo = null;

	public int _updateState = -1;

	public int itemCategory;

	public CommonRewardType itemType;

	public List<ShopItemData> _shopListItems = new List<ShopItemData>();

	public List<ShopItemData> _levelStartItems = new List<ShopItemData>();

	public List<ShopItemData> _ingameListItems = new List<ShopItemData>();

	public List<ShopItemData> _shopListGoldItems = new List<ShopItemData>();

	private bool _isTurntbaleTips = false;

	private bool _isCanSign = false;

	private bool _isEveryDayTips = false;

	private bool _isShowTurntbaleBtn = false;

	private static string _nick = "nick";

	/// <summary>
	/// Raw head icon id; HeadID clamps it to 1..6 on read, so the default 0 reads back as 1.
	/// </summary>
	private static int _headID = 0;

	public static string headUrl;

	private static bool _hasModify = false;

	private static bool _bugOpen = false;

	private static bool _CDKeyOpen = false;

	private static bool _firstOpenWelcome = false;

	public static bool isWelcomeShowNow = false;

	public static bool isSignInShownow = false;

	/// <summary>
	/// Level thresholds used by isFreeStageLevel, isTutorial817StageLevel and
	/// CheckNextPopupOnStart; ClearLPCommonData restores these defaults.
	/// </summary>
	public static int FreeItemStageLevel = 17;

	public static int ShowActiveStageLevel = 8;

	public static int ShowEveryRewardStageLevel = 6;

	public static int ShowSignInStageLevel = 10;

	public static RES_V220_ActivityInfo _activityInfo = null;

	public static RES_V236_ActivityInfo _activityInfoV236 = null;

	public static bool _activityFirst = false;

	private bool _firstOpenActivity = false;

	private bool _welcomeShow = false;

	public static bool isClearData = false;

	public static string UserName_OffLine = string.Empty;

	private static string _userName;

	private static bool _thirdLoginResult = false;

	private static string _thirdLoginId;

	private static string _thirdUserNick;

	private static string _thirdNickName;

	private static bool _isOfflineLogin = false;

	private static bool _thirdBindResult = false;

	private static string _thirdLoginUid;

	private static string _thirdLoginCurrentChannelId;

	private static string _thirdDeviceFastLoginUID;

	public static bool IsThirdBindIng = false;

	public static bool IsSupportShare = false;

	public static bool IsSwicthThirdBtn = true;

	public static int MAX_STAGE = 590;

	public static int RANK_RANDOM = -1;

	public const int HEART_RESET_TIME = 10;

	/// <summary>
	/// Heart cap; the heart methods below compare against a literal 5 that matches it.
	/// </summary>
	public const int MAX_HEART_COUNT = 5;

	public const int MAX_RUBY_COUNT = 99999;

	public const int MAX_COIN_COUNT = 99999;

	public const int MAX_ITEM_COUNT = 999;

	/// <summary>
	/// GetGameModeByLevel maps 1..10000 to Normal, 10001..20000 to Bonus, 20023..20029 to Event,
	/// 31001..32000 to EveryDay and 32001..33000 to BearPark; the park range 30001..30018 is not
	/// mapped there and yields None.
	/// </summary>
	public const int MAX_LEVEL = 10000;

	public const int BONUS_MIN_LEVEL = 10001;

	public const int BONUS_MAX_LEVEL = 20000;

	public const int EVENT_MIN_LEVEL = 20023;

	public const int EVENT_MAX_LEVEL = 20029;

	public const int PARK_MIN_LEVEL = 30001;

	public const int PARK_MAX_LEVEL = 30018;

	public const int PARK_CHAPTER = 4000;

	public const int EVERYDAY_MIN_LEVEL = 31001;

	public const int EVERYDAY_MAX_LEVEL = 32000;

	public const int BEARPARK_MIN_LEVEL = 32001;

	public const int BEARPARK_MAX_LEVEL = 33000;

	public Dictionary<int, HeartGoodsData> _dictHeartData = new Dictionary<int, HeartGoodsData>();

	public bool isFreeStageLevelClearance = false;

	public List<ushort> FreeUseItem = new List<ushort>();

	public string dayTaskCompleteName = string.Empty;

	public string dayTaskActiveReward = string.Empty;

	public string targetRewardStageNum = string.Empty;

	public bool isNewCreate;

	/// <summary>
	/// Per-family map version lists, index 0 for the first map, filled from binary assets by the
	/// Load methods; their counts bound the indexes GetStage accepts.
	/// </summary>
	public List<int> _lstVersions = new List<int>();

	public List<int> _lstBonusVersions = new List<int>();

	public List<int> _lstEventVersions = new List<int>();

	public List<int> _lstEveryDayVersions = new List<int>();

	public List<int> _lstBearParkVersions = new List<int>();

	/// <summary>
	/// Currency values kept in SecInt wrappers and exposed as plain ints through the ruby and
	/// friendCoin properties.
	/// </summary>
	private SecInt _ruby = new SecInt(0);

	private SecInt _friendCoin = new SecInt(0);

	private bool _oneYuanReceive = false;

	private bool _firstChargeRewardReceived = false;

	private bool _firstChargeRewardCanGet = false;

	private bool _firstChargeRewardView = false;

	/// <summary>
	/// Heart countdown value passed to SetHeart; HeartTimer subtracts one on every callback.
	/// </summary>
	private long _remainingForHeart = 0L;

	private int _heartCount = 0;

	private bool _isInfiniteHeartEnabled = false;

	private bool _isTimeBaseHeartEnabled = false;

	private int _mailCount = 0;

	private int _activityCount = 0;

	private int _friendReqCount = 0;

	private int _achievementCount = 0;

	private int _dayTaskCount = 0;

	private int _sprintRewardLastTime = 0;

	private int _sprintRewardCount = 0;

	/// <summary>
	/// Remaining move-buff time in milliseconds; the setter clamps it at zero.
	/// </summary>
	private double _buffRemainTime = 0.0;

	/// <summary>
	/// Raw item dictionary taken from the last RES_ItemSync message.
	/// </summary>
	private Dictionary<CommonRewardType, USER_ITEM> _bag;

	/// <summary>
	/// Timestamps and cached values for the hourly refreshed rank level, gold medal sum and
	/// consumed coins; -1 means not yet computed.
	/// </summary>
	public System.DateTime _rankLevelUpdateTime;

	public int _rankLevel = -1;

	public System.DateTime _goldMedalUpdateTime;

	public int _goldMedal = -1;

	public System.DateTime _consumeCoinUpdateTime;

	public int _consumeCoin = -1;

	private RES_GetMapRewardInfo _curStageBonusLevelRewardInfo;

	private Reward _curStageBonusLevelReward;

	private Dictionary<short, List<byte>> _chapterRewardMap;

	private Dictionary<short, List<byte>> _chapterRewardReceiveStatusMap;

	/// <summary>
	/// Callback run on each heart tick and on heart resets; set by SetHeartTimeDelegate or by
	/// SetHeart when it gets a non-null update.
	/// </summary>
	private Action _update = null;

	/// <summary>
	/// Static, so the profile stays the same object even if the singleton is replaced.
	/// </summary>
	private static MyProfile _user = new MyProfile();

	public bool lineLogin = false;

	public System.DateTime _loginTime;

	public sbyte osType = 3;

	public Dictionary<string, LPUser> _dicFriendsInfo = new Dictionary<string, LPUser>();

	public List<string> _lstGameFriends = new List<string>();

	public List<string> _lstInviteFriends = new List<string>();

	public Dictionary<short, FRIENDS_LEVEL_PLAYINFO> _dicLevelPlayInfo = new Dictionary<short, FRIENDS_LEVEL_PLAYINFO>();

	public Dictionary<short, FRIENDS_PLAYINFO> frendDic = new Dictionary<short, FRIENDS_PLAYINFO>();

	public Dictionary<uint, LEVEL_CLEAR_REWARD_INFO> _dicLevelRewardInfo = new Dictionary<uint, LEVEL_CLEAR_REWARD_INFO>();

	/// <summary>
	/// Inventory read by GetItemCount; ClearLPCommonData empties it.
	/// </summary>
	public Dictionary<CommonRewardType, USER_ITEM> _dicInventory = new Dictionary<CommonRewardType, USER_ITEM>();

	public int gameFirendsCount = 0;

	public int brownPlayCount = 0;

	public bool bShowInviteButton = false;

	/// <summary>
	/// Replaced only through the startGameInfo setter; InitGlobalVariables resets some of its
	/// fields in place.
	/// </summary>
	private StartGameInfo _startGameInfo = new StartGameInfo();

	/// <summary>
	/// Backing state of loadingState, whose setter can redirect VERIFYING and notifies the intro
	/// screen.
	/// </summary>
	private static LOADING_STATE _loadingState = LOADING_STATE.NONE;

	public LOBBY_VIEW _lobbyView = LOBBY_VIEW.STAGE_LOBBY;

	public bool isCollaborationEnabled = false;

	public int lastUnlockStage = -1;

	/// <summary>
	/// Compared with the level thresholds to decide which tutorials and popups may appear; -1 after
	/// InitGlobalVariables.
	/// </summary>
	public int curLevel = -1;

	public int curLevelLast = -1;

	public bool isTutorial817Show = false;

	public int beerSelectedLevel = -1;

	/// <summary>
	/// -1 means no level selected; InitGlobalVariables restores these -1 defaults.
	/// </summary>
	private int _selectedLevel = -1;

	/// <summary>
	/// rankLevel is derived as one less than this value.
	/// </summary>
	private int _lastLevel = -1;

	private int _lastUnlockLevel = -1;

	public int lastNormalLevel;

	public int lastBrownLevel;

	public bool isSelectedLevelCompleted = false;

	public bool gotoNextLevel = false;

	public bool isLevelGiftsReceived = false;

	public int prevGrade = -1;

	public int clickedLevel = 0;

	public int beerClickedLevel;

	public bool isTutorialError = false;

	public int selectEvent = -1;

	public int lastEvent = 1;

	public int lastUnlockEvent;

	public bool isCompleteEvent = false;

	public bool gotoNextEvent = false;

	public bool isLastEvent = false;

	public bool isLastLevel = false;

	public bool isEventGiftsReceived = false;

	public int prevEventGrade = -1;

	/// <summary>
	/// 0 means not yet derived; the maxOpenChapter getter fills it from the stage controller.
	/// </summary>
	private int _maxOpenChapter = 0;

	public long nTxId = -1L;

	public long maintanenceStart = 0L;

	public long maintanenceEnd = 0L;

	public bool hasCameBackLobby = false;

	public bool waitingForChargeEvent = false;

	public bool isCouponEnable = false;

	public float goldenTimeBonus = 0f;

	public CommonRewardType freeEquipmentType;

	/// <summary>
	/// Pending popup callbacks; the CheckNextPopup methods clear each one after running it, and
	/// ResetEvent drops them in two groups.
	/// </summary>
	public Action loginEvent;

	public Action attendEvent;

	public Action stampEvent;

	public Action heartChargeEvent;

	public Action collaborationEvent;

	public Action welcomeGiftEvent;

	public Action WelcomeStampEvent;

	public Action SignInEvent;

	public Action ActivityEvent;

	public Action beginnerEveryRewardEvent;

	public Action noticeEvent;

	public Action ovenEvent;

	/// <summary>
	/// Handlers that receive a continuation Action, so the popup chain can resume when they finish.
	/// </summary>
	public Action<Action> gotEventReward;

	public Action<Action> weeklyMissionEvent;

	public Action beginnerRewardEvent;

	/// <summary>
	/// Set once SignInEvent has run; while true, CheckNextPopupOnStart skips any later SignInEvent.
	/// </summary>
	public bool hasShowSign = false;

	public int playingLevel = -1;

	public int playingStage = -1;

	public int lastCompletedLevel = -1;

	public Dictionary<ushort, USER_ITEM> dicInstantItems = new Dictionary<ushort, USER_ITEM>();

	private CurStageInfo _stageInfo = new CurStageInfo();

	public bool block_leftBottom = false;

	/// <summary>
	/// In-memory high-water mark for CountProcessStep; StartProcessStep resets it to 0.
	/// </summary>
	private int _curStep;

	/// <summary>
	/// Registers the new object as the singleton and turns off multi-touch input as a side effect
	/// of construction.
	/// </summary>
	public LPCommon()
	{
		LPCommon._instance = this;
		Input.multiTouchEnabled = false;
	}

	/// <summary>
	/// Creates the singleton on first access when no constructor call has already set it.
	/// </summary>
	public static LPCommon instance
	{
		get
		{
			if (LPCommon._instance == null)
			{
				LPCommon._instance = new LPCommon();
			}
			return LPCommon._instance;
		}
	}

	/// <summary>
	/// Picks uniformly among the five listed item types; Random.Range with int arguments excludes
	/// the upper bound, so the index is 0 to 4.
	/// </summary>
	public CommonRewardType GetRandomItems()
	{
		CommonRewardType[] items = new CommonRewardType[]
		{
			CommonRewardType.CRT_ADDMOVE_FIVE,
			CommonRewardType.CRT_HAMMER,
			CommonRewardType.CRT_REFRESH,
			CommonRewardType.CRT_MAGICSTICK,
			CommonRewardType.CRT_MAGIC_HAND
		};
		return items[UnityEngine.Random.Range(0, 5)];
	}

	/// <summary>
	/// Rebuilds the goods table from a sync message; for duplicate ids the first entry is kept and
	/// later ones are ignored.
	/// </summary>
	public void InitGoodsData(RES_GameDataSync msg)
	{
		this._dictGoodsData.Clear();
		foreach (ItemGoodsData current in msg.itemGoodsDatas)
		{
			if (!this._dictGoodsData.ContainsKey(current.id))
			{
				this._dictGoodsData[current.id] = new GoodsData(current);
			}
		}
	}

	/// <summary>
	/// Marks each goods entry from the event lists: discount when its item type is in
	/// onSaleEventItemIds, bonus when it is in onBonusEventItemIds; entries in neither list end up
	/// with both flags false.
	/// </summary>
	public void UpdateGoodsEvent(RES_V160_EventStatus msg)
	{
		foreach (int current in this._dictGoodsData.Keys)
		{
			CommonRewardType type = this._dictGoodsData[current].itemType;
			Logger.Log("RES_V160_EventStatus itemType = " + type, null);
			// Only the entries' fields change, not the dictionary itself, so writing here while
			// iterating Keys is allowed.
			this._dictGoodsData[current].isEnableDiscountEvent = msg.onSaleEventItemIds.Contains(type);
			this._dictGoodsData[current].isEnableBonusEvent = msg.onBonusEventItemIds.Contains(type);
			Logger.Log("isEnableDiscountEvent = " + this._dictGoodsData[current].isEnableDiscountEvent, null);
			Logger.Log("isEnableBonusEvent = " + this._dictGoodsData[current].isEnableBonusEvent, null);
		}
	}

	public bool isTurntbaleTips
	{
		get
		{
			return this._isTurntbaleTips;
		}
		set
		{
			this._isTurntbaleTips = value;
		}
	}

	public bool isCanSign
	{
		get
		{
			return this._isCanSign;
		}
		set
		{
			this._isCanSign = value;
		}
	}

	public bool isEveryDayTips
	{
		get
		{
			return this._isEveryDayTips;
		}
		set
		{
			this._isEveryDayTips = value;
		}
	}

	public bool isShowTurntbaleBtn
	{
		get
		{
			return this._isShowTurntbaleBtn;
		}
		private set
		{
			this._isShowTurntbaleBtn = value;
		}
	}

	/// <summary>
	/// The only way to set isShowTurntbaleBtn, whose setter is private.
	/// </summary>
	public void SetTurntableBtnState(RES_CheckTurnTable msg)
	{
		this.isShowTurntbaleBtn = msg.enable;
	}

	public static string Nick
	{
		get
		{
			return LPCommon._nick;
		}
		set
		{
			LPCommon._nick = value;
		}
	}

	public static int HeadID
	{
		get
		{
			// Clamps on every read, e.g. a stored 0 gives 1 and a stored 9 gives 6.
			return Mathf.Clamp(LPCommon._headID, 1, 6);
		}
		set
		{
			LPCommon._headID = value;
		}
	}

	public static bool HasModify
	{
		get
		{
			return LPCommon._hasModify;
		}
		set
		{
			LPCommon._hasModify = value;
		}
	}

	public static bool BugOpen
	{
		get
		{
			return LPCommon._bugOpen;
		}
		set
		{
			LPCommon._bugOpen = value;
		}
	}

	public static bool CDKeyOpen
	{
		get
		{
			return LPCommon._CDKeyOpen;
		}
		set
		{
			LPCommon._CDKeyOpen = value;
		}
	}

	public static bool FirstOpenWelcome
	{
		get
		{
			return LPCommon._firstOpenWelcome;
		}
		set
		{
			LPCommon._firstOpenWelcome = value;
		}
	}

	public bool firstOpenActivity
	{
		get
		{
			return this._firstOpenActivity;
		}
		set
		{
			this._firstOpenActivity = value;
		}
	}

	public bool welcomeShow
	{
		get
		{
			return this._welcomeShow;
		}
		set
		{
			this._welcomeShow = value;
		}
	}

	/// <summary>
	/// Builds an icon sprite name; -1 uses the stored head, any other id is clamped, e.g. 8 gives
	/// "icon_head_6" and 0 gives "icon_head_1".
	/// </summary>
	public static string GetHeadIDStr(int id = -1)
	{
		return "icon_head_" + ((id == -1) ? LPCommon.HeadID : Mathf.Clamp(id, 1, 6));
	}

	public static string UserName
	{
		get
		{
			return LPCommon._userName;
		}
		set
		{
			LPCommon._userName = value;
		}
	}

	/// <summary>
	/// Reads a name only when GameController requires one: the "PlayerName" pref is URL-unescaped
	/// into UserName, and an empty result returns false; otherwise returns true without touching
	/// UserName.
	/// </summary>
	public static bool CheckUserName()
	{
		if (GameController.instance.mUseUserName)
		{
			LPCommon.UserName = WWW.UnEscapeURL(PlayerPrefs.GetString("PlayerName"));
			if (string.IsNullOrEmpty(LPCommon.UserName))
			{
				return false;
			}
			return true;
		}
		return true;
	}

	public static bool ThirdLoginResult
	{
		get
		{
			return LPCommon._thirdLoginResult;
		}
		set
		{
			LPCommon._thirdLoginResult = value;
		}
	}

	/// <summary>
	/// The third-party login result counts only when GameController enables third-party login;
	/// otherwise this reports success.
	/// </summary>
	public static bool CheckThirdLoginResult()
	{
		if (GameController.instance.mThirdLogin)
		{
			return LPCommon.ThirdLoginResult;
		}
		return true;
	}

	public static string ThirdLoginId
	{
		get
		{
			return LPCommon._thirdLoginId;
		}
		set
		{
			LPCommon._thirdLoginId = value;
		}
	}

	public static string ThirdUserNick
	{
		get
		{
			return LPCommon._thirdUserNick;
		}
		set
		{
			LPCommon._thirdUserNick = value;
		}
	}

	public static string ThirdNickName
	{
		get
		{
			return LPCommon._thirdNickName;
		}
		set
		{
			LPCommon._thirdNickName = value;
		}
	}

	public static bool IsOfflineLogin
	{
		get
		{
			return LPCommon._isOfflineLogin;
		}
		set
		{
			LPCommon._isOfflineLogin = value;
		}
	}

	public static bool ThirdBindResult
	{
		get
		{
			return LPCommon._thirdBindResult;
		}
		set
		{
			LPCommon._thirdBindResult = value;
		}
	}

	public static string ThirdLoginUid
	{
		get
		{
			return LPCommon._thirdLoginUid;
		}
		set
		{
			LPCommon._thirdLoginUid = value;
		}
	}

	public static string ThirdLoginCurrentChannelId
	{
		get
		{
			return LPCommon._thirdLoginCurrentChannelId;
		}
		set
		{
			LPCommon._thirdLoginCurrentChannelId = value;
		}
	}

	public static string ThirdDeviceFastLoginUID
	{
		get
		{
			return LPCommon._thirdDeviceFastLoginUID;
		}
		set
		{
			LPCommon._thirdDeviceFastLoginUID = value;
		}
	}

	/// <summary>
	/// Chooses one of four callbacks for an item type. A positive time-limit count wins outright.
	/// Otherwise matching goods entries are scanned, at most itemCount of them: sale is chosen when
	/// _dictItemState holds the type's key, bonus when any scanned entry has its bonus flag, and
	/// normal in every other case.
	/// </summary>
	public void AdjustGoodsEventByItemType(CommonRewardType itemType, int itemCount, int itemTimeLimitCount, Action sale, Action bonus, Action normal, Action timeLimit)
	{
		if (itemTimeLimitCount > 0)
		{
			timeLimit();
			return;
		}
		// num is incremented before the limit check, so at least one matching entry is scanned
		// even when itemCount is 0 or less.
		int num = 0;
		bool flag = false;
		bool flag2 = false;
		foreach (int current in this._dictGoodsData.Keys)
		{
			if (this._dictGoodsData[current].itemType != itemType)
			{
				continue;
			}
			// Depends only on itemType, so each match gives the same value.
			flag = LPCommon.instance._dictItemState.ContainsKey((int)itemType);
			if (this._dictGoodsData[current].isEnableBonusEvent)
			{
				flag2 = true;
			}
			num++;
			if (num >= itemCount)
			{
				break;
			}
		}
		Logger.Log("ItemType = " + itemType + ", isEnableDiscountEvent = " + flag + ", isEnableBonusEvent = " + flag2, null);
		// Priority is sale, then bonus, then normal, and a null callback falls through to the next
		// one, e.g. both flags true with sale null runs bonus.
		if (flag && sale != null)
		{
			sale();
		}
		else if (flag2 && bonus != null)
		{
			bonus();
		}
		else if (normal != null)
		{
			normal();
		}
	}

	/// <summary>
	/// Same rebuild rule as InitGoodsData, but stores the message's objects as they are instead of
	/// wrapping them.
	/// </summary>
	public void InitHeartsData(RES_GameDataSync msg)
	{
		this._dictHeartData.Clear();
		Logger.Log("RES_GameDataSync count = " + msg.heartGoodsDatas, null);
		foreach (HeartGoodsData current in msg.heartGoodsDatas)
		{
			Logger.Log("HeartGoodsData = " + current.id, null);
			if (!this._dictHeartData.ContainsKey(current.id))
			{
				this._dictHeartData[current.id] = current;
			}
		}
	}

	/// <summary>
	/// True only on the first approach to the free-item level: with FreeItemStageLevel 17, curLevel
	/// 16 and the clearance flag unset, level 17 gives true, while curLevel 17 or any other level
	/// gives false.
	/// </summary>
	public bool isFreeStageLevel(int level)
	{
		return !this.isFreeStageLevelClearance && this.curLevel < LPCommon.FreeItemStageLevel && level == LPCommon.FreeItemStageLevel;
	}

	public int mapCount
	{
		get
		{
			return this._lstVersions.Count;
		}
	}

	public int bonusMapCount
	{
		get
		{
			return this._lstBonusVersions.Count;
		}
	}

	public int eventMapCount
	{
		get
		{
			return this._lstEventVersions.Count;
		}
	}

	public int EveryDayMapCount
	{
		get
		{
			return this._lstEveryDayVersions.Count;
		}
	}

	public int BearParkCount
	{
		get
		{
			return this._lstBearParkVersions.Count;
		}
	}

	/// <summary>
	/// Maps a level ID to its mode by range; gaps such as 0, 20001..20022 and 30001..31000 give
	/// None, while 15000 gives Bonus and 20025 gives Event.
	/// </summary>
	public GameMode GetGameModeByLevel(int index)
	{
		GameMode result = GameMode.None;
		if (index >= 20023 && index <= 20029)
		{
			result = GameMode.Event;
		}
		else if (index >= 10001 && index <= 20000)
		{
			result = GameMode.Bonus;
		}
		else if (index > 0 && index <= 10000)
		{
			result = GameMode.Normal;
		}
		else if (index >= 31001 && index <= 32000)
		{
			result = GameMode.EveryDay;
		}
		else if (index >= 32001 && index <= 33000)
		{
			result = GameMode.BearPark;
		}
		return result;
	}

	/// <summary>
	/// Mode of the map recorded in startGameInfo; None while mapID is 0, as after
	/// InitGlobalVariables.
	/// </summary>
	public GameMode GetGameMode()
	{
		return this.GetGameModeByLevel(this.startGameInfo.mapID);
	}

	public int ruby
	{
		get
		{
			return (int)this._ruby;
		}
		// Updates the lobby counter before storing, because the count animation starts from the
		// old stored value. With an old value of 0 the text is set directly, shown as 99999+ above
		// 99999; otherwise it animates from old to new, passing true above 99999. Open purchase
		// and continue popups get the new value as text.
		set
		{
			if (LobbyUIControl.instance)
			{
				string count = value.ToString();
				if ((int)this._ruby == 0)
				{
					if (value > 99999)
					{
						LobbyUIControl.instance._ruby.text = "99999+";
					}
					else
					{
						LobbyUIControl.instance._ruby.text = value.ToString();
					}
				}
				else if (value > 99999)
				{
					LobbyUIControl.instance._ruby.Count((int)this._ruby, value, 1f, 0f, true);
				}
				else
				{
					LobbyUIControl.instance._ruby.Count((int)this._ruby, value, 1f, 0f, false);
				}
				if (PopupManager.instance.IsPopupShown<PurchaseItemPopup>())
				{
					PopupManager.instance.GetPopup<PurchaseItemPopup>()._rubyCnt.text = count;
				}
				if (PopupManager.instance.IsPopupShown<ContinuePopup>())
				{
					PopupManager.instance.GetPopup<ContinuePopup>().rubyCnt = count;
				}
			}
			// Stored last, after the UI has read the previous value; when no lobby UI exists, only
			// this line runs.
			this._ruby = (SecInt)value;
		}
	}

	public int friendCoin
	{
		get
		{
			return (int)this._friendCoin;
		}
		set
		{
			if (LobbyUIControl.instance)
			{
				if ((int)this._friendCoin == 0)
				{
					if (value > 99999)
					{
						LobbyUIControl.instance._friendCoin.text = "99999+";
					}
					else
					{
						LobbyUIControl.instance._friendCoin.text = value.ToString();
					}
				}
				else if (value > 99999)
				{
					LobbyUIControl.instance._friendCoin.Count((int)this._friendCoin, value, 1f, 0f, true);
				}
				else
				{
					LobbyUIControl.instance._friendCoin.Count((int)this._friendCoin, value, 1f, 0f, false);
				}
				// Oven count is coins divided by box price, capped by unopened boxes: 1000 coins
				// with price 0 (so 300) and 5 boxes of which 4 are open gives min(3, 1) = 1; the
				// integer division drops the remainder.
				LobbyUIControl.instance.ovenCnt = Math.Min(value / ((LPCommon.instance._defaultOvenPrice > 0) ? LPCommon.instance._defaultOvenPrice : 300), LPCommon.instance._openTreasureBoxCount - LPCommon.instance._openTreasureBoxCountAlready);
			}
			this._friendCoin = (SecInt)value;
		}
	}

	public bool OneYuanReceive
	{
		get
		{
			return this._oneYuanReceive;
		}
		set
		{
			this._oneYuanReceive = value;
		}
	}

	public bool firstChargeRewardReceived
	{
		get
		{
			return this._firstChargeRewardReceived;
		}
		set
		{
			this._firstChargeRewardReceived = value;
		}
	}

	public bool firstChargeRewardCanGet
	{
		get
		{
			return this._firstChargeRewardCanGet;
		}
		set
		{
			this._firstChargeRewardCanGet = value;
		}
	}

	public bool firstChargeRewardView
	{
		get
		{
			return this._firstChargeRewardView;
		}
		set
		{
			this._firstChargeRewardView = value;
		}
	}

	public long remainingForHeart
	{
		get
		{
			return this._remainingForHeart;
		}
		private set
		{
			this._remainingForHeart = value;
		}
	}

	public int heartCount
	{
		get
		{
			return this._heartCount;
		}
		set
		{
			this._heartCount = value;
		}
	}

	public bool isInfiniteHeartEnabled
	{
		get
		{
			return this._isInfiniteHeartEnabled;
		}
		set
		{
			this._isInfiniteHeartEnabled = value;
		}
	}

	public bool isTimeBaseHeartEnabled
	{
		get
		{
			return this._isTimeBaseHeartEnabled;
		}
		set
		{
			this._isTimeBaseHeartEnabled = value;
		}
	}

	public int mailCount
	{
		get
		{
			return this._mailCount;
		}
		set
		{
			this._mailCount = value;
		}
	}

	public int activityCount
	{
		get
		{
			return this._activityCount;
		}
		set
		{
			this._activityCount = value;
		}
	}

	public int friendReqCount
	{
		get
		{
			return this._friendReqCount;
		}
		set
		{
			this._friendReqCount = value;
		}
	}

	public int achievementCount
	{
		get
		{
			return this._achievementCount;
		}
		set
		{
			this._achievementCount = value;
		}
	}

	public int dayTaskCount
	{
		get
		{
			return this._dayTaskCount;
		}
		set
		{
			this._dayTaskCount = value;
		}
	}

	public int sprintRewardLastTime
	{
		get
		{
			return this._sprintRewardLastTime;
		}
		set
		{
			this._sprintRewardLastTime = value;
		}
	}

	public int sprintRewardCount
	{
		get
		{
			return this._sprintRewardCount;
		}
		set
		{
			this._sprintRewardCount = value;
		}
	}

	public double buffRemainTime
	{
		get
		{
			return this._buffRemainTime;
		}
		// Zero or negative values store 0, and the clamped value is pushed to the lobby buff UI
		// when a lobby exists.
		set
		{
			if (value > 0.0)
			{
				this._buffRemainTime = value;
			}
			else
			{
				this._buffRemainTime = 0.0;
			}
			if (NewLobbyControl.instance)
			{
				NewLobbyControl.instance._buffUI.remainTime = this._buffRemainTime;
			}
		}
	}

	/// <summary>
	/// Keeps a reference to the message's dictionary rather than copying its entries.
	/// </summary>
	public void OnItemSync(RES_ItemSync msg)
	{
		this._bag = msg.lstUserItem;
	}

	/// <summary>
	/// Reads from ItemDataManage's conversion dictionary; the dictionary indexer throws when the
	/// type is absent.
	/// </summary>
	public USER_ITEM GetBagItem(CommonRewardType type)
	{
		return ItemDataManage.instance.GetDicItemConversionUSERITEM()[type];
	}

	public RES_GetMapRewardInfo curStageBonusLevelRewardInfo
	{
		get
		{
			return this._curStageBonusLevelRewardInfo;
		}
		set
		{
			this._curStageBonusLevelRewardInfo = value;
		}
	}

	public Reward curStageBonusLevelReward
	{
		get
		{
			return this._curStageBonusLevelReward;
		}
		set
		{
			this._curStageBonusLevelReward = value;
		}
	}

	public Dictionary<short, List<byte>> chapterRewardMap
	{
		get
		{
			return this._chapterRewardMap;
		}
		set
		{
			this._chapterRewardMap = value;
		}
	}

	public Dictionary<short, List<byte>> chapterRewardReceiveStatusMap
	{
		get
		{
			return this._chapterRewardReceiveStatusMap;
		}
		set
		{
			this._chapterRewardReceiveStatusMap = value;
		}
	}

	/// <summary>
	/// total is in milliseconds and is registered as seconds, e.g. 90000 becomes 90. Any previous
	/// registration is removed before a new one is added; zero or negative input clears the
	/// remaining time instead of starting a countdown.
	/// </summary>
	public void SetBuffTime(double total)
	{
		Logger.Log("SetBuffTime = " + total, null);
		CountDownManager.instance.UnReg(CountDownType.MOVE_BUFF, new Action<float>(this._updateBuffTime));
		if (total > 0.0)
		{
			CountDownManager.instance.Reg(CountDownType.MOVE_BUFF, (float)(total / 1000.0), new Action<float>(this._updateBuffTime));
		}
		else
		{
			this.buffRemainTime = 0.0;
		}
	}

	public int rankLevel
	{
		// Cached as lastLevel minus one and recomputed on read when the local clock's year, month,
		// day or hour component is greater than at the last refresh: cached at 10:20, a read at
		// 11:05 the same day refreshes, a read at 10:50 does not; -1 forces a recompute.
		get
		{
			if (this._rankLevel == -1)
			{
				this._rankLevelUpdateTime = TimeManager.instance.GetLocalDateTime();
				this._rankLevel = this._lastLevel - 1;
				return this._rankLevel;
			}
			System.DateTime localDateTime = TimeManager.instance.GetLocalDateTime();
			if (localDateTime.Year > this._rankLevelUpdateTime.Year || localDateTime.Month > this._rankLevelUpdateTime.Month || localDateTime.Day > this._rankLevelUpdateTime.Day || localDateTime.Hour > this._rankLevelUpdateTime.Hour)
			{
				this._rankLevelUpdateTime = TimeManager.instance.GetLocalDateTime();
				this._rankLevel = this._lastLevel - 1;
			}
			return this._rankLevel;
		}
	}

	public int goldMedal
	{
		// Same hourly caching rule as rankLevel, with the value taken from
		// GoldMedalRankContainer's sum.
		get
		{
			if (this._goldMedal == -1)
			{
				this._goldMedalUpdateTime = TimeManager.instance.GetLocalDateTime();
				this._goldMedal = GoldMedalRankContainer.GetGoldMedalSum();
				return this._goldMedal;
			}
			System.DateTime localDateTime = TimeManager.instance.GetLocalDateTime();
			if (localDateTime.Year > this._goldMedalUpdateTime.Year || localDateTime.Month > this._goldMedalUpdateTime.Month || localDateTime.Day > this._goldMedalUpdateTime.Day || localDateTime.Hour > this._goldMedalUpdateTime.Hour)
			{
				this._goldMedalUpdateTime = TimeManager.instance.GetLocalDateTime();
				this._goldMedal = GoldMedalRankContainer.GetGoldMedalSum();
			}
			return this._goldMedal;
		}
	}

	public int consumeCoin
	{
		get
		{
			return this._consumeCoin;
		}
		// The first write is kept; later writes are accepted only when the same clock comparison
		// finds a later hour, day, month or year, e.g. first set at 10:15, a set at 10:50 is
		// dropped and one at 11:05 is stored.
		set
		{
			if (this._consumeCoin == -1)
			{
				this._consumeCoinUpdateTime = TimeManager.instance.GetLocalDateTime();
				this._consumeCoin = value;
			}
			else
			{
				System.DateTime localDateTime = TimeManager.instance.GetLocalDateTime();
				if (localDateTime.Year > this._consumeCoinUpdateTime.Year || localDateTime.Month > this._consumeCoinUpdateTime.Month || localDateTime.Day > this._consumeCoinUpdateTime.Day || localDateTime.Hour > this._consumeCoinUpdateTime.Hour)
				{
					this._consumeCoinUpdateTime = TimeManager.instance.GetLocalDateTime();
					this._consumeCoin = value;
				}
			}
		}
	}

	/// <summary>
	/// Countdown callback: turns seconds back into milliseconds, e.g. 45.5 becomes 45500. At zero
	/// it removes its own registration and asks the server for a fresh asset sync.
	/// </summary>
	private void _updateBuffTime(float remainSec)
	{
		this.buffRemainTime = (double)(remainSec * 1000f);
		if (this.buffRemainTime <= 0.0)
		{
			this.buffRemainTime = 0.0;
			CountDownManager.instance.UnReg(CountDownType.MOVE_BUFF, new Action<float>(this._updateBuffTime));
			LPCommon.instance.RequestAssetSync();
		}
	}

	/// <summary>
	/// Returns static flags, counters and cached collections to their start values; collections are
	/// cleared in place after a null check, and ItemDataManage is cleared when it exists. Level
	/// progress fields are left to InitGlobalVariables.
	/// </summary>
	public void ClearLPCommonData()
	{
		LPCommon.IsSwicthThirdBtn = true;
		LPCommon._loadingScene = false;
		LPCommon._firstConnect = false;
		LPCommon._donotCallLAN = false;
		LPCommon.StartPanelItemOpenLevel = 17;
		LPCommon._isGift = false;
		LPCommon._shareShieldChanelIDs = new List<string>
		{
			"2078"
		};
		LPCommon._clickAdvanceGiftBoxLevelId = -1;
		LPCommon._advanceProcessState = false;
		LPCommon._advancePanelIsShow = false;
		LPCommon._isFirstRechargeSelfPop = true;
		LPCommon._isShowEveryDayLevel = false;
		LPCommon.isLoginOneYuanRES = false;
		LPCommon._myPhoto = null;
		LPCommon.PartnerPopupBtnHighlight = false;
		LPCommon._qihooPaytype = true;
		LPCommon._completeChangeSceneAction = null;
		this._defaultOvenPrice = 0;
		this._openTreasureBoxCount = 0;
		this._openTreasureBoxCountAlready = 0;
		if (this._dictGoodsData != null)
		{
			this._dictGoodsData.Clear();
		}
		if (this._dictItemState != null)
		{
			this._dictItemState.Clear();
		}
		this._everyDayReward = null;
		this._everyDayCanEnable = false;
		LPCommon._activityInfoV236 = null;
		LPCommon._activityInfo = null;
		LPCommon._nick = "nick";
		LPCommon._headID = 0;
		LPCommon.headUrl = string.Empty;
		LPCommon._hasModify = false;
		LPCommon._bugOpen = false;
		LPCommon._CDKeyOpen = false;
		LPCommon._firstOpenWelcome = false;
		LPCommon.isWelcomeShowNow = false;
		LPCommon.isSignInShownow = false;
		LPCommon.FreeItemStageLevel = 17;
		LPCommon.ShowActiveStageLevel = 8;
		LPCommon.ShowEveryRewardStageLevel = 6;
		LPCommon.ShowSignInStageLevel = 10;
		LPCommon._activityFirst = false;
		this.firstOpenActivity = false;
		this.welcomeShow = false;
		if (this._dicFriendsInfo != null)
		{
			this._dicFriendsInfo.Clear();
		}
		if (this._lstGameFriends != null)
		{
			this._lstGameFriends.Clear();
		}
		if (this._lstInviteFriends != null)
		{
			this._lstInviteFriends.Clear();
		}
		if (this._dicLevelPlayInfo != null)
		{
			this._dicLevelPlayInfo.Clear();
		}
		if (this.frendDic != null)
		{
			this.frendDic.Clear();
		}
		if (this._dicInventory != null)
		{
			this._dicInventory.Clear();
		}
		if (this._dicLevelRewardInfo != null)
		{
			this._dicLevelRewardInfo.Clear();
		}
		this.gameFirendsCount = 0;
		this.brownPlayCount = 0;
		LPCommon.ThirdLoginId = string.Empty;
		LPCommon.ThirdUserNick = string.Empty;
		LPCommon.ThirdNickName = string.Empty;
		LPCommon.IsOfflineLogin = false;
		LPCommon.IsThirdBindIng = false;
		if (ItemDataManage.instance != null)
		{
			ItemDataManage.instance.ClearData();
		}
	}

	/// <summary>
	/// Ignored when the target is already current or a load is pending. Otherwise the target and
	/// completion action go into statics, which outlive scene loads, and the SceneLoader scene is
	/// loaded instead of the target itself.
	/// </summary>
	public static void ChangeScene(string nextScene, Action action = null)
	{
		Logger.Log("ChangeScene = " + LPCommon._curScene + " next = " + nextScene, null);
		if (LPCommon._curScene != nextScene && !LPCommon._loadingScene)
		{
			NewbieDotController.Send("scene", "change", nextScene, string.Empty);
			LPCommon._completeChangeSceneAction = action;
			LPCommon._loadingScene = true;
			LPCommon._nextScene = nextScene;
			SceneManager.LoadScene("SceneLoader");
		}
	}

	/// <summary>
	/// Waits the clip length, then polls every frame until the animation stops, then 0.1 s more
	/// before the callback; a null callback is allowed.
	/// </summary>
	public static IEnumerator TrackPlaying(Animation anim, Action ended)
	{
		float time = anim.clip.length;
		yield return new WaitForSeconds(time);
		while (anim.isPlaying)
		{
			yield return null;
		}
		yield return new WaitForSeconds(0.1f);
		if (ended != null)
		{
			ended();
		}
		yield break;
	}

	/// <summary>
	/// Same pattern for particles: waits the system's duration, polls IsAlive every frame, then
	/// adds 0.2 s before the callback.
	/// </summary>
	public static IEnumerator TrackParticle(ParticleSystem particle, Action ended)
	{
		float time = particle.duration;
		yield return new WaitForSeconds(time);
		while (particle.IsAlive())
		{
			yield return null;
		}
		yield return new WaitForSeconds(0.2f);
		if (ended != null)
		{
			ended();
		}
		yield break;
	}

	/// <summary>
	/// Converts a screen position to world space through the current UI camera, then into trans's
	/// local space.
	/// </summary>
	public static Vector3 TranslateLocalPosition(Vector3 pos, Transform trans)
	{
		Vector3 worldPoint = UICamera.currentCamera.ScreenToWorldPoint(pos);
		return trans.InverseTransformPoint(worldPoint);
	}

	/// <summary>
	/// With no camera on the layer, every UIRoot's manualHeight grows when the screen is taller
	/// than 1136/640: 1080x2340 gives 2.1667 against 1.775, factor 1.2207, so 1136 becomes 1386.
	/// With a camera, the orthographic size becomes (640/1136)/aspect when the width ratio is
	/// larger, else 1: 1080x1920 gives 0.5926 &gt; 0.5917 and size 1.0016.
	/// </summary>
	public static void ResizeCamera(string layerName)
	{
		Camera cameraForLayer = NGUITools.FindCameraForLayer(LayerMask.NameToLayer(layerName));
		if (cameraForLayer == null)
		{
			foreach (UIRoot current in UIRoot.list)
			{
				float num = (float)Screen.height / (float)Screen.width;
				float num2 = LPCommon.SCREEN_HEIGHT / LPCommon.SCREEN_WIDTH;
				if (num2 < num)
				{
					float num3 = num / num2;
					// The factor multiplies the root's current manualHeight, so each call scales
					// it again.
					current.manualHeight = Mathf.FloorToInt((float)current.manualHeight * num3);
				}
			}
		}
		else
		{
			float num4 = LPCommon.SCREEN_WIDTH / (float)cameraForLayer.pixelWidth;
			float num5 = LPCommon.SCREEN_HEIGHT / (float)cameraForLayer.pixelHeight;
			if (num4 > num5)
			{
				cameraForLayer.orthographicSize = LPCommon.SCREEN_WIDTH / LPCommon.SCREEN_HEIGHT / cameraForLayer.aspect;
			}
			else
			{
				cameraForLayer.orthographicSize = 1f;
			}
		}
	}

	/// <summary>
	/// Measures the full text first and returns it when narrower than maxWidth. Otherwise grows a
	/// prefix one char at a time with "..." appended, keeping the last candidate that fits; if even
	/// one char plus "..." is too wide, the empty string comes back. The label is left showing the
	/// last measured candidate, so the returned string is what holds the fitted text.
	/// </summary>
	public static string EllipsisLabel(ref UISysFontLabel ul, string str, int maxWidth)
	{
		ul.text = str;
		ul.AssumeNaturalSize();
		if (ul.width < maxWidth)
		{
			return str;
		}
		char[] array = str.ToCharArray();
		string text = string.Empty;
		string text2 = string.Empty;
		string result = string.Empty;
		for (int i = 0; i < array.Length; i++)
		{
			text += array[i];
			text2 = text + "...";
			ul.text = text2;
			ul.AssumeNaturalSize();
			if (ul.width < maxWidth)
			{
				result = text2;
			}
			else
			{
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Checks each UTF-16 position and writes "*" where its category is Surrogate or OtherSymbol,
	/// copying every other char; null or empty input gives an empty string.
	/// </summary>
	public static string GetValidString(string text)
	{
		string text2 = string.Empty;
		if (!string.IsNullOrEmpty(text))
		{
			for (int i = 0; i < text.Length; i++)
			{
				if (char.GetUnicodeCategory(text, i) == System.Globalization.UnicodeCategory.Surrogate || char.GetUnicodeCategory(text, i) == System.Globalization.UnicodeCategory.OtherSymbol)
				{
					text2 += "*";
				}
				else
				{
					text2 += text[i];
				}
			}
		}
		return text2;
	}

	/// <summary>
	/// Walks by code point: a surrogate pair is combined, its second half skipped, and the pair
	/// kept only when IsCharacter accepts the value, otherwise replaced by one replacement char.
	/// Single chars go through the same test.
	/// </summary>
	private static string ReplaceNonCharacters(string aString, char replacement)
	{
		StringBuilder stringBuilder = new StringBuilder(aString.Length);
		for (int i = 0; i < aString.Length; i++)
		{
			if (char.IsSurrogatePair(aString, i))
			{
				int num = char.ConvertToUtf32(aString, i);
				i++;
				if (LPCommon.IsCharacter(num))
				{
					stringBuilder.Append(char.ConvertFromUtf32(num));
				}
				else
				{
					stringBuilder.Append(replacement);
				}
			}
			else
			{
				char c = aString[i];
				if (LPCommon.IsCharacter((int)c))
				{
					stringBuilder.Append(c);
				}
				else
				{
					stringBuilder.Append(replacement);
				}
			}
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Accepts values below 64976, rejects 64976 through 65007, and above that rejects any value
	/// whose bits masked with 65534 equal 65534, e.g. 65535 gives 65534 and is rejected, while 65
	/// is accepted.
	/// </summary>
	private static bool IsCharacter(int point)
	{
		return point < 64976 || (point > 65007 && (point & 65534) != 65534);
	}

	private static string ReplaceNonCharacters(string aString)
	{
		Regex regex = new Regex("[Cn]");
		return regex.Replace(aString, string.Empty);
	}

	/// <summary>
	/// Waits one frame, then, unless both arguments are zero, fades to black over half of fadeTime
	/// after delay, waits for that to finish and starts the fade back over the other half. With
	/// fadeTime 1 and delay 0.5 the wait is 1 s. The callback runs as soon as the fade back has
	/// been started, not after it ends.
	/// </summary>
	public static IEnumerator FadeInOut(float fadeTime, float delay, Action ended)
	{
		yield return null;
		if (fadeTime != 0f || delay != 0f)
		{
			float delayTime = fadeTime / 2f;
			ScreenFade.Fade(Color.black, 0f, 1f, delayTime, delay, false, null);
			yield return new WaitForSeconds(delayTime + delay);
			ScreenFade.Fade(Color.black, 1f, 0f, delayTime, 0f, false, null);
		}
		if (ended != null)
		{
			ended();
		}
		yield break;
	}

	/// <summary>
	/// Sets the callback that heart ticks and SetHeart resets invoke.
	/// </summary>
	public void SetHeartTimeDelegate(Action update)
	{
		this._update = update;
	}

	/// <summary>
	/// While heartChargeEvent is pending, the arguments are ignored: hearts and remaining time are
	/// zeroed and the stored callback runs. Otherwise the state is copied in, a zero heartTime
	/// switches time-based hearts off, a full count of 5 without time-based hearts zeroes the
	/// remaining time, and a countdown starts only below the cap or in time-based mode with time
	/// left.
	/// </summary>
	public void SetHeart(bool isInfiniteEnabled, bool isTimeBaseEnabled, int heartCnt, long heartTime = -1L, Action update = null)
	{
		Logger.Log("isInfiniteEnabled = " + isInfiniteEnabled + ", isTimeBaseEnabled = " + isTimeBaseEnabled, null);
		if (LPCommon.instance.heartChargeEvent != null)
		{
			this.heartCount = 0;
			this.remainingForHeart = 0L;
			if (this._update != null)
			{
				this._update();
			}
		}
		else
		{
			if (isTimeBaseEnabled && heartTime == 0L)
			{
				isTimeBaseEnabled = false;
			}
			this.isInfiniteHeartEnabled = isInfiniteEnabled;
			this.isTimeBaseHeartEnabled = isTimeBaseEnabled;
			this.heartCount = heartCnt;
			if (this.heartCount == 5 && !isTimeBaseEnabled)
			{
				this.remainingForHeart = 0L;
			}
			else
			{
				this.remainingForHeart = heartTime;
			}
			Logger.Log(string.Concat(new object[]
			{
				"remainingForHeart = ",
				this.remainingForHeart,
				" heartCount = ",
				this.heartCount,
				" update = ",
				update
			}), null);
			if (this.heartCount < 5 || this.isTimeBaseHeartEnabled)
			{
				if (this.remainingForHeart > 0L)
				{
					this.WaitForHeart();
				}
			}
			// A null update keeps the previously stored callback instead of clearing it.
			if (update != null)
			{
				this._update = update;
			}
			if (LobbyUIControl.instance)
			{
				LobbyUIControl.instance.SetHeart();
			}
		}
	}

	/// <summary>
	/// With no time left, asks for an asset sync when below the cap or in time-based mode,
	/// otherwise drops the heart countdown; with time left, registers a countdown of
	/// remainingForHeart seconds driven by HeartTimer.
	/// </summary>
	public void WaitForHeart()
	{
		if (this.remainingForHeart == 0L)
		{
			if (this.heartCount < 5 || this.isTimeBaseHeartEnabled)
			{
				LPCommon.instance.RequestAssetSync();
			}
			else
			{
				CountDownManager.instance.UnReg(CountDownType.HEART_RECOVERY, new Action<float>(this.HeartTimer));
			}
		}
		else
		{
			CountDownManager.instance.Reg(CountDownType.HEART_RECOVERY, (float)this.remainingForHeart, new Action<float>(this.HeartTimer));
		}
	}

	/// <summary>
	/// Stops heart countdown callbacks without changing the stored heart state.
	/// </summary>
	public void CancelHeartTimer()
	{
		CountDownManager.instance.UnReg(CountDownType.HEART_RECOVERY, new Action<float>(this.HeartTimer));
	}

	/// <summary>
	/// Subtracts one per callback whatever the remain argument says. Reaching exactly 0 below the
	/// cap or in time-based mode adds a heart locally and syncs, and the countdown is dropped in
	/// either case; going below 0 syncs when below the cap or drops the countdown when full.
	/// Remaining 1 with 3 hearts ends at 4 hearts.
	/// </summary>
	private void HeartTimer(float remain)
	{
		this.remainingForHeart -= 1L;
		if (this._update != null)
		{
			this._update();
		}
		if (this.remainingForHeart < 0L)
		{
			if (this.heartCount < 5)
			{
				LPCommon.instance.RequestAssetSync();
			}
			else
			{
				CountDownManager.instance.UnReg(CountDownType.HEART_RECOVERY, new Action<float>(this.HeartTimer));
			}
		}
		else if (this.remainingForHeart <= 0L)
		{
			if (this.heartCount < 5 || this.isTimeBaseHeartEnabled)
			{
				this.heartCount++;
				if (this._update != null)
				{
					this._update();
				}
				LPCommon.instance.RequestAssetSync();
			}
			CountDownManager.instance.UnReg(CountDownType.HEART_RECOVERY, new Action<float>(this.HeartTimer));
		}
	}

	/// <summary>
	/// Refuses to send while the user number is 0, logging the mid, nick and channel id; otherwise
	/// sends REQ_V190_AssetSync with that number through the HTTP call.
	/// </summary>
	public void RequestAssetSync()
	{
		if (this.user._number == 0L)
		{
			Logger.LogError("REQ_V190_AssetSync时userNo为0! mid:" + this.user._profile._mid + " name:" + this.user._profile._nick + " channelId:" + this.user._channelId);
			return;
		}
		REQ_V190_AssetSync rEQ_V190_AssetSync = new REQ_V190_AssetSync();
		rEQ_V190_AssetSync.userNo = this.user._number;
		NetworkController.instance.HttpAsyncCall(rEQ_V190_AssetSync, false, true, -1L, "rest/");
	}

	/// <summary>
	/// Copies identity and nick from the verify response. A numeric iconUrl such as "3" becomes
	/// HeadID 3; any other string is kept in headUrl with HeadID 0, which reads back as 1. A zero
	/// user number is logged, worded by offline or online login.
	/// </summary>
	public void SetUserProfile(RES_V120_UserVerify res)
	{
		this.user._profile._mid = res.strMid;
		this.user._number = res.nUserNo;
		LPCommon.Nick = res.name;
		int num = -1;
		if (Tools.isNumberic(res.iconUrl, out num))
		{
			LPCommon.HeadID = num;
		}
		else
		{
			LPCommon.headUrl = res.iconUrl;
			LPCommon.HeadID = 0;
		}
		if (res.nUserNo == 0L)
		{
			if (LPCommon.IsOfflineLogin)
			{
				Debug.LogError("Offline RES_V120_UserVerify userNo:0");
			}
			else
			{
				Debug.LogError("Online RES_V120_UserVerify userNo:0");
			}
		}
	}

	public LPCommon.MyProfile user
	{
		get
		{
			return LPCommon._user;
		}
	}

	/// <summary>
	/// Returns 0 for item types missing from the inventory; otherwise the remaining count converted
	/// to int.
	/// </summary>
	public int GetItemCount(CommonRewardType t)
	{
		int result = 0;
		if (this._dicInventory.ContainsKey(t))
		{
			result = (int)this._dicInventory[t].nRemainCount;
		}
		return result;
	}

	public LPCommon.StartGameInfo startGameInfo
	{
		get
		{
			return this._startGameInfo;
		}
		set
		{
			this._startGameInfo = value;
		}
	}

	public static LOADING_STATE loadingState
	{
		get
		{
			return LPCommon._loadingState;
		}
		// Does nothing when the value is unchanged. Entering VERIFYING is redirected to INPUTNAME
		// when the user name check fails, or to WAITTHIRDLOGIN when the third-party login check
		// fails and the login is not offline. The redirect writes the backing field directly, so
		// these checks run once, and the intro screen's loading coroutine is started after any
		// change.
		set
		{
			Logger.Log("Set LOADING_STATE -- " + value, null);
			if (LPCommon._loadingState != value)
			{
				Logger.Log("_loadingState != value", null);
				LPCommon._loadingState = value;
				if (LPCommon._loadingState == LOADING_STATE.VERIFYING)
				{
					if (!LPCommon.CheckUserName())
					{
						LPCommon._loadingState = LOADING_STATE.INPUTNAME;
					}
					else if (!LPCommon.CheckThirdLoginResult() && !LPCommon.IsOfflineLogin)
					{
						LPCommon._loadingState = LOADING_STATE.WAITTHIRDLOGIN;
					}
				}
				if (Intro.instance)
				{
					Intro.instance.StartCoroutine(Intro.instance.SetLoadingState());
				}
			}
		}
	}

	/// <summary>
	/// True only while the player is below ShowActiveStageLevel and the given level equals it, e.g.
	/// level 8 with curLevel 7 gives true.
	/// </summary>
	public bool isTutorial817StageLevel(int level)
	{
		return level == LPCommon.ShowActiveStageLevel && this.curLevel < LPCommon.ShowActiveStageLevel;
	}

	public int selectedLevel
	{
		get
		{
			return this._selectedLevel;
		}
		set
		{
			this._selectedLevel = value;
		}
	}

	public int lastLevel
	{
		get
		{
			return this._lastLevel;
		}
		set
		{
			this._lastLevel = value;
		}
	}

	public int lastUnlockLevel
	{
		get
		{
			return this._lastUnlockLevel;
		}
		set
		{
			this._lastUnlockLevel = value;
		}
	}

	/// <summary>
	/// 0 means not yet derived; when the stage controller exists it becomes the stage count minus
	/// one, otherwise it stays 0 and is tried again on the next read.
	/// </summary>
	public int maxOpenChapter
	{
		get
		{
			if (this._maxOpenChapter == 0 && HorizontalStageController.instance)
			{
				this._maxOpenChapter = HorizontalStageController.instance.GetStageCount() - 1;
			}
			return this._maxOpenChapter;
		}
		set
		{
			this._maxOpenChapter = value;
		}
	}

	/// <summary>
	/// Always drops the login-time popup callbacks; the sign-in, beginner, heart charge,
	/// collaboration and weekly mission callbacks are dropped only when resetAllEvent is true.
	/// </summary>
	public void ResetEvent(bool resetAllEvent)
	{
		this.loginEvent = null;
		this.attendEvent = null;
		this.stampEvent = null;
		this.welcomeGiftEvent = null;
		this.WelcomeStampEvent = null;
		this.ActivityEvent = null;
		this.noticeEvent = null;
		this.gotEventReward = null;
		this.ovenEvent = null;
		if (resetAllEvent)
		{
			this.SignInEvent = null;
			this.beginnerRewardEvent = null;
			this.heartChargeEvent = null;
			this.collaborationEvent = null;
			this.weeklyMissionEvent = null;
		}
	}

	/// <summary>
	/// The weekly mission handler gets this method as its continuation and runs alone. Without one,
	/// heart charge is preferred over collaboration unless hearts are infinite, and both callbacks
	/// are cleared either way, even when infinite hearts skipped them.
	/// </summary>
	public void CheckNextPopupOnLevelStart()
	{
		if (this.weeklyMissionEvent != null)
		{
			this.weeklyMissionEvent(new Action(this.CheckNextPopupOnLevelStart));
			this.weeklyMissionEvent = null;
		}
		else
		{
			if (!LPCommon.instance.isInfiniteHeartEnabled)
			{
				if (LPCommon.instance.heartChargeEvent != null)
				{
					if (LPCommon.instance.heartChargeEvent != null)
					{
						LPCommon.instance.heartChargeEvent();
					}
				}
				else if (LPCommon.instance.collaborationEvent != null && LPCommon.instance.collaborationEvent != null)
				{
					LPCommon.instance.collaborationEvent();
				}
			}
			LPCommon.instance.heartChargeEvent = null;
			LPCommon.instance.collaborationEvent = null;
		}
	}

	/// <summary>
	/// gotEventReward runs first with this method as its continuation; once it is gone the level
	/// start chain takes over.
	/// </summary>
	public void CheckNextPopupOnLobby()
	{
		if (this.gotEventReward != null)
		{
			this.gotEventReward(new Action(this.CheckNextPopupOnLobby));
			this.gotEventReward = null;
		}
		else
		{
			this.CheckNextPopupOnLevelStart();
		}
	}

	public bool HasBeginnerReward()
	{
		return this.beginnerRewardEvent != null;
	}

	/// <summary>
	/// Runs the beginner reward callback once and clears it.
	/// </summary>
	public void CheckBeginnerReward()
	{
		if (this.beginnerRewardEvent != null)
		{
			Logger.Log("CheckNextPopupOnStart >> beginnerRewardEvent", null);
			this.beginnerRewardEvent();
			this.beginnerRewardEvent = null;
		}
	}

	/// <summary>
	/// Shows at most one popup per call, by priority: activity, welcome stamp and sign-in only past
	/// their level thresholds, then welcome gift, stamp, login, attendance and event reward. Each
	/// callback is cleared after running, and gotEventReward gets this method as its continuation
	/// so the chain goes on.
	/// </summary>
	public void CheckNextPopupOnStart()
	{
		if (this.ActivityEvent != null && this.curLevel >= LPCommon.ShowActiveStageLevel)
		{
			Logger.Log("CheckNextPopupOnStart >> ActivityEvent", null);
			this.ActivityEvent();
			this.ActivityEvent = null;
		}
		else if (this.WelcomeStampEvent != null && this.curLevel >= LPCommon.ShowEveryRewardStageLevel)
		{
			Logger.Log("CheckNextPopupOnStart >> WelcomeStampEvent", null);
			this.WelcomeStampEvent();
			this.WelcomeStampEvent = null;
		}
		else if (!this.hasShowSign && this.SignInEvent != null && this.curLevel >= LPCommon.ShowSignInStageLevel)
		{
			Logger.Log("CheckNextPopupOnStart >> SignInEvent", null);
			this.SignInEvent();
			this.SignInEvent = null;
			this.hasShowSign = true;
		}
		else if (this.welcomeGiftEvent != null)
		{
			Logger.Log("CheckNextPopupOnStart >> welcomeGiftEvent", null);
			this.welcomeGiftEvent();
			this.welcomeGiftEvent = null;
		}
		else if (this.stampEvent != null)
		{
			Logger.Log("CheckNextPopupOnStart >> stampEvent", null);
			this.stampEvent();
			this.stampEvent = null;
		}
		else if (this.loginEvent != null)
		{
			Logger.Log("CheckNextPopupOnStart >> loginEvent", null);
			this.loginEvent();
			this.loginEvent = null;
		}
		else if (this.attendEvent != null)
		{
			Logger.Log("CheckNextPopupOnStart >> attendEvent", null);
			this.attendEvent();
			this.attendEvent = null;
		}
		else if (this.gotEventReward != null)
		{
			Logger.Log("CheckNextPopupOnStart >> gotEventReward", null);
			this.gotEventReward(new Action(this.CheckNextPopupOnStart));
			this.gotEventReward = null;
		}
		else
		{
			// For a line login the ranking comment dialog appears once, guarded by the
			// "RankingComment" pref; its OK button calls this method again, and the oven popup
			// then follows on that pass.
			if (this.lineLogin)
			{
				int num = PlayerPrefs.GetInt("RankingComment", 0);
				if (num == 0)
				{
					PlayerPrefs.SetInt("RankingComment", 1);
					LPCommonDialog.ShowOkay(Localization.Get("lb_rank_comment"), new Action(this.CheckNextPopupOnStart));
					return;
				}
			}
			if (this.ovenEvent != null)
			{
				Logger.Log("CheckNextPopupOnStart >> ovenEvent", null);
				this.ovenEvent();
				this.ovenEvent = null;
			}
		}
	}

	/// <summary>
	/// Resets level, event and start-game progress to their unset values; SetBuffTime(0) drops any
	/// buff countdown and zeroes the remaining buff time.
	/// </summary>
	public void InitGlobalVariables()
	{
		Logger.Log("InitGlobalVariables", null);
		this.SetBuffTime(0.0);
		this.lastUnlockStage = -1;
		this.curLevel = -1;
		this.selectedLevel = -1;
		this.lastLevel = -1;
		this.lastUnlockLevel = -1;
		this.prevGrade = -1;
		this.nTxId = -1L;
		this.isSelectedLevelCompleted = false;
		this.isLevelGiftsReceived = false;
		this.gotoNextLevel = false;
		this.selectEvent = -1;
		this.lastEvent = 1;
		this.lastUnlockEvent = -1;
		this.prevEventGrade = -1;
		this.isCompleteEvent = false;
		this.isLastEvent = false;
		this.isEventGiftsReceived = false;
		this.gotoNextEvent = false;
		this.startGameInfo.mapID = 0;
		this.startGameInfo.turn = 0;
		this.startGameInfo._lstEquipItems.Clear();
		this.isCouponEnable = false;
		this.goldenTimeBonus = 0f;
		this.freeEquipmentType = CommonRewardType.NONE;
		this.maintanenceStart = 0L;
		this.maintanenceEnd = 0L;
	}

	public LPCommon.CurStageInfo stageInfo
	{
		get
		{
			return this._stageInfo;
		}
		set
		{
			this._stageInfo = value;
		}
	}

	/// <summary>
	/// Next levels past lastMapID give LAST; a level right after a gate ID that the player has not
	/// yet reached gives GATE, e.g. gates [20] with next 21 and curLevel 20; curLevel 25 gives
	/// NORMAL.
	/// </summary>
	public NEXT_LEVEL_TYPE GetNextLevelType(int nextLevel)
	{
		if (nextLevel > this._stageInfo.lastMapID)
		{
			return NEXT_LEVEL_TYPE.LAST;
		}
		foreach (int current in this._stageInfo._lstGateID)
		{
			if (current + 1 == nextLevel && this.curLevel < nextLevel)
			{
				return NEXT_LEVEL_TYPE.GATE;
			}
		}
		return NEXT_LEVEL_TYPE.NORMAL;
	}

	/// <summary>
	/// Ends any tutorial and silences audio, resets the lobby and stage controllers around
	/// InitGlobalVariables, then shows the login button in the intro screen when it exists or loads
	/// the Intro scene, and finally hides all popups.
	/// </summary>
	public void GotoLogin()
	{
		TutorialManager.instance.control.GameTutorialEnd(false, true);
		Speaker.instance.StopMusic();
		Speaker.instance.StopEffect();
		if (NewLobbyControl.instance)
		{
			NewLobbyControl.instance.Initialize();
		}
		this.InitGlobalVariables();
		if (StageControl.instance)
		{
			StageControl.instance.Initialize();
		}
		if (HorizontalStageController.instance)
		{
			HorizontalStageController.instance.RemoveAll();
		}
		if (Intro.instance)
		{
			Intro.instance.ShowLoginButton();
		}
		else
		{
			SceneManager.LoadScene("Intro");
		}
		PopupManager.instance.HideAll();
	}

	/// <summary>
	/// Sets the lobby view before the scene change and clears the playing level and stage even when
	/// ChangeScene ignores the request.
	/// </summary>
	public void GotoLobby()
	{
		LPCommon._advanceProcessState = false;
		LPCommon.instance._lobbyView = LOBBY_VIEW.LEVEL_LOBBY;
		LPCommon.ChangeScene("NewLobby", null);
		LPCommon.instance.playingLevel = -1;
		LPCommon.instance.playingStage = -1;
	}

	/// <summary>
	/// Clears the normal version list and refills it from the MapInfo binary asset; a missing asset
	/// shows an error dialog whose OK returns to login, leaving the list empty.
	/// </summary>
	public void LoadStageInfo()
	{
		this._lstVersions.Clear();
		MemoryStream stream = null;
		try
		{
			var textAsset = LPDownload.instance.Load(LPDownload.eResourceType.MAPDATA, "MapInfo") as TextAsset;
			if (textAsset == null)
			{
				LPCommonDialog.ShowOkay(Localization.Get("lb_invalid_file"), delegate
				{
					LPCommon.instance.GotoLogin();
				});
				return;
			}
			stream = new MemoryStream(textAsset.bytes);
			BinaryReader binaryReader = new BinaryReader(stream);
			// Layout is a little-endian int32 count followed by that many int32 versions; a
			// truncated asset throws EndOfStreamException, an IOException, so the catch logs it
			// and the list keeps the versions read so far.
			int num = binaryReader.ReadInt32();
			for (int i = 0; i < num; i++)
			{
				int item = binaryReader.ReadInt32();
				this._lstVersions.Add(item);
			}
		}
		catch (IOException ex)
		{
			Logger.Log(ex.Message + "\n Cannot open file.", null);
		}
		finally
		{
			if (stream != null)
			{
				stream.Close();
			}
		}
	}

	/// <summary>
	/// Same loader as LoadStageInfo for the BonusInfo asset.
	/// </summary>
	public void LoadBonusInfo()
	{
		this._lstBonusVersions.Clear();
		MemoryStream stream = null;
		try
		{
			var textAsset = LPDownload.instance.Load(LPDownload.eResourceType.MAPDATA, "BonusInfo") as TextAsset;
			if (textAsset == null)
			{
				LPCommonDialog.ShowOkay(Localization.Get("lb_invalid_file"), delegate
				{
					LPCommon.instance.GotoLogin();
				});
				return;
			}
			stream = new MemoryStream(textAsset.bytes);
			BinaryReader binaryReader = new BinaryReader(stream);
			int num = binaryReader.ReadInt32();
			for (int i = 0; i < num; i++)
			{
				int item = binaryReader.ReadInt32();
				this._lstBonusVersions.Add(item);
			}
		}
		catch (IOException ex)
		{
			Logger.Log(ex.Message + "\n Cannot open file.", null);
		}
		finally
		{
			if (stream != null)
			{
				stream.Close();
			}
		}
	}

	/// <summary>
	/// Same loader as LoadStageInfo for the EventInfo asset.
	/// </summary>
	public void LoadEventInfo()
	{
		this._lstEventVersions.Clear();
		MemoryStream stream = null;
		try
		{
			var textAsset = LPDownload.instance.Load(LPDownload.eResourceType.MAPDATA, "EventInfo") as TextAsset;
			if (textAsset == null)
			{
				LPCommonDialog.ShowOkay(Localization.Get("lb_invalid_file"), delegate
				{
					LPCommon.instance.GotoLogin();
				});
				return;
			}
			stream = new MemoryStream(textAsset.bytes);
			BinaryReader binaryReader = new BinaryReader(stream);
			int num = binaryReader.ReadInt32();
			for (int i = 0; i < num; i++)
			{
				int item = binaryReader.ReadInt32();
				this._lstEventVersions.Add(item);
			}
		}
		catch (IOException ex)
		{
			Logger.Log(ex.Message + "\n Cannot open file.", null);
		}
		finally
		{
			if (stream != null)
			{
				stream.Close();
			}
		}
	}

	/// <summary>
	/// Same loader as LoadStageInfo for the EveryDayInfo asset.
	/// </summary>
	public void LoadEveryDayInfo()
	{
		this._lstEveryDayVersions.Clear();
		MemoryStream stream = null;
		try
		{
			var textAsset = LPDownload.instance.Load(LPDownload.eResourceType.MAPDATA, "EveryDayInfo") as TextAsset;
			if (textAsset == null)
			{
				LPCommonDialog.ShowOkay(Localization.Get("lb_invalid_file"), delegate
				{
					LPCommon.instance.GotoLogin();
				});
				return;
			}
			stream = new MemoryStream(textAsset.bytes);
			BinaryReader binaryReader = new BinaryReader(stream);
			int num = binaryReader.ReadInt32();
			for (int i = 0; i < num; i++)
			{
				int item = binaryReader.ReadInt32();
				this._lstEveryDayVersions.Add(item);
			}
		}
		catch (IOException ex)
		{
			Logger.Log(ex.Message + "\n Cannot open file.", null);
		}
		finally
		{
			if (stream != null)
			{
				stream.Close();
			}
		}
	}

	/// <summary>
	/// Same loader as LoadStageInfo for the BearParkInfo asset.
	/// </summary>
	public void LoadBearParkInfo()
	{
		this._lstBearParkVersions.Clear();
		MemoryStream stream = null;
		try
		{
			var textAsset = LPDownload.instance.Load(LPDownload.eResourceType.MAPDATA, "BearParkInfo") as TextAsset;
			if (textAsset == null)
			{
				LPCommonDialog.ShowOkay(Localization.Get("lb_invalid_file"), delegate
				{
					LPCommon.instance.GotoLogin();
				});
				return;
			}
			stream = new MemoryStream(textAsset.bytes);
			BinaryReader binaryReader = new BinaryReader(stream);
			int num = binaryReader.ReadInt32();
			for (int i = 0; i < num; i++)
			{
				int item = binaryReader.ReadInt32();
				this._lstBearParkVersions.Add(item);
			}
		}
		catch (IOException ex)
		{
			Logger.Log(ex.Message + "\n Cannot open file.", null);
		}
		finally
		{
			if (stream != null)
			{
				stream.Close();
			}
		}
	}

	/// <summary>
	/// Takes a zero-based map index; the mode is found from index + 1, and the index is shifted
	/// into the family's own zero-based range: level 10001 is index 10000, minus 10000 gives bonus
	/// 0; level 20023 minus 20022 gives event 0. A family's version list is loaded on first use.
	/// </summary>
	public Dictionary<string, object> GetStage(int index)
	{
		Dictionary<string, object> dictionary = null;
		Dictionary<string, object> result = null;
		int num = 0;
		GameMode gameModeByLevel = this.GetGameModeByLevel(index + 1);
		Logger.Log("mode = " + gameModeByLevel, null);
		switch (gameModeByLevel)
		{
		case GameMode.Normal:
			Logger.Log("GetStage", null);
			if (this.mapCount == 0)
			{
				this.LoadStageInfo();
			}
			num = this.mapCount;
			break;
		case GameMode.Bonus:
			Logger.Log("GetBonusStage", null);
			index -= 10000;
			if (this.bonusMapCount == 0)
			{
				this.LoadBonusInfo();
			}
			num = this.bonusMapCount;
			break;
		case GameMode.Event:
			Logger.Log("GetEventStage", null);
			index -= 20022;
			if (this.eventMapCount == 0)
			{
				this.LoadEventInfo();
			}
			num = this.eventMapCount;
			break;
		case GameMode.EveryDay:
			Logger.Log("GetEveryDayStage", null);
			index -= 31000;
			if (this.EveryDayMapCount == 0)
			{
				this.LoadEveryDayInfo();
			}
			num = this.EveryDayMapCount;
			break;
		case GameMode.BearPark:
			Logger.Log("BearPark", null);
			index -= 32000;
			if (this.BearParkCount == 0)
			{
				this.LoadBearParkInfo();
			}
			num = this.BearParkCount;
			break;
		}
		// None mode or an index at or beyond the family's count returns null, so with an empty
		// version list every index fails.
		if (gameModeByLevel == GameMode.None || num <= index)
		{
			Logger.LogError.Invoke("GetStage : Index is out of range.");
			return null;
		}
		int num2 = 0;
		int num3 = 0;
		try
		{
			string text = string.Empty;
			switch (gameModeByLevel)
			{
			case GameMode.Normal:
				// Map file names are one-based, e.g. bonus index 0 reads mapdata_bonus_1.
				text = "mapdata_" + (index + 1);
				break;
			case GameMode.Bonus:
				text = "mapdata_bonus_" + (index + 1);
				break;
			case GameMode.Event:
				text = "mapdata_event_" + (index + 1);
				break;
			case GameMode.EveryDay:
				text = "mapdata_everyDay_" + (index + 1);
				break;
			case GameMode.BearPark:
				text = "mapdata_bearPark_" + (index + 1);
				break;
			}
			var textAsset = LPDownload.instance.Load(LPDownload.eResourceType.MAPDATA, text) as TextAsset;
			if (textAsset != null)
			{
				string text2 = textAsset.text;
				// The asset text is decrypted and decompressed before MiniJSON parses it; the
				// version is stored as a string and the index as a long, hence the two
				// conversions.
				text2 = Zipper.DecryptAndDecompressString(text2);
				dictionary = (Dictionary<string, object>)Json.Deserialize(text2);
				object values;
				if (dictionary.TryGetValue("version", out values))
				{
					num2 = Convert.ToInt32((string)values);
				}
				if (dictionary.TryGetValue("index", out values))
				{
					num3 = (int)((long)values);
				}
				if (dictionary.TryGetValue("stage", out values))
				{
					result = (Dictionary<string, object>)values;
				}
			}
			else
			{
				LPCommonDialog.ShowOkay(Localization.Get("lb_invalid_file"), delegate
				{
					LPCommon.instance.GotoLogin();
				});
				return null;
			}
		}
		catch (IOException ex)
		{
			Logger.Log(ex.Message + "\n Cannot read from file.", null);
			return null;
		}
		// A missing index key leaves num3 at 0, so then only index 0 passes.
		if (index != num3)
		{
			Logger.LogError.Invoke(string.Concat(new object[]
			{
				"GetStage : Index is wrong. ( index = ",
				index,
				", file = ",
				num3,
				" )"
			}));
			return null;
		}
		int num4 = 0;
		switch (gameModeByLevel)
		{
		case GameMode.Normal:
			num4 = this._lstVersions[index];
			break;
		case GameMode.Bonus:
			num4 = this._lstBonusVersions[index];
			break;
		case GameMode.Event:
			num4 = this._lstEventVersions[index];
			break;
		case GameMode.EveryDay:
			num4 = this._lstEveryDayVersions[index];
			break;
		case GameMode.BearPark:
			num4 = this._lstBearParkVersions[index];
			break;
		}
		// The file may be newer than the listed version but not older: listed 3 with file 4
		// passes, file 2 fails; a missing version key reads as 0.
		if (num2 < num4)
		{
			Logger.LogError.Invoke(string.Concat(new object[]
			{
				"GetStage : Version is wrong. ( version = ",
				num4,
				", file = ",
				num2,
				" )"
			}));
			return null;
		}
		return result;
	}

	/// <summary>
	/// The shop item request goes out only when the network is reachable, while the level 1 start
	/// request with no equipped items is sent in every case, and the tutorial is then advanced.
	/// </summary>
	public void StartTutorialLevel1()
	{
		if (NetworkProxy.isNetWorkReachable())
		{
			REQ_ShopItemsList rEQ_ShopItemsList = new REQ_ShopItemsList();
			rEQ_ShopItemsList.userNo = LPCommon.instance.user._number;
			rEQ_ShopItemsList.stype = 1;
			rEQ_ShopItemsList.showType = 2;
			NetworkController.instance.HttpAsyncCall(rEQ_ShopItemsList, true, false, -1L, "rest/");
		}
		REQ_V180_LevelStart rEQ_V180_LevelStart = new REQ_V180_LevelStart();
		rEQ_V180_LevelStart.levelId = 1;
		rEQ_V180_LevelStart.equippedItemIdList = new List<CommonRewardType>();
		NetworkController.instance.HttpAsyncCall(rEQ_V180_LevelStart, true, false, -1L, "rest/");
		TutorialManager.instance.NextStepByClickPlay(1);
	}

	/// <summary>
	/// Walks every normal map and stops at the first missing file, index mismatch or version that
	/// differs from the list at all, returning false; unlike GetStage, a newer file also fails
	/// here. The list is loaded only when empty.
	/// </summary>
	public bool CheckMapFiles()
	{
		Dictionary<string, object> dictionary = null;
		bool result = true;
		if (this.mapCount == 0)
		{
			this.LoadStageInfo();
		}
		try
		{
			for (int i = 0; i < this.mapCount; i++)
			{
				var textAsset = LPDownload.instance.Load(LPDownload.eResourceType.MAPDATA, "mapdata_" + (i + 1)) as TextAsset;
				if (textAsset != null)
				{
					string text = textAsset.text;
					text = Zipper.DecryptAndDecompressString(text);
					dictionary = (Dictionary<string, object>)Json.Deserialize(text);
					int num = -1;
					int num2 = -1;
					object values;
					if (dictionary.TryGetValue("version", out values))
					{
						num = Convert.ToInt32((string)values);
					}
					if (dictionary.TryGetValue("index", out values))
					{
						num2 = (int)((long)values);
					}
					if (i != num2)
					{
						Logger.LogError.Invoke(string.Concat(new object[]
						{
							"GetStage : Index is wrong. ( index = ",
							i,
							", file = ",
							num2,
							" )"
						}));
						result = false;
						break;
					}
					if (num != this._lstVersions[i])
					{
						Logger.LogError.Invoke(string.Concat(new object[]
						{
							"GetStage : Version is wrong. ( version = ",
							this._lstVersions[i],
							", file = ",
							num,
							" )"
						}));
						result = false;
						break;
					}
				}
				else
				{
					Logger.Log("mapdata_" + (i + 1) + ".bytes is not found.", null);
					result = false;
					break;
				}
			}
		}
		catch (IOException ex)
		{
			Logger.Log(ex.Message + "\n Cannot read from file.", null);
			result = false;
		}
		return result;
	}

	public bool CheckBonusFiles()
	{
		Dictionary<string, object> dictionary = null;
		bool result = true;
		// Reloads the bonus version list on every check, unlike CheckMapFiles.
		this.LoadBonusInfo();
		try
		{
			for (int i = 0; i < this.bonusMapCount; i++)
			{
				var textAsset = LPDownload.instance.Load(LPDownload.eResourceType.MAPDATA, "mapdata_bonus_" + (i + 1)) as TextAsset;
				if (textAsset != null)
				{
					string text = textAsset.text;
					text = Zipper.DecryptAndDecompressString(text);
					dictionary = (Dictionary<string, object>)Json.Deserialize(text);
					int num = -1;
					int num2 = -1;
					object values;
					if (dictionary.TryGetValue("version", out values))
					{
						num = Convert.ToInt32((string)values);
					}
					if (dictionary.TryGetValue("index", out values))
					{
						num2 = (int)((long)values);
					}
					if (i != num2)
					{
						Logger.LogError.Invoke(string.Concat(new object[]
						{
							"GetStage : Index is wrong. ( index = ",
							i,
							", file = ",
							num2,
							" )"
						}));
						result = false;
						break;
					}
					if (num != this._lstBonusVersions[i])
					{
						Logger.LogError.Invoke(string.Concat(new object[]
						{
							"GetStage : Version is wrong. ( version = ",
							this._lstBonusVersions[i],
							", file = ",
							num,
							" )"
						}));
						result = false;
						break;
					}
				}
				else
				{
					Logger.Log("bonusdata_" + (i + 1) + ".bytes is not found.", null);
					result = false;
					break;
				}
			}
		}
		catch (IOException ex)
		{
			Logger.Log(ex.Message + "\n Cannot read from file.", null);
			result = false;
		}
		return result;
	}

	public bool CheckEventFiles()
	{
		Dictionary<string, object> dictionary = null;
		bool result = true;
		// Reloads the event version list before checking, with the same exact-version rule.
		this.LoadEventInfo();
		try
		{
			for (int i = 0; i < this.eventMapCount; i++)
			{
				var textAsset = LPDownload.instance.Load(LPDownload.eResourceType.MAPDATA, "mapdata_event_" + (i + 1)) as TextAsset;
				if (textAsset != null)
				{
					string text = textAsset.text;
					text = Zipper.DecryptAndDecompressString(text);
					dictionary = (Dictionary<string, object>)Json.Deserialize(text);
					int num = -1;
					int num2 = -1;
					object values;
					if (dictionary.TryGetValue("version", out values))
					{
						num = Convert.ToInt32((string)values);
					}
					if (dictionary.TryGetValue("index", out values))
					{
						num2 = (int)((long)values);
					}
					if (i != num2)
					{
						Logger.LogError.Invoke(string.Concat(new object[]
						{
							"GetStage : Index is wrong. ( index = ",
							i,
							", file = ",
							num2,
							" )"
						}));
						result = false;
						break;
					}
					if (num != this._lstEventVersions[i])
					{
						Logger.LogError.Invoke(string.Concat(new object[]
						{
							"GetStage : Version is wrong. ( version = ",
							this._lstEventVersions[i],
							", file = ",
							num,
							" )"
						}));
						result = false;
						break;
					}
				}
				else
				{
					Logger.Log("eventdata_" + (i + 1) + ".bytes is not found.", null);
					result = false;
					break;
				}
			}
		}
		catch (IOException ex)
		{
			Logger.Log(ex.Message + "\n Cannot read from file.", null);
			result = false;
		}
		return result;
	}

	public bool CheckEveryDayFiles()
	{
		Dictionary<string, object> dictionary = null;
		bool result = true;
		// Reloads the every-day version list before checking, with the same exact-version rule.
		this.LoadEveryDayInfo();
		try
		{
			for (int i = 0; i < this.EveryDayMapCount; i++)
			{
				var textAsset = LPDownload.instance.Load(LPDownload.eResourceType.MAPDATA, "mapdata_everyDay_" + (i + 1)) as TextAsset;
				if (textAsset != null)
				{
					string text = textAsset.text;
					text = Zipper.DecryptAndDecompressString(text);
					dictionary = (Dictionary<string, object>)Json.Deserialize(text);
					int num = -1;
					int num2 = -1;
					object values;
					if (dictionary.TryGetValue("version", out values))
					{
						num = Convert.ToInt32((string)values);
					}
					if (dictionary.TryGetValue("index", out values))
					{
						num2 = (int)((long)values);
					}
					if (i != num2)
					{
						Logger.LogError.Invoke(string.Concat(new object[]
						{
							"GetStage : Index is wrong. ( index = ",
							i,
							", file = ",
							num2,
							" )"
						}));
						result = false;
						break;
					}
					if (num != this._lstEveryDayVersions[i])
					{
						Logger.LogError.Invoke(string.Concat(new object[]
						{
							"GetStage : Version is wrong. ( version = ",
							this._lstEveryDayVersions[i],
							", file = ",
							num,
							" )"
						}));
						result = false;
						break;
					}
				}
				else
				{
					Logger.Log("bonusdata_" + (i + 1) + ".bytes is not found.", null);
					result = false;
					break;
				}
			}
		}
		catch (IOException ex)
		{
			Logger.Log(ex.Message + "\n Cannot read from file.", null);
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Checks the normal, bonus, event and every-day families in that order and stops at the first
	/// failure; bear park maps are not part of it.
	/// </summary>
	public bool CheckAllFiles()
	{
		return this.CheckMapFiles() && this.CheckBonusFiles() && this.CheckEventFiles() && this.CheckEveryDayFiles();
	}

	/// <summary>
	/// Returns the raw clearCondition value of the map, or null when the map or the key is missing.
	/// </summary>
	public object GetMission(int index)
	{
		Dictionary<string, object> stage = this.GetStage(index);
		if (stage == null)
		{
			Logger.Log("Map file is wrong : Map index = " + index, null);
			return null;
		}
		object result;
		if (stage.TryGetValue("clearCondition", out result))
		{
			return result;
		}
		Logger.Log("Can't find clear condition file.", null);
		return null;
	}

	/// <summary>
	/// Returns -1 when the map cannot be loaded or has no tutorialIndex; MiniJSON numbers come back
	/// as long, hence the cast.
	/// </summary>
	public int GetTutorialIndex(int index)
	{
		int result = -1;
		Dictionary<string, object> stage = this.GetStage(index);
		if (stage == null)
		{
			Logger.Log("Map Index is wrong : Map index = " + index, null);
		}
		else
		{
			object obj;
			if (stage.TryGetValue("tutorialIndex", out obj))
			{
				result = (int)((long)obj);
			}
			else
			{
				Logger.Log("Can't find tutorialIndex.", null);
			}
		}
		return result;
	}

	/// <summary>
	/// True only for the heart and the four timed heart or move buff types; every other listed type
	/// and every unlisted value give false.
	/// </summary>
	public bool IsCanUseInitiativeReward(uint rewardType)
	{
		bool result = false;
		switch ((CommonRewardType)rewardType)
		{
		case CommonRewardType.CRT_RUBY:
		case CommonRewardType.CRT_FRIEND_COIN:
		case CommonRewardType.CRT_ADDMOVE_THREE:
		case CommonRewardType.CRT_RAINBOW_BALL:
		case CommonRewardType.CRT_MIX_BALL:
		case CommonRewardType.CRT_ADDMOVE_FIVE:
		case CommonRewardType.CRT_HAMMER:
		case CommonRewardType.CRT_MAGICSTICK:
		case CommonRewardType.CRT_REFRESH:
		case CommonRewardType.CRT_MAGIC_HAND:
		case CommonRewardType.CRT_BOMB_TRIGGER:
		case CommonRewardType.CRT_MAP_KEY:
			result = false;
			break;
		case CommonRewardType.CRT_HEART:
		case CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR:
		case CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR:
		case CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR:
		case CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR:
			result = true;
			break;
		}
		return result;
	}

	/// <summary>
	/// Starts a new step record in PlayerPrefs: category, count 0 and not completed.
	/// </summary>
	public void StartProcessStep(LPCommon.ProcessStepCategory category)
	{
		this._curStep = 0;
		PlayerPrefs.SetInt("ProcessStep Category", (int)category);
		PlayerPrefs.SetInt("ProcessStep Count", 0);
		PlayerPrefs.SetInt("ProcessStep isCompleted", 0);
	}

	public void EndProcessStep()
	{
		PlayerPrefs.SetInt("ProcessStep isCompleted", 1);
	}

	/// <summary>
	/// A missing key reads as 0, so this is false until EndProcessStep has run.
	/// </summary>
	public bool isProcessStepCompleted
	{
		get
		{
			return PlayerPrefs.GetInt("ProcessStep isCompleted") == 1;
		}
	}

	/// <summary>
	/// Only raises the count, e.g. steps 3, 2, 5 leave 5; lower steps are ignored.
	/// </summary>
	public void CountProcessStep(int step)
	{
		if (this._curStep < step)
		{
			this._curStep = step;
			PlayerPrefs.SetInt("ProcessStep Count", this._curStep);
		}
	}

	/// <summary>
	/// Marks the record completed, then logs the stored category's name and the last counted step.
	/// </summary>
	public void SendCountedProcessStep()
	{
		this.EndProcessStep();
		int @int = PlayerPrefs.GetInt("ProcessStep Category");
		int int2 = PlayerPrefs.GetInt("ProcessStep Count");
		string name = Enum.GetName(typeof(LPCommon.ProcessStepCategory), @int);
		string text = "Last counted process step in " + name + " : " + int2;
		Logger.Log(text, null);
	}

	/// <summary>
	/// Returns a new list with the same entries in order; a null input gives an empty list.
	/// </summary>
	public List<CommonRewardType> GetCommonRewardTypeList(List<CommonRewardType> itemTypeList)
	{
		List<CommonRewardType> list = new List<CommonRewardType>();
		if (itemTypeList != null)
		{
			int count = itemTypeList.Count;
			for (int i = 0; i < count; i++)
			{
				list.Add(itemTypeList[i]);
			}
		}
		return list;
	}

	/// <summary>
	/// Rounds to whole seconds, then splits into hours, minutes and seconds, each padded to two
	/// digits: 3725.4 gives 1, 2, 5 and "01:02:05". Hours of 100 or more print in full, and
	/// negative input prints "00:00:00".
	/// </summary>
	public string SecondToHour(float time)
	{
		StringBuilder stringBuilder = new StringBuilder();
		int num = 0;
		int num2 = 0;
		int num3 = 0;
		num3 = Convert.ToInt32(time);
		if (num3 >= 60)
		{
			num2 = num3 / 60;
			num3 %= 60;
		}
		if (num2 >= 60)
		{
			num = num2 / 60;
			num2 %= 60;
		}
		if (num > 0 && num < 10)
		{
			stringBuilder.Append("0" + num);
		}
		else if (num >= 10)
		{
			stringBuilder.Append(num);
		}
		else
		{
			stringBuilder.Append("00");
		}
		stringBuilder.Append(":");
		if (num2 > 0 && num2 < 10)
		{
			stringBuilder.Append("0" + num2);
		}
		else if (num2 >= 10)
		{
			stringBuilder.Append(num2);
		}
		else
		{
			stringBuilder.Append("00");
		}
		stringBuilder.Append(":");
		if (num3 > 0 && num3 < 10)
		{
			stringBuilder.Append("0" + num3);
		}
		else if (num3 >= 10)
		{
			stringBuilder.Append(num3);
		}
		else
		{
			stringBuilder.Append("00");
		}
		return stringBuilder.ToString();
	}

	public RES_PetSkill levelPetSkill = null;

	/// <summary>
	/// Loads a prefab from Resources/Prefabs/Pet; the as cast gives null when nothing is found or
	/// the asset is not a GameObject.
	/// </summary>
	public static GameObject GetPetModel(string name)
	{
		return Resources.Load("Prefabs/Pet/" + name) as GameObject;
	}
}
