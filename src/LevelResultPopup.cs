/*
 * Shows the end-of-level result popup and routes the player onward. A Set*Info method takes a
 * level result and calls InitPopup to choose the mode, title and button layout. It then calls
 * InitComplete or InitFail, which shows the clear or fail anchor with its buttons scaled to zero
 * and disabled, and fills in the score, coin, medal and reward fields. ShowResultEff later plays
 * the reveal coroutine: it counts the stored values up, pops the buttons in, runs the caller's
 * callback and re-enables the buttons. Button handlers set navigation flags on LPCommon and leave
 * through GoToLobby or RestartCurrentLevel, while queued follow-up actions run one per
 * CheckNextAction call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using ProtoBuf;
using RENVIVIA;

public class LevelResultPopup : LPCommonPopup
{
    public UIScrollView _scroll;

            public UILabel _curLevel;

    public Counter _countScore;
    /// <summary>
    /// Target score for the count-up, set by SetScore (or directly for EveryDay) and read in
    /// ShowClearLevelEff; the visible label is reset to "0" beforehand.
    /// </summary>
    private int _score;

    public Counter _countCoin;
    /// <summary>
    /// Target coin amount for the bonus-mode count-up, stored by SetCoin and counted from 0 in
    /// ShowClearLevelEff.
    /// </summary>
    private int _coin;

            public UIButton _nextLevelButton;
            public UIButton _retryLevelButton;
            public UIButton _restartLevelButton;
    public UIButton _shareButton;
    public UIButton _bonusLevelButton;
    public UIButton _menualButton;
    public UIButton _jumpButton;
    public UIButton _closeButton;
    public UIButton _eventOKButton;


    public Animation _clearContentsAni;
            public GameObject _clearTitleEffect;
            public GameObject _clearMedalEffect;
            public Animation _failTitleAni;
    public GameObject _normalContents;
    public GameObject _bonusContents;

            public GameObject _anchorClear;
            public GameObject _anchorFail;
            public GameObject[] _clearButtonAni;
            public GameObject[] _failButtonAni;

            public UISprite _clearMedalRope;
            public UISprite _clearMedal;
            public GameObject _clearCollect;
    public UISprite[] _collectItems;
    public Counter[] _collectCounts;

    public GameObject _rankingListItem;
    public GameObject _eventClearPoint;
            public UILabel _clearPoint;
    public Transform prot;

    public UISprite _norRewardIcon;
    public UILabel _norRewardCount;

    [SerializeField]
    private GameObject _lineSprite;

    /// <summary>
    /// FIFO queue of follow-up steps: AddResultNext appends to the tail and each CheckNextAction
    /// call runs and removes only the head.
    /// </summary>
    public LinkedList<Action> _lstResultNext = new LinkedList<Action>();
    /// <summary>
    /// Only written in the bonus path, clamped to 0..4 and matched against the reward key arrays.
    /// </summary>
    private int _prevMedal;
    /// <summary>
    /// Kept from the event result whatever the outcome; OnEventOKButtonClicked shows a dialog
    /// before leaving only when it is above zero.
    /// </summary>
    private uint _clearRewardAmount;
    /// <summary>
    /// Goods number sent by RequestJumpLevel; InitFail sets it from its goods argument, or to 0
    /// when none is given.
    /// </summary>
    private uint _goodsNo;
    private bool _isCompleteLevel;
    private GameMode _mode;

    [SerializeField]
    private UILabel _jumpingCostLabel;

    [SerializeField]
    private GameObject _yylLabel;
    [SerializeField]
    private GameObject _returnLabel;
    [SerializeField]
    private GameObject _nextLabel;

    /// <summary>
    /// The setter switches the content roots: only Bonus shows _bonusContents, and every other
    /// listed mode shows _normalContents; an unlisted value leaves both as they were.
    /// </summary>
    public GameMode mode
    {
        get
        {
            return _mode;
        }
        set
        {
            _mode = value;
            switch (mode)                       
            {                          
                case GameMode.Normal:
                    _normalContents.SetActive(true);
                    _bonusContents.SetActive(false);
                    break;
                case GameMode.Event:
                    _normalContents.SetActive(true);
                    _bonusContents.SetActive(false);
                    break;
                case GameMode.Bonus:
                    _normalContents.SetActive(false);
                    _bonusContents.SetActive(true);
                    break;
                case GameMode.EveryDay:
                    _normalContents.SetActive(true);
                    _bonusContents.SetActive(false);
                    break;
                case GameMode.BearPark:
                    _normalContents.SetActive(true);
                    _bonusContents.SetActive(false);
                    break;
            }
        }
    }

    public override void Awake()
    {
        base.Awake();

        ignoreEscape = true;
    }

    /// <summary>
    /// The label text is the only storage for the cost, so the getter parses it back with
    /// Convert.ToInt32, which throws on non-numeric text. A positive cost shows _jumpButton and
    /// hides _menualButton; zero or negative does the reverse.
    /// </summary>
    public int jumpingCost
    {
        get
        {
            return Convert.ToInt32(_jumpingCostLabel.text);
        }
        set
        {
            _jumpingCostLabel.text = value.ToString();
            if (value > 0)
            {
                _menualButton.gameObject.SetActive(false);
                _jumpButton.gameObject.SetActive(true);
            }
            else
            {
                _menualButton.gameObject.SetActive(true);
                _jumpButton.gameObject.SetActive(false);
            }
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        _scroll = null;
        _curLevel = null;
        _countScore = null;
        _countCoin = null;
        _nextLevelButton = null;
        _retryLevelButton = null;
        _restartLevelButton = null;
        _bonusLevelButton = null;
        _menualButton = null;
        _jumpButton = null;
        _closeButton = null;
        _jumpingCostLabel = null;
        _eventOKButton = null;
        _clearContentsAni = null;
        _failTitleAni = null;
        _normalContents = null;
        _bonusContents = null;
        _anchorClear = null;
        _anchorFail = null;
        _clearMedalRope = null;
        _clearMedal = null;

        if (_clearButtonAni != null)
        {
            for (int i = 0; i < _clearButtonAni.Length; i++)
            {
                _clearButtonAni[i] = null;
            }
        }
        if (_failButtonAni != null)
        {
            for (int i = 0; i < _failButtonAni.Length; i++)
            {
                _failButtonAni[i] = null;
            }
        }

        _rankingListItem = null;
        _eventClearPoint = null;
        _clearPoint = null;

        if (_collectItems != null)
        {
            for (int i = 0; i < _collectItems.Length; i++)
            {
                _collectItems[i] = null;
            }
        }
        _collectItems = null;

        if (_collectCounts != null)
        {
            for (int i = 0; i < _collectCounts.Length; i++)
            {
                _collectCounts[i] = null;
            }
        }
        _collectCounts = null;
        _clearCollect = null;

        if (_lstResultNext != null)
        {
            _lstResultNext.Clear();
            _lstResultNext = null;
        }
        _lineSprite = null;
    }

    /// <summary>
    /// Called first by every Set*Info method: it sets mode from the level id, which toggles the
    /// content roots, and then lays out the title and buttons. Only EveryDay passes true to
    /// AdjustBtnPosition, which hides the next button; an unlisted mode skips both steps.
    /// </summary>
    public void InitPopup(int level)
    {
        DestroyItem();
        _closeButton.enabled = false;

        mode = LPCommon.instance.GetGameModeByLevel(level);
        switch (mode)                       
        {                          
            case GameMode.Normal:
                RefreshTitle((int)level);
                AdjustBtnPosition(false);
                break;
            case GameMode.Bonus:
                RefreshTitle((int)level);
                AdjustBtnPosition(false);
                break;
            case GameMode.Event:
                RefreshTitle((int)level);
                AdjustBtnPosition(false);
                break;
            case GameMode.EveryDay:
                RefreshTitle((int)level);
                AdjustBtnPosition(true);
                break;
            case GameMode.BearPark:
                RefreshTitle((int)level);
                AdjustBtnPosition(false);
                break;
            default:
                break;
        }
    }

    int _showLevel;
    int _lvlIndex;

    /// <summary>
    /// Stores index in _lvlIndex, which GoToLobby, the tutorial hooks and the welcome and sign-in
    /// checks read later. An active advance process titles with beerClickedLevel instead of index.
    /// </summary>
    public void RefreshTitle(int index)
    {
        _lvlIndex = index;
        if (LPCommon._advanceProcessState)
        {
            _curLevel.text = Localization.Get("lb_level_start") + LPCommon.instance.beerClickedLevel.ToString();
        }
        else if(mode == GameMode.Bonus)
        {
            _curLevel.text = Localization.Get("lb_stage_bounds");
        }
        else
        {
            _curLevel.text = Localization.Get("lb_level_start") + index.ToString();
        }

        // Runs after the text is chosen, so EveryDay overwrites that text with its own label and
        // Event hides the title entirely.
        switch (mode)                       
        {                          
            case GameMode.Normal:
                _curLevel.gameObject.SetActive(true);
                break;
            case GameMode.Bonus:
                _curLevel.gameObject.SetActive(true);
                break;
            case GameMode.Event:                              
                _curLevel.gameObject.SetActive(false);
                break;
            case GameMode.EveryDay:                                         
                _curLevel.text = Localization.Get("lb_everyday_level");
                _curLevel.gameObject.SetActive(true);
                break;
            case GameMode.BearPark:                                         
                _curLevel.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Places the bottom buttons on one row at y -123. With isAdjust, the next button is hidden:
    /// restart and share sit at -122.3 and 122.3, or restart alone is centred at 0 when sharing is
    /// not shown. Without isAdjust and with sharing shown, restart moves to -183 and share to 0
    /// while the next button keeps its position; without sharing, restart and next sit at -122.3
    /// and 122.3.
    /// </summary>
    private void AdjustBtnPosition(bool isAdjust)
    {
        if(isAdjust)
        {
            _nextLevelButton.gameObject.SetActive(false);

            if(FuncOpenHelper.instance.IsFuncShown(FunctionType.SHARE))
            {
                _shareButton.gameObject.SetActive(true);
                _restartLevelButton.transform.localPosition  = new Vector3(-122.3f,-123,0);
                _shareButton.transform.localPosition  = new Vector3(122.3f,-123,0);                                
            }
            else
            {
                _shareButton.gameObject.SetActive(false);
                _restartLevelButton.transform.localPosition  = new Vector3(0,-123,0);                
            }
        }
        else
        {
            _nextLevelButton.gameObject.SetActive(true);
            if(FuncOpenHelper.instance.IsFuncShown(FunctionType.SHARE))
            {
                _shareButton.gameObject.SetActive(true);
                _restartLevelButton.transform.localPosition  = new Vector3(-183,-123,0);
                _shareButton.transform.localPosition  = new Vector3(0,-123,0);                                                
            }
            else
            {
                _shareButton.gameObject.SetActive(false);
                _restartLevelButton.transform.localPosition  = new Vector3(-122.3f,-123,0);
                _nextLevelButton.transform.localPosition  = new Vector3(122.3f,-123,0); 
            }
        }
    }

    /// <summary>
    /// Handles a normal-level result. Recording is stopped and hidden before the popup is built.
    /// </summary>
    public void SetLevelInfo(RES_V200_PlayLevelResult info)
    {
        // ios record stop
        GameUIControl.instance.stopIosRecord();
        GameUIControl.instance.hideRecord();

        InitPopup((int)info.levelId);

        _isCompleteLevel = info.isComplete;
        if(info.isComplete)
        {
            InitComplete(false);
            // SetScore runs before SetNormalRewards, and lastCompletedLevel is updated only
            // afterwards. SetNormalRewards checks that lastCompletedLevel differs from levelId, so
            // updating it earlier would hide the reward.
            SetScore(info.medal, info.score);
            SetNormalRewards(info.levelId);

            // Picks the label on the forward button. In an advance process, a beerClickedLevel of
            // 18 shows _yylLabel. Otherwise a clickedLevel at or past stageInfo.lastMapID shows
            // _returnLabel; any other case shows _nextLabel. GoToLobby applies the same tests to
            // goNext.
            if (LPCommon._advanceProcessState)
            {
                if (LPCommon.instance.beerClickedLevel == 18)
                {
                    _yylLabel.SetActive(true);
                    _nextLabel.SetActive(false);

                }
                else
                {
                    _yylLabel.SetActive(false);
                    _nextLabel.SetActive(true);
                }

            }
            else
            {
               
                if (LPCommon.instance.clickedLevel >= LPCommon.instance.stageInfo.lastMapID)
                {
                    _returnLabel.SetActive(true);
                    _nextLabel.SetActive(false);
                }
                else
                {
                    _returnLabel.SetActive(false);
                    _nextLabel.SetActive(true);
                }
                
            }
            
            LPCommon.instance.lastCompletedLevel = (int)info.levelId;

            // Both checks compare _lvlIndex, set by RefreshTitle, against the player's curLevel,
            // so they only raise their flags the first time the player clears the trigger level.
            ShowEveryReward();

            CheckShowSignInPopup();
        }
        else
        {
            InitFail();
        }
    }
    /// <summary>
    /// Same flow as SetLevelInfo for an advance-process result, except the label choice depends
    /// only on beerClickedLevel being 18, and the welcome and sign-in checks are not made.
    /// </summary>
    public void SetAdvanceInfo(RES_PlayAdvanceLevelResult info)
    {
        // ios record stop
        GameUIControl.instance.stopIosRecord();
        GameUIControl.instance.hideRecord();

        InitPopup(info.levelID);
        if (info.isComplete)
        {
            InitComplete(false);
            SetScore(info.medal, (uint)info.score);
            SetNormalRewards((uint)info.levelID);

            if (LPCommon.instance.beerClickedLevel == 18)
            {
                _yylLabel.SetActive(true);
                _nextLabel.SetActive(false);

            }
            else
            {
                _yylLabel.SetActive(false);
                _nextLabel.SetActive(true);
            }
            LPCommon.instance.lastCompletedLevel = info.levelID;
        }
        else
        {
            InitFail();
        }
    }
    /// <summary>
    /// Called by name through Invoke in SetBonusInfo, so renaming it breaks that call without a
    /// compile error.
    /// </summary>
    void ShowBonusEff()
    {
        LPRefreshController.instance.SetRefreshState(RefreshStateDef.State_Show);
    }
    /// <summary>
    /// Handles a bonus-level result. The coin reward is looked up locally from
    /// curStageBonusLevelRewardInfo by medal, not taken from the result.
    /// </summary>
    public void SetBonusInfo(RES_V200_BonusLevelResult info)
    {
        // Queued one second ahead regardless of the outcome.
        Invoke("ShowBonusEff", 1.0f);

        InitPopup(info.levelId);
        if(info.isComplete)
        {
            // Clamps the medal, so a medal of 7 is treated as 4 and any negative value as 0.
            _prevMedal = Mathf.Clamp((int)info.medal, 0, 4);
            InitComplete(true);

            RES_GetMapRewardInfo bonusReward = LPCommon.instance.curStageBonusLevelRewardInfo;

            Reward reward = null;
            // Before the first pass, the first-pass tables apply. Scanning the first three keys, a
            // medal of 2 with keys {1,2,3} matches at i=1 and takes the first reward of entry 1. A
            // medal with no matching key leaves reward null.
            if(!bonusReward.bonusLevelIsFirstPass)
            {
                for(int i=0; i<3; i++)
                {
                    if(bonusReward.bonusLevelFirstPassRewardInfoKeys[i] == _prevMedal)
                    {
                        reward = bonusReward.bonusLevelFirstPassRewardInfo[i][0];
                        break;
                    }
                }
            }
            else
            {
                // After the first pass, the daily tables apply only while this pass stays within
                // the daily limit. With 2 earlier passes and a limit of 3, todayTimes is 3 and a
                // reward is chosen; with 3 earlier passes it is 4, and no reward is chosen.
                int todayTimes = bonusReward.bonusLevelDailyPassTimes + 1;
                if(todayTimes <= bonusReward.bonusLevelDailyRewardTimes)
                {
                    for(int i=0; i<3; i++)
                    {
                        if(bonusReward.bonusLevelDailyPassRewardInfoKeys[i] == _prevMedal)
                        {
                            reward = bonusReward.bonusLevelDailyPassRewardInfo[i][0];
                            break;
                        }
                    }
                }
            }

            // The chosen reward is also stored on LPCommon; with none, the coin target is 0, so
            // the counter stays at 0.
            if(reward != null)
            {
                LPCommon.instance.curStageBonusLevelReward = reward;

                SetCoin(reward.rewardAmount);
            }
            else
            {
                SetCoin(0);
            }

            LPCommon.instance.lastCompletedLevel = info.levelId;
        }
        else
        {
            InitFail();
        }
    }
    /// <summary>
    /// Handles an event-level result. Unlike the other handlers, it does not stop or hide
    /// recording.
    /// </summary>
    public void SetEventInfo(RES_V200_EventLevelResult info)
    {
        Logger.Log("SetEventInfo = isComplete > " + info.isComplete);
        InitPopup((int)info.levelId);
        _clearRewardAmount = info.clearRewardAmount;
        if(info.isComplete)
        {
            InitComplete(false);
            SetScore((byte)info.medal, info.score, info.clearPoint);
            SetNormalRewards(info.levelId);

            LPCommon.instance.lastCompletedLevel  = (int)info.levelId;
        }
        else
        {
            InitFail();
        }
    }
    /// <summary>
    /// Handles a daily-level result, where the score is shown through the first collect item rather
    /// than the score counter.
    /// </summary>
    public void SetEveryDayLevelInfo(RES_PlayDailyLevelLevelResult info)
    {
        // ios record stop
        GameUIControl.instance.stopIosRecord();
        GameUIControl.instance.hideRecord();

        InitPopup((int)info.levelId);
        if(info.isComplete)
        {
            InitComplete(false);
            // A medal of 0 clears both medal sprites. _score is overwritten right after, because
            // SetScore writes its score argument into _score.
            SetScore(0, 0);
            _score = info.score;
            SetNormalRewards((uint)info.levelId);

            _collectItems[0].gameObject.SetActive(true);
            // Starts this counter immediately, unlike the score counter, which waits for
            // ShowClearLevelEff.
            _collectCounts[0].Count(0, info.score, 0.8f);
            LPCommon.instance.lastCompletedLevel = info.levelId;
        }
        else
        {
            InitFail();
        }
    }
    /// <summary>
    /// Prepares the clear anchor. Its buttons are shrunk to zero scale and disabled here so that
    /// ShowClearLevelEff can pop them in and enable them later; only buttons already active are
    /// touched.
    /// </summary>
    private void InitComplete(bool bonus)
    {
        Logger.Log("InitComplete");

        NewbieDotController.Send("scene", "stamp", "stage" + LPCommon.instance.startGameInfo.mapID, "complete");
        Speaker.instance.Play(SoundTags.LB_FX_MISSION_CLEAR_POPUP);
        
        if(bonus)
        {
            _bonusLevelButton.transform.localScale = Vector3.zero;
            _bonusLevelButton.enabled = false;
        }
        else
        {
            for(int i=0; i<_clearButtonAni.Length; i++)
            {
                if(_clearButtonAni[i].activeSelf)
                {
                    _clearButtonAni[i].transform.localScale = Vector3.zero;    
                }
            }

            _nextLevelButton.enabled = false;
            _restartLevelButton.enabled = false;
        }

        _anchorClear.gameObject.SetActive(true);
        _anchorFail.gameObject.SetActive(false);
        _clearContentsAni.gameObject.SetActive(false);

        // Marks the free-item stage as cleared when the level being played is that stage.
        if (LPCommon.instance.playingLevel == LPCommon.FreeItemStageLevel)
        {
            LPCommon.instance.isFreeStageLevelClearance = true;
        }

        _clearTitleEffect.SetActive(true);
        _clearMedalEffect.SetActive(false);

        // Set to 1.0 for a clear and to 0.0 in InitFail.
        builtInShowEffectDelay = 1.0f;
        
    }
    /// <summary>
    /// Prepares the fail anchor. Every call in this class passes no goods, so the jump cost becomes
    /// 0, _goodsNo becomes 0 and the _menualButton is the one shown.
    /// </summary>
    private void InitFail(GAMEGOODS_V120 goods = null)
    {
        Logger.Log("InitFail");

        NewbieDotController.Send("scene", "stamp", "stage" + LPCommon.instance.startGameInfo.mapID, "fail");
        Speaker.instance.Play(SoundTags.LB_FX_MISSION_FAIL_POPUP);

        if (goods != null)
        {
            jumpingCost = (int)goods.price;
            _goodsNo = goods.no;
        }
        else
        {
            jumpingCost = 0;
            _goodsNo = 0;
        }

        // Every fail button is shrunk, not only active ones, because ShowClearLevelEff grows all
        // of them back.
        for(int i=0; i<_failButtonAni.Length; i++)
        {
            _failButtonAni[i].transform.localScale = Vector3.zero;
        }

        _retryLevelButton.enabled = false;
        _retryLevelButton.GetComponent<Animation>().Stop();

        // Only the visible one of jump or manual is disabled and has its animation stopped,
        // matching the choice made by the jumpingCost setter above.
        if (jumpingCost > 0)
        {
            _jumpButton.enabled = false;
            _jumpButton.GetComponent<Animation>().Stop();
        }
        else
        {
            _menualButton.enabled = false;
            _menualButton.GetComponent<Animation>().Stop();
        }

        _anchorClear.gameObject.SetActive(false);
        _anchorFail.gameObject.SetActive(true);
        _failTitleAni.gameObject.SetActive(false);
        _clearTitleEffect.SetActive(false);

        builtInShowEffectDelay = 0.0f;
    }
    /// <summary>
    /// Casting uint to int wraps amounts above int.MaxValue into negatives in unchecked code; the
    /// label is reset so the count-up starts from "0".
    /// </summary>
    private void SetCoin(uint coin)
    {
        _coin = (int)coin;
        _countCoin.text = "0";
    }


    /// <summary>
    /// Sets which score widgets are visible for the mode, chooses the end buttons and medal
    /// sprites, and stores the score target. Bonus mode has no visibility branch here, so its
    /// widgets stay as they were.
    /// </summary>
    private void SetScore(byte medal, uint score, uint clearPoint = 0)
    {

        if (mode == GameMode.Event)
        {
            _countScore.gameObject.SetActive(false);
            _eventClearPoint.SetActive(true);

            // Event mode writes the localized prefix, " : " and the score value into _clearPoint.
            _clearPoint.text = Localization.Get("lb_result_event_clear_point") + " : " + score;

            _clearCollect.SetActive(false);
        }
        else if (mode == GameMode.Normal)
        {
            _eventClearPoint.SetActive(false);
            _countScore.gameObject.SetActive(true);
            _clearCollect.SetActive(false);
        }
        else if (mode == GameMode.EveryDay)
        {
            _eventClearPoint.SetActive(false);
            _countScore.gameObject.SetActive(false);
            _clearCollect.SetActive(true);
        }
        else if (mode == GameMode.BearPark)
        {
            _eventClearPoint.SetActive(false);
            _countScore.gameObject.SetActive(true);
            _clearCollect.SetActive(false);
        }

        // With isLastEvent, the OK button replaces restart and next, starting at zero scale so the
        // reveal coroutine can pop it in.
        if (LPCommon.instance.isLastEvent)
        {
            _restartLevelButton.gameObject.SetActive(false);
            _nextLevelButton.gameObject.SetActive(false);
            _eventOKButton.gameObject.SetActive(true);
            _eventOKButton.gameObject.transform.localScale = Vector3.zero;
        }
        else
        {
            _restartLevelButton.gameObject.SetActive(true);
            _nextLevelButton.gameObject.SetActive(true);
            _eventOKButton.gameObject.SetActive(false);
        }

        // Runs after the isLastEvent block, so this decides the next button's final visibility in
        // every mode.
        if (mode == GameMode.EveryDay)
        {
            _nextLevelButton.gameObject.SetActive(false);
        }
        else
        {
            _nextLevelButton.gameObject.SetActive(true);
        }

        _score = (int)score;
        _countScore.text = "0";

        // Medal 1, 2 and 3 each pick a medal sprite and a matching rope sprite; any other value,
        // including 0, clears both.
        switch(medal)
        {
            case 1:
                _clearMedal.spriteName = "tongpai";
                _clearMedalRope.spriteName = "tongpailian";
                break;
            case 2:
                _clearMedal.spriteName = "yinpai";
                _clearMedalRope.spriteName = "yinpailian";
                break;
            case 3:
                _clearMedal.spriteName = "jinpai";
                _clearMedalRope.spriteName = "jinpailian";
                break;
            default:
                _clearMedal.spriteName = string.Empty;
                _clearMedalRope.spriteName = string.Empty;
                break;
        }
    }

    /// <summary>
    /// 일반 보상 표시(보석)
    /// </summary>
    /// <param name="levelId"></param>
    private void SetNormalRewards(uint levelId)
    {
        // Stays null unless the level is the player's lastLevel and was not yet recorded as
        // completed. For example, lastLevel 40, levelId 40 and lastCompletedLevel 39 trigger the
        // lookup.
        LEVEL_CLEAR_REWARD_INFO info = null;

        // 현재 플레이 중인 스테이지 가 가장 마지약 스테이지라면.. 보석 표시.. 
       if ( LPCommon.instance.lastLevel == levelId && LPCommon.instance.lastCompletedLevel != levelId  )
       {
            // A missing key leaves info null, which hides the reward widgets below.
            LPCommon.instance._dicLevelRewardInfo.TryGetValue(levelId, out info);
       }

        if (info != null)
        {
            _norRewardIcon.gameObject.SetActive(true);
            _norRewardCount.gameObject.SetActive(true);
            _lineSprite.SetActive(true);

            ItemUtils.SetRewardTypeSprite((CommonRewardType)(int)info.nCommonRewardType, _norRewardIcon);

            // Counts above 99 drop the space after "x": 150 shows "x150" and 50 shows "x 50".
            if (info.nRewardAmount > 99)
            {
                _norRewardCount.text = "x" + info.nRewardAmount;
            }
            else
            {
                _norRewardCount.text = "x " + info.nRewardAmount;
            }
        }
        else
        {
            _norRewardIcon.gameObject.SetActive(false);
            _norRewardCount.gameObject.SetActive(false);
            _lineSprite.SetActive(false);
        }
    }

    #region 이벤트 랭킹 UI(폐지됨)
    /// <summary>
    /// Sets _lvlIndex and the numbered title, then resizes the label to fit its text.
    /// </summary>
    private void SetCurLevel(int level)
    {
        _lvlIndex = level;
        _curLevel.text = Localization.Get("lb_level_start") + level.ToString();
        _curLevel.AssumeNaturalSize();
    }

    public void ShowLevelRanking(
    List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstFriendLevelScoreRanking,
    List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstServerLevelScoreRanking
    )
    {

    }

    public void HideLevelRanking()
    {

    }

    /// <summary>
    /// Starts the reveal. The matching InitComplete or InitFail must already have run, because the
    /// coroutine depends on the buttons they shrank and disabled.
    /// </summary>
    public void ShowResultEff(int nMedal, Action next)
    {
        StartCoroutine(ShowClearLevelEff(nMedal, next));
    }
    /// <summary>
    /// Timeline: 0.2 s, title or fail animation; 0.2 s, buttons pop in, staggered 0.1 s apart; 0.5
    /// s, next runs; 0.5 s, buttons are enabled. Clicks are therefore blocked for about 1.4 s, and
    /// the close button stays disabled until the very end.
    /// </summary>
    private IEnumerator ShowClearLevelEff(int nMedal, Action next)
    {
        yield return new WaitForSeconds(0.2f);

        // A medal counts as a clear, and EveryDay always takes the clear path, even with medal 0.
        if (nMedal > 0 || mode == GameMode.EveryDay)
        {
            _clearContentsAni.gameObject.SetActive(true);
            _clearContentsAni.Play();

            if (mode == GameMode.Bonus)
            {
                _countCoin.Count(0, _coin, 0.8f);
            }
            else if (mode == GameMode.Normal)
            {
                _countScore.Count(0, _score, 0.8f);
            }
            else if (mode == GameMode.EveryDay)
            {
                _countScore.Count(0, _score, 0.8f);
            }
            else if (mode == GameMode.BearPark)
            {
                _countScore.Count(0, _score, 0.8f);
            }

            // The medal effect is shown for every clear except EveryDay, which has no medal.
            _clearMedalEffect.SetActive(!(mode == GameMode.EveryDay));
        }
        else
        {
            _failTitleAni.gameObject.SetActive(true);
            _failTitleAni.Play();

            // The fail branch also starts a tutorial step.
            TutorialManager.instance.StartTutorial(TutorialManager.TutorialStep.Outside_21, true);
        }

        yield return new WaitForSeconds(0.2f);

        if (nMedal > 0 || mode == GameMode.EveryDay)
        {
            if (mode == GameMode.Bonus)
            {
                AnimateScale.Do(_bonusLevelButton.gameObject, EZAnimation.ANIM_MODE.FromTo,
                    Vector3.zero, Vector3.one, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutBack), 0.3f, 0.1f
                    );

                yield return new WaitForSeconds(0.5f);

                if (next != null)
                {
                    next();
                }

                yield return new WaitForSeconds(0.5f);

                _bonusLevelButton.enabled = true;
            }
            else
            {
                if (_eventOKButton.gameObject.activeSelf)
                {
                    AnimateScale.Do(_eventOKButton.gameObject, EZAnimation.ANIM_MODE.FromTo,
                        Vector3.zero, Vector3.one, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutBack), 0.3f, 0.1f
                        );
                }
                else
                {
                    // Only active clear buttons animate, each delayed 0.1 s times its index, so
                    // index 2 starts 0.2 s after index 0.
                    for (int i = 0; i < _clearButtonAni.Length; i++)
                    {
                        if (_clearButtonAni[i].activeSelf)
                        {
                            AnimateScale.Do(_clearButtonAni[i], EZAnimation.ANIM_MODE.FromTo,
                                Vector3.zero, Vector3.one, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutBack), 0.3f, 0.1f * i
                                );
                        }
                    }
                }

                yield return new WaitForSeconds(0.5f);

                if (next != null)
                {
                    next();
                }

                yield return new WaitForSeconds(0.5f);

                // Re-enables the buttons that InitComplete disabled.
                _nextLevelButton.enabled = true;
                _restartLevelButton.enabled = true;
            }
        }
        else
        {
            for (int i = 0; i < _failButtonAni.Length; i++)
            {
                AnimateScale.Do(_failButtonAni[i], EZAnimation.ANIM_MODE.FromTo,
                    Vector3.zero, Vector3.one, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutBack), 0.3f, 0.1f * i
                    );
            }

            yield return new WaitForSeconds(0.5f);

            if (next != null)
            {
                next();
            }

            yield return new WaitForSeconds(0.5f);

            _retryLevelButton.enabled = true;

            // Mirrors InitFail by enabling whichever of jump or manual was disabled.
            if (jumpingCost > 0)
            {
                _jumpButton.enabled = true;
            }
            else
            {
                _menualButton.enabled = true;
            }
        }

        _closeButton.enabled = true;
    }
    #endregion
    void DestroyItem()
    {
        
     }



    /// <summary>
    /// Decides whether to advance. goNext is forced off at the end of the advance chain
    /// (beerClickedLevel 18) or past lastMapID. Otherwise goNext moves clickedLevel one past
    /// _lvlIndex, so 12 becomes 13.
    /// </summary>
    public void GoToLobby(bool goNext)
    {
        _doOnlyDelegate = true;

        if (LPCommon._advanceProcessState) // 현재 모험 중일 경우
        {
            // 18 스테이지가 마지막이므로 다음 레벨로 가지 않는다.
            if (LPCommon.instance.beerClickedLevel == 18)
            {
                goNext = false;
            }
        }
        else
        {
            if (LPCommon.instance.clickedLevel >= LPCommon.instance.stageInfo.lastMapID)
            {
                goNext = false;
            }
        }

        if (goNext)
        {
            LPCommon.instance.clickedLevel = _lvlIndex + 1;
        }

        

        // Sets the flags read after leaving: only Event sets gotoNextEvent, EveryDay clears both
        // and raises _isShowEveryDayLevel, and an unlisted mode leaves them unchanged.
        switch (mode)
        {
            case GameMode.Normal:
            case GameMode.Bonus:
            case GameMode.BearPark:
                LPCommon.instance.gotoNextLevel = goNext;
                LPCommon.instance.gotoNextEvent = false;
                break;
            case GameMode.Event:
                LPCommon.instance.gotoNextLevel = false;
                LPCommon.instance.gotoNextEvent = goNext;
                break;
            case GameMode.EveryDay:										
                LPCommon.instance.gotoNextLevel = false;
                LPCommon.instance.gotoNextEvent = false;
                LPCommon._isShowEveryDayLevel = true;
                break;
            default:
                break;
        }

        // With a close handler present, the popup closes through the base close path; otherwise it
        // goes straight to the level lobby.
        if (_closed != null)
        {
            OnClosePopupButtonClicked();
        }
        else
        {
            LPPopupController.instance.GotoLevelLobby();
        }
    }

    /// <summary>
    /// Raises both welcome flags when the trigger level is cleared for the first time.
    /// </summary>
    void ShowEveryReward()
    {
        if (_lvlIndex == LPCommon.ShowEveryRewardStageLevel && LPCommon.instance.curLevel < LPCommon.ShowEveryRewardStageLevel)
        {
            LPCommon.FirstOpenWelcome = true;
            LPCommon.isWelcomeShowNow = true;
        }
    }
    void CheckShowSignInPopup()
    {
        if (_lvlIndex == LPCommon.ShowSignInStageLevel && LPCommon.instance.curLevel < LPCommon.ShowSignInStageLevel)
        {
            LPCommon.isSignInShownow = true;
        }
    }
    /// <summary>
    /// Raises the tutorial flag when LPCommon reports _lvlIndex as a tutorial stage.
    /// </summary>
    void ShowTutorial817()
    {
        if (LPCommon.instance.isTutorial817StageLevel(_lvlIndex))
        {
            LPCommon.instance.isTutorial817Show = true;
        }
    }


    /// <summary>
    /// Delegates are cleared before restarting only while the popup controller exists; the
    /// navigation flags are reset in either case.
    /// </summary>
    public void RestartCurrentLevel()
    {
        if(LPPopupController.instance)
        {
            ClearDelegate();
            LPPopupController.instance.GotoCurrentLevel();
        }

        LPCommon.instance.gotoNextLevel = false;
        LPCommon.instance.gotoNextEvent = false;
    }

    /// <summary>
    /// Leaves without advancing. While a tutorial runs, the exit goes through Corou_gotoLobby,
    /// whose name is passed as a string.
    /// </summary>
    public void OnLevelMainButtonClicked()
    {
        if (NetworkController.isWaitingForResponse)
            return;

        NewbieDotController.Send("popup", "touch", GetName(), "close");
        if (TutorialManager.instance.isOnGoing)
        {
            StartCoroutine("Corou_gotoLobby", false);
        }
        else
        {
            GoToLobby(false);
        }
    }
    /// <summary>
    /// Same as the main button, but asks GoToLobby to advance.
    /// </summary>
    public void OnNextLevelButtonClicked()
    {
        if (NetworkController.isWaitingForResponse)
            return;

        NewbieDotController.Send("popup", "touch", GetName(), "nextlevel");
        if (TutorialManager.instance.isOnGoing) {
            StartCoroutine("Corou_gotoLobby", true);
        } else {
            GoToLobby(true);
        }


    }

    /// <summary>
    /// Tells the tutorial about the click, waits one frame, then leaves, so the tutorial step is
    /// handled before the popup closes.
    /// </summary>
    IEnumerator Corou_gotoLobby(bool goNext) {
        TutorialManager.instance.NextStepByClickNextLevel(_lvlIndex);
        yield return null;
        GoToLobby(goNext);
    }

    /// <summary>
    /// Restarts the level and shows the recording that SetLevelInfo and its variants hid.
    /// </summary>
    public void OnRestartLevelButtonClicked()
    {
        if (NetworkController.isWaitingForResponse)
            return;

        NewbieDotController.Send("popup", "touch", GetName(), "restartlevel");
        Speaker.instance.ResumeMusic();
        Logger.Log("OnRestartLevelButtonClicked >> enable");

        RestartCurrentLevel();
        
        GameUIControl.instance.showRecord();
    }

    /// <summary>
    /// The OK sound plays even when the network guard returns early; a positive clear reward shows
    /// a dialog before leaving.
    /// </summary>
    public void OnEventOKButtonClicked()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkController.isWaitingForResponse)
            return;

        if (_clearRewardAmount > 0)
        {
            LPCommonDialog.ShowOkay(Localization.Get("lb_event_end_level"), () =>
            {
                GoToLobby(false);
            });
        }
        else
        {
            GoToLobby(false);
        }
    }

    /// <summary>
    /// Same restart as the restart button, but without showing the recording again.
    /// </summary>
    public void OnRetryLevelButtonClicked()
    {
        if (NetworkController.isWaitingForResponse)
            return;

        NewbieDotController.Send("popup", "touch", GetName(), "retrylevel");
        Speaker.instance.ResumeMusic();
        Logger.Log("OnRetryLevelButtonClicked >> enable");

        RestartCurrentLevel();
    }
    public void OnMenualButtonClicked()
    {
        if (NetworkController.isWaitingForResponse)
            return;
        NewbieDotController.Send("popup", "touch", GetName(), "help");
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        // Opens the help popup only when it is not already shown, so repeated clicks do not stack
        // copies.
        if (!PopupManager.instance.IsPopupShown<GameHelpPopup>())
        {
            PopupManager.instance.ShowPopup<GameHelpPopup>().InitPop();
        }

    }
    /// <summary>
    /// Compares the player's ruby against the cost parsed from the label. When short, it offers the
    /// ruby shop; otherwise it asks for confirmation with the cost inserted into the localized
    /// text.
    /// </summary>
    public void OnJumpLevelButtonClicked()
    {
        Logger.Log("OnJumpLevelButtonClicked");

        if (NetworkController.isWaitingForResponse)
            return;

        NewbieDotController.Send("popup", "touch", GetName(), "jumplevel");
        if (LPCommon.instance.ruby < jumpingCost)
        {
            LPCommonDialog.ShowYesNo(Localization.Get("lobby_shortage_of_ruby"),
                () =>
                {
                    LobbyUIControl.instance.OnRubyShopButtonClicked();
                }, null,
                "msg_btn_yes", "msg_btn_no");
        }
        else
        {
            string text = string.Format(Localization.Get("game_result_confirm_skip"), jumpingCost);
            LPCommonDialog.ShowYesNo(text,
                () =>
                {
                    RequestJumpLevel();
                }, null,
                "msg_btn_yes", "msg_btn_no");
        }
    }
    /// <summary>
    /// Sends a purchase request with the goods number kept from InitFail and the map id of the
    /// current game.
    /// </summary>
    void RequestJumpLevel()
    {
        REQ_V130_BuyGameItemGoods req = new REQ_V130_BuyGameItemGoods();
        req.userNo = LPCommon.instance.user._number;
        req.goodsNo = _goodsNo;
        req.nPlayLevel = (ushort)LPCommon.instance.startGameInfo.mapID;
        req.discountEventId = string.Empty;
        req.bonusEventId = string.Empty;

        NetworkController.instance.HttpAsyncCall(req, true);
    }
    public void OnButtonRetrySound()
    {
        Logger.Log("OnButtonRetrySound");
        Speaker.instance.Play(SoundTags.LB_FX_PLAYBUTTON);
    }
    public void OnButtonSound()
    {
        Logger.Log("OnButtonSound");
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
    }
    public void OnLineLoginClicked()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
    }

    /// <summary>
    /// Runs only the head of the queue and removes it afterwards, so the caller must call again for
    /// each later step. An empty queue starts the result-panel tutorial instead. In both cases a
    /// pending nextPopup is invoked once and then cleared.
    /// </summary>
    public void CheckNextAction()
    {
        Logger.Log("CheckNextAction");

        if (_lstResultNext.Count == 0)
        {
            // 가장 마지막에
            TutorialManager.instance.StartTutorialByOpenResultPanel(_lvlIndex);
        }
        else
        {
            var action = _lstResultNext.First.Value;
            action();
            _lstResultNext.RemoveFirst();
        }

        if (PopupManager.instance.nextPopup != null)
        {
            PopupManager.instance.nextPopup.Invoke();
            PopupManager.instance.nextPopup = null;
        }
    }
    /// <summary>
    /// Appended steps run in the order they were added.
    /// </summary>
    public void AddResultNext(Action action) {
        _lstResultNext.AddLast(action);
    }

    #region Share
    /// <summary>
    /// Hands shareResult to the share helper as its completion callback.
    /// </summary>
    public void OnShareObjShow()
    {
        NewbieDotController.Send("popup", "touch", GetName(), "share");

       
        SHAREWEIXINTYPE type = SHAREWEIXINTYPE.LEVEL;
        ShareCommon.instance.InitData(type, shareResult);

    }

    public void OnShareObjHidden()
    {

    }
    /// <summary>
    /// Checks network reachability, then whether the app is installed and supported, before sharing
    /// to moments; shareResult receives the outcome.
    /// </summary>
    public void OnShareCircleButtonOnClick()
    {
        Logger.Log("Unity OnShareButtonOnClick");
        if (!NetworkProxy.isNetWorkReachable())
        {
            LPCommonDialog.ShowOkay(Localization.Get("offline_need_network"));
            return; ;
        }

        if (!WeiXinShareAOSUtil.instance.isWXAppInstalledAndSupported())
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lb_err_no_install_wexin"));
            return;
        }
        WeiXinShareAOSUtil.instance.shareToWXMoments(shareResult);
    }

    /// <summary>
    /// Same checks as the moments share, then shares to friends with the same callback.
    /// </summary>
    public void OnShareFriendButtonOnClick()
    {
        if (!NetworkProxy.isNetWorkReachable())
        {
            LPCommonDialog.ShowOkay(Localization.Get("offline_need_network"));
            return; ;
        }

        Logger.Log("Unity OnShareButtonOnClick");

        GameMode mode;
        mode = LPCommon.instance.GetGameModeByLevel(LPCommon.instance.playingLevel);


        if (!WeiXinShareAOSUtil.instance.isWXAppInstalledAndSupported())
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lb_err_no_install_wexin"));
            return;
        }

        WeiXinShareAOSUtil.instance.shareToWXFrends(shareResult);
    }

    /// <summary>
    /// A code of 0 counts as success, as the inline comment states. A success with no network
    /// reachable returns without reporting; any other code shows a failure notice.
    /// </summary>
    public void shareResult(int code, string result)
    {
        Logger.Log("Unity shareResult code : " + code + " result : " + result);

        if (code == 0) // 성공 기준 임.
        {           
            Logger.Log("share successful");

            if (!NetworkProxy.isNetWorkReachable())
            {
                return;             
            }

            REQ_Share req = new REQ_Share();
            req.userNo = LPCommon.instance.user._number;
            NetworkController.instance.HttpAsyncCall(req, true);

            GrowthyController.SocialShareClearStage(LPCommon.instance.playingLevel);  
        }
        else
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lp_share_failed"));
        }
    }

    #endregion
}
