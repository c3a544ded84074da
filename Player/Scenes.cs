// The host's scene and prefab tables: the root objects and components of each scene, and what the prefabs the start path
// needs hold, as the Unity editor would have saved them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Scenes
{
	/// <summary>
	/// Each row names a scene, a slash path of objects from a root, and the components that object
	/// must carry. Register turns each distinct scene name into one builder entry, and Build walks
	/// every row of that scene in array order, creating missing objects along the path and adding
	/// each listed type only if the object lacks one. Rows of one scene need not sit together: the
	/// Common rows near the end are still picked up. Paths that share a prefix, such as UI_Popup
	/// and UI_Popup/Camera_UI, resolve to the same parent object.
	/// </summary>
	static readonly (string scene, string path, Type[] components)[] table =
	{
		("CorpLogo", "GameController", new[] { typeof(GameController) }),
		("CorpLogo", "CorpLogo", new[] { typeof(CorpLogo) }),
		("Intro", "LPDownload", new[] { typeof(LPDownload) }),
		("Intro", "LPSimpleDownload", new[] { typeof(LPSimpleDownload) }),
		("Intro", "LPLoading", new[] { typeof(LPLoading) }),
		("Intro", "DownLoadUrl", new[] { typeof(DownLoadUrl) }),
		("Intro", "LPAchievementTip", new[] { typeof(LPAchievementTip) }),
		("Intro", "LPLocalization", new[] { typeof(LPLocalization) }),
		("Intro", "Intro", new[] { typeof(Intro) }),
		("Common", "UI_Popup", new[] { typeof(LPPopupController), typeof(NetworkController), typeof(LPRefreshController) }),
		("Common", "UI_Popup/Camera_UI/UIControl", new[] { typeof(LobbyUIControl) }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor", new[] { typeof(PopupManager) }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Top_Panel", new[] { typeof(LobbyTopUI) }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel", new[] { typeof(NewLobbyBottomPanel) }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel", new[] { typeof(NewLeftBottomPanel) }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LoginCartoon", new[] { typeof(LoginCartoon) }),
		("Common", "UI_Popup/Tutorial_Root", new[] { typeof(Tutorial_Root) }),
		("NewLobby", "UI_HLobby", new[] { typeof(NewLobbyControl) }),
		("NewLobby", "UI_HLobby/UIControl/Anchor/Stage", new[] { typeof(HorizontalStageController) }),
		("SceneLoader", "SceneLoader", new[] { typeof(SceneController) }),
		("Stage", "Game", new[] { typeof(StageControl) }),
		("Stage", "Game/GameUI", new[] { typeof(GameUIControl) }),
		("Stage", "Game/GameUI/Background", new[] { typeof(Background) }),
		("Stage", "Game/Scoreboard", new[] { typeof(Scoreboard) }),
		("Stage", "Flyweights", new[] { typeof(Flyweights) }),
		("Stage", "Main Camera", new[] { typeof(UnityEngine.Camera) }),
		("Stage", "Game/_stage", new[] { typeof(Stage) }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LPRubyCollectCartoon", new[] { typeof(LPRubyCollectCartoon) }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LPCoinCollectCartoon", new[] { typeof(LPCoinCollectCartoon) }),
		("Stage", "SineGenerator", new[] { typeof(SineGenerator) }),
		("Common", "UI_Popup/Camera_UI", new[] { typeof(UnityEngine.Camera) }),
		("Stage", "Game/GameUI/_bombTriggerCurtain", new[] { typeof(BombTrigger) }),
		("NewLobby", "UI_HLobby/UIControl/Anchor/ChapterList/_showBtn/ChapterListGoldFly", new[] { typeof(ChapterListGoldFly) }),
	};

	// The buttons the unshipped scenes and prefabs held, one a row: where (a scene, or a prefab's Resources path), the
	// button's path there, and the script and method its click calls (an UIButton's onClick, or UIEventListener's for a
	// method that takes the clicked object). The script is the nearest one above the button, else the prefab's or the scene's.
	static readonly (string where, string button, Type handler, string method)[] buttons =
	{
		("Stage", "Game/GameUI/_pauseButton", typeof(GameUIControl), "OnButtonSetting"),
		("Stage", "Game/GameUI/_itemHammerButton", typeof(GameUIControl), "OnButtonItemA"),
		("Stage", "Game/GameUI/_itemRainbowButton", typeof(GameUIControl), "OnButtonItemB"),
		("Stage", "Game/GameUI/_itemMovePlusButton", typeof(GameUIControl), "OnButtonItemC"),
		("Stage", "Game/GameUI/_itemRefreshButton", typeof(GameUIControl), "OnButtonItemD"),
		("Stage", "Game/GameUI/_itemMagicSwapButton", typeof(GameUIControl), "OnButtonItemE"),
		("Stage", "Game/GameUI/_itemBombTriggerButton", typeof(GameUIControl), "OnButtonItemF"),
		("Prefabs/Popup/LevelResultPopup", "_anchorClear/_nextLevelButton", typeof(LevelResultPopup), "OnNextLevelButtonClicked"),
		("Prefabs/Popup/LevelResultPopup", "_anchorFail/_retryLevelButton", typeof(LevelResultPopup), "OnRetryLevelButtonClicked"),
		("Prefabs/Popup/LevelResultPopup", "_closeButton", typeof(LevelResultPopup), "OnLevelMainButtonClicked"),
		("Prefabs/Lobby/HorizontalLevel", "_btn", typeof(HorizontalLevel), "OnButtonClickedLevel"),
		("Prefabs/Lobby/HorizontalLevelBeer", "_btn", typeof(HorizontalLevelBeer), "OnButtonClickedLevel"),
		("Prefabs/Lobby/HorizontalGate", "_btn", typeof(HorizontalGate), "OnButtonClickedGate"),
		("Prefabs/Lobby/HorizontalBonus", "_btn", typeof(HorizontalBonus), "OnButtonClickedBonus"),
		("Prefabs/Popup/LevelStartPopup", "PlayButton", typeof(LevelStartPopup), "OnPlayButtonClicked"),
		("Prefabs/Popup/LevelStartPopup", "ClosePopupButton", typeof(LevelStartPopup), "OnClosePopupButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Top_Panel/HeartShopButton", typeof(LobbyUIControl), "OnHeartShopButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Top_Panel/RubyShopButton", typeof(LobbyUIControl), "OnRubyShopButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Top_Panel/FriendPointButton", typeof(LobbyUIControl), "OnFriendPointButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Top_Panel/InfoButton", typeof(LobbyUIControl), "OnInfoButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel/_settingBtn", typeof(LobbyUIControl), "OnSettingButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel/_openLBCloseBtn", typeof(NewLeftBottomPanel), "OnOpenCloseBtnClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel/_signBtn", typeof(LobbyUIControl), "OnSignButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel/_bagBtn", typeof(LobbyUIControl), "OnInventoryButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/OpenCloseBtn", typeof(NewLobbyBottomPanel), "OnOpenCloseBtnClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/hPanel/h/Message_Btn", typeof(LobbyUIControl), "OnMessageButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/FriendButton", typeof(LobbyUIControl), "OnFriendButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/MissionButton", typeof(LobbyUIControl), "OnMissionButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/RankingButton", typeof(LobbyUIControl), "OnRankingButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/AchievementButton", typeof(LobbyUIControl), "OnAchievementButtonClick"),
		("NewLobby", "UI_HLobby/_beerObj", typeof(NewLobbyControl), "OnBearParkButtonClick"),
		("NewLobby", "UI_HLobby/_everyDayBtn", typeof(NewLobbyControl), "OnEveryDayLevelClick"),
		("NewLobby", "UI_HLobby/_oneYuanButton", typeof(NewLobbyControl), "OnOneYuanButtonClick"),
		("NewLobby", "UI_HLobby/UIControl/Anchor/Event/Anchor/right/ActivityButton", typeof(NewLobbyControl), "OnActivityClick"),
		("NewLobby", "UI_HLobby/VipGiftBtn", typeof(NewLobbyControl), "OnVipGiftBtnClick"),
		("NewLobby", "UI_HLobby/JamesButton", typeof(NewLobbyControl), "OnJamesButtonClick"),
		("NewLobby", "UI_HLobby/BrownButton", typeof(NewLobbyControl), "OnBrownButtonClick"),
		("NewLobby", "UI_HLobby/UIControl/Anchor/ChapterList/_showBtn", typeof(ChapterList), "Show"),
		("NewLobby", "UI_HLobby/UIControl/Anchor/ChapterList/_bg", typeof(ChapterList), "Hide"),
		("Prefabs/Lobby/ChapterListItem", "Button", typeof(ChapterListItem), "OnClicked"),
		("Prefabs/Popup/ChapterRewardPopup", "CloseButton", typeof(ChapterRewardPopup), "Close"),
		("Prefabs/Popup/ChapterRewardPopup", "HelpButton", typeof(ChapterRewardPopup), "Help"),
		("Prefabs/Popup/ChapterRewardPopup", "PlayRewardLevelButton", typeof(ChapterRewardPopup), "PlayRewardLevel"),
		("Prefabs/Popup/LevelStartPopup", "Popup/prot/Help_button", typeof(LevelStartPopup), "OnClickHelpButton"),
		("Prefabs/Popup/SettingPopup", "_BGMOn", typeof(SettingPopup), "OnBGMOnButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_BGMOff", typeof(SettingPopup), "OnBGMOffButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_EFFOn", typeof(SettingPopup), "OnEFFOnButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_EFFOff", typeof(SettingPopup), "OnEFFOffButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_HeartAlertOn", typeof(SettingPopup), "OnHeartAlertOnButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_HeartAlertOff", typeof(SettingPopup), "OnHeartAlertOffButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_swicthUserButton", typeof(SettingPopup), "OnSwicthUserButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_bindButton", typeof(SettingPopup), "OnBingButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_couponButton", typeof(SettingPopup), "OnCouponButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_bugButton", typeof(SettingPopup), "OnBugButtonClicked"),
		("Prefabs/Popup/SettingPopup", "PurchaseInfoButton", typeof(SettingPopup), "OnPurchaseInfoButtonClicked"),
		("Prefabs/Popup/SettingPopup", "NoticeButton", typeof(SettingPopup), "OnNoticeButtonClicked"),
		("Prefabs/Popup/SettingPopup", "HelpButton", typeof(SettingPopup), "OnHelpButtonClicked"),
		("Prefabs/Popup/SettingPopup", "CustomerInquiryButton", typeof(SettingPopup), "OnCustomerInquiryButtonClicked"),
		("Prefabs/Popup/SettingPopup", "HowToPlayButton", typeof(SettingPopup), "OnHowToPlayButtonClicked"),
		("Prefabs/Popup/SettingPopup", "CSButton", typeof(SettingPopup), "OnCSButtonClicked"),
		("Prefabs/Popup/SettingPopup", "LanguageButton", typeof(SettingPopup), "OnLanguageButtonClicked"),
		("Prefabs/Popup/SettingPopup", "ColorBlindnessButton", typeof(SettingPopup), "OnColorBlindnessButtonClicked"),
		("Prefabs/Popup/SettingPopup", "SettingCloseButton", typeof(SettingPopup), "OnSettingCloseButtonClicked"),
		("Prefabs/Popup/SettingPopup", "ChangeHeadButton", typeof(SettingPopup), "OnChangeHeadClick"),
		("Prefabs/Popup/SettingPopup", "ChangeNameButton", typeof(SettingPopup), "OnChangeNameClick"),
		("Prefabs/Popup/SettingPopup", "_languageButtons/Japanese", typeof(SettingPopup), "OnLangJapaneseButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_languageButtons/English", typeof(SettingPopup), "OnLangEnglishButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_languageButtons/Chinese", typeof(SettingPopup), "OnLangTaiwanButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_languageButtons/Thai", typeof(SettingPopup), "OnLangThailandButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_languageButtons/Korean", typeof(SettingPopup), "OnLangKoreanButtonClicked"),
		("Prefabs/Popup/LanguageChangePopup", "OkayButton", typeof(LanguageChangePopup), "OnOkay"),
		("Prefabs/Popup/LanguageChangePopup", "CloseButton", typeof(LanguageChangePopup), "OnClose"),
		("Prefabs/Popup/LanguageSettingPopup", "_languageButtons/Japanese", typeof(LanguageSettingPopup), "OnLangJapaneseButtonClicked"),
		("Prefabs/Popup/LanguageSettingPopup", "_languageButtons/English", typeof(LanguageSettingPopup), "OnLangEnglishButtonClicked"),
		("Prefabs/Popup/LanguageSettingPopup", "_languageButtons/Chinese", typeof(LanguageSettingPopup), "OnLangTaiwanButtonClicked"),
		("Prefabs/Popup/LanguageSettingPopup", "_languageButtons/Thai", typeof(LanguageSettingPopup), "OnLangThailandButtonClicked"),
		("Prefabs/Popup/LanguageSettingPopup", "_languageButtons/Korean", typeof(LanguageSettingPopup), "OnLangKoreanButtonClicked"),
		("Prefabs/Popup/LanguageSettingPopup", "CloseButton", typeof(LanguageSettingPopup), "OnCloseButtonClicked"),
		("Prefabs/Popup/LanguageSettingPopup", "_confirmPopup/OKButton", typeof(LanguageConfirmPopup), "OnOKButtonClicked"),
		("Prefabs/Popup/LanguageSettingPopup", "_confirmPopup/DenyButton", typeof(LanguageConfirmPopup), "OnDenyButtonClicked"),
		("Prefabs/Popup/FuncOpenPopup", "CloseButton", typeof(FuncOpenPopup), "Close"),
		("Prefabs/Popup/FuncOpenLevelPopup", "OkayButton", typeof(FuncOpenLevelPopup), "OnOkay"),
		("Prefabs/Popup/NoticePopup", "ClosePopupButton", typeof(NoticePopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/NoticePopup", "_detailButton", typeof(NoticePopup), "OnDetailButtonClicked"),
		("Prefabs/Popup/EveryDayLevelPopup", "CloseButton", typeof(EveryDayLevelPopup), "OnCloseClick"),
		("Prefabs/Popup/EveryDayLevelPopup", "GoPlayLevelButton", typeof(EveryDayLevelPopup), "OnGoPlayLevelClick"),
		("Prefabs/Popup/EveryDayLevelPopup", "TipsButton", typeof(EveryDayLevelPopup), "OnTipsClick"),
		("Prefabs/Popup/EveryDayLevelPopup", "DayRewardButton", typeof(EveryDayLevelPopup), "OnDayRewardClick"),
		("Prefabs/Popup/EveryDayLevelPopup", "TodayToggle", typeof(EveryDayLevelPopup), "OnChangeTodayToggle"),
		("Prefabs/Popup/EveryDayLevelPopup", "YesterdayToggle", typeof(EveryDayLevelPopup), "OnChangeYesterdayToggle"),
		("Prefabs/Popup/LPCommonDialog", "_okStyle/Okay", typeof(LPCommonDialog), "OnOkay"),
		("Prefabs/Popup/LPCommonDialog", "_yesnoStyle/Okay", typeof(LPCommonDialog), "OnOkay"),
		("Prefabs/Popup/LPCommonDialog", "_yesnoStyle/Deny", typeof(LPCommonDialog), "OnDeny"),
		("Prefabs/Popup/LPCommonDialog", "_yesnoTipStyle/Okay", typeof(LPCommonDialog), "OnOkay"),
		("Prefabs/Popup/LPCommonDialog", "_yesnoTipStyle/Deny", typeof(LPCommonDialog), "OnDeny"),
		("Prefabs/Popup/ShopPopup", "ClosePopupButton", typeof(ShopPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/ShopPopup", "_giftButton", typeof(ShopPopup), "OnClickGiftButton"),
		("Prefabs/Popup/ShopPopup", "_heartButton", typeof(ShopPopup), "OnClickHeartButton"),
		("Prefabs/Popup/ShopPopup", "_rubyButton", typeof(ShopPopup), "OnClickRubyButton"),
		("Prefabs/Popup/ShopPopup", "_itemButton", typeof(ShopPopup), "OnClickItemButton"),
		("Prefabs/Popup/ShopPopup", "_rubyContainer/Ruby0/ClickRubyBuyButton1", typeof(ShopPopup), "OnClickRubyBuyButton1"),
		("Prefabs/Popup/ShopPopup", "_rubyContainer/Ruby1/ClickRubyBuyButton2", typeof(ShopPopup), "OnClickRubyBuyButton2"),
		("Prefabs/Popup/ShopPopup", "_rubyContainer/Ruby2/ClickRubyBuyButton3", typeof(ShopPopup), "OnClickRubyBuyButton3"),
		("Prefabs/Popup/ShopPopup", "_rubyContainer/Ruby3/ClickRubyBuyButton4", typeof(ShopPopup), "OnClickRubyBuyButton4"),
		("Prefabs/Popup/ShopPopup", "_rubyContainer/Ruby4/ClickRubyBuyButton5", typeof(ShopPopup), "OnClickRubyBuyButton5"),
		("Prefabs/Popup/MessagePopup", "CloseButton", typeof(MessagePopup), "OnCloseButtonClicked"),
		("Prefabs/Popup/MessagePopup", "_uncheckFriend", typeof(MessagePopup), "OnFriendBoxClicked"),
		("Prefabs/Popup/MessagePopup", "_uncheckMessage", typeof(MessagePopup), "OnMessageBoxClicked"),
		("Prefabs/Popup/MessagePopup", "_uncheckGift", typeof(MessagePopup), "OnGiftBoxClicked"),
		("Prefabs/Popup/MessagePopup", "_GetAllGiftBtn", typeof(MessagePopup), "OnTackOffAllBoxClicked"),
		("Prefabs/Popup/DayTaskPop", "_dayButton2", typeof(DayTaskPop), "OnClickDayButton"),
		("Prefabs/Popup/DayTaskPop", "_weekButton1", typeof(DayTaskPop), "OnClickWeekButton"),
		("Prefabs/Popup/DayTaskPop", "CloseButton", typeof(DayTaskPop), "OnCloseButtonClicked"),
		("Prefabs/Popup/DayTaskPop", "ClickRewardBtn1", typeof(DayTaskPop), "OnClickRewardBtn1"),
		("Prefabs/Popup/DayTaskPop", "ClickRewardBtn2", typeof(DayTaskPop), "OnClickRewardBtn2"),
		("Prefabs/Popup/DayTaskPop", "ClickRewardBtn3", typeof(DayTaskPop), "OnClickRewardBtn3"),
		("Prefabs/Popup/DayTaskPop", "ClickRewardBtn4", typeof(DayTaskPop), "OnClickRewardBtn4"),
		("Prefabs/Popup/DayTaskPop", "_mysteryButton", typeof(DayTaskPop), "OnClickMysteryBtn"),
		("Prefabs/Popup/DayTaskPop", "_weekPop/weeklyMissionPopup/_buttonInfo", typeof(WeeklyMissionPopup), "OnButtonClickInfo"),
		("Prefabs/Popup/WeeklyMissionInfoPopup", "Okay", typeof(WeeklyMissionInfoPopup), "OnOkay"),
		("Prefabs/Popup/DayTaskListItem", "_getButton", typeof(DayTaskListItem), "OnClickReceiveBtn"),
		("Prefabs/Popup/DayTaskListItem", "_doButton", typeof(DayTaskListItem), "OnClickGotoBtn"),
		("Prefabs/Popup/SignInPopup", "_buttonSign", typeof(SignInPopup), "ClickSignBtn"),
		("Prefabs/Popup/SignInPopup", "_buttonRepair", typeof(SignInPopup), "ClickRepairSignBtn"),
		("Prefabs/Popup/SignInPopup", "_buttonClose", typeof(SignInPopup), "OnCloseButtonClicked"),
		("Prefabs/Popup/SpritRewardItem", "canFinishObj", typeof(SpritRewardItem), "RequestData"),
		("Prefabs/Popup/SpritReward", "ClosePopupButton", typeof(SpritReward), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/BugPopup", "ClickSubmitBtn", typeof(BugPopup), "OnClickSubmitBtn"),
		("Prefabs/Popup/BugPopup", "ClickClosePopup", typeof(BugPopup), "OnClickClosePopup"),
		("Prefabs/Popup/WelcomeStampPopup", "getBtn", typeof(WelcomeStampPopup), "OnGetButtonClicked"),
		("Prefabs/Popup/WelcomeStampPopup", "okBtn", typeof(WelcomeStampPopup), "OnCloseButtonClicked"),
		("Prefabs/Popup/TurntableActivityPopup", "beginBtn", typeof(TurntableActivityPopup), "OnBeginRotationClick"),
		("Prefabs/Popup/TurntableActivityPopup", "recordBtn", typeof(TurntableActivityPopup), "OnTurntableRecodePopupClick"),
		("Prefabs/Popup/TurntableActivityPopup", "ShowIntegralExchangePopupClick", typeof(TurntableActivityPopup), "OnShowIntegralExchangePopupClick"),
		("Prefabs/Popup/TurntableActivityPopup", "ShowIntroducePopupClick", typeof(TurntableActivityPopup), "OnShowIntroducePopupClick"),
		("Prefabs/Popup/IntegralTaskItem", "_getBtn", typeof(IntegralTaskItem), "OnGetClick"),
		("Prefabs/Popup/AwardItem", "_get_btn", typeof(AwardItem), "OnGetBtnClick"),
		("Prefabs/Popup/IntegralExchangePopup", "ClosePopupButton", typeof(IntegralExchangePopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/FriendPointGachaPopup", "Ok2Btn", typeof(FriendPointGachaPopup), "OnTurnTableCloseClick"),
		("Prefabs/Popup/TurntableRecodePopup", "ClosePopupButton", typeof(TurntableRecodePopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/LeaderboardPopup", "ButtonClickLevelRank", typeof(LeaderboardPopup), "OnButtonClickLevelRank"),
		("Prefabs/Popup/LeaderboardPopup", "ButtonClickGoldMedalRank", typeof(LeaderboardPopup), "OnButtonClickGoldMedalRank"),
		("Prefabs/Popup/LeaderboardPopup", "ButtonClickMasterRank", typeof(LeaderboardPopup), "OnButtonClickMasterRank"),
		("Prefabs/Popup/LeaderboardPopup", "ButtonClickConsumeCoinRank", typeof(LeaderboardPopup), "OnButtonClickConsumeCoinRank"),
		("Prefabs/Popup/LeaderboardPopup", "ClickHelpButton", typeof(LeaderboardPopup), "OnClickHelpButton"),
		("Prefabs/Popup/LeaderboardPopup", "ClosePopupButton", typeof(LeaderboardPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/AchievementPopup", "ButtonRewardClick", typeof(AchievementPopup), "OnButtonRewardClick"),
		("Prefabs/Popup/AchievementPopup", "ClickButtonLeft", typeof(AchievementPopup), "OnClickButtonLeft"),
		("Prefabs/Popup/AchievementPopup", "ClickButtonRight", typeof(AchievementPopup), "OnClickButtonRight"),
		("Prefabs/Popup/AchievementPopup", "CloseButton", typeof(AchievementPopup), "OnCloseButtonClicked"),
		("Prefabs/Popup/MessagePopup", "_messageBox/_dragPanel/TemplatePrefab/_acceptBtn", typeof(MessageListItem), "OnMessageAcceptButtonClicked"),
		("Prefabs/Popup/CouponInputPopup", "popupKeyBoard", typeof(CouponInputPopup), "popupKeyBoard"),
		("Prefabs/Popup/CouponInputPopup", "_okButton", typeof(CouponInputPopup), "CouponOkButtonClicked"),
		("Prefabs/Popup/CouponInputPopup", "ClosePopupButton", typeof(CouponInputPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/PartnerPopup", "ClosePopupButton", typeof(PartnerPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/PartnerPopup", "Popup/lstContainer/scrollView/TemplatePrefab/sendButton", typeof(PartnerListItem), "SendHeart"),
		("Prefabs/Popup/PartnerPopup", "Popup/lstContainer/scrollView/TemplatePrefab/aflBtn", typeof(PartnerListItem), "OnAskForLoveClick"),
		("Prefabs/Popup/PartnerPopup", "Popup/lstContainer/scrollView/TemplatePrefab/FriendBtn", typeof(PartnerListItem), "OnFriendBtnClick"),
		("Prefabs/Popup/LPCommonFriendInfo", "_closeBtn", typeof(LPCommonFriendInfo), "OnDeny"),
		("Prefabs/Popup/LPCommonFriendInfo", "_buttonContainer/_sendBtn", typeof(LPCommonFriendInfo), "SendHeart"),
		("Prefabs/Popup/LPCommonFriendInfo", "_buttonContainer/_inivateBtn", typeof(LPCommonFriendInfo), "OnAskForLoveClick"),
		("Prefabs/Popup/PartnerPopup", "Popup/lstContainer/AddBtn", typeof(PartnerListPanel), "OnAddBtnClick"),
		("Prefabs/Popup/PartnerAddPopup", "ClosePopupButton", typeof(PartnerAddPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/PartnerAddPopup", "searchBtn", typeof(PartnerAddPopup), "OnSearchHandler"),
		("Prefabs/Popup/PartnerAddPopup", "playerContainer/add_button", typeof(PartnerAddPopup), "OnAddPatnerHandler"),
		("Prefabs/Popup/PartnerPopup", "reqUnselectObj", typeof(PartnerPopup), "OnReqBtnClick"),
		("Prefabs/Popup/PartnerPopup", "lstUnselectObj", typeof(PartnerPopup), "OnLstBtnClick"),
		// The tab that is not the current one shows its select object (PartnerPopup.OnToggle): that is where it is tapped.
		("Prefabs/Popup/PartnerPopup", "reqSelectObj", typeof(PartnerPopup), "OnReqBtnClick"),
		("Prefabs/Popup/PartnerPopup", "lstSelectObj", typeof(PartnerPopup), "OnLstBtnClick"),
		("Prefabs/Popup/PartnerPopup", "Popup/requestContainer/scrollView/TemplatePrefab/PassClick", typeof(PartnerReqListItem), "OnPassClick"),
		("Prefabs/Popup/PartnerPopup", "Popup/requestContainer/scrollView/TemplatePrefab/IgnoreClick", typeof(PartnerReqListItem), "OnIgnoreClick"),
		("Prefabs/Popup/PartnerAddPopup", "ShareIDHandler", typeof(PartnerAddPopup), "OnShareIDHandler"),
		("Prefabs/Popup/SharedPopup", "WeFriendHandler", typeof(SharedPopup), "OnWeFriendHandler"),
		("Prefabs/Popup/SharedPopup", "WeSpaceHandler", typeof(SharedPopup), "OnWeSpaceHandler"),
		("Prefabs/Popup/SharedPopup", "ClosePopupButton", typeof(SharedPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/PausePopup", "ContinueButton", typeof(PausePopup), "OnButtonClickedContinue"),
		("Prefabs/Popup/PausePopup", "ExitButton", typeof(PausePopup), "OnButtonClickedExit"),
		("Prefabs/Popup/ContinuePopup", "_buttonContinue", typeof(ContinuePopup), "OnButtonClickedPurchaseMove"),
		("Prefabs/Popup/ContinuePopup", "_buttonStop", typeof(ContinuePopup), "OnButtonClickedStop"),
		("Prefabs/Popup/InventoryPopup", "_tipsUsebtn", typeof(InventoryPopup), "OnUseBtnClick"),
		("Prefabs/Popup/InventoryPopup", "Close", typeof(InventoryPopup), "OnClose"),
		("Prefabs/Popup/InventoryListItem", "ItemClick", typeof(InventoryListItem), "OnItemClick"),
		("Prefabs/Popup/ActivityPopup", "_GetRewardButton", typeof(ActivityPopup), "OnGetRewardClicked"),
		("Prefabs/Popup/ActivityPopup", "_ActivityInfoButton", typeof(ActivityPopup), "OnActivityInfoClicked"),
		("Prefabs/Popup/ActivityPopup", "LeftClicked", typeof(ActivityPopup), "OnLeftClicked"),
		("Prefabs/Popup/ActivityPopup", "RightClicked", typeof(ActivityPopup), "OnRightClicked"),
		("Prefabs/Popup/ActivityPopup", "CloseButton", typeof(ActivityPopup), "OnCloseButtonClicked"),
		("Prefabs/Popup/ReviewPopup", "_reviewButton", typeof(ReviewPopup), "OnOkay"),
		("Prefabs/Popup/ReviewPopup", "_cancelButton", typeof(ReviewPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/ShopPopup", "_itemContainer/_itemDragPanel/TemplatePrefab/item1", typeof(ShopItemListRow), "FuckTouch"),
		("Prefabs/Popup/ShopPopup", "_itemContainer/_itemDragPanel/TemplatePrefab/item2", typeof(ShopItemListRow), "FuckTouch"),
		("Prefabs/Popup/ShopPopup", "_itemContainer/_itemDragPanel/TemplatePrefab/item3", typeof(ShopItemListRow), "FuckTouch"),
		("Prefabs/Popup/ShopItemBuyPopup", "_bgBlack/_plusBtn", typeof(ShopItemBuyPopup), "OnClickButtonPlus"),
		("Prefabs/Popup/ShopItemBuyPopup", "_bgBlack/_minusBtn", typeof(ShopItemBuyPopup), "OnClickButtonMinus"),
		("Prefabs/Popup/ShopItemBuyPopup", "_bgBlack/BuyButton", typeof(ShopItemBuyPopup), "OnBuyButtonClicked"),
		("Prefabs/Popup/ShopItemBuyPopup", "_bgBlack/CloseButton", typeof(ShopItemBuyPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/GiftPopup", "_greenHandContainer/AcceptButton", typeof(GiftPopup), "OnAcceptClick"),
		("Prefabs/Popup/GiftPopup", "_greenHandContainer/CloseButton", typeof(GiftPopup), "OnCloseButtonClicked"),
		("Prefabs/Popup/FriendPointPopup", "_openButton", typeof(FriendPointPopup), "OnFriendPointGachaClicked"),
		("Prefabs/Popup/GiftPopup", "receiveBtn", typeof(GiftPopup), "OnAcceptClick"),
		("Prefabs/Popup/VipPopup", "receiveBtn", typeof(VipPopup), "OnReceiveBtnClick"),
		("Prefabs/Popup/VipPopup", "CloseButton", typeof(VipPopup), "OnCloseButtonClicked"),
		("Prefabs/Popup/GiftPopup", "_firstRechargeContainer/CloseButton", typeof(GiftPopup), "OnCloseButtonClicked"),
		("Prefabs/Popup/FriendPointPopup", "_closeButton", typeof(FriendPointPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/ChapterRewardPopup", "reward0/_btn_canget", typeof(ChapterRewardItem), "OnGetBtnClicked"),
		("Prefabs/Popup/ChapterRewardPopup", "reward1/_btn_canget", typeof(ChapterRewardItem), "OnGetBtnClicked"),
		("Prefabs/Popup/ChapterRewardPopup", "reward2/_btn_canget", typeof(ChapterRewardItem), "OnGetBtnClicked"),
		("Prefabs/Popup/LoginStampPopup", "ClosePopupButton", typeof(LoginStampPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/ActivityInfoPopup", "_GotoButton", typeof(ActivityInfoPopup), "onGotoButtonClicked"),
		("Prefabs/Popup/RefreshEffPopup", "btn", typeof(RefreshEffPopup), "EveryDayButtonSureClick"),
		("Prefabs/Popup/TurntableIntroducedPopup", "ClosePopupButton", typeof(TurntableIntroducedPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/RankHelpInfoPopup", "ClosePopupButton", typeof(RankHelpInfoPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/ActivityInfoPopup", "ClosePopupButton", typeof(ActivityInfoPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Lobby/InviteButton", "Button", typeof(InviteEnter), "onClick"),
		("Prefabs/Popup/InviteFriendpopup", "_btn_Invite", typeof(InviteFriendpopup), "onInviteBtnClick"),
		("Prefabs/Popup/InviteFriendpopup", "_btn_GanEn", typeof(InviteFriendpopup), "onGanEnClick"),
		("Prefabs/Popup/InviteFriendpopup", "HelpButton", typeof(InviteFriendpopup), "onHelpClick"),
		("Prefabs/Popup/InviteFriendpopup", "CloseButton", typeof(InviteFriendpopup), "onCloseBtnClick"),
		("Prefabs/Popup/InviteFriendpopup", "_scroll/TemplatePrefab/gift0", typeof(InviteFriendReward), "onClick"),
		("Prefabs/Popup/InviteFriendpopup", "_scroll/TemplatePrefab/gift1", typeof(InviteFriendReward), "onClick"),
		("Prefabs/Popup/InviteFriendpopup", "_scroll/TemplatePrefab/gift2", typeof(InviteFriendReward), "onClick"),
		("Prefabs/Popup/InviteFriendpopup", "_scroll/TemplatePrefab/gift3", typeof(InviteFriendReward), "onClick"),
		("Prefabs/Popup/InviteFriendInfoPopup", "ClosePopupButton", typeof(InviteFriendInfoPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/GanEnYaoQingpopup", "SendButton", typeof(GanEnYaoQingpopup), "onSend"),
		("Prefabs/Popup/GanEnYaoQingpopup", "RetryButton", typeof(GanEnYaoQingpopup), "onReTry"),
		("Prefabs/Popup/GanEnYaoQingpopup", "ClosePopupButton", typeof(GanEnYaoQingpopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/LevelResultPopup", "_shareButton", typeof(LevelResultPopup), "OnShareObjShow"),
		("Prefabs/Popup/LevelResultPopup", "ShareFriendButton", typeof(LevelResultPopup), "OnShareFriendButtonOnClick"),
		("Prefabs/Popup/LevelResultPopup", "ShareCircleButton", typeof(LevelResultPopup), "OnShareCircleButtonOnClick"),
		("Prefabs/Popup/OneYuanBuyInfoPopup", "BuyButton", typeof(OneYuanBuyInfoPopup), "OnButtonClick"),
		("Prefabs/Popup/OneYuanBuyInfoPopup", "ClosePopupButton", typeof(OneYuanBuyInfoPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/RubySalePopup", "_rubyListItem/BuyButton", typeof(RubyListItem), "RubyItemButtonClickedSound"),
		("Prefabs/Popup/RubySalePopup", "CloseButton", typeof(RubySalePopup), "OnCloseButtonClicked"),
		("Prefabs/Popup/WelcomeGiftPopup", "OkButton", typeof(WelcomeGiftPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/ChapterPopup", "_rubyButton", typeof(ChapterPopup), "OnButtonClickedRuby"),
		("Prefabs/Popup/ChapterPopup", "_coinButton", typeof(ChapterPopup), "OnButtonClickedCoin"),
		("Prefabs/Popup/ChapterPopup", "_helpButton", typeof(ChapterPopup), "OnButtonClickedHelp"),
		("Prefabs/Popup/ChapterPopup", "_keysButton", typeof(ChapterPopup), "OnButtonClickedKeys"),
		("Prefabs/Popup/ChapterPopup", "CloseButton", typeof(ChapterPopup), "OnOkay"),
		("Prefabs/Popup/AskForHelpPopup", "RequestButton", typeof(AskForHelpPopup), "Request"),
		("Prefabs/Popup/AskForHelpPopup", "CloseButton", typeof(AskForHelpPopup), "Close"),
		("Prefabs/Popup/AskForHelpPopup", "_dragpanel/TemplatePrefab", typeof(AskForHelpPopupListItem), "OnClicked"),
		("Prefabs/Popup/ShopItemBuyPopup", "_bgBlue/BuyButton", typeof(ShopItemBuyPopup), "OnBuyButtonClicked"),
		("Prefabs/Popup/ShopItemBuyPopup", "_blueCloseBtn", typeof(ShopItemBuyPopup), "OnClosePopupButtonClicked"),
		("Stage", "Game/GameUI/_bombTriggerCurtain/_triggerButton", typeof(BombTrigger), "OnButtonPushTrigger"),
		("Prefabs/Popup/LackRubyPopup", "CloseButton", typeof(LackRubyPopup), "OnCloseBtnClicked"),
		("Prefabs/Lobby/BeerParkGift", "onButtonClick", typeof(BeerParkGift), "onButtonClick"),
		("Prefabs/Lobby/BeerParkBigGift", "onButtonClick", typeof(BeerParkBigGift), "onButtonClick"),
		("Prefabs/Popup/SettingPopup", "headPanel/head1", typeof(HeadIconPanel), "OnHeadIconClick"),
		("Prefabs/Popup/SettingPopup", "headPanel/head2", typeof(HeadIconPanel), "OnHeadIconClick"),
		("Prefabs/Popup/SettingPopup", "headPanel/head3", typeof(HeadIconPanel), "OnHeadIconClick"),
		("Prefabs/Popup/SettingPopup", "headPanel/head4", typeof(HeadIconPanel), "OnHeadIconClick"),
		("Prefabs/Popup/SettingPopup", "headPanel/head5", typeof(HeadIconPanel), "OnHeadIconClick"),
		("Prefabs/Popup/SettingPopup", "headPanel/head6", typeof(HeadIconPanel), "OnHeadIconClick"),
		("Prefabs/Popup/SettingPopup", "nameInput", typeof(SettingPopup), "removeFocus"),
		("Prefabs/Popup/PartnerPopup", "Popup/lstContainer/RecommendBtn", typeof(PartnerListPanel), "OnRecommendBtnClick"),
		("Prefabs/Popup/LevelStartPopup", "rankPanel/_addContainer/RecoBtn", typeof(LevelStartPopup), "OnRecoBtnClick"),
		("Prefabs/Popup/PartnerRecoPopup", "QuickBtn", typeof(PartnerRecoPopup), "OnClickQuick"),
		("Prefabs/Popup/PartnerRecoPopup", "ClosePopupButton", typeof(PartnerRecoPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/PurchaseItemPopup", "_buttonSingle", typeof(PurchaseItemPopup), "OnPurchaseItemClicked"),
		("Prefabs/Popup/LackRubyPopup", "LackRubyButton", typeof(LackRubyPopup), "OnLackRubyBtnClicked"),
		("Prefabs/Popup/PurchaseItemPopup", "_buttonBundle", typeof(PurchaseItemPopup), "OnPurchaseItemBundleClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LoginCartoon/back", typeof(LoginCartoon), "OnCartoonClicked"),
		("Prefabs/Popup/LPMailDialog", "_okStyle/Okay", typeof(LPMailDialog), "OnOkey"),
		("Prefabs/Popup/LPMailDialog", "_copycloseStyle/Close", typeof(LPMailDialog), "OnDeny"),
		("Prefabs/Popup/LPMailDialog", "copyBtn", typeof(LPMailDialog), "OnCopy"),
		("Prefabs/Popup/MessagePopup", "_messageBox/_dragPanel/TemplatePrefab/_acceptGrayBtn", typeof(MessageListItem), "OnGrayTipsButtonClicked"),
		("Prefabs/Popup/LeaderboardPopup", "_levelRankContainer/_firstPlayerButton", typeof(LeaderboardPopup), "OnFirstPlayerBtnClick"),
		("Prefabs/Popup/LeaderboardPopup", "_levelRankContainer/_secondPlayerButton", typeof(LeaderboardPopup), "OnSecondPlayerBtnClick"),
		("Prefabs/Popup/LeaderboardPopup", "_levelRankContainer/_thirdPlayerButton", typeof(LeaderboardPopup), "OnThirdPlayerBtnClick"),
		("Prefabs/Popup/LeaderboardPopup", "_goldMedalRankContainer/_firstPlayerButton", typeof(LeaderboardPopup), "OnFirstPlayerBtnClick"),
		("Prefabs/Popup/LeaderboardPopup", "_goldMedalRankContainer/_secondPlayerButton", typeof(LeaderboardPopup), "OnSecondPlayerBtnClick"),
		("Prefabs/Popup/LeaderboardPopup", "_goldMedalRankContainer/_thirdPlayerButton", typeof(LeaderboardPopup), "OnThirdPlayerBtnClick"),
		("Prefabs/Popup/LeaderboardPopup", "_masterRankContainer/_firstPlayerButton", typeof(LeaderboardPopup), "OnFirstPlayerBtnClick"),
		("Prefabs/Popup/LeaderboardPopup", "_masterRankContainer/_secondPlayerButton", typeof(LeaderboardPopup), "OnSecondPlayerBtnClick"),
		("Prefabs/Popup/LeaderboardPopup", "_masterRankContainer/_thirdPlayerButton", typeof(LeaderboardPopup), "OnThirdPlayerBtnClick"),
		("Prefabs/Popup/LeaderboardPopup", "_consumeCoinRankContainer/_firstPlayerButton", typeof(LeaderboardPopup), "OnFirstPlayerBtnClick"),
		("Prefabs/Popup/LeaderboardPopup", "_consumeCoinRankContainer/_secondPlayerButton", typeof(LeaderboardPopup), "OnSecondPlayerBtnClick"),
		("Prefabs/Popup/LeaderboardPopup", "_consumeCoinRankContainer/_thirdPlayerButton", typeof(LeaderboardPopup), "OnThirdPlayerBtnClick"),
		("Prefabs/Popup/LevelRankItem", "_playBtn", typeof(LevelRankItem), "OnPlayerBtnClick"),
		("Prefabs/Popup/GoldMedalRankItem", "_playBtn", typeof(GoldMedalRankItem), "OnPlayerBtnClick"),
		("Prefabs/Popup/MasterRankItem", "_playBtn", typeof(MasterRankItem), "OnPlayerBtnClick"),
		("Prefabs/Popup/ConsumeCoinRankItem", "_playBtn", typeof(ConsumeCoinRankItem), "OnPlayerBtnClick"),
		("Prefabs/Popup/RankTodayKingItem", "PlayerButton", typeof(RankTodayKingItem), "OnPlayerBtnClick"),
		("Prefabs/Popup/RankYesterdayKingItem", "PlayerButton", typeof(RankYesterdayKingItem), "OnPlayerBtnClick"),
		("Prefabs/Popup/EveryDayLevelPopup", "_rankTodayKing/rank0/PlayerButton", typeof(RankTodayKingItem), "OnPlayerBtnClick"),
		("Prefabs/Popup/EveryDayLevelPopup", "_rankTodayKing/rank1/PlayerButton", typeof(RankTodayKingItem), "OnPlayerBtnClick"),
		("Prefabs/Popup/EveryDayLevelPopup", "_rankTodayKing/rank2/PlayerButton", typeof(RankTodayKingItem), "OnPlayerBtnClick"),
		("Prefabs/Popup/EveryDayLevelPopup", "_rankTodayKing/rank3/PlayerButton", typeof(RankTodayKingItem), "OnPlayerBtnClick"),
		("Prefabs/Popup/ShopPopup", "_giftContainer/_firstPaymentItem/_firstRechargeButton", typeof(ShopPopup), "OnClickFirstRecharge"),
		("Prefabs/Popup/ShopPopup", "_giftContainer/_monthCardItem/_bigGiftButton", typeof(ShopPopup), "OnClickVipGift"),
		("Prefabs/Popup/ShopPopup", "_giftContainer/_oneYuanbtnBG", typeof(ShopPopup), "OnClickOneYuanBuy"),
		("Prefabs/Popup/PurchaseInfoPopup", "ClosePopupButton", typeof(PurchaseInfoPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/FriendPointPopup", "oneKeyBtn", typeof(FriendPointPopup), "OnOneKeyClicked"),
		("Prefabs/Popup/DayTaskPop", "_weekPop/weeklyMissionPopup/_buttonSearch", typeof(WeeklyMissionPopup), "OnButtonClickHighlight"),
		("Prefabs/Popup/DayTaskPop", "_weekPop/weeklyMissionPopup/day0/_buttonContents", typeof(WeeklyMissionItem), "OnButtonClicked"),
		("Prefabs/Popup/DayTaskPop", "_weekPop/weeklyMissionPopup/day1/_buttonContents", typeof(WeeklyMissionItem), "OnButtonClicked"),
		("Prefabs/Popup/DayTaskPop", "_weekPop/weeklyMissionPopup/day2/_buttonContents", typeof(WeeklyMissionItem), "OnButtonClicked"),
		("Prefabs/Popup/DayTaskPop", "_weekPop/weeklyMissionPopup/day3/_buttonContents", typeof(WeeklyMissionItem), "OnButtonClicked"),
		("Prefabs/Popup/DayTaskPop", "_weekPop/weeklyMissionPopup/day4/_buttonContents", typeof(WeeklyMissionItem), "OnButtonClicked"),
		("Prefabs/Popup/DayTaskPop", "_weekPop/weeklyMissionPopup/day5/_buttonContents", typeof(WeeklyMissionItem), "OnButtonClicked"),
		("Prefabs/Popup/DayTaskPop", "_weekPop/weeklyMissionPopup/day6/_buttonContents", typeof(WeeklyMissionItem), "OnButtonClicked"),
		("Prefabs/Popup/DayTaskPop", "_weekPop/weeklyMissionPopup/mission0/level0", typeof(WeeklyMissionLevel), "OnButtonClicked"),
		("Prefabs/Popup/DayTaskPop", "_weekPop/weeklyMissionPopup/mission0/level1", typeof(WeeklyMissionLevel), "OnButtonClicked"),
		("Prefabs/Popup/DayTaskPop", "_weekPop/weeklyMissionPopup/mission0/level2", typeof(WeeklyMissionLevel), "OnButtonClicked"),
		("Prefabs/Popup/PartnerRecoPopup", "scrollView/TemplatePrefab/addBtn", typeof(PartnerRecoListItem), "OnAddPartnerHandler"),
		("Prefabs/Popup/PartnerRecoPopup", "ShareIDHandler", typeof(PartnerRecoPopup), "OnShareIDHandler"),
		("Prefabs/Lobby/HorizontalLevel", "_photoBox/_colliderPhoto", typeof(HorizontalPhotoBox), "OnButtonClickedPhoto"),
		("Prefabs/Lobby/HorizontalPhotoPanel", "ClickHid", typeof(HorizontalPhotoPanel), "OnClickHid"),
		("Prefabs/Popup/EveryDayLevelReward", "GiftPressed", typeof(EveryDayLevelReward), "onGiftPressed"),
		("Prefabs/Popup/EveryDayLevelPopup", "BackgroundClick", typeof(EveryDayLevelPopup), "OnBackgroundClick"),
		("NewLobby", "UI_HLobby/_beerParkController/DescButton", typeof(BeerParkController), "ShowDesc"),
		("NewLobby", "UI_HLobby/_beerParkController/ExitButton", typeof(BeerParkController), "Exit"),
		("Prefabs/Popup/BeerParkDescPopup", "ClosePopupButton", typeof(BeerParkDescPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/LevelHelpPopup", "ClosePopupButton", typeof(LevelHelpPopup), "ClosePanel"),
		("Prefabs/Popup/TurntableActivityPopup", "shareBtn", typeof(TurntableActivityPopup), "OnShareClick"),
		("Prefabs/Popup/FriendPointGachaPopup", "ShareBtn", typeof(FriendPointGachaPopup), "OnShareClick"),
		("Prefabs/Popup/PausePopup", "RestartButton", typeof(PausePopup), "OnButtonClickedRestart"),
		("Prefabs/Popup/PausePopup", "_BGMOn", typeof(PausePopup), "OnBGMOnButtonClicked"),
		("Prefabs/Popup/PausePopup", "_BGMOff", typeof(PausePopup), "OnBGMOffButtonClicked"),
		("Prefabs/Popup/PausePopup", "_EFFOn", typeof(PausePopup), "OnEFFOnButtonClicked"),
		("Prefabs/Popup/PausePopup", "_EFFOff", typeof(PausePopup), "OnEFFOffButtonClicked"),
		("Prefabs/Popup/LevelResultPopup", "_anchorClear/_restartLevelButton", typeof(LevelResultPopup), "OnRestartLevelButtonClicked"),
		("Prefabs/Popup/LevelResultPopup", "_anchorFail/_menualButton", typeof(LevelResultPopup), "OnMenualButtonClicked"),
		("Prefabs/Popup/LevelResultPopup", "_anchorClear/_bonusLevelButton", typeof(LevelResultPopup), "OnLevelMainButtonClicked"),
		("Stage", "Game/GameUI/Background/_howToClearButton", typeof(Background), "OnButtonClickedHowToClear"),
		("Prefabs/Popup/GameHelpPopup", "CloseButton", typeof(GameHelpPopup), "ClosePanel"),
		("Prefabs/Popup/FailureUseItemPopup", "_buttonContinue", typeof(FailureUseItemPopup), "UseItem"),
		("Prefabs/Popup/FailureUseItemPopup", "_buttonStop", typeof(FailureUseItemPopup), "OnButtonClickedStop"),
	};

	/// <summary>
	/// Fills two host tables: one builder per scene name, and one content action per prefab path,
	/// which runs on each copy of that prefab. Entries are first set with = and then extended with
	/// +=, so for any path the = must come before its += or it would drop what was added. The
	/// button loop at the end appends last, so a prefab's wiring always runs after its own content
	/// has made the objects and scripts the wiring looks for.
	/// </summary>
	public static void Register()
	{
		foreach (var row in table)
		{
			// A scene already in the table keeps its first builder. Later rows of the same scene,
			// and any entry set before Register runs, are left alone, so each scene name maps to
			// exactly one Build call.
			if (!SceneManager.sceneTable.ContainsKey(row.scene))
			{
				// Copied to a local that the builder lambda below captures, so each entry calls
				// Build with its own scene name; the Stage entry, for example, runs Build("Stage")
				// whenever the host asks for that scene.
				string name = row.scene;
				SceneManager.sceneTable[name] = () => Build(name);
			}
		}
		// Because of this clear, a second Register gives the same table as the first; without it,
		// every += below would chain a second copy of its action onto the old entry.
		Resources.prefabTable.Clear();   // built afresh on each start, as the button rows add to it
		// The action only asks the copy for its Speaker; since prefab content's GetComponent makes
		// what the prefab had, that call alone gives each copy the script.
		Resources.prefabTable["Prefabs/Stage/Speaker"] = prefab => prefab.GetComponent<Speaker>();
		Resources.prefabTable["Prefabs/Popup/UserAgreementPopup"] = SetUserAgreement;
		// Only the button rows add to this entry. They wire the play, close, help and recommend
		// buttons, and they are appended after SetLevelStart has already made the slots.
		Resources.prefabTable["Prefabs/Popup/LevelStartPopup"] = SetLevelStart;
		// This = is the base for SettingPopup. The head panel action just below adds to it with
		// +=, and the SettingPopup button rows come after both; those include the head icon rows,
		// whose HeadIconPanel the head action has already set up.
		Resources.prefabTable["Prefabs/Popup/SettingPopup"] = prefab => SetLanguageButtons(prefab.GetComponent<SettingPopup>());
		// SetLanguageButtons takes a plain Component and writes its fields through the popup's
		// runtime type, so the same helper serves both SettingPopup and LanguageSettingPopup.
		Resources.prefabTable["Prefabs/Popup/LanguageSettingPopup"] = prefab => SetLanguageButtons(prefab.GetComponent<LanguageSettingPopup>());
		// The settings' head panel: its icons head1-head6, in the order the panel numbers them (its btnLst, from 1), each
		// showing its head's picture.
		Resources.prefabTable["Prefabs/Popup/SettingPopup"] += prefab =>
		{
			// Range(1, 6) yields 1 to 6, so heads[0] is head1 and heads[5] is head6. Each lookup
			// goes through Find and GetComponent on the copy.
			HeadIcon[] heads = Enumerable.Range(1, 6).Select(i => prefab.transform.Find("headPanel/head" + i).GetComponent<HeadIcon>()).ToArray();
			// The loop index is shifted by one for the sprite: heads[0] gets
			// LPCommon.GetHeadIDStr(1) and heads[5] gets GetHeadIDStr(6), so a sprite's number
			// always matches the number in its child's name.
			for (int i = 0; i < heads.Length; i++)
				heads[i].icon.spriteName = LPCommon.GetHeadIDStr(i + 1);
			// The array is stored only after every icon has its sprite, and it keeps name order,
			// so btnLst[i] is head(i+1).
			prefab.transform.Find("headPanel").GetComponent<HeadIconPanel>().btnLst = heads;
		};
		// SetColorBlindness binds the three toggles and the OK button itself. No button row names
		// this popup, so this action is its only content.
		Resources.prefabTable["Prefabs/Popup/ColorBlindnessPopup"] = SetColorBlindness;
		// The notice's "not today" box, whose change the popup records; its sorting layer is its own depth's (50: layer 4, as
		// the popups' stacking counts them), which a popup shown above it counts on.
		Resources.prefabTable["Prefabs/Popup/NoticePopup"] = prefab =>
		{
			NoticePopup popup = prefab.GetComponent<NoticePopup>();
			popup.renderGroup.SetSortingLayerName("4");
			// The toggle must be stored before the next line, which reaches its onChange list
			// through the popup's field.
			popup._exposeCheck = prefab.transform.Find("_exposeCheck").GetComponent<UIToggle>();
			// Set leaves SelectExposeButton as the only change handler, so running the action
			// again on the same copy does not call it twice.
			EventDelegate.Set(popup._exposeCheck.onChange, popup.SelectExposeButton);
		};
		// The chapter's reward popup: its three rewards, each with its gold count on the bar.
		Resources.prefabTable["Prefabs/Popup/ChapterRewardPopup"] = prefab =>
		{
			// Each of the three calls passes a count of three, so the three fields hold equally
			// long lists. The popup component is fetched afresh for each field.
			Set(prefab.GetComponent<ChapterRewardPopup>(), "_reawrdItems", Many<ChapterRewardItem>(prefab, "reward", 3));
			Set(prefab.GetComponent<ChapterRewardPopup>(), "_condition_gold_counts", Many<UILabel>(prefab, "gold", 3));
			Set(prefab.GetComponent<ChapterRewardPopup>(), "_condition_gold_items", Many<Transform>(prefab, "goldItem", 3));
		};
		// Each name in NewLobbyControl.indexer gets a Prefabs/Lobby entry when a class of that
		// name exists, and so do the four appended names. Within one pass the body sets with =
		// before adding with +=, so a name that appears twice still ends with one copy of each
		// action.
		foreach (string name in Enum.GetNames(typeof(NewLobbyControl.indexer)).Append("HorizontalStage").Append("ChapterListItem").Append("BeerParkGift").Append("BeerParkBigGift"))
		{
			// Assembly.GetType with a bare name matches only a type of exactly that full name, so
			// only classes outside any namespace are found. Any other name returns null, and its
			// prefab gets no content here.
			Type type = typeof(NewLobbyControl).Assembly.GetType(name);
			// type is declared inside the loop body, so each lambda keeps its own. For a name N
			// with a class N, every copy of Prefabs/Lobby/N is given an N component.
			if (type != null)
				Resources.prefabTable[MapPrefab + name] = prefab => prefab.GetComponent(type);
			// A map button's press and drag move the map (HorizontalButton.Start finds the handler under it).
			if (type != null && type.IsSubclassOf(typeof(HorizontalButton)))
				Resources.prefabTable[MapPrefab + name] += prefab => prefab.transform.Find("_btn").gameObject.AddComponent<UIDragScrollView>();
		}
		// A chapter holds its own photo box and road (a chapter made while the park shows would take the park's).
		Resources.prefabTable[MapPrefab + "HorizontalStage"] += prefab =>
		{
			// This += builds on the HorizontalStage entry the loop above set through its appended
			// name. The HorizontalStage fetched here is the one that entry's action made on the
			// same copy.
			HorizontalStage stage = prefab.GetComponent<HorizontalStage>();
			stage._myPhotoBox = prefab.transform.Find("_myPhotoBox").GetComponent<HorizontalPhotoBox>();
			stage.roadControl = prefab.transform.Find("roadControl").GetComponent<HorizontalRoadController>();
		};
		// The bonus level's button: the four dots of its road.
		Resources.prefabTable[MapPrefab + "HorizontalBonus"] += prefab => Set(prefab.GetComponent<HorizontalBonus>(), "_dot", Many<UISprite>(prefab, "dot", 4));
		// SetShop also builds the item tab's list. The ShopPopup button rows, including the three
		// item rows inside that list's template, are appended later, so they find the row script
		// SetShop added.
		Resources.prefabTable["Prefabs/Popup/ShopPopup"] = SetShop;
		// SetShopItemBuy fills every array field from the two sets. The rows for both sets' buy
		// buttons and both close buttons are wired after it.
		Resources.prefabTable["Prefabs/Popup/ShopItemBuyPopup"] = SetShopItemBuy;
		// The reward animation's group of ten reward places.
		Resources.prefabTable["Prefabs/Popup/RefreshEffPopup"] = prefab =>
		{
			// The chained assignment stores the group on the popup and keeps it in a local for the
			// next line.
			RefreshListGroup group = prefab.GetComponent<RefreshEffPopup>().group = prefab.transform.Find("group").GetComponent<RefreshListGroup>();
			// Range(0, 10) yields item0 to item9, so groupItems[i] is the child named item i.
			// These children are searched under the group, not under the popup root.
			group.groupItems = Enumerable.Range(0, 10).Select(i => group.transform.Find("item" + i).GetComponent<RefreshListGroupItem>()).ToArray();
		};
		// The gift popup: the newbie gift's list of its rewards; the first payment's five rewards.
		Resources.prefabTable["Prefabs/Popup/GiftPopup"] = prefab =>
		{
			// The newbie list goes through SetList, which makes its hidden template carry a
			// RewardItem. The cast inside SetList holds because the panel type given is
			// UIDraggablePanel2 itself.
			Set(prefab.GetComponent<GiftPopup>(), "_greenDragPanel", SetList(prefab, "_greenHandContainer/_greenDragPanel", typeof(UIDraggablePanel2), typeof(RewardItem)));
			prefab.GetComponent<GiftPopup>()._rewardList = Enumerable.Range(0, 5).Select(i => prefab.transform.Find("_firstRechargeContainer/reward" + i).GetComponent<RewardItem>()).ToList();
		};
		// The month card's popup: its time-left row, the label's parent, which the popup shows or hides.
		Resources.prefabTable["Prefabs/Popup/VipPopup"] = prefab => prefab.GetComponent<VipPopup>().residueTimeLabel = prefab.transform.Find("residueTime/residueTimeLabel").GetComponent<UILabel>();
		// SetMailbox gives the message list's template its MessageListItem. The MessagePopup rows,
		// which include the template's accept buttons, are appended only after that.
		Resources.prefabTable["Prefabs/Popup/MessagePopup"] = SetMailbox;
		// Whatever these four add to the prefab table is in place before the button loop below, so
		// any prefab they set up still gets its button rows appended after their actions.
		RegisterEventPopups();
		RegisterShopPopups();
		RegisterShopGifts();
		RegisterDailyTipsPopups();
		// SetFriends prepares the templates of both friend lists. The PartnerPopup rows aimed at
		// those templates, such as the send, pass and ignore buttons, are wired after it.
		Resources.prefabTable["Prefabs/Popup/PartnerPopup"] = SetFriends;
		Resources.prefabTable["Prefabs/Popup/LPCommonFriendInfo"] = SetFriendCard;
		// SetContinueItems writes the three item objects. This popup's continue and stop rows come
		// after it.
		Resources.prefabTable["Prefabs/Popup/ContinuePopup"] = SetContinueItems;
		// This = starts the LevelResultPopup chain. The collect slot and the jump button are added
		// after it with +=, and the popup's many button rows are appended last.
		Resources.prefabTable["Prefabs/Popup/LevelResultPopup"] = prefab => prefab.GetComponent<LevelResultPopup>()._countScore = prefab.transform.Find("_countScore").GetComponent<Counter>();
		Resources.prefabTable["Prefabs/Popup/LevelResultPopup"] += SetCollectSlot;   // the daily level's score (Scenes.Events.cs)
		// The fail's paid skip, beside its help under the fail's anchor.
		Resources.prefabTable["Prefabs/Popup/LevelResultPopup"] += prefab => prefab.GetComponent<LevelResultPopup>()._jumpButton = prefab.transform.Find("_anchorFail/_jumpButton").GetComponent<UIButton>();
		// The friends asked for help with a chapter: a list of rows.
		Resources.prefabTable["Prefabs/Popup/AskForHelpPopup"] = prefab => SetList(prefab, "_dragpanel", typeof(UIDraggablePanel2), typeof(AskForHelpPopupListItem));
		// The recommended players: a list of rows.
		Resources.prefabTable["Prefabs/Popup/PartnerRecoPopup"] = prefab => SetList(prefab, "scrollView", typeof(UIDraggablePanel2), typeof(PartnerRecoListItem));
		// The toast's own list of lines (the engine's fill would give it another popup's paged list, the only one then shown).
		Resources.prefabTable["Prefabs/Popup/LPCommonShowItems"] = prefab => prefab.GetComponent<LPCommonShowItems>().scrollView = prefab.transform.Find("scrollView").GetComponent<UIDragPanelWithPaging>();
		// The goal's help: its eleven goals, one shown by the level's mission.
		Resources.prefabTable["Prefabs/Popup/GameHelpPopup"] = prefab => prefab.GetComponent<GameHelpPopup>()._missionItem = Many<Transform>(prefab, "missionItem", 11).Select(t => t.gameObject).ToArray();
		// Rows whose place is a scene name are skipped here, because Build wires them itself once
		// that scene's objects exist. Every other row names a prefab path and becomes part of that
		// prefab's content.
		foreach (var row in buttons)
		{
			if (SceneManager.sceneTable.ContainsKey(row.where))
				continue;
			// When the prefab has no content yet, content stays null, and null plus a delegate is
			// just that delegate; a prefab named only by button rows therefore still gets its
			// wiring. Rows for one prefab chain in table order.
			Resources.prefabTable.TryGetValue(row.where, out Action<GameObject> content);
			// The lambda captures this pass's row, so each appended action wires its own button on
			// every copy.
			Resources.prefabTable[row.where] = content + (prefab => Wire(prefab, row));
		}
	}

	/// <summary>
	/// Hooks one row's button to its handler's method. With a prefab copy, the button is found
	/// under that copy; with null, the row belongs to a scene and its path is found or made from
	/// the scene root. The handler is the nearest instance of the row's type on the button or an
	/// ancestor, and failing that the prefab root's or any in the scene. The button's kind and the
	/// method's parameter count then decide how the click is delivered.
	/// </summary>
	static void Wire(GameObject prefab, (string where, string button, Type handler, string method) row)
	{
		// In a prefab, Find looks only under the copy. In a scene, MakePath returns the existing
		// object or creates every missing part, so a scene row always has a button object.
		GameObject button = prefab == null ? MakePath(row.button) : prefab.transform.Find(row.button).gameObject;
		Component handler = null;
		// The walk starts at the button itself, so a handler on the button wins, and
		// IsInstanceOfType also accepts subclasses. For Game/GameUI/_pauseButton, for example, the
		// walk checks _pauseButton and then GameUI, where Build put the GameUIControl.
		for (Transform t = button.transform; t != null && handler == null; t = t.parent)
			handler = t.GetComponents<Component>().FirstOrDefault(row.handler.IsInstanceOfType);
		// This runs only when no ancestor holds the type: a prefab falls back to its root's
		// component, and a scene to the first loaded object of that type anywhere. Every later
		// step uses handler, so each row must resolve to one.
		if (handler == null)
			handler = prefab != null ? prefab.GetComponent(row.handler) : (Component)UnityEngine.Object.FindObjectOfType(row.handler);
		// All instance methods of that name, public or private, are considered. A row naming a
		// method the type lacks makes First throw when that row is wired.
		MethodInfo method = row.handler.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.Where(m => m.Name == row.method).OrderBy(m => m.GetParameters().Length).First();   // of overloads, the one a click can call
		// A handler's field named after the button, or after an object between it and the handler, holds that object (or
		// its component of the field's type), as the scene set it.
		for (Transform t = button.transform; t != null && t != handler.transform; t = t.parent)
		{
			// The field must have exactly the object's name; with these flags the search covers
			// the handler type's own fields and its inherited public, protected or internal ones,
			// but not private fields of a base class. A GameUIControl field named _pauseButton,
			// for example, would match the _pauseButton object.
			FieldInfo field = row.handler.GetField(t.name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A field that already holds a value is kept, so what the content actions or scene
			// helpers set earlier stays. The walk stops before the handler's own object, so that
			// object never fills a field.
			if (field == null || field.GetValue(handler) != null)
				continue;
			// A GameObject field takes the object itself, and a component field takes the object's
			// first component of that type, adding one when it has none. Fields of any other type
			// are left alone.
			if (field.FieldType == typeof(GameObject))
				field.SetValue(handler, t.gameObject);
			else if (typeof(Component).IsAssignableFrom(field.FieldType))
				field.SetValue(handler, t.GetComponents<Component>().FirstOrDefault(field.FieldType.IsInstanceOfType) ?? t.gameObject.AddComponent(field.FieldType));
		}
		// EZUIButton is checked first and calls its method by name, so the one-parameter path
		// below never applies to it. The handler must be a MonoBehaviour for this cast and for the
		// casts below.
		if (button.GetComponents<EZUIButton>().FirstOrDefault() is EZUIButton ez)
		{
			ez.scriptWithMethodToInvoke = (MonoBehaviour)handler;
			ez.methodToInvoke = row.method;
		}
		else if (button.GetComponents<UIInput>().FirstOrDefault() is UIInput input)
			input.onSubmit.Add(new EventDelegate((MonoBehaviour)handler, row.method));   // an input's row: its submit
		else if (method.GetParameters().Length == 1)
			UIEventListener.Get(button).onClick += go => method.Invoke(handler, new object[] { go });
		else
			(button.GetComponents<UIButton>().FirstOrDefault() ?? button.AddComponent<UIButton>()).onClick.Add(new EventDelegate((MonoBehaviour)handler, row.method));
	}

	// Prefab content is built on each copy (Resources.prefabTable), where GetComponent and Find create what the prefab had.
	// The user agreement popup and its two buttons, whose clicks the prefab hands to the popup.
	static void SetUserAgreement(GameObject prefab)
	{
		// The popup is fetched first so that its two methods can be bound. Each EventDelegate.Set
		// replaces the button's click list, leaving that method as the only handler.
		UserAgreementPopup popup = prefab.GetComponent<UserAgreementPopup>();
		EventDelegate.Set(prefab.transform.Find("OkButton").GetComponent<UIButton>().onClick, popup.OnOkBtnClicked);
		EventDelegate.Set(prefab.transform.Find("CloseButton").GetComponent<UIButton>().onClick, popup.OnCloseBtnClicked);
	}

	// The continue popup's three item pictures (one for a single goods, two or three for a package).
	static void SetContinueItems(GameObject prefab)
	{
		// The three children are taken in name order, so index 0 is item0 and index 2 is item2.
		GameObject[] items = { prefab.transform.Find("_items/item0").gameObject, prefab.transform.Find("_items/item1").gameObject, prefab.transform.Find("_items/item2").gameObject };
		// The field is private, so it is written by reflection with the flags for a non-public
		// instance field.
		typeof(ContinuePopup).GetField("_items", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(prefab.GetComponent<ContinuePopup>(), items);
	}

	/// <summary>
	/// Builds a whole scene from its name alone. The table rows make objects and scripts, the
	/// per-scene helpers fill their fields, and the scene's button rows are wired last, once every
	/// object and handler they need exists.
	/// </summary>
	static void Build(string scene)
	{
		// For Common, UI_Popup gets its NetworkController, with the protocol list filled, before
		// the table rows run. The UI_Popup row then finds one present and adds only
		// LPPopupController and LPRefreshController.
		if (scene == "Common")
			SetProtocols(MakePath("UI_Popup").AddComponent<NetworkController>());
		foreach (var row in table)
		{
			if (row.scene != scene)
				continue;
			// MakePath reuses objects that an earlier row or the setup above made, so
			// UI_Popup/Camera_UI/UIControl is created once even though several rows pass through
			// it.
			GameObject go = MakePath(row.path);
			foreach (Type type in row.components)
			{
				// The check keeps a type from being added twice when another row or the setup
				// above has already added it.
				if (go.GetComponent(type) == null)
					go.AddComponent(type);
			}
		}
		// These steps come after the table loop because they look objects up with GameObject.Find,
		// which returns null for objects that do not exist yet and for inactive ones.
		if (scene == "Common")
		{
			// SetCartoon makes the frames and the skip button under the LoginCartoon object, which
			// the table has already given its script.
			SetCartoon(GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/LoginCartoon").GetComponent<LoginCartoon>());
			// The badges are made under Bottom_Panel, and their labels are stored on the
			// LobbyUIControl that the UIControl row added.
			SetBadges(GameObject.Find("UI_Popup/Camera_UI/UIControl").GetComponent<LobbyUIControl>());
			// The top bar's ruby and friend-coin counts are two labels (the engine's fill would give the second field the first's).
			GameObject.Find("UI_Popup/Camera_UI/UIControl").GetComponent<LobbyUIControl>()._ruby = MakePath("UI_Popup/Camera_UI/UIControl/_ruby").AddComponent<Counter>();
			GameObject.Find("UI_Popup/Camera_UI/UIControl").GetComponent<LobbyUIControl>()._friendCoin = MakePath("UI_Popup/Camera_UI/UIControl/_friendCoin").AddComponent<Counter>();
			// Screen.height / 2 is integer division. On a screen 1136 pixels high the size is 568,
			// so the camera spans 1136 units top to bottom, one per pixel; on an odd height the
			// half pixel is dropped.
			GameObject.Find("UI_Popup/Camera_UI").GetComponent<Camera>().orthographicSize = Screen.height / 2;   // the UI camera: a unit a pixel
			GameObject.Find("UI_Popup/Camera_UI/UIControl").GetComponent<LobbyUIControl>()._anchor = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor").transform;   // where the notices show
		}
		// All four helpers read the NewLobbyControl that the UI_HLobby row added. SetChapterList
		// has to add ChapterList before the Show and Hide rows are wired, and that wiring happens
		// at the end of Build.
		if (scene == "NewLobby")
		{
			SetChapterList(GameObject.Find("UI_HLobby").GetComponent<NewLobbyControl>());
			SetMap(GameObject.Find("UI_HLobby").GetComponent<NewLobbyControl>());
			SetBeerPark(GameObject.Find("UI_HLobby").GetComponent<NewLobbyControl>());
			// SetFunctionIcons runs after the table rows, so MakePath reuses UI_HLobby. It stores
			// each icon's button on the lobby field of the same name.
			SetFunctionIcons(GameObject.Find("UI_HLobby").GetComponent<NewLobbyControl>());
		}
		// The game screen's HUD holds its background (mission board, turns, score).
		if (scene == "Stage")
		{
			// SetBackground gets both components from the rows above. SetBoardPrefabs later writes
			// to the same background, so both depend on the Background row.
			SetBackground(GameObject.Find("Game/GameUI").GetComponent<GameUIControl>(), GameObject.Find("Game/GameUI/Background").GetComponent<Background>());
			SetFlyweights(GameObject.Find("Flyweights").GetComponent<Flyweights>());
			// SetBoard must come before SetBoardPrefabs, because it creates the BaseHold cell
			// prefab and stores it on the stage, and SetBoardPrefabs then writes that prefab's
			// fields.
			SetBoard(GameObject.Find("Main Camera").GetComponent<Camera>(), GameObject.Find("Game/_stage").GetComponent<Stage>());
			SetBoardPrefabs(GameObject.Find("Game/_stage").GetComponent<Stage>(), GameObject.Find("Game/GameUI/Background").GetComponent<Background>());
		}
		// The loader's jewels are made under the SceneLoader object, which the table gave a
		// SceneController.
		if (scene == "SceneLoader")
			SetLoadingJewels(GameObject.Find("SceneLoader").GetComponent<SceneController>());
		// Scene rows are wired with a null prefab, so Wire finds or makes each button from the
		// scene root and looks for its handler among the objects this Build made.
		foreach (var row in buttons)
		{
			if (row.where == scene)
				Wire(null, row);
		}
	}

	// The lobby's function icons, one a row: the button, its function, and the lobby's method its click calls.
	static readonly (string button, FunctionType type, string method)[] functionIcons =
	{
		("UI_HLobby/_spritRewardBtn", FunctionType.SPRIT_REWARD, "OnSpritRewardButtonClick"),
		("UI_HLobby/turntableBtn", FunctionType.TURNTABLE, "OnTurntableActivityClick"),
		("UI_HLobby/_signBtn", FunctionType.SIGN, "OpenSignInPanel"),
		("UI_HLobby/_monthCardBtn", FunctionType.MONTH_CARD, "showMonthCardUI"),
		("UI_HLobby/WelcomeStampBtn", FunctionType.WELCOME_STAMP, "ShowEveryRewards"),
		("UI_HLobby/FirstChargeButton", FunctionType.FIRST_CHARGE_REWARD, "OnFirstChargeClick"),
	};

	// Each icon's UIEventTrigger calls the lobby's method, and its LPFunctionIcon takes that click over (its check of the
	// function runs first); FuncOpenHelper shows the icons of the lobby's array. The lobby's field named after the button
	// holds it.
	static void SetFunctionIcons(NewLobbyControl lobby)
	{
		// Select runs in table order, so the lobby's array lists the icons as the table does.
		// ToArray runs the selection at once, while the lobby scene is being built.
		lobby.functionIcons = functionIcons.Select(row =>
		{
			// MakePath under UI_HLobby reuses the icon object if one is already there and creates
			// it otherwise.
			GameObject button = MakePath(row.button);
			// The field is looked up by the button's own name, the last part of its path, such as
			// _signBtn. The ?. skips the write when the lobby has no field of that name.
			typeof(NewLobbyControl).GetField(button.name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.SetValue(lobby, button);
			// Single reuses an existing UIEventTrigger or adds one, and the named lobby method is
			// appended to its click list.
			Single<UIEventTrigger>(button).onClick.Add(new EventDelegate(lobby, row.method));
			// The LPFunctionIcon returned here goes into the lobby's array, so array index i
			// belongs to table row i.
			LPFunctionIcon icon = Single<LPFunctionIcon>(button);
			icon.type = row.type;
			return icon;
		}).ToArray();
	}

	// The HUD's background, whose collect goal shows one item.
	static void SetBackground(GameUIControl gameUI, Background background)
	{
		// The HUD's field takes the background component that the Background row added.
		gameUI.background = background;
		// The collect pack and its single item are made under the background, so the pack's items
		// array always has length one.
		CollectPack pack = MakePath("Game/GameUI/Background/_collectPack").AddComponent<CollectPack>();
		pack.items = new[] { MakePath("Game/GameUI/Background/_collectPack/item").AddComponent<MissionCollectItem>() };
		// _collectPack is private on Background, hence the reflection.
		typeof(Background).GetField("_collectPack", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(background, pack);
		// The three bears a level start picks from (by the level's mission), each with its decoration.
		SetField(background, "_bearList", Enumerable.Range(0, 3).Select(i => MakePath("Game/GameUI/Background/bear" + i).AddComponent<Spine.Unity.SkeletonAnimation>()).ToList());
		// Both lists use the same index, bear0 with bearDeco0 through bear2 with bearDeco2, and
		// each entry is a new SkeletonAnimation.
		SetField(background, "_zhuangshiList", Enumerable.Range(0, 3).Select(i => MakePath("Game/GameUI/Background/bearDeco" + i).AddComponent<Spine.Unity.SkeletonAnimation>()).ToList());
	}

	// The main camera, tagged as such, orthographic at one unit a pixel and centred on the board; the board's cell prefab
	// (kept under a hidden holder, as a prefab is out of the scene) has a box collider of a cell's size, which the
	// pointer's ray hits.
	static void SetBoard(Camera camera, Stage stage)
	{
		// The tag lets Camera.main find this camera, since Unity resolves Camera.main by the
		// MainCamera tag.
		camera.tag = "MainCamera";
		// As with the UI camera, half the screen height in integer division makes one world unit
		// one pixel.
		camera.orthographicSize = Screen.height / 2;
		// x and y lie four cell steps from the origin on each axis. z -10 puts the camera in front
		// of the board plane, since a new camera looks along +z.
		camera.transform.position = new Vector3(4 * Stage.BASE_DIS_X, 4 * Stage.BASE_DIS_Y, -10f);
		// The holder is hidden before any prefab is put under it, so those objects never show or
		// wake in the scene. MakePath still finds them later, because Transform.Find sees inactive
		// children.
		MakePath("Game/_stage/_prefabs").SetActive(false);
		// The stage's cell prefab is a BaseHold on a child of the hidden holder.
		stage._baseholdPrefab = MakePath("Game/_stage/_prefabs/BaseHold").AddComponent<BaseHold>();
		// The collider is one cell step wide, one cell step high and one unit deep, so a ray
		// anywhere over a cell meets that cell's copy.
		stage._baseholdPrefab.gameObject.AddComponent<BoxCollider>().size = new Vector3(Stage.BASE_DIS_X, Stage.BASE_DIS_Y, 1f);
	}

	// The pool's templates, one a Fly.Indexer (hidden); the jewel's holds the Jewel script.
	static void SetFlyweights(Flyweights flyweights)
	{
		// There is one template per Fly.Indexer name, in the enum's value order, as Enum.GetNames
		// returns them.
		var templates = new System.Collections.Generic.List<Flyweights.Template>();
		foreach (string name in Enum.GetNames(typeof(Fly.Indexer)))
		{
			// Each template is a child of Flyweights named after its enum member.
			GameObject prefab = MakePath("Flyweights/" + name);
			// Only Jewel gets a script here, and the other templates start as bare objects.
			if (name == "Jewel")
				prefab.AddComponent<Jewel>();
			// The Jewel script is added while the template is still active, so it wakes on the
			// template before the template is hidden.
			prefab.SetActive(false);
			templates.Add(new Flyweights.Template { prefab = prefab });
		}
		// The private _templates field receives the whole list at once.
		typeof(Flyweights).GetField("_templates", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(flyweights, templates);
	}

	// What the board's prefabs hold (kept under a hidden holder, as a prefab is out of the scene): the cell prefab's boss
	// and shield prefabs with their scripts (Roboot, Ninja, the soldier), the firefly's three candy effects, and the
	// collect mission's goal panel with its one item.
	static void SetBoardPrefabs(Stage stage, Background background)
	{
		// Shorthand for the private instance fields written below.
		const BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
		// The three BaseHold fields point at objects under the hidden holder. MakePath creates
		// each object here and returns the same one when it is called again just below.
		typeof(BaseHold).GetField("_robootPrefab", field).SetValue(stage._baseholdPrefab, MakePath("Game/_stage/_prefabs/Roboot"));
		typeof(BaseHold).GetField("_ninjaPrefab", field).SetValue(stage._baseholdPrefab, MakePath("Game/_stage/_prefabs/Ninja"));
		typeof(BaseHold).GetField("_shildPrefab", field).SetValue(stage._baseholdPrefab, MakePath("Game/_stage/_prefabs/Soldier"));
		// Roboot and Ninja carry their boss category, while Soldier gets only its script.
		MakePath("Game/_stage/_prefabs/Roboot").AddComponent<Roboot>().category = BossCategory.Roboot;
		MakePath("Game/_stage/_prefabs/Ninja").AddComponent<Ninja>().category = BossCategory.Ninja;
		MakePath("Game/_stage/_prefabs/Soldier").AddComponent<Soldier>();
		// A body's cell is given when it is placed (MainBody.Init); in the prefab it names no cell of the board, and holds
		// none (a cell under each copy, destroyed with it, would null the stage all StageObjects share).
		foreach (MainBody body in MakePath("Game/_stage/_prefabs").GetComponentsInChildren<MainBody>(true))
		{
			// Passing true makes GetComponentsInChildren include inactive objects, and everything
			// under the hidden holder is inactive. Each body's _basehold field is pointed at the
			// cell prefab itself.
			typeof(MainBody).GetField("_basehold", field).SetValue(body, stage._baseholdPrefab);
			// DestroyImmediate removes the child at once rather than at the end of the frame, so
			// it is gone before any copy of the body is made.
			UnityEngine.Object.DestroyImmediate(body.transform.Find("_basehold").gameObject);
		}
		// The Weather object sits under Flyweights; MakePath reuses an object of that name if
		// SetFlyweights already made one, and creates it otherwise.
		Weather weather = MakePath("Flyweights/Weather").AddComponent<Weather>();
		// The three Animators come from tangGuo0 to tangGuo2, so effect index i is the child
		// tangGuo i.
		typeof(Weather).GetField("_tangGuoEffects", field).SetValue(weather, Enumerable.Range(0, 3)
			.Select(i => MakePath("Flyweights/Weather/tangGuo" + i).AddComponent<Animator>()).ToArray());
		// Like the collect pack, the mission collect has exactly one item.
		MissionCollect collect = MakePath("Game/GameUI/Background/_missionCollect").AddComponent<MissionCollect>();
		collect._items = new[] { MakePath("Game/GameUI/Background/_missionCollect/item").AddComponent<MissionCollectItem>() };
		// Written last, onto the background that Build passed in.
		typeof(Background).GetField("_missionCollect", field).SetValue(background, collect);
	}

	// The loading screen's jewels, each an animated sprite that hops in turn while the next scene loads.
	static void SetLoadingJewels(SceneController loader)
	{
		// Both arrays are sized three and filled by the same index, so animation object i and
		// sprite i belong to the same jewel, jewel0 to jewel2.
		loader._loadingAni = new GameObject[3];
		loader._loadingImg = new UISprite[3];
		for (int i = 0; i < 3; i++)
		{
			loader._loadingAni[i] = MakePath("SceneLoader/jewel" + i);
			// The Animation and the UISprite share one object, and the image array holds the
			// sprite.
			loader._loadingAni[i].AddComponent<Animation>();
			loader._loadingImg[i] = loader._loadingAni[i].AddComponent<UISprite>();
		}
	}

	// The chapter list and its scroll panel, whose row is the chapter list item's prefab.
	static void SetChapterList(NewLobbyControl lobby)
	{
		const string path = "UI_HLobby/UIControl/Anchor/ChapterList";
		// ChapterList is added rather than fetched, because no table row gives this object that
		// script, although the ChapterListGoldFly row has already made the object itself.
		lobby.chapterList = MakePath(path).AddComponent<ChapterList>();
		UIDraggablePanel2 panel = MakePath(path + "/_dragPanel").AddComponent<UIDraggablePanel2>();
		// The row is loaded under the same MapPrefab key that Register gave ChapterListItem
		// content.
		panel.TemplatePrefab = Resources.Load<GameObject>(MapPrefab + "ChapterListItem");
		// _dragPanel is private on ChapterList.
		typeof(ChapterList).GetField("_dragPanel", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(lobby.chapterList, panel);
	}

	// The beer park: its chapter is the map's chapter prefab, its gifts the park's gift prefabs; hidden until the park is
	// entered (NewLobbyControl.OnBearParkButtonClick shows it).
	static void SetBeerPark(NewLobbyControl lobby)
	{
		// MakePath creates the controller under UI_HLobby. It is hidden before its script is
		// added, so BeerParkController does not wake until the park is shown.
		GameObject controller = MakePath("UI_HLobby/_beerParkController");
		controller.SetActive(false);
		// The chained assignment stores the controller on the lobby and keeps it in a local for
		// the template lines.
		BeerParkController park = lobby._beerParkController = controller.AddComponent<BeerParkController>();
		// The park's chapter template is the same HorizontalStage prefab the map uses, and its
		// gift templates are the two gift prefabs appended to Register's Lobby loop.
		park.TemplatePrefab = Resources.Load<GameObject>(MapPrefab + "HorizontalStage");
		park.beerParkGiftTemplete = Resources.Load<GameObject>(MapPrefab + "BeerParkGift");
		park.beerParkBigGiftTemplete = Resources.Load<GameObject>(MapPrefab + "BeerParkBigGift");
	}

	// The map: its scroll list of chapters (one above another, dragged up and down, the row a HorizontalStage prefab) and the lobby's
	// pool, whose templates are the map's prefabs, one a NewLobbyControl.indexer (a name with no class of its own is a blank prefab).
	static void SetMap(NewLobbyControl lobby)
	{
		const string path = "UI_HLobby/UIControl/Anchor/Stage/_scroll";
		// Single keeps a UIDraggablePanel already on _scroll and adds one otherwise.
		// HorizontalStageController then takes it as its scroll.
		UIDraggablePanel scroll = Single<UIDraggablePanel>(MakePath(path));
		GameObject.Find("UI_HLobby/UIControl/Anchor/Stage").GetComponent<HorizontalStageController>()._scroll = scroll;
		// With one chapter per line and a cell height of 1136, the chapters are stacked 1136 units
		// apart down the list.
		scroll.LineCount = 1;
		scroll.CellHeight = 1136;
		scroll.movement = UIScrollView.Movement.Vertical;
		// The clip region is centred on the panel and is 720 wide by 1136 high, the size of one
		// chapter cell, so one full chapter is in view when the list rests on a cell.
		scroll.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 720, 1136);
		// The scroll's row is the HorizontalStage prefab, the same one the beer park uses.
		scroll.TemplatePrefab = Resources.Load<GameObject>(MapPrefab + "HorizontalStage");
		// The lobby's pool lives on UI_HLobby/_flyweights and is written to the lobby's private
		// field by reflection.
		Flyweights flyweights = Single<Flyweights>(MakePath("UI_HLobby/_flyweights"));
		typeof(NewLobbyControl).GetField("_flyweights", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(lobby, flyweights);
		var templates = new System.Collections.Generic.List<Flyweights.Template>();
		// Templates follow the indexer's value order, each loaded from Prefabs/Lobby/ plus the
		// member's name, so the pool's template i comes from the enum's i-th name.
		foreach (string name in Enum.GetNames(typeof(NewLobbyControl.indexer)))
			templates.Add(new Flyweights.Template { prefab = Resources.Load<GameObject>(MapPrefab + name) });
		typeof(Flyweights).GetField("_templates", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(flyweights, templates);
	}

	/// <summary>
	/// Both Register's keys and the Load calls use this constant, so they always agree on the
	/// Prefabs/Lobby/ paths.
	/// </summary>
	const string MapPrefab = "Prefabs/Lobby/";

	// The component the object has (the engine may have made it for a field already), else a new one.
	static T Single<T>(GameObject go) where T : Component
	{
		// FirstOrDefault gives null for an empty component array, and ?? then adds one, so the
		// object ends with a T whether or not it had one before.
		return go.GetComponents<T>().FirstOrDefault() ?? go.AddComponent<T>();
	}

	// The level start popup: its three item slots (a toggle that selects its item, with the item's sprite, counts and effects), its two
	// backgrounds, the goal's four blocks and the friends' seven colour goals.
	static void SetLevelStart(GameObject prefab)
	{
		// The popup is fetched first, and everything below writes its fields.
		LevelStartPopup popup = prefab.GetComponent<LevelStartPopup>();
		// Range(1, 3) yields item_slot_01 to item_slot_03, so slots[0] is item_slot_01. Every
		// per-slot array below follows this order.
		Transform[] slots = Enumerable.Range(1, 3).Select(i => prefab.transform.Find("Popup/prot/items/item_slot_0" + i)).ToArray();
		popup._itemToggle = slots.Select(s => s.GetComponent<UIToggle>()).ToArray();
		popup._itemButton = slots.Select(s => s.GetComponent<UIButton>()).ToArray();
		// Each toggle's change list is set to its own handler, slot 1 to SelectItem01 and so on,
		// replacing any handler that was there.
		EventDelegate.Set(popup._itemToggle[0].onChange, popup.SelectItem01);
		EventDelegate.Set(popup._itemToggle[1].onChange, popup.SelectItem02);
		EventDelegate.Set(popup._itemToggle[2].onChange, popup.SelectItem03);
		// In takes the named child of each slot, so _items[0] is the sprite of
		// item_slot_01/_items.
		popup._items = In<UISprite>(slots, "_items");
		popup._events = In<UISprite>(slots, "_events");
		popup._InventoryCnt = In<UILabel>(slots, "_InventoryCnt");
		popup._freeCnt = In<UILabel>(slots, "_freeCnt");
		popup._selectItemAni = In<Animation>(slots, "_selectItemAni");
		popup._selectItemLight = In<Animation>(slots, "_selectItemLight");
		// Private fields go through SetField, and the GameObject arrays are built from the
		// transforms found.
		SetField(popup, "_countSprites", In<UISprite>(slots, "_countSprites"));
		SetField(popup, "_itemEffects", In<Transform>(slots, "_itemEffects").Select(t => t.gameObject).ToArray());
		SetField(popup, "_itemDisable", In<Transform>(slots, "_itemDisable").Select(t => t.gameObject).ToArray());
		// bg0 and bg1 sit at the popup root, not inside a slot.
		SetField(popup, "_bgSpriteObj", Enumerable.Range(0, 2).Select(i => prefab.transform.Find("bg" + i).gameObject).ToArray());
		// Four blocks, block0 to block3, and seven friends, friend0 to friend6, are each a
		// UISprite at the root.
		popup._normalBlock = Enumerable.Range(0, 4).Select(i => prefab.transform.Find("block" + i).GetComponent<UISprite>()).ToArray();
		popup._friends = Enumerable.Range(0, 7).Select(i => prefab.transform.Find("friend" + i).GetComponent<UISprite>()).ToArray();
	}

	// A language popup's five buttons, one an LPLanguage in its order, each with its selection ring.
	static void SetLanguageButtons(Component popup)
	{
		// Casting 0 to 4 to LPLanguage and concatenating it gives the member names as child names
		// under _languageButtons; a value with no member would give its digits instead. The
		// buttons array keeps enum order.
		Transform[] buttons = Enumerable.Range(0, 5).Select(i => popup.transform.Find("_languageButtons/" + (LPLanguage)i)).ToArray();
		// SetField works on the popup's runtime type, so this line serves both popups that call
		// the helper.
		SetField(popup, "_languageButtons", buttons.Select(b => b.GetComponent<UISprite>()).ToArray());
		// Each button's selection ring is its child named _languageSelRound, taken in the same
		// order.
		SetField(popup, "_languageSelRound", In<Transform>(buttons, "_languageSelRound").Select(t => t.gameObject).ToArray());
	}

	// The colour blindness popup's choices: a toggle group of the three filters, and its OK button.
	static void SetColorBlindness(GameObject prefab)
	{
		// The popup is fetched first, because its methods are bound to the toggles and the button.
		ColorBlindnessPopup popup = prefab.GetComponent<ColorBlindnessPopup>();
		// These give the children ToggleForNormal, ToggleForRed and ToggleForBlue.
		foreach (string type in new[] { "Normal", "Red", "Blue" })
		{
			UIToggle toggle = prefab.transform.Find("ToggleFor" + type).GetComponent<UIToggle>();
			// Giving all three the same non-zero group makes NGUI treat them as one choice:
			// turning one on turns the others off.
			toggle.group = 1;
			// All three toggles report to the same OnSelectToggle, which replaces any earlier
			// change handler.
			EventDelegate.Set(toggle.onChange, popup.OnSelectToggle);
		}
		EventDelegate.Set(prefab.transform.Find("OkayButton").GetComponent<UIButton>().onClick, popup.OnOkay);
	}

	static T[] In<T>(Transform[] parents, string name) where T : Component
	{
		// The result holds one entry per parent, in the parents' order, so index i of each result
		// lines up with index i of the others.
		return parents.Select(p => p.Find(name).GetComponent<T>()).ToArray();
	}

	static void SetField(object target, string field, object value)
	{
		// The field is looked up on the target's runtime type, public or not. A private field
		// declared on a base class is not found by this lookup.
		target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(target, value);
	}

	// The friend and task counts sit on their badges, the sprites shown or hidden with the count.
	static void SetBadges(LobbyUIControl lobby)
	{
		// Two badges, FriendBadge and TaskBadge, each hold the label named after the lobby field.
		lobby._friendCount = Badge("FriendBadge", "_friendCount");
		lobby._taskCount = Badge("TaskBadge", "_taskCount");
	}

	static UILabel Badge(string badge, string label)
	{
		// Both badges sit directly under Bottom_Panel, which the table's Bottom_Panel row has
		// already made.
		string path = "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/" + badge;
		MakePath(path).AddComponent<UISprite>();
		// The label is the badge's child, so Badge("FriendBadge", "_friendCount") makes
		// .../Bottom_Panel/FriendBadge/_friendCount.
		return MakePath(path + "/" + label).AddComponent<UILabel>();
	}

	// The first start's cartoon: its eleven frames (hidden until their turn; the first six on Screen1, which the cartoon hides
// at the seventh), each fading in over a second as it shows and then calling SplashOnFinish, as each picture's animation
// ends; and the skip button that ends it (hidden until the cartoon starts).
	static void SetCartoon(LoginCartoon cartoon)
	{
		// A new list is made on each build and filled in frame order.
		cartoon.spriteList = new System.Collections.Generic.List<UISprite>();
		for (int i = 0; i < 11; i++)
		{
			// An index below 6 puts the frame under Screen1, and any other under Screen2: frame3
			// goes to Screen1/frame3 and frame7 to Screen2/frame7.
			UISprite frame = MakePath("UI_Popup/Camera_UI/UIControl/Anchor/LoginCartoon/" + (i < 6 ? "Screen1" : "Screen2") + "/frame" + i).AddComponent<UISprite>();
			// Each frame is hidden before its tween is added, so the tween does not run until the
			// cartoon shows that frame.
			frame.gameObject.SetActive(false);
			TweenAlpha animation = frame.gameObject.AddComponent<TweenAlpha>();
			// from is 0, so each frame starts fully transparent.
			animation.from = 0f;
			// SetOnFinished replaces the tween's finish list, so each frame reports to
			// SplashOnFinish once per play.
			animation.SetOnFinished(cartoon.SplashOnFinish);
			cartoon.spriteList.Add(frame);
		}
		// The skip button is made and bound before it is hidden.
		cartoon.skipButton = MakePath("UI_Popup/Camera_UI/UIControl/Anchor/LoginCartoon/skipButton").AddComponent<UIButton>();
		EventDelegate.Set(cartoon.skipButton.onClick, cartoon.SkipCartoon);
		cartoon.skipButton.gameObject.SetActive(false);
	}

	// The network controller's inspector list of the messages the client reads, "TypeName,index,assembly details" each.
	// RES_UseInven and RES_V250_UseItem share an ID: the client handles RES_UseInven, so it comes last and wins.
	static void SetProtocols(NetworkController controller)
	{
		// Only the assembly that holds NetworkController is searched.
		Assembly game = typeof(NetworkController).Assembly;
		// The assembly's full name from its first comma on, that is its version, culture and
		// key-token parts, is appended to each entry.
		string details = game.FullName.Substring(game.FullName.IndexOf(','));
		// The kept types are concrete subclasses of RENVIVIA.IMessage whose names do not start
		// with REQ_ and that declare a public static nMsgID. All other kept types sort first by
		// full name, with RES_UseInven last, and Select numbers them after sorting; each index is
		// a position in that order, so a new message type shifts the indexes of every type sorted
		// after it.
		controller._lstProtocol = game.GetTypes()
			.Where(t => t.IsSubclassOf(typeof(RENVIVIA.IMessage)) && !t.IsAbstract && !t.Name.StartsWith("REQ_")
				&& t.GetField("nMsgID", BindingFlags.Public | BindingFlags.Static) != null)
			.OrderBy(t => t == typeof(RES_UseInven)).ThenBy(t => t.FullName)
			.Select((t, i) => t.FullName + "," + i + details).ToList();
	}

	// The shop's heart slots (each with its sale and normal price sets, whose buy buttons hand the click to the popup
	// through UIEventTrigger, as the popup reads the slot from UIEventTrigger.current) and its five ruby packs.
	static void SetShop(GameObject prefab)
	{
		ShopPopup shop = prefab.GetComponent<ShopPopup>();
		// Both containers are found once and then serve as parents for the heart slots and the
		// ruby packs.
		Transform hearts = prefab.transform.Find("_heartContainer"), rubies = prefab.transform.Find("_rubyContainer");
		// There are two heart slots, Heart0 and Heart1, and every array here is indexed by slot.
		GameObject[] slots = new GameObject[2], noSale = new GameObject[2], sale = new GameObject[2], left = new GameObject[2];
		UILabel[] priceOld = new UILabel[2], priceNow = new UILabel[2], price = new UILabel[2];
		for (int i = 0; i < 2; i++)
		{
			slots[i] = hearts.Find("Heart" + i).gameObject;
			// Each slot has a NoSale set, a Sale set and a Left object as direct children.
			noSale[i] = slots[i].transform.Find("NoSale").gameObject;
			sale[i] = slots[i].transform.Find("Sale").gameObject;
			left[i] = slots[i].transform.Find("Left").gameObject;
			left[i].transform.Find("leftLabelNum").GetComponent<UILabel>();
			// The normal price sits in NoSale, and the old and new prices sit in Sale.
			price[i] = noSale[i].transform.Find("Price").GetComponent<UILabel>();
			priceOld[i] = sale[i].transform.Find("PriceOld").GetComponent<UILabel>();
			priceNow[i] = sale[i].transform.Find("PriceNow").GetComponent<UILabel>();
			// Both price sets of a slot get a Buy_button wired the same way.
			foreach (GameObject set in new[] { noSale[i], sale[i] })
			{
				Transform buy = set.transform.Find("Buy_button");
				buy.GetComponent<UIButton>();
				// Set leaves the heart handler as the trigger's only click delegate.
				EventDelegate.Set(buy.GetComponent<UIEventTrigger>().onClick, shop.OnBuyHeartButtonClicked);
			}
		}
		// There are five packs, Ruby0 to Ruby4, each with a Count and a Price label; these are
		// also the parents of the five buy button rows in the buttons table.
		GameObject[] packs = new GameObject[5];
		UILabel[] counts = new UILabel[5], prices = new UILabel[5];
		for (int i = 0; i < 5; i++)
		{
			packs[i] = rubies.Find("Ruby" + i).gameObject;
			counts[i] = packs[i].transform.Find("Count").GetComponent<UILabel>();
			prices[i] = packs[i].transform.Find("Price").GetComponent<UILabel>();
		}
		// Each pair names a private ShopPopup field and the value built above for it.
		var fields = new (string name, object value)[]
		{
			("_heartContainer", hearts.gameObject), ("_rubyContainer", rubies.gameObject), ("_heartBuyObjs", slots), ("_normalHeartNoSale", noSale), ("_normalHeartSale", sale), ("leftBuyInfoObjs", left),
			("_nosaleHeartPrice", price), ("_saleHeartPriceOld", priceOld), ("_saleHeartPriceNow", priceNow),
			("_rubyItemContainers", packs), ("_rubyItemRubyCount", counts), ("_rubyItemRubyPrice", prices),
		};
		foreach (var field in fields)
			typeof(ShopPopup).GetField(field.name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(shop, field.value);
		// The item tab's list: a row of three goods side by side, each a button that hands the tap to the row.
		shop._itemDragPanel = SetList(prefab, "_itemContainer/_itemDragPanel", typeof(UIDraggablePanel2), typeof(ShopItemListRow));
		// The row script here is the one SetList has just added.
		ShopItemListRow row = shop._itemDragPanel.TemplatePrefab.GetComponent<ShopItemListRow>();
		// Range(1, 3) yields item1 to item3, so goods[0] is item1.
		ShopItemListItem[] goods = Enumerable.Range(1, 3).Select(i => row.transform.Find("item" + i).GetComponent<ShopItemListItem>()).ToArray();
		// (i - 1) * 180 puts item1 at x -180, item2 at 0 and item3 at 180, so the three goods sit
		// side by side, centred on the row.
		for (int i = 0; i < 3; i++)
			goods[i].transform.localPosition = new Vector3((i - 1) * 180f, 0f, 0f);
		(row.item1, row.item2, row.item3) = (goods[0], goods[1], goods[2]);
	}

	// The item purchase popup: its widget lists hold the black set (in the lobby) and the blue one (in a level).
	static void SetShopItemBuy(GameObject prefab)
	{
		// The popup is fetched once, and its array fields are then filled from the copy's two
		// sets.
		ShopItemBuyPopup popup = prefab.GetComponent<ShopItemBuyPopup>();
		// DeclaredOnly limits this to fields ShopItemBuyPopup declares itself, and only array
		// fields are filled. Each gets two entries, from _bgBlack and then _bgBlue plus the
		// field's name, each the component of the array's element type.
		foreach (FieldInfo f in typeof(ShopItemBuyPopup).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => f.FieldType.IsArray))
			Set(popup, f.Name, new[] { "_bgBlack", "_bgBlue" }.Select(set => prefab.transform.Find(set + "/" + f.Name).GetComponent(f.FieldType.GetElementType())).ToList());
	}

	// The mailbox's list stands in its box, which the popup shows for a tab with mail.
	static void SetMailbox(GameObject prefab)
	{
		// The box object is stored first, because the list below lives inside it.
		MessagePopup popup = prefab.GetComponent<MessagePopup>();
		popup._messageBox = prefab.transform.Find("_messageBox").gameObject;
		// Each tab's count sits on its badge, shown or hidden with the count.
		foreach (string count in new[] { "_friendCount", "_messageCount", "_giftCount" })
			Set(popup, count, prefab.transform.Find(count + "Badge/" + count).GetComponent<UILabel>());
		// SetList gives the list's hidden template its MessageListItem. The accept button rows
		// appended later find that script by walking up from the template's buttons.
		popup._dragPanel = SetList(prefab, "_messageBox/_dragPanel", typeof(UIDraggablePanel2), typeof(MessageListItem));
		// A row's remaining time sits on its own panel, which the row shows or hides.
		MessageListItem row = popup._dragPanel.TemplatePrefab.GetComponent<MessageListItem>();
		// The label is set on the template's MessageListItem, so every row copied from the
		// template starts with it.
		row._remainTime = row.transform.Find("RemainTime/_remainTime").GetComponent<UILabel>();
		row._remainTime.transform.parent.GetComponent<UISprite>();
		row._acceptGrayBtn.SetActive(false);   // shown for a friend's heart past the day's limit only
	}

	// The friend requests' rows and the friend list's rows, each with its four button titles (send, sent, ask, asked).
	static void SetFriends(GameObject prefab)
	{
		prefab.transform.Find("Popup/lstContainer").GetComponent<PartnerListPanel>();
		// The requests' count sits on its badge, shown or hidden with the count.
		prefab.GetComponent<PartnerPopup>()._messageCount = prefab.transform.Find("ReqBadge/_messageCount").GetComponent<UILabel>();
		prefab.transform.Find("Popup/requestContainer").GetComponent<PartnerReqPanel>();
		// Both friend lists pass UIDragPanelWithPaging as their panel type, and SetList casts the
		// result to UIDraggablePanel2. The requests' template gets PartnerReqListItem.
		SetList(prefab, "Popup/requestContainer/scrollView", typeof(UIDragPanelWithPaging), typeof(PartnerReqListItem));
		// The friend list's template gets PartnerListItem, whose button titles are set below.
		UIDraggablePanel2 list = SetList(prefab, "Popup/lstContainer/scrollView", typeof(UIDragPanelWithPaging), typeof(PartnerListItem));
		GameObject[] titles = new GameObject[4];
		// The titles are title0 to title3 in order, all children of the row template.
		for (int i = 0; i < 4; i++)
			titles[i] = list.TemplatePrefab.transform.Find("title" + i).gameObject;
		// The titles are written onto the template's PartnerListItem, so each copied row starts
		// with them.
		typeof(PartnerListItem).GetField("_buttonTitles", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(list.TemplatePrefab.GetComponent<PartnerListItem>(), titles);
	}

	// The friend's card: its buttons (send, ask) with their four titles in a container, its achievement list.
	static void SetFriendCard(GameObject prefab)
	{
		LPCommonFriendInfo card = prefab.GetComponent<LPCommonFriendInfo>();
		// The two buttons and the four titles all sit in _buttonContainer.
		Transform buttons = prefab.transform.Find("_buttonContainer");
		GameObject[] titles = new GameObject[4];
		for (int i = 0; i < 4; i++)
			titles[i] = buttons.Find("title" + i).gameObject;
		// The title array and both button fields are private on LPCommonFriendInfo.
		typeof(LPCommonFriendInfo).GetField("_buttonTitles", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(card, titles);
		typeof(LPCommonFriendInfo).GetField("_sendBtn", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(card, buttons.Find("_sendBtn").GetComponent<UIButton>());
		typeof(LPCommonFriendInfo).GetField("_inivateBtn", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(card, buttons.Find("_inivateBtn").GetComponent<UIButton>());
		// The achievement list is a UIDraggablePanel2 whose template carries
		// FriendAchievementItem.
		card._dragPanel = SetList(prefab, "_dragPanel", typeof(UIDraggablePanel2), typeof(FriendAchievementItem));
	}

	// A popup's scroll list, whose row template (hidden) holds the row's script. (A prefab's copy fills the fields it
	// leaves null only as it wakes, so the content sets those it makes.)
	static UIDraggablePanel2 SetList(GameObject prefab, string path, Type panelType, Type row)
	{
		// panelType picks which component to fetch, and the result is cast to UIDraggablePanel2,
		// so the type passed must be that class or derive from it.
		UIDraggablePanel2 panel = (UIDraggablePanel2)prefab.transform.Find(path).GetComponent(panelType);
		// The template is always the panel's direct child named TemplatePrefab.
		panel.TemplatePrefab = panel.transform.Find("TemplatePrefab").gameObject;
		// AddComponent always adds, so the row script is added once per copy of the prefab.
		panel.TemplatePrefab.AddComponent(row);
		// The template is hidden after the row script is added, so it never appears among the
		// list's rows as it stands.
		panel.TemplatePrefab.SetActive(false);
		// Callers that need the panel, such as the shop, the mailbox and the friend card, store
		// the returned value on their popup.
		return panel;
	}

	static GameObject MakePath(string path)
	{
		// The path is split on '/', so "Game/_stage/_prefabs" walks Game, then _stage, then
		// _prefabs.
		string[] parts = path.Split('/');
		// The first part goes through GameObject.Find, which sees only active objects. If none is
		// active, a new root of that name is made.
		GameObject go = GameObject.Find(parts[0]);
		if (go == null)
			go = new GameObject(parts[0]);
		for (int i = 1; i < parts.Length; i++)
		{
			// Transform.Find looks only at direct children, inactive ones included, so a child
			// under the hidden _prefabs holder is still reused.
			Transform child = go.transform.Find(parts[i]);
			if (child == null)
			{
				child = new GameObject(parts[i]).transform;
				// SetParent with false keeps the new child's local position at zero, so it sits on
				// its parent.
				child.SetParent(go.transform, false);
			}
			go = child.gameObject;
		}
		return go;
	}
}
