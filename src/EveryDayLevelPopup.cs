/*
 * Runs the daily-level popup: a countdown label, today's and yesterday's king rankings behind two
 * tabs, a reward panel and a collection progress bar. REQOpenDailyLevel sends the open request,
 * and SetInfo takes the response and fills every section from it. Update ticks the countdown each
 * frame, and OnApplicationPause removes the time spent paused from it. The public _bHideTips and
 * _iTipsIndex fields are shared with EveryDayLevelReward items, which read them each frame to
 * decide when to close their gift tips. Close, play and background handlers clear the ranking
 * views and stop the progress coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class EveryDayLevelPopup : LPCommonPopup
{
    [SerializeField]
    private UILabel _activityTimeLable;
    public EveryDayRewardPanel _everyDayRewardPanel;
    [SerializeField]
    private RankTodayKing _rankTodayKing;
    [SerializeField]
    private RankYesterdayKing _rankYesterdayKing;
    [SerializeField]
    private GameObject _rankContainer;
    [SerializeField]
    private GameObject _rewardContainer;
    [SerializeField]
    private UIPanel _maskPanel;
    [SerializeField]
    private UIToggle _rankKingToday;
    [SerializeField]
    private UIToggle _rankKingYesday;
    [SerializeField]
    private UIPanel _progressContainerPanel;
    public UISprite _tangguo;
    [SerializeField]
    private UISlider _progressBar;
    public UILabel _progressLabel;
    public UISprite _progressBG;
    public RES_V244_OpenDailyLevel _data;

    /// <summary>
    /// Seconds left in the activity, taken from msg.lastTime in SetInfo. It is reduced by frame
    /// time in InitTime and by paused wall-clock time in OnApplicationPause. A value of zero or
    /// less blocks OnGoPlayLevelClick.
    /// </summary>
    private float time;
    /// <summary>
    /// Set only by the today tab handlers. Once set, later SetInfo calls ask both rankings to
    /// reload while the popup is active.
    /// </summary>
    bool _isUpdateRankKing;

    //每日关卡PBR数值

    int collectRewardMin = 0;
    /// <summary>
    /// Bounds of the progress ratio in SetInfo. The collect-reward loop there does not change them,
    /// so the bar measures collect_sum against 0..99999.
    /// </summary>
    int collectRewardMax = 99999;
    int collectLock = 0;

    float _progressValue;

    public UIDragPanelWithPaging _RankTodayKing;

    public UIDragPanelWithPaging _RankYesterdayKing;

    public UIDraggablePanel2 _WeeklyDragPanel;


    /// <summary>
    /// Any click on the popup, or a drag in any of the three list panels, sets this to true. An
    /// open EveryDayLevelReward tip sees it in its Update, closes itself and resets the flag to
    /// false.
    /// </summary>
    public bool _bHideTips = false;

    /// <summary>
    /// Index of the reward item whose gift tip is open, or -1 if none.
    /// EveryDayLevelReward.onGiftPressed writes it.
    /// </summary>
    public int _iTipsIndex = -1;


    public GameObject _yeqian;
    public GameObject _yeqianTodayLabel;
    public GameObject _yeqianYesterdayLabel;

    public GameObject _TodayReward;


    public override void Awake()
    {
        base.Awake();
        // Both ranking views are bound to this popup's panel before first use. The rank area stays
        // hidden until ShowEveryDayContent.
        _rankTodayKing.Init(this.panel);
        _rankYesterdayKing.Init(this.panel);

        _rankContainer.SetActive(false);
    }

    void Start()
    {
    }

    public override void OnDestroy()
    {
        _rankTodayKing.Clear();
        _rankYesterdayKing.Clear();
        _rankTodayKing = null;
        _rankYesterdayKing = null;
        _everyDayRewardPanel = null;

        _activityTimeLable = null;
        _rewardContainer = null;
        _maskPanel = null;
        base.OnDestroy();
    }
    void InitTime()
    {
        // Counts down by frame time each frame. At or below zero the label switches to the
        // localized "not open" text and the counter stops.
        if (time <= 0)
        {
            _activityTimeLable.text = Localization.Get("lb_everyday_activitips");
        }
        else
        {
            time -= Time.deltaTime;
            _activityTimeLable.text = LPCommon.instance.SecondToHour(time);
        }

    }

    void Update()
    {
        InitTime();

        // Once the flag is set, the drag checks are skipped until a reward item clears it again.
        if(!_bHideTips)
        {
            if(_WeeklyDragPanel.isDragging
                || _RankTodayKing.isDragging
                || _RankYesterdayKing.isDragging)
            {
                _bHideTips = true;
            }
        }


    }

    public void InitREQ()
    {
        REQOpenDailyLevel();
    }

    public void REQOpenDailyLevel()
    {
        REQ_V244_OpenDailyLevel req = new REQ_V244_OpenDailyLevel();
        req.nUserNo = LPCommon.instance.user._number;
        NetworkController.instance.HttpAsyncCall(req, true, false, -1, "rest/");
    }

    public void HideEveryDayContent()
    {
        _rankContainer.SetActive(false);
        _rewardContainer.SetActive(false);
        _TodayReward.SetActive(false);
    }

    public void ShowEveryDayContent()
    {
        _rankContainer.SetActive(true);
        _rewardContainer.SetActive(true);
        _TodayReward.SetActive(true);
        // The today-tab setup goes through Invoke with zero delay rather than being called
        // directly, so it runs on a later Unity update.
        Invoke("onClickToday", 0f);
        SetDelegate(null, false);
    }

    public void SetInfo(RES_V244_OpenDailyLevel msg)
    {
        // A reward that has been granted but not yet received is shown in a RefreshEffPopup before
        // the rest of the data is applied.
        if (msg.isHaveReceiveReward && !msg.rewardReceiveInfo.isReceive)
        {
            PopupManager.instance.ShowPopup<RefreshEffPopup>(null,0, false, false).SetInfo(msg);
        }
        _data = msg;
        //每日关卡PBR数值
        collectRewardMin = 0;
        collectRewardMax = 99999;
        collectLock = 0;
        // For each collect-reward tier whose _key lies strictly between receive_info and
        // collect_sum, every reward in it is logged. Ruby and friend-coin rewards are logged with
        // the current balance, and other types as items. Nothing is logged when collect_sum equals
        // receive_info.
        for(int i = 0 ; i < msg.collectRewardList.Count; i++)
        {
            if ( msg.myCollectRewardReceiveStatus.collect_sum != msg.myCollectRewardReceiveStatus.receive_info
                && msg.collectRewardList[i]._key > msg.myCollectRewardReceiveStatus.receive_info
                && msg.collectRewardList[i]._key < msg.myCollectRewardReceiveStatus.collect_sum)
            {
                for (int j = 0; j < msg.collectRewardList[i]._rewardList.Count; j++)
                {
                    Reward tmpreward = msg.collectRewardList[i]._rewardList[j];

                    if(tmpreward.rewardType == CommonRewardType.CRT_RUBY)
                    {
                        GrowthyController.MoneyGetDailyWeeklyRewardLog(tmpreward.rewardType,""+tmpreward.rewardAmount ,""+LPCommon.instance.ruby);
                    }
                    else if(tmpreward.rewardType == CommonRewardType.CRT_FRIEND_COIN)
                    {
                        GrowthyController.MoneyGetDailyWeeklyRewardLog(tmpreward.rewardType,""+tmpreward.rewardAmount ,""+LPCommon.instance.friendCoin);
                    }
                    else
                    {
                        GrowthyController.ItemDailyWeeklyRewardLog(tmpreward.rewardType, (int)tmpreward.rewardAmount);
                    }
                }
                                    
            }
        }
        //每日关卡PBR数值

        if(this.isActiveAndEnabled && _isUpdateRankKing)
        {
            _rankTodayKing.ReqData();
            _rankYesterdayKing.ReqData();        
        }

        _rankTodayKing.SetData(msg);


        // Puts the tab marker back on the today tab at x = -140, matching onClickToday.
        _yeqian.transform.localPosition = new Vector3(-140,-1,0);
        _yeqianTodayLabel.gameObject.SetActive(true);
        _yeqianYesterdayLabel.gameObject.SetActive(false);

        _everyDayRewardPanel.SetData(msg, panel);

        DailyLevelKingRank rankdata = new DailyLevelKingRank();
        rankdata.name = LPCommon.Nick;
        rankdata.rank = msg.myKingRank;
        rankdata.userNum = LPCommon.instance.user._number;
        rankdata.userMid = LPCommon.instance.user._profile._mid;
        rankdata.kingTimes = msg.myKingCount;
        // The player's own yesterday-rank row uses the head URL, or the numeric HeadID as text
        // when that URL is null or empty.
        if(string.IsNullOrEmpty(LPCommon.headUrl))
        {
            rankdata.avatarUrl = LPCommon.HeadID.ToString();
        }
        else
        {
            rankdata.avatarUrl = LPCommon.headUrl;
        }
        _rankYesterdayKing.SetMyData(rankdata);


        time = msg.lastTime;

        _activityTimeLable.text = LPCommon.instance.SecondToHour(time);
        NewLobbyControl.instance.SetEveryDayTips(msg.myLevelTimes < msg.maxLevelTimes);

        // Keeps the progress bar's panel drawn one depth above the popup's panel.
        _progressContainerPanel.depth = panel.depth+1;
        _progressBar.foregroundWidget = _progressBG ;

        _progressLabel.text = msg.myCollectRewardReceiveStatus.collect_sum + "/" + collectRewardMax;
        // Moves the candy icon to the left of the centred label by half the label's width plus 5.
        _tangguo.transform.localPosition = new Vector3(-(_progressLabel.width/2+5),3,0);

        // The bar restarts from 0 so the coroutine animates up from empty.
        _progressBar.value = 0;
        if(collectRewardMax > collectRewardMin)
        {
            // With min 0 and max 99999, a collect_sum of 500 gives 500 / 99999, about 0.005. The
            // bar is hidden when the ratio is 0 or below.
            _progressValue = (float)(msg.myCollectRewardReceiveStatus.collect_sum - collectRewardMin) / (collectRewardMax - collectRewardMin);
        }
        else
        {
            _progressValue = 1;
        }

        _progressBar.gameObject.SetActive(_progressValue>0);
        // Stops any earlier animation first, so two coroutines never write to the bar at once.
        // Inactive objects cannot run coroutines, so the value is set directly instead.
        StopCoroutine("UpdateWeeklyPbr");
        if(isActiveAndEnabled)
        {
            StartCoroutine("UpdateWeeklyPbr", _progressValue);
        }
        else
        {
            _progressBar.value = _progressValue;
        }

    }

    public void OnReceiveKingTodayRankList(RES_GetDailyLevelRankList msg)
    {
        _rankTodayKing.OnReceiveServerRankList(msg);
    }
    public void OnReceiveKingYestodayRankList(RES_GetDailyLevelKingRankList msg)
    {
        _rankYesterdayKing.OnReceiveServerRankList(msg);
    }


    public void Clear()
    {
        _rankTodayKing.Clear();
        _rankYesterdayKing.Clear();
    }

    public void onCloseBtnClick()
    {
        // The close button clears the pending delegate before closing. The play path sets one
        // before closing.
        ClearDelegate();
        OnCloseClick();

    }
    public void OnCloseClick()
    {
        OnClosePopupButtonClicked();

        _bHideTips = true;

        _rankTodayKing.ClearCurrentStage();
        _rankYesterdayKing.ClearCurrentStage();
        _everyDayRewardPanel.Clear();

        if(NewLobbyControl.instance!=null)
        {
            NewLobbyControl.instance.ChangeEveryDayButton(true);
        }
        StopCoroutine("UpdateWeeklyPbr");

    }

    /// <summary>
    /// When a reward tip is visible, a background tap only flags the tips to hide. Otherwise it
    /// closes the popup.
    /// </summary>
    public void OnBackgroundClick()
    {
        if(_everyDayRewardPanel.GetTipsActive())
        {
            _bHideTips = true;
        }
        else
        {
            OnCloseClick();
        }
    }

    /// <summary>
    /// Selects the today tab unconditionally: it clears both views, loads today's ranking, hides
    /// yesterday's and moves the marker to x = -140.
    /// </summary>
    public void onClickToday()
    {
        Clear();
        _rankTodayKing.gameObject.SetActive(true);
        _rankTodayKing.ReqData();        
        _isUpdateRankKing = true;
        _yeqian.transform.localPosition = new Vector3(-140,-1,0);
        _yeqianTodayLabel.gameObject.SetActive(true);
        _yeqianYesterdayLabel.gameObject.SetActive(false);


        _rankYesterdayKing.gameObject.SetActive(false);


        _rankYesterdayKing.ClearCurrentStage();
    }

    /// <summary>
    /// Acts only when the today view is not already active, so pressing the selected toggle again
    /// does not clear and reload.
    /// </summary>
    public void OnChangeTodayToggle()
    {
        if(!_rankTodayKing.gameObject.activeSelf)
        {
            Clear();
            _rankYesterdayKing.gameObject.SetActive(false);
            _rankTodayKing.gameObject.SetActive(true);
            _rankTodayKing.ReqData();        
            _isUpdateRankKing = true;

            _yeqian.transform.localPosition = new Vector3(-140,-1,0);
            _yeqianTodayLabel.gameObject.SetActive(true);
            _yeqianYesterdayLabel.gameObject.SetActive(false);

        }
    }


    /// <summary>
    /// Mirrors the today toggle but moves the marker to x = 139. It leaves _isUpdateRankKing
    /// unchanged.
    /// </summary>
    public void OnChangeYesterdayToggle()
    {
        if(!_rankYesterdayKing.gameObject.activeSelf)
        {
            Clear();
            _rankTodayKing.gameObject.SetActive(false);   
            _rankYesterdayKing.gameObject.SetActive(true);
            _rankYesterdayKing.ReqData();        

            _yeqian.transform.localPosition = new Vector3(139,-1,0);
            _yeqianTodayLabel.gameObject.SetActive(false);
            _yeqianYesterdayLabel.gameObject.SetActive(true);

        }
    }


    public void OnGoPlayLevelClick()
    {


        NewbieDotController.Send("popup", "touch", GetName(), "play");

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        _bHideTips = true;

        // Checks run in order: network, remaining time, then player level. The first one that
        // fails shows its message and stops.
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;

        if (time<=0)
        {
            LPCommonDialog.ShowOkay(Localization.Get("lb_everyday_notopen_time"), null);
            return;
        }

        FunctionBean function = FuncOpenHelper.instance.GetFunc(FunctionType.EVERYDAY);
        if (LPCommon.instance.curLevel >= function.openLevel)
        {
            // The play request is stored as the popup's delegate, and the popup is closed right
            // after.
            SetDelegate(delegate
            {
                LPPopupController.instance.RequestPlayEveryDayLevel();
            }, false);
            OnCloseClick();
        }
        else
        {
            LPCommonDialog.ShowOkay(string.Format(Localization.Get("lb_everyday_limtlevel"), function.openLevel), null);
            return;
        }
    }

    public void BuyEveryDayChallengeTimes(Reward reward)
    {

        string msgText = string.Format(Localization.Get("lb_everyday_agin"), ItemUtils.GetItemName(reward.rewardType), reward.rewardAmount);

        // Rubies ask for yes/no confirmation before buying, and a shortage opens the ruby shop.
        // Friend coins buy at once with no shortage callback. Other reward types do nothing.
        switch (reward.rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                LPCommonDialog.ShowYesNo(msgText, delegate {
                    PurchaseInfo.Reset(PurchaseType.EveryDayTimes, PayType.Diamond, (int)reward.rewardAmount, Localization.Get("lobby_shortage_of_ruby"), delegate ()
                    {
                        LobbyUIControl.instance.OnRubyShopButtonClicked();
                    }, PopupManager.instance.GetPopup<LevelStartPopup>());
                    Singleton<PurchaseManager>.Instance.Purchase(PurchaseInfo.Current);

                });
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                {
                    PurchaseInfo.Reset(PurchaseType.EveryDayTimes, PayType.Coin, (int)reward.rewardAmount, Localization.Get("lobby_shortage_of_coin"), null, PopupManager.instance.GetPopup<LevelStartPopup>());
                    Singleton<PurchaseManager>.Instance.Purchase(PurchaseInfo.Current);
                }
                break;
        }
    }

    public void OnTipsClick()
    {
        PopupManager.instance.ShowPopup<EveryDayLevelHelpPopup>();
        _bHideTips = true;
    }

    public void OnDayRewardClick()
    {
        PopupManager.instance.ShowPopup<EveryDayRewardInfoPopup>().SetInfo(_data);
        _bHideTips = true;
    }

    /// <summary>
    /// Only while the popup is in the active hierarchy. Pausing stores the UTC time, and resuming
    /// subtracts the elapsed seconds, rounded to an int, from the countdown.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (gameObject.activeInHierarchy)
        {
            if(pauseStatus)
            {
                timeOnPause = System.DateTime.UtcNow;
            }
            else
            {
                var dis = System.DateTime.UtcNow - timeOnPause;

                time -= System.Convert.ToInt32(dis.TotalSeconds);
            }

        }
    }

    public override void OnDailyRefresh()
    {
        InitREQ();
    }


    //每日关卡PBR数值
    IEnumerator UpdateWeeklyPbr(float speed)
    {
        // The speed argument is the target ratio itself. From 0, the first step reaches the target
        // and is clamped, so after the 0.5 s wait the bar fills in one frame.
        yield return new WaitForSeconds(0.5f);
        float osize = _progressBar.value;
        while(osize < _progressValue)
        {
            osize += speed;
            if(osize > _progressValue)
            {
                osize = _progressValue;
            }
            _progressBar.value = osize;
            yield return 0;
        }
    }

    System.DateTime timeOnPause;
}
