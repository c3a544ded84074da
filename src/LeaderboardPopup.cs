/*
 * Runs a leaderboard popup with four tabs: level, gold medal, master and coin-consumption
 * rankings, each backed by its own rank container and background object. A tab click checks the
 * network, clears the current stage of the other three containers, shows only the chosen container
 * and background, asks that container for data, and records the tab in _buttonType, so a repeat
 * click on the open tab does nothing. Full initial lists arrive through the OnReceive…RankList
 * methods, which forward them to the container and replace rank3List; the first, second and third
 * player buttons read rank3List to open profile info. Scroll responses go straight to the
 * container's SetItemsData. Clear hides everything and resets the tab to 0; it runs on close and
 * is handed to SetDelegate by both InitPopup overloads.
 */
using System.Collections.Generic;
using UnityEngine;

public class LeaderboardPopup : LPCommonPopup
{
    /// <summary>
    /// One container per tab; each is initialised with the popup's panel in Awake and toggled
    /// active so that only the selected tab's container shows.
    /// </summary>
    [SerializeField] private LevelRankContainer _levelRankContainer;
    [SerializeField] private GoldMedalRankContainer _goldMedalRankContainer;
    [SerializeField] private MasterRankContainer _masterRankContainer;
    [SerializeField] private ConsumeCoinRankContainer _consumeCoinRankContainer;
    /// <summary>
    /// Per-tab backgrounds, switched in step with the containers; Clear turns all four off.
    /// </summary>
    [SerializeField] private GameObject _backGroundLevel;
    [SerializeField] private GameObject _backGroundGold;
    [SerializeField] private GameObject _backGroundMaster;
    [SerializeField] private GameObject _backGroundConsume;
    /// <summary>
    /// Root background, scaled uniformly in Awake to match the NGUI root height.
    /// </summary>
    [SerializeField] private Transform _bg;

    public Transform title;

    public UILabel _titleLabel;

    /// <summary>
    /// Top entries of the most recent initial rank list, whichever tab it came from; indexes 0 to 2
    /// back the first, second and third player buttons.
    /// </summary>
    private List<RankData> rank3List;
    /// <summary>
    /// Selected tab: 0 none, 1 level, 2 gold medal, 3 master, 4 coin consumption. It also tells the
    /// help popup which ranking to explain.
    /// </summary>
    private int _buttonType;

    public override void OnDestroy()
    {
        base.OnDestroy();

        _levelRankContainer = null;
        _goldMedalRankContainer = null;
        _masterRankContainer = null;
        _consumeCoinRankContainer = null;
        _backGroundLevel = null;
        _backGroundGold = null;
        _backGroundMaster = null;
        _backGroundConsume = null;
        _titleLabel = null;
    }

    public override void Awake()
    {
        base.Awake();
        // Created before any response arrives, so the first OnReceive…RankList call can Clear it
        // without a null check.
        rank3List = new List<RankData>();
        _levelRankContainer.Init(panel);
        _goldMedalRankContainer.Init(panel);
        _masterRankContainer.Init(panel);
        _consumeCoinRankContainer.Init(panel);

        // Scale against a 1136-unit reference height: a manual height of 1136 gives 1.0, and 1334
        // gives about 1.174; z stays 1.
        float ratio = UITools.GetNGUIRootManualHeight() / 1136f;
        _bg.localScale = new Vector3(ratio, ratio, 1.0f);
    }

    private void Start()
    {
        if (UITools.isIphoneX)
        {
            UITools.RestrictForIphoneXTop(title);
        }
    }

    public override void OnClosePopupButtonClicked()
    {
        // Clear runs before the base close so that every container and background is reset; the
        // close flag guards against a second close resetting the state again.
        if (!close)
        {
            Clear();
            base.OnClosePopupButtonClicked();
        }
    }

    public  void OnServerBtnClick()
    {
        // When offline, the check shows the hint and returns true, so no sound plays and nothing
        // is toggled.
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        OnToggle(true, true, true);
    }

    public void OnPartnerBtnClick()
    {
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        OnToggle(false, true, true);
    }

    public void OnToggle()
    {
        OnToggle(true, false, true);
    }

    public void OnToggle(bool isServer,bool req,bool clearPanel)
    {
        
    }

    public void Clear()
    {
        _levelRankContainer.Clear();
        _goldMedalRankContainer.Clear();
        _masterRankContainer.Clear();
        _consumeCoinRankContainer.Clear();
        // Resets a field kept by the base popup, alongside the rest of the tab state.
        _closed = null;
        _backGroundLevel.SetActive(false);
        _backGroundGold.SetActive(false);
        _backGroundMaster.SetActive(false);
        _backGroundConsume.SetActive(false);
        // Back to "no tab", so the next open of any tab passes its same-tab guard and requests
        // data again.
        _buttonType = 0;
    }

    public void InitPopup()
    {
        // Registers Clear with the base popup before the level tab is opened.
        SetDelegate(Clear,false);
        // Opens on the level tab, which requests its data through the level container's ReqData.
        OnButtonClickLevelRank();
    }
    
    
    /// <summary>
    /// Same as the level tab handler, but it shows an already received initial list instead of
    /// requesting one.
    /// </summary>
    public void InitPopup(RES_GetInitRankList msg)
    {
        SetDelegate(Clear,false);
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            OnClosePopupButtonClicked();
            return;
        }
        // If the level tab is already open, the supplied message is dropped rather than shown
        // again.
        if (_buttonType == 1) {
            return;
        }
        _titleLabel.text = Localization.Get("lb_level");
        _goldMedalRankContainer.ClearCurrentStage();
        _masterRankContainer.ClearCurrentStage();
        _consumeCoinRankContainer.ClearCurrentStage();
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        _levelRankContainer.gameObject.SetActive(true);
        _goldMedalRankContainer.gameObject.SetActive(false);
        _masterRankContainer.gameObject.SetActive(false);
        _consumeCoinRankContainer.gameObject.SetActive(false);
        _backGroundLevel.SetActive(true);
        _backGroundGold.SetActive(false);
        _backGroundMaster.SetActive(false);
        _backGroundConsume.SetActive(false);
        _buttonType = 1;
        // Sends the list through the same path as a server response, so rank3List is also
        // refreshed.
        OnReceiveGetLevelRankList(msg);
    }

    public void OnButtonClickLevelRank()
    {
        // Each tab handler closes the whole popup when offline, not just the click.
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            OnClosePopupButtonClicked();
            return;
        }
        // Clicking the tab that is already open returns before any state changes or a new request
        // is sent.
        if (_buttonType == 1) {
            return;
        }
        _titleLabel.text = Localization.Get("lb_level");
        // The three inactive containers drop their current stage before the level container is
        // shown.
        _goldMedalRankContainer.ClearCurrentStage();
        _masterRankContainer.ClearCurrentStage();
        _consumeCoinRankContainer.ClearCurrentStage();

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        _levelRankContainer.gameObject.SetActive(true);
        _goldMedalRankContainer.gameObject.SetActive(false);
        _masterRankContainer.gameObject.SetActive(false);
        _consumeCoinRankContainer.gameObject.SetActive(false);
        // Requests data only after the container is made active; the reply is expected back
        // through OnReceiveGetLevelRankList and the level scroll handler.
        _levelRankContainer.ReqData();
        _backGroundLevel.SetActive(true);
        _backGroundGold.SetActive(false);
        _backGroundMaster.SetActive(false);
        _backGroundConsume.SetActive(false);
        _buttonType = 1;
    }

    public void OnButtonClickGoldMedalRank()
    {
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            OnClosePopupButtonClicked();
            return;
        }
        if (_buttonType == 2) {
            return;
        }
        // Same sequence as the level tab, with the gold medal container, background and tab number
        // 2.
        _titleLabel.text = Localization.Get("lb_jinpai");
        _levelRankContainer.ClearCurrentStage();
        _masterRankContainer.ClearCurrentStage();
        _consumeCoinRankContainer.ClearCurrentStage();

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        _levelRankContainer.gameObject.SetActive(false);
        _goldMedalRankContainer.gameObject.SetActive(true);
        _masterRankContainer.gameObject.SetActive(false);
        _consumeCoinRankContainer.gameObject.SetActive(false);
        _goldMedalRankContainer.ReqData();
        _backGroundLevel.SetActive(false);
        _backGroundGold.SetActive(true);
        _backGroundMaster.SetActive(false);
        _backGroundConsume.SetActive(false);
        _buttonType = 2;
    }
    
    public void OnButtonClickMasterRank()
    {
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            OnClosePopupButtonClicked();
            return;
        }
        if (_buttonType == 3) {
            return;
        }
        // Same sequence with the master container, background and tab number 3.
        _titleLabel.text = Localization.Get("lb_guanjun");
        _goldMedalRankContainer.ClearCurrentStage();
        _levelRankContainer.ClearCurrentStage();
        _consumeCoinRankContainer.ClearCurrentStage();

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        _levelRankContainer.gameObject.SetActive(false);
        _goldMedalRankContainer.gameObject.SetActive(false);
        _masterRankContainer.gameObject.SetActive(true);
        _consumeCoinRankContainer.gameObject.SetActive(false);
        _masterRankContainer.ReqData();
        _backGroundLevel.SetActive(false);
        _backGroundGold.SetActive(false);
        _backGroundMaster.SetActive(true);
        _backGroundConsume.SetActive(false);
        _buttonType = 3;
        
    }
    
    public void OnButtonClickConsumeCoinRank()
    {
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            OnClosePopupButtonClicked();
            return;
        }
        if (_buttonType == 4) {
            return;
        }
        // Same sequence with the coin-consumption container, background and tab number 4.
        _titleLabel.text = Localization.Get("lb_caifu");
        _goldMedalRankContainer.ClearCurrentStage();
        _masterRankContainer.ClearCurrentStage();
        _levelRankContainer.ClearCurrentStage();

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        _levelRankContainer.gameObject.SetActive(false);
        _goldMedalRankContainer.gameObject.SetActive(false);
        _masterRankContainer.gameObject.SetActive(false);
        _consumeCoinRankContainer.gameObject.SetActive(true);
        _consumeCoinRankContainer.ReqData();
        _backGroundLevel.SetActive(false);
        _backGroundGold.SetActive(false);
        _backGroundMaster.SetActive(false);
        _backGroundConsume.SetActive(true);
        _buttonType = 4;
    }

    /// <summary>
    /// Scroll responses only update the container's items; unlike the initial lists, they leave
    /// rank3List unchanged.
    /// </summary>
    public void OnReceiveGetLevelRankScroll(RES_GetRankList msg)
    {
        _levelRankContainer.SetItemsData(msg);
    }

    public void OnReceiveGetLevelRankList(RES_GetInitRankList msg)
    {
        // Empties the previous list object before the field is pointed at the new message's
        // firstList.
        rank3List.Clear();
        rank3List = msg.firstList;

        _levelRankContainer.OnReceiveServerRankList(msg);
    }

    public void OnReceiveGetGoldMedalRankList(RES_GetInitRankList msg)
    {
        rank3List.Clear();
        rank3List = msg.firstList;
       
        _goldMedalRankContainer.OnReceiveServerRankList(msg);
    }

    public void OnReceiveGetGoldMedalScroll(RES_GetRankList msg)
    {
        _goldMedalRankContainer.SetItemsData(msg);
    }

    public void OnReceiveGetMasterScroll(RES_GetRankList msg)
    {
        _masterRankContainer.SetItemsData(msg);
    }

    public void OnReceiveGetMasterRankList(RES_GetInitRankList msg)
    {
        rank3List.Clear();
        rank3List = msg.firstList;
       
        _masterRankContainer.OnReceiveServerRankList(msg);
    }
    
    public void OnReceiveGetConsumeScroll(RES_GetRankList msg)
    {
        _consumeCoinRankContainer.SetItemsData(msg);
    }

    public void OnReceiveGetConsumeCoinRankList(RES_GetInitRankList msg)
    {
        rank3List.Clear();
        rank3List = msg.firstList;
       
        _consumeCoinRankContainer.OnReceiveServerRankList(msg);
    }

    public void OnClickHelpButton()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        // The help popup is given the current tab number, which is 0 if no tab is selected.
        PopupManager.instance.ShowPopup<RankHelpInfoPopup>(null, 0f, false, false).SetInfo(_buttonType);
    }

    public void OnFirstPlayerBtnClick()
    {
        // Unlike the server and partner buttons, these player buttons play the sound before the
        // offline check.
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }

        // An entry with no userId opens nothing; otherwise the head URL, name and number from that
        // rank entry are passed to the friend info display.
        if (rank3List[0].userId == null)
        {
            return;
        }
        LPCommonFriendInfo.OnInfoShow(rank3List[0].headUrl,rank3List[0].userName,rank3List[0].userNum);
    }
    
    public void OnSecondPlayerBtnClick()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }

        // Reads entry 1 of the latest initial list, the second-place player.
        if (rank3List[1].userId == null)
        {
            return;
        }
        LPCommonFriendInfo.OnInfoShow(rank3List[1].headUrl,rank3List[1].userName,rank3List[1].userNum);
    }
    
    public void OnThirdPlayerBtnClick()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }
        
        // Reads entry 2 of the latest initial list, the third-place player.
        if (rank3List[2].userId == null)
        {
            return;
        }
        LPCommonFriendInfo.OnInfoShow(rank3List[2].headUrl,rank3List[2].userName,rank3List[2].userNum);
    }
    
    
}
