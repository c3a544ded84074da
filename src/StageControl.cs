/*
 * Holds the settings of the stage being played, reads them from and writes them to a JSON-shaped
 * dictionary, and reports the outcome of a play to the server. On Start a coroutine waits for the
 * stage to start. LoadMapData then resets defaults with Initialize, overrides them with ReadStage,
 * sets the turn counters and begins the stage. During play the Is...Ready properties turn the
 * stored ratios and turn intervals into spawn decisions, using the spent-turn count that the turn
 * setter keeps. At the end RequestResult picks a request type by game mode and fills it from the
 * scoreboard, the equipped items and GetGameStat.
 */
using Calvirix;
using MiniJSON;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StageControl : MonoBehaviour
{
    public Stage _stage;
    public GameUIControl _gameUI;
    [SerializeField]
    private int _mapIndex = 1;
    [SerializeField]
    public StageType _stageType;
    [SerializeField]
    private string _backgroundPath = "Prefabs/Background/Bg_2";
    /// <summary>
    /// The properties assign int values to the SecInt fields and return them as int, so the fields
    /// convert both ways. Awake gives each field a starting value, and OnDestroy sets each to null.
    /// </summary>
    private SecInt _maxCategory;
    private SecInt _misteryGrade;
    /// <summary>
    /// LoadMapData copies this starting turn count into turn. The -100 from Awake is replaced by 50
    /// in Initialize and, for Normal stages only, by ReadStage.
    /// </summary>
    private SecInt _turnInitializer;
    private SecInt _turn;
    /// <summary>
    /// Counts the turns spent since the last load. The turn setter raises it, and the Turn-category
    /// spawn checks test it.
    /// </summary>
    private SecInt _usedTurn;
    /// <summary>
    /// Taken from DateTime.Now, the device clock. It is set in Awake and again when _OnActivated
    /// finishes loading, so GetUseTime measures from the end of the load.
    /// </summary>
    private DateTime _startServerTime;
    /// <summary>
    /// Maps an item key to its accumulated count. LoadMapData(int) clears it, and
    /// GetUseItemForString turns it into text.
    /// </summary>
    private Dictionary<string, int> _useItems;
    private SecInt _coin;
    private SecInt _maxBombTimer;
    private SecInt _minBombTimer;
    /// <summary>
    /// Ratio fields hold chances out of 10000, which their setters clamp and the Is...Ready checks
    /// draw against.
    /// </summary>
    private SecInt _bombRatio;
    private SecInt _windmillRatio;
    private SecInt _misteryRatio;
    private bool _canChangeToAllCategories;
    private SecInt _chameleonRatio;
    [SerializeField]
    private CupCakeCategory _cupCakeCategory;
    private SecInt _cupCakeRatio;
    private SecInt _conveyorBombRatio;
    private SecInt _conveyorWindmillRatio;
    private SecInt _conveyorChamleonRatio;
    private SecInt _cupCakeTurn;
    [SerializeField]
    private TurnJewelCategory _turnJewelCategory;
    private SecInt _turnJewelRatio;
    private SecInt _turnJewelTurn;
    private SecInt _turnJewelLimit;
    private SecInt _turnJewelMax;
    [SerializeField]
    private CoinJewelCategory _coinJewelCategory;
    private SecInt _coinJewelRatio;
    private SecInt _coinJewelTurn;
    private SecInt _coinJewelLimit;
    private SecInt _coinJewelMax;
    private SecInt _bujangTurn;
    [SerializeField]
    private int _tutorialIndex = -1;
    private bool _isBombed;
    /// <summary>
    /// Each of these three fields holds the turn value at which a Turn-category check last returned
    /// true, so asking again in the same turn returns false. Initialize sets all three to 0.
    /// </summary>
    private int _prevCupCakeTurn;
    private int _prevturnJewelTurn;
    private int _prevCoinJewelTurn;
    /// <summary>
    /// Set once _OnActivated has finished loading or has set up the map editor.
    /// </summary>
    public bool _isLoaded;
    /// <summary>
    /// StartGameUI clears this flag when it sends the charge request. RetryPlayCharge sends only
    /// while the flag is false, and every result request forwards it as isItemConsumeOnLevelStart.
    /// </summary>
    public bool _isCharged;
    public GameMode mode;
    private bool _isShowRubyPromotionPopup;

    /// <summary>
    /// Makes useEquipment act only once until the next StartGameUI, which clears this flag.
    /// </summary>
    private bool hasUse = false;
    /// <summary>
    /// Records the last completion flag passed to RequestResult, for reuse by ReRequestResult and
    /// RequestDailyLevelResult.
    /// </summary>
    private bool isGameComplete = false;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy. If two controllers exist, the later Awake wins, and
    /// destroying either one sets the instance to null.
    /// </summary>
    public static StageControl instance { get; private set; }

    public int mapIndex
    {
        get
        {
            return _mapIndex;
        }
        set
        {
            _mapIndex = value;
        }
    }

    public string backgroundPath
    {
        get
        {
            return _backgroundPath;
        }
        set
        {
            // The path is stored only when GameUIControl.LoadBackground returns true. After a
            // rejected path the getter still returns the last path that was accepted.
            if (_gameUI.LoadBackground(value))
                _backgroundPath = value;
        }
    }

    public int maxCategory
    {
        get
        {
            return _maxCategory;
        }
        set
        {
            // Clamps to 3..7. For example, 2 stores 3, 9 stores 7, and 5 stays 5.
            if (value < 3)
                _maxCategory = 3;
            else if (value > 7)
                _maxCategory = 7;
            else
                _maxCategory = value;
        }
    }

    public int misteryGrade
    {
        get
        {
            return _misteryGrade;
        }
        set
        {
            // Clamps to 1..8. For example, 0 stores 1 and 12 stores 8.
            if (value < 1)
                _misteryGrade = 1;
            else if (value > 8)
                _misteryGrade = 8;
            else
                _misteryGrade = value;
        }
    }

    public int turnInitializer
    {
        get
        {
            return _turnInitializer;
        }
        set
        {
            _turnInitializer = value;
        }
    }

    public int turn
    {
        get
        {
            return _turn;
        }
        set
        {
            // The old value is compared before the new one is stored. Any decrease, whatever its
            // size, adds exactly one to usedTurn, while an increase or an equal value adds
            // nothing. For example, 30→29 adds 1, 29→25 adds 1, and 25→28 adds 0. Every value set
            // is also pushed to the UI.
            if (_turn > value)
                usedTurn++;
            
            _turn = value;
            _gameUI.SetTurn(value);
        }
    }

    public int usedTurn
    {
        get
        {
            return _usedTurn;
        }
        set
        {
            _usedTurn = value;
        }
    }

    public double GetUseTime()
    {
        // Returns whole and fractional seconds since _startServerTime. Both ends come from the
        // local clock, so changing the device time shifts the result.
        return (DateTime.Now - _startServerTime).TotalSeconds;
    }

    public void AddUseItem(string item, int count)
    {
        // Adds to an existing count or creates a new entry. Counts are not checked, so negative
        // values reduce the total. For example, ("x", 2) then ("x", 3) stores 5.
        if (_useItems.ContainsKey(item))
        {
            var c = _useItems[item] + count;
            _useItems[item] = c;
        }
        else
        {
            _useItems.Add(item, count);
        }
    }

    public Dictionary<string, int> GetUseItems()
    {
        return _useItems;
    }

    public string GetUseItemForString()
    {
        // Builds the JSON array text by hand. Each entry is serialized alone into an object with
        // keys L_IID and L_CNT, the objects are joined with commas, and the result is wrapped in
        // brackets. One entry x=5 gives [{"L_IID":"x","L_CNT":5}], and an empty dictionary gives
        // "[]".
        string iString = string.Empty;

        var count = 0;
        foreach (var item in _useItems)
        {
            string L_Item = Json.Serialize(new Dictionary<string, object>()
            {
                { "L_IID", item.Key},
                { "L_CNT", item.Value },
            });

            // The first object is taken as it is, so the text has no leading comma.
            if (count == 0)
            {
                iString = L_Item;
            }
            else
            {
                iString = iString + "," + L_Item;
            }
            count++;
        }

        iString = string.Format("[{0}]", iString);

        return iString;
    }

    public int coin
    {
        get
        {
            return _coin;
        }
        set
        {
            _coin = value;
            // Every coin value set is also shown in the UI.
            _gameUI.SetCoin(value);
        }
    }

    public int maxBombTimer
    {
        get
        {
            return _maxBombTimer;
        }
        set
        {
            _maxBombTimer = value;
        }
    }

    public int minBombTimer
    {
        get
        {
            return _minBombTimer;
        }
        set
        {
            _minBombTimer = value;
        }
    }

    public int bombRatio
    {
        get
        {
            return _bombRatio;
        }
        set
        {
            // All ratio setters clamp to 0..10000, the range the Ready checks draw from. For
            // example, -5 stores 0 and 12000 stores 10000.
            _bombRatio = Mathf.Clamp(value, 0, 10000);
        }
    }

    public int windmillRatio
    {
        get
        {
            return _windmillRatio;
        }
        set
        {
            _windmillRatio = Mathf.Clamp(value, 0, 10000);
        }
    }

    public int misteryRatio
    {
        get
        {
            return _misteryRatio;
        }
        set
        {
            _misteryRatio = Mathf.Clamp(value, 0, 10000);
        }
    }

    public bool canChangeToAllCategories
    {
        get
        {
            return _canChangeToAllCategories;
        }
        set
        {
            _canChangeToAllCategories = value;
        }
    }

    public int chameleonRatio
    {
        get
        {
            return _chameleonRatio;
        }
        set
        {
            _chameleonRatio = Mathf.Clamp(value, 0, 10000);
        }
    }

    public CupCakeCategory cupCakeCategory
    {
        get
        {
            return _cupCakeCategory;
        }
        set
        {
            _cupCakeCategory = value;
        }
    }

    public int cupCakeRatio
    {
        get
        {
            return _cupCakeRatio;
        }
        set
        {
            _cupCakeRatio = Mathf.Clamp(value, 0, 10000);
        }
    }
    public int conveyorBombRatio
    {
        get
        {
            return _conveyorBombRatio;
        }
        set
        {
            _conveyorBombRatio = Mathf.Clamp(value, 0, 10000);
            // The three conveyor ratios share a budget of 10000. After clamping, if their sum
            // passes 10000, the ratio being set is cut to whatever the other two leave, and those
            // two stay unchanged. For example, with windmill 3000 and chameleon 2000 already set,
            // setting bomb to 7000 gives a sum of 12000, so bomb becomes 5000.
            if (_conveyorBombRatio + _conveyorWindmillRatio + _conveyorChamleonRatio > 10000)
                _conveyorBombRatio = 10000 - _conveyorWindmillRatio - _conveyorChamleonRatio;
        }
    }

    public int conveyorWindmillRatio
    {
        get
        {
            return _conveyorWindmillRatio;
        }
        set
        {
            _conveyorWindmillRatio = Mathf.Clamp(value, 0, 10000);
            if (_conveyorBombRatio + _conveyorWindmillRatio + _conveyorChamleonRatio > 10000)
                _conveyorWindmillRatio = 10000 - _conveyorBombRatio - _conveyorChamleonRatio;
        }
    }

    public int conveyorChamleonRatio
    {
        get
        {
            return _conveyorChamleonRatio;
        }
        set
        {
            _conveyorChamleonRatio = Mathf.Clamp(value, 0, 10000);
            if (_conveyorBombRatio + _conveyorWindmillRatio + _conveyorChamleonRatio > 10000)
                _conveyorChamleonRatio = 10000 - _conveyorBombRatio - _conveyorWindmillRatio;
        }
    }

    public int cupCakeTurn
    {
        get
        {
            return _cupCakeTurn;
        }
        set
        {
            // Clamps to 0..50. A value of 0 makes the Turn-category cupcake check always false.
            _cupCakeTurn = Mathf.Clamp(value, 0, 50);
        }
    }

    public TurnJewelCategory turnJewelCategory
    {
        get
        {
            return _turnJewelCategory;
        }
        set
        {
            _turnJewelCategory = value;
        }
    }

    public int turnJewelRatio
    {
        get
        {
            return _turnJewelRatio;
        }
        set
        {
            _turnJewelRatio = Mathf.Clamp(value, 0, 10000);
        }
    }

    public int turnJewelTurn
    {
        get
        {
            return _turnJewelTurn;
        }
        set
        {
            // Clamps to 0..10000. A value of 0 makes the Turn-category turn-jewel check always
            // false.
            _turnJewelTurn = Mathf.Clamp(value, 0, 10000);
        }
    }

    public int turnJewelLimit
    {
        get
        {
            return _turnJewelLimit;
        }
        set
        {
            // Clamps to -1..100. In IsTurnJewelReady, -1 means no limit, while any other value
            // caps how many intervals can pass.
            _turnJewelLimit = Mathf.Clamp(value, -1, 100);
        }
    }

    public int turnJewelMax
    {
        get
        {
            return _turnJewelMax;
        }
        set
        {
            // Clamps to 1..10, so a 0 read from stage data is stored as 1.
            _turnJewelMax = Mathf.Clamp(value, 1, 10);
        }
    }

    public CoinJewelCategory coinJewelCategory
    {
        get
        {
            return _coinJewelCategory;
        }
        set
        {
            _coinJewelCategory = value;
        }
    }

    public int coinJewelRatio
    {
        get
        {
            return _coinJewelRatio;
        }
        set
        {
            _coinJewelRatio = Mathf.Clamp(value, 0, 10000);
        }
    }

    public int coinJewelTurn
    {
        get
        {
            return _coinJewelTurn;
        }
        set
        {
            _coinJewelTurn = Mathf.Clamp(value, 0, 10000);
        }
    }

    public int coinJewelLimit
    {
        get
        {
            return _coinJewelLimit;
        }
        set
        {
            // Uses the same -1..100 range as the turn-jewel limit, where -1 means unlimited in
            // IsCoinJewelReady.
            _coinJewelLimit = Mathf.Clamp(value, -1, 100);
        }
    }

    public int coinJewelMax
    {
        get
        {
            return _coinJewelMax;
        }
        set
        {
            // Clamps to 1..1000.
            _coinJewelMax = Mathf.Clamp(value, 1, 1000);
        }
    }

    public int bujangTurn
    {
        get
        {
            return _bujangTurn;
        }
        set
        {
            _bujangTurn = Mathf.Clamp(value, 0, 10);
        }
    }

    public int tutorialIndex
    {
        get
        {
            return _tutorialIndex;
        }
        set
        {
            // Clamps to -1..50 in two steps. For example, -7 stores -1 and 80 stores 50.
            _tutorialIndex = Mathf.Max(value, -1);
            _tutorialIndex = Mathf.Min(_tutorialIndex, 50);
        }
    }

    public bool isBombed
    {
        get
        {
            return _isBombed;
        }
        set
        {
            _isBombed = value;
        }
    }

    public bool IsBombReady
    {
        get
        {
            // Random.Range with int bounds excludes the upper bound, so the draw is one of
            // 0..10000 (10001 values) and the check passes when the draw is below the ratio. A
            // ratio of 2500 gives 2500/10001, just under a quarter. A ratio of 0 never passes, and
            // even 10000 passes only 10000 times in 10001. Each read draws again.
            return UnityEngine.Random.Range(0, 10001) < bombRatio;
        }
    }

    public bool IsBaramReady
    {
        get
        {
            return UnityEngine.Random.Range(0, 10001) < windmillRatio;
        }
    }

    public bool IsMisteryReady
    {
        get
        {
            // During party time the check returns false before any random draw, whatever the
            // ratio.
            if (_stage.isPartyTime)
                return false;
            return UnityEngine.Random.Range(0, 10001) < misteryRatio;
        }
    }

    public bool IsChameleonReady
    {
        get
        {
            return UnityEngine.Random.Range(0, 10001) < chameleonRatio;
        }
    }

    public bool IsCupCakeReady
    {
        get
        {
            // Cupcakes spawn only in CakeMove missions. Other mission types return false before
            // the category is looked at.
            if (Scoreboard.instance.missionType != MissionType.CakeMove)
                return false;

            bool ready = false;

            switch (cupCakeCategory)
            {
                case CupCakeCategory.Ratio:
                    // The Ratio category also requires Jewel.IsCupCakeExist to be false.
                    ready = UnityEngine.Random.Range(0, 10001) < cupCakeRatio && !Jewel.IsCupCakeExist;
                    break;
                case CupCakeCategory.Turn:
                    // The Turn category passes when usedTurn is a multiple of cupCakeTurn and the
                    // remaining turn differs from the one stored at the last success. Storing the
                    // turn makes a second read in the same turn return false. With cupCakeTurn 4,
                    // usedTurn 4, 8 and 12 pass. usedTurn 0 also passes the modulo test, so the
                    // first read after a load is true when turn differs from the stored 0.
                    ready = cupCakeTurn != 0 && _prevCupCakeTurn != turn && usedTurn % cupCakeTurn == 0;
                    if (ready)
                        _prevCupCakeTurn = turn;
                    break;
            }

            return ready;
        }
    }

    public bool IsTurnJewelReady
    {
        get
        {
            bool ready = false;

            switch (turnJewelCategory)
            {
                case TurnJewelCategory.Ratio:
                    ready = UnityEngine.Random.Range(0, 10001) < turnJewelRatio;
                    break;
                case TurnJewelCategory.Turn:
                    // This check stores usedTurn, not the remaining turn. It passes when usedTurn
                    // is a multiple of turnJewelTurn and no more than turnJewelTurn ×
                    // turnJewelLimit, unless the limit is -1. With interval 5 and limit 3 it
                    // passes at 5, 10 and 15 and fails at 20, since 20 > 15. Because the stored
                    // value starts at 0, usedTurn 0 never passes.
                    ready = turnJewelTurn != 0 && _prevturnJewelTurn != usedTurn && usedTurn % turnJewelTurn == 0 && (usedTurn <= (turnJewelTurn * turnJewelLimit) || turnJewelLimit == -1);
                    if (ready)
                        _prevturnJewelTurn = usedTurn;
                    break;
            }

            return ready;
        }
    }

    public bool IsCoinJewelReady
    {
        get
        {
            bool ready = false;

            switch (coinJewelCategory)
            {
                case CoinJewelCategory.Ratio:
                    ready = UnityEngine.Random.Range(0, 10001) < coinJewelRatio;
                    break;
                case CoinJewelCategory.Turn:
                    // Uses the same rule as the turn jewel with the coin fields. For example,
                    // interval 3 with limit -1 passes at 3, 6, 9 and onward without end.
                    ready = coinJewelTurn != 0 && _prevCoinJewelTurn != usedTurn && usedTurn % coinJewelTurn == 0 && (usedTurn <= (coinJewelTurn * coinJewelLimit) || coinJewelLimit == -1);
                    if (ready)
                        _prevCoinJewelTurn = usedTurn;
                    break;
            }

            return ready;
        }
    }

    public bool isShowRubyPromotionPopup
    {
        get { return _isShowRubyPromotionPopup; }
        set { _isShowRubyPromotionPopup = value; }
    }

    /// <summary>
    /// Writes the fields directly, so no setter clamp or UI call runs. As a result _turnJewelMax
    /// and _coinJewelMax start at 0, although their setters would store at least 1.
    /// </summary>
    void Awake()
    {
        instance = this;
        _maxCategory = 7;
        _misteryGrade = 1;
        _turnInitializer = -100;
        _turn = -1;
        _usedTurn = 0;
        _coin = 0;
        _maxBombTimer = 10;
        _minBombTimer = 10;
        _bombRatio = 0;
        _windmillRatio = 0;
        _misteryRatio = 0;
        _chameleonRatio = 0;
        _cupCakeRatio = 0;
        _conveyorBombRatio = 0;
        _conveyorWindmillRatio = 0;
        _conveyorChamleonRatio = 0;
        _cupCakeTurn = 0;
        _bujangTurn = 0;
        _turnJewelRatio = 0;
        _turnJewelTurn = 0;
        _turnJewelLimit = -1;
        _turnJewelMax = 0;
        _coinJewelRatio = 0;
        _coinJewelTurn = 0;
        _coinJewelLimit = -1;
        _coinJewelMax = 0;
        _startServerTime = DateTime.Now;
        _useItems = new Dictionary<string, int>();
    }

    /// <summary>
    /// Awake has already run on this object, so the coroutine started here finds the fields set.
    /// </summary>
    void Start()
    {
        OnActivated();
    }

    /// <summary>
    /// Releases the static instance, drops the scene references, nulls every SecInt field, and
    /// empties the item dictionary before dropping it.
    /// </summary>
    void OnDestroy()
    {
        instance = null;
        _stage = null;
        _gameUI = null;
        _maxCategory = null;
        _misteryGrade = null;
        _turnInitializer = null;
        _turn = null;
        _usedTurn = null;
        _coin = null;
        _maxBombTimer = null;
        _minBombTimer = null;
        _bombRatio = null;
        _windmillRatio = null;
        _misteryRatio = null;
        _chameleonRatio = null;
        _cupCakeRatio = null;
        _conveyorBombRatio = null;
        _conveyorWindmillRatio = null;
        _conveyorChamleonRatio = null;
        _cupCakeTurn = null;
        _bujangTurn = null;
        _turnJewelRatio = null;
        _turnJewelTurn = null;
        _turnJewelLimit = null;
        _turnJewelMax = null;
        _coinJewelRatio = null;
        _coinJewelTurn = null;
        _coinJewelLimit = null;
        _coinJewelMax = null;
        _useItems.Clear();
        _useItems = null;
    }

    void Update()
    {
    }

    public void PlayGame(bool play)
    {
        // preView is true while not playing, so a call changes anything only when play equals the
        // current preView. PlayGame(true) acts only while preView is true, then clears it and
        // enables the buttons. Repeating a call with the same value returns without touching the
        // UI.
        if (_stage.preView != play)
            return;
        _stage.preView = !play;

        if (!play)
        {
            _gameUI.DisableAllButtons();
        }
        else
        {
            _gameUI.EnableAllButtons();
        }
    }

    public void OnActivated()
    {
        // Loading runs as a coroutine so it can wait across frames for the stage.
        StartCoroutine(_OnActivated());
    }

    IEnumerator _OnActivated()
    {
        // Keeps the stage in preview while waiting, until StartGameUI or PlayGame(true) ends it.
        _stage.preView = true;

        // Polls once per frame. If _stage.started never turns true, no map loads and _isLoaded
        // stays false.
        while (!_stage.started)
        {
            yield return null;
        }
        
        // mapID is one-based, while LoadMapData(int) takes a zero-based index and adds 1 back for
        // the game-mode lookup, so mapID 12 loads index 11. In the map editor no stage data is
        // loaded; only the base hold state is prepared.
        if (!LPCommon._mapEditor)
            LoadMapData(LPCommon.instance.startGameInfo.mapID - 1);
        else
        {
            _stage.InitBaseHoldState();
            _stage.UpdateBaseHoldInfo();
        }

        _isLoaded = true;
        // The use-time clock restarts here, so GetUseTime excludes loading.
        _startServerTime = DateTime.Now;
    }

    public void StartGameUI()
    {
        _gameUI.StartGameUI();
        _stage.preView = false;

        // Outside the map info tool, this logs the stage start and sends the heart-and-item charge
        // request. The request carries the map number and the equipped items converted to reward
        // codes, and _isCharged is cleared first.
        if (MapInfoTool.instance == null)
        {
            GrowthyController.TrackPlayStageStart(LPCommon.instance.playingLevel);
            _isCharged = false;
            Logger.Log("REQ_V1_PlayChargeHeartAndItem");
            Logger.Log("nTxId = " + LPCommon.instance.startGameInfo.nTxId);
            REQ_V1_PlayChargeHeartAndItem msg = new REQ_V1_PlayChargeHeartAndItem();
            msg.nPlayLevel = (short)LPCommon.instance.startGameInfo.mapID;
            msg.buyGameItemCodeList = LPCommon.instance.GetCommonRewardTypeList(LPCommon.instance.startGameInfo._lstEquipItems);
            NetworkController.instance.HttpAsyncCall(msg, true, false);

            foreach (var item in LPCommon.instance.startGameInfo._lstEquipItems)
            {
                Logger.Log("item = " + item);
            }
        }

        // Re-arms useEquipment for this play.
        hasUse = false;
    }

    FreeEquipmentPopup ShowFreeEquipmentPopup(CommonRewardType type,System.Action next)
    {
        // Shows the popup for the given reward type and hands it next as its callback.
        var pop = PopupManager.instance.ShowPopup<FreeEquipmentPopup>();
        pop.SetInfo(type);
        pop.SetDelegate(next);
        return pop;
    }

    public void ShowMissionInfo()
    {
        // Acts only when the scoreboard has a mission. When the mission info invokes the callback,
        // it sets tutorialCheck on the stage's tutorial control.
        if (Scoreboard.instance.mission)
            Scoreboard.instance.mission.ShowMissionInfo(
                () => { instance._stage._tutorialControl.tutorialCheck = true; }
                );
    }

    public void useEquipment()
    {
        // After the first call, later calls return at once until StartGameUI clears hasUse.
        if (hasUse)
            return;
        hasUse = true;
        useEquipmentAfter();
    }

    private void useEquipmentAfter()
    {
        // Runs outside the map info tool and only while Stage.FirstShowFreeItem is set. The flag
        // is cleared first, so later calls skip everything below. Equipped items are applied, then
        // free-level items if the clicked level is a free stage.
        if (MapInfoTool.instance == null && Stage.FirstShowFreeItem)
        {
            Stage.FirstShowFreeItem = false;

            _stage.SetEquipItem();
            if (LPCommon.instance.isFreeStageLevel(LPCommon.instance.clickedLevel))
            {
                _stage.SetFreeStageLevelEquipItem();
            }

            // Free item.
            if (LPCommon.instance.freeEquipmentType > 0 && !TutorialManager.instance.isOnGoing && LobbyUIControl.instance)
            {
                // A free item is given only when its type is above 0, no tutorial is in progress
                // and the lobby UI exists. In EveryDay mode the popup callback adds it as a
                // time-limited item using that item's time limit; in other modes it goes to the
                // stage through SetFreeItem.
                GrowthyController.ItemLogFreeEquipItem(LPCommon.instance.curLevel, LPCommon.instance.freeEquipmentType, 1, string.Empty);
                ShowFreeEquipmentPopup(LPCommon.instance.freeEquipmentType, () =>
                {
                    if (LPCommon.instance.GetGameModeByLevel(LPCommon.instance.startGameInfo.mapID) == GameMode.EveryDay)
                    {
                        GameUIControl.instance.AddTimeLimitItem(LPCommon.instance.freeEquipmentType, 1, GameUIControl.instance.GetItemTimeLimit(LPCommon.instance.freeEquipmentType));
                    }
                    else
                    {
                        _stage.SetFreeItem(LPCommon.instance.freeEquipmentType);
                    }
                });
                
            }
        }
    }

    IEnumerator _delay(float time, Action next)
    {
        // WaitForSeconds counts scaled game time, so a time scale of 0 holds next back.
        yield return new WaitForSeconds(time);
        if(next != null)
            next();
    }

    public void CheckEquipItem(System.Action next)
    {
        // Every branch calls next at most once, and only if it is not null. When equipped items
        // were applied, next runs after a 0.5 s delay; when there are none, it runs at once. This
        // lets the Check methods be chained by passing one as another's next.
        if (LPCommon.instance.startGameInfo._lstEquipItems.Count > 0)
        {
            _stage.SetEquipItem();
            StartCoroutine(_delay(0.5f, () =>
            {
                if (next != null)
                    next();
            }));
        }
        else
        {
            if (next != null)
                next();
        }
    }

    public void CheckFreeStageLevelEquipItem(System.Action next)
    {
        // Follows the same pattern as CheckEquipItem, but tests and applies the free-stage-level
        // item list.
        if (LPCommon.instance.FreeUseItem.Count > 0)
        {
            _stage.SetFreeStageLevelEquipItem();
            StartCoroutine(_delay(0.5f, () =>
            {
                if (next != null)
                    next();
            }));
        }
        else
        {
            if (next != null)
                next();
        }
    }

    public void CheckFreeEquipItem(System.Action next)
    {
        // When the popup is shown, next runs only from the popup's callback, after SetFreeItem, so
        // the chain goes on only once the popup invokes it. With no free item or no lobby UI, next
        // runs at once.
        if (LPCommon.instance.freeEquipmentType > 0)
        {
            if (LobbyUIControl.instance)
            {
                GrowthyController.ItemLogFreeEquipItem(LPCommon.instance.curLevel, LPCommon.instance.freeEquipmentType, 1, string.Empty);
                ShowFreeEquipmentPopup(LPCommon.instance.freeEquipmentType, () =>
                {
                    _stage.SetFreeItem(LPCommon.instance.freeEquipmentType);
                    if (next != null)
                        next();
                });
            }
            else
            {
                if (next != null)
                    next();
            }
        }
        else
        {
            if (next != null)
                next();
        }
    }

    public void RetryPlayChargeTurn()
    {
        // Retries when the remaining turn is a multiple of 3, for example 27 or 0 but not 26.
        // RetryPlayCharge still sends only while _isCharged is false.
        if (_turn % 3 == 0)
        {
            Logger.Log("RetryPlayChargeTurn()");
            RetryPlayCharge();
        }
    }

    public void RetryPlayCharge()
    {
        // Sends the same request StartGameUI builds. Nothing is sent in the map info tool or once
        // _isCharged is true.
        if (MapInfoTool.instance == null && !_isCharged)
        {
            Logger.Log("RetryPlayCharge()");
            Logger.Log("nTxId = " + LPCommon.instance.startGameInfo.nTxId);
            REQ_V1_PlayChargeHeartAndItem msg = new REQ_V1_PlayChargeHeartAndItem();
            msg.nPlayLevel = (short)LPCommon.instance.startGameInfo.mapID;
            msg.buyGameItemCodeList = LPCommon.instance.GetCommonRewardTypeList(LPCommon.instance.startGameInfo._lstEquipItems);
            NetworkController.instance.HttpAsyncCall(msg, true, false);
        }
    }

    public RENVIVIAInGameStat GetGameStat()
    {
        // Each call builds a new snapshot from _stage._history: seven color counts, three special
        // types, six pair combinations, and the jelly and cupcake counts.
        return new RENVIVIAInGameStat()
        {
            yellow = _stage._history.yellow,
            brown = _stage._history.brown,
            green = _stage._history.green,
            blue = _stage._history.blue,
            white = _stage._history.white,
            pink = _stage._history.pink,
            red = _stage._history.red,

            stripe = _stage._history.stripe,
            flower = _stage._history.flower,
            rainbow = _stage._history.rainbow,

            stripexstripe = _stage._history.stripexstripe,
            flowerxflower = _stage._history.flowerxflower,
            rainbowxrainbow = _stage._history.rainbowxrainbow,
            stripexflower = _stage._history.stripexflower,
            stripexrainbow = _stage._history.stripexrainbow,
            flowerxrainbow = _stage._history.flowerxrainbow,

            jelly = _stage._history.jellyCount,
            cupcake = _stage._history.cupCakeCount,
        };
    }

    public void ReRequestResult()
    {
        // Resends the result with the completion flag recorded by the last RequestResult.
        RequestResult(isGameComplete);
    }

    public void RequestCompleteResult()
    {
        RequestResult(true);
    }

    public void RequestResult(bool bComplete)
    {

        // Without a NetworkController the method returns before isGameComplete is updated, so a
        // later ReRequestResult uses the earlier flag.
        if(NetworkController.instance == null)
        {
            return;
        }

        isGameComplete = bComplete;
        // Step 4 is counted before the mode switch, for every mode.
        LPCommon.instance.CountProcessStep(4);

        switch (mode)
        {
            case GameMode.Normal:
                // In Normal mode the advance process state selects the advance request. Otherwise
                // the refresh state is locked, the V200 request is sent, and playing level 1 also
                // reports a platform checkpoint.
                if (LPCommon._advanceProcessState)
                {
                    Req_PlayAdvanceLevelResult(bComplete);
                }
                else
                {
                    LPRefreshController.instance.SetRefreshState(RefreshStateDef.State_Lock);
                    Req_V200_PlayLevelResult(bComplete);
                    if (LPCommon.instance.playingLevel == 1)
                        TelbeRoSDKUtil.instance.PlatformBreakpoint("Game_Finish_First_Checkpoint");
                }

                break;
            case GameMode.BearPark:
                // BearPark sends a result only in the advance process state; otherwise this mode
                // sends nothing.
                if (LPCommon._advanceProcessState)
                {
                    Req_PlayAdvanceLevelResult(bComplete);
                }
                break;

            case GameMode.Bonus:
                LPRefreshController.instance.SetRefreshState(RefreshStateDef.State_Lock);

                REQ_V200_BonusLevelResult _levelBonusResultRequest = new REQ_V200_BonusLevelResult();
                _levelBonusResultRequest.levelId = LPCommon.instance.startGameInfo.mapID;
                _levelBonusResultRequest.isComplete = bComplete;
                _levelBonusResultRequest.score = Scoreboard.instance.score;
                // A failed play gets medal 0. A completed play gets its grade but at least 1, so
                // grade 0 becomes 1 and grade 3 stays 3.
                _levelBonusResultRequest.medal = (byte)(bComplete ? Mathf.Max((int)Scoreboard.instance.grade, 1) : 0);
                _levelBonusResultRequest.equippedItemIdList = LPCommon.instance.startGameInfo._lstEquipItems;
                _levelBonusResultRequest.isItemConsumeOnLevelStart = _isCharged;
                _levelBonusResultRequest.inGameStat = GetGameStat();

                NetworkController.instance.HttpAsyncCall(_levelBonusResultRequest, true, false);

                break;
            case GameMode.Event:
                // Unlike Normal and Bonus, Event mode does not lock the refresh state.
                REQ_V200_EventLevelResult _eventLevelResultRequest = new REQ_V200_EventLevelResult();

                _eventLevelResultRequest.levelId = (short)LPCommon.instance.startGameInfo.mapID;
                _eventLevelResultRequest.isComplete = bComplete;
                _eventLevelResultRequest.score = Scoreboard.instance.score;
                _eventLevelResultRequest.medal = (byte)(bComplete ? Mathf.Max((int)Scoreboard.instance.grade, 1) : 0);
                _eventLevelResultRequest.equippedItemIdList = LPCommon.instance.startGameInfo._lstEquipItems;
                _eventLevelResultRequest.isItemConsumeOnLevelStart = _isCharged;
                _eventLevelResultRequest.inGameStat = GetGameStat();

                NetworkController.instance.HttpAsyncCall(_eventLevelResultRequest, true, false);

                Logger.Log("REQ_V140_EventPlayLevelResult isComplete = " + _eventLevelResultRequest.isComplete + " LPCommon.instance.nTxId = " + LPCommon.instance.nTxId);
                break;
            case GameMode.EveryDay:
                // EveryDay plays the collect finish animation and sends the result 1.5 s later.
                // Invoke looks the method up by its name string, so renaming
                // RequestDailyLevelResult breaks the call without a compile error.
                GameUIControl.instance.background.GetCollectPack().PlayCollectFinishAnim();
                Invoke("RequestDailyLevelResult", 1.5f);
                break;
        }
    }

    void RequestDailyLevelResult()
    {
        REQ_PlayDailyLevelLevelResult _levelResultRequest = new REQ_PlayDailyLevelLevelResult();

        _levelResultRequest.levelId = LPCommon.instance.startGameInfo.mapID;
        // Reads isGameComplete when the delayed call runs, not when RequestResult ran.
        _levelResultRequest.isComplete = isGameComplete;
        // The score is the count at index 0 of the mission. The cast throws InvalidCastException
        // if the mission is not a Collect. The medal is always 0 and no in-game stat is attached.
        _levelResultRequest.score = ((Collect)Scoreboard.instance.mission).GetCount(0);
        _levelResultRequest.medal = 0;
        _levelResultRequest.equippedItemIdList = LPCommon.instance.startGameInfo._lstEquipItems;
        _levelResultRequest.isItemConsumeOnLevelStart = _isCharged;

        NetworkController.instance.HttpAsyncCall(_levelResultRequest, true, false);
    }

    void Req_V200_PlayLevelResult(bool bComplete)
    {
        REQ_V200_PlayLevelResult DC_LevelResultReq = new REQ_V200_PlayLevelResult();

        // This request type takes levelId as ushort and score as uint, where the others use short
        // or int.
        DC_LevelResultReq.levelId = (ushort)LPCommon.instance.startGameInfo.mapID;
        DC_LevelResultReq.isComplete = bComplete;
        DC_LevelResultReq.score = (uint)Scoreboard.instance.score;
        DC_LevelResultReq.medal = (byte)(bComplete ? Mathf.Max((int)Scoreboard.instance.grade, 1) : 0);
        DC_LevelResultReq.equippedItemIdList = LPCommon.instance.startGameInfo._lstEquipItems;
        DC_LevelResultReq.inGameStat = GetGameStat();
        DC_LevelResultReq.isItemConsumeOnLevelStart = _isCharged;

        NetworkController.instance.HttpAsyncCall(DC_LevelResultReq, true, false);
    }

    void Req_PlayAdvanceLevelResult(bool bComplete)
    {
        // While the network is unreachable, nothing is sent and a yes/no dialog appears. Yes calls
        // this method again, which checks reachability again, so the dialog returns until the
        // network is back. No sets the level lobby view and loads the NewLobby scene.
        if (!NetworkProxy.isNetWorkReachable())
        {
            LPCommonDialog.ShowYesNo(Localization.Get("lobby_request_fail"), () =>
            {
                Req_PlayAdvanceLevelResult(bComplete);
            },
            () =>
            {
                LPCommon.instance._lobbyView = LOBBY_VIEW.LEVEL_LOBBY;
                LPCommon.instance.hasCameBackLobby = true;
                LPCommon.ChangeScene("NewLobby");
            },
            "msg_btn_yes", "msg_btn_no");
            return;
        }

        REQ_PlayAdvanceLevelResult DC_LevelResultReq = new REQ_PlayAdvanceLevelResult();

        DC_LevelResultReq.levelId = (short)LPCommon.instance.startGameInfo.mapID;
        DC_LevelResultReq.isComplete = bComplete;
        DC_LevelResultReq.score = Scoreboard.instance.score;
        DC_LevelResultReq.medal = (byte)(bComplete ? Mathf.Max((int)Scoreboard.instance.grade, 1) : 0);
        DC_LevelResultReq.isItemConsumeOnLevelStart = _isCharged;
        // The item count and the item list both come from the equipped items, with the count cast
        // to short.
        DC_LevelResultReq.consumPropCount = (short)LPCommon.instance.startGameInfo._lstEquipItems.Count;
        DC_LevelResultReq.lstConsumProp = LPCommon.instance.startGameInfo._lstEquipItems;
        DC_LevelResultReq.inGameStat = GetGameStat();

        NetworkController.instance.HttpAsyncCall(DC_LevelResultReq, true, false);
    }

    void returnMainScene()
    {
        // Clears the advance state, requests the level lobby scene, then sets the playing level
        // and stage to -1.
        LPCommon._advanceProcessState = false;
        LPCommon._advanceProcessState = false;
        LPCommon.instance._lobbyView = LOBBY_VIEW.LEVEL_LOBBY;
        LPCommon.ChangeScene("NewLobby");
        LPCommon.instance.playingLevel = -1;
        LPCommon.instance.playingStage = -1;

    }

    public void LoadMapData(int index)
    {
        Logger.Log("mapid = " + index);

        // Use-item counts start empty for each loaded stage.
        if(_useItems.Count > 0)
        {
            _useItems.Clear();
        }
        // The mode lookup takes the one-based level number, while GetStage takes the zero-based
        // index.
        mode = LPCommon.instance.GetGameModeByLevel(index + 1);
        var stageDict = LPCommon.instance.GetStage(index);
        LoadMapData(stageDict);
    }

    public void LoadMapData(Dictionary<string, object> dict)
    {
        // Running animations, the scoreboard and current sound are stopped first. StopAdd then
        // blocks new sounds while the stage is built and is cleared near the end.
        EZAnimator.instance.StopAll();

        Scoreboard.instance.Reset();

        Speaker.instance.Stop();

        Speaker.instance.StopAdd = true;

        // Defaults come first, so a null dictionary leaves a stage built entirely from
        // Initialize's values, and non-Normal stages keep its turn count of 50.
        Initialize();

        if (dict != null)
            ReadStage(dict);

        _stage.UpdateBaseHoldInfo();
        // Setting turn through its setter updates the UI but can raise usedTurn if the new start
        // is lower than the last turn, so usedTurn is reset right after. For example, a play that
        // ended at 40, reloaded with 30, adds 1 and then returns to 0.
        turn = turnInitializer;
        usedTurn = 0;

        // Stage objects are created only outside the map editor.
        if (!LPCommon._mapEditor)
            _stage.InitStageObjects();

        _stage.Begin();

        // ItemSettings gets this controller and is added through AddFirst after Begin.
        _stage.AddFirst(new ItemSettings(this));

        Speaker.instance.StopAdd = false;

        UpdateUI();
    }

    public void UpdateUI()
    {
        Scoreboard.instance.UpdateUI();
    }

    public void Initialize()
    {
        Logger.Log("StageControl.Initialize()");

        // Defaults go through the setters, so clamps and UI calls run, and backgroundPath asks the
        // UI to load the default background. The limits are set to 0 here, whereas Awake and
        // ReadStage's fallbacks use -1. Conveyor ratios, the three category enums and
        // canChangeToAllCategories are not reset here; ReadStage sets them.
        coin = 0;
        maxCategory = 7;
        misteryGrade = 1;
        turnInitializer = 50;
        backgroundPath = "Prefabs/Background/Bg_2";
        maxBombTimer = 10;
        minBombTimer = 9;
        bombRatio = 0;
        windmillRatio = 0;
        misteryRatio = 0;
        chameleonRatio = 0;
        cupCakeRatio = 0;
        cupCakeTurn = 0;
        turnJewelRatio = 0;
        turnJewelTurn = 0;
        turnJewelLimit = 0;
        turnJewelMax = 1;
        coinJewelRatio = 0;
        coinJewelTurn = 0;
        coinJewelLimit = 0;
        coinJewelMax = 10;
        bujangTurn = 0;
        tutorialIndex = -1;
        _prevCupCakeTurn = 0;
        _prevturnJewelTurn = 0;
        _prevCoinJewelTurn = 0;
        isBombed = false;
        isShowRubyPromotionPopup = false;

        // Scoreboard, stage and UI are initialized in that order, after the values above are set.
        Scoreboard.instance.Initialize();
        _stage.Initialize();
        _gameUI.Initialize();
    }

    public Dictionary<string, object> Write()
    {
        // Writes the keys ReadStage reads. For a Ratio category only the ratio key is written; for
        // a Turn category only the turn and limit keys are. ReadStage picks each category by which
        // key is present, while the max values are written either way.
        Dictionary<string, object> tree = new Dictionary<string, object>();
        tree["type"] = _stageType;
        tree["turn"] = turnInitializer;
        tree["maxCategory"] = maxCategory;
        tree["misteryGrade"] = misteryGrade;
        tree["minBombTimer"] = minBombTimer;
        tree["maxBombTimer"] = maxBombTimer;
        tree["bombRatio"] = bombRatio;
        tree["windmillRatio"] = windmillRatio;
        tree["misteryRatio"] = misteryRatio;

        // The key chameleonType holds the bool canChangeToAllCategories.
        tree["chameleonType"] = canChangeToAllCategories;
        tree["chameleonRatio"] = chameleonRatio;

        if (cupCakeCategory == CupCakeCategory.Ratio)
            tree["cupCakeRatio"] = cupCakeRatio;
        else
            tree["cupCakeTurn"] = cupCakeTurn;

        if (turnJewelCategory == TurnJewelCategory.Ratio)
            tree["turnBlock"] = turnJewelRatio;
        else
        {
            tree["turnBlockTurn"] = turnJewelTurn;
            tree["turnBlockLimit"] = turnJewelLimit;
        }
        tree["turnBlockMax"] = turnJewelMax;

        if (coinJewelCategory == CoinJewelCategory.Ratio)
            tree["coinBlock"] = coinJewelRatio;
        else
        {
            tree["coinBlockTurn"] = coinJewelTurn;
            tree["coinBlockLimit"] = coinJewelLimit;
        }
        tree["coinBlockMax"] = coinJewelMax;

        tree["conveyorBombRatio"] = conveyorBombRatio;
        tree["conveyorWindmillRatio"] = conveyorWindmillRatio;
        tree["conveyorChamleonRatio"] = conveyorChamleonRatio;
        tree["bujangTurn"] = bujangTurn;
        tree["tutorialIndex"] = tutorialIndex;
        // The path is written, but ReadStage sets the background back to the default instead of
        // reading this key.
        tree["backgroundPath"] = _backgroundPath;
        var m = Scoreboard.instance.WriteMission();
        if (m != null)
            tree["clearCondition"] = m;
        tree["baseHolds"] = _stage.GetMapData();

        // The serialize-then-deserialize round trip turns every value into a JSON shape: ints come
        // back as long, the StageType enum as its name string, and nested data as plain
        // dictionaries and lists. These are the forms ReadStage casts.
        var json = MiniJSON.Json.Serialize(tree);
        tree = MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;

        return tree;
    }

    public void ReadStage(Dictionary<string, object> dict)
    {
        Logger.Log("ReadStage");

        // Required keys throw KeyNotFoundException when missing: type, maxCategory, misteryGrade,
        // minBombTimer, maxBombTimer, bombRatio, windmillRatio, and cupCakeRatio when cupCakeTurn
        // is absent. Numbers are cast through long, as MiniJSON parses integers, so a fractional
        // value makes the cast throw.
        object KObject;

        var st = (string)dict["type"];
        _stageType = (StageType)EnumHelper.Parse(typeof(StageType), st);

        // Only Normal stages set the turn count. It comes from the dictionary in the map info tool
        // or when startGameInfo.turn is 0, and from startGameInfo.turn otherwise. The else pairs
        // with the inner if. The field is written directly, without the setter.
        if (_stageType == StageType.Normal)
            if (MapInfoTool.instance != null || LPCommon.instance.startGameInfo.turn == 0)
                _turnInitializer = (int)(long)dict["turn"];        
            else
                _turnInitializer = LPCommon.instance.startGameInfo.turn;

        // These values go through the setters, so out-of-range stage data is clamped, for example
        // maxCategory 9 becomes 7.
        maxCategory = (int)(long)dict["maxCategory"];
        misteryGrade = (int)(long)dict["misteryGrade"];
        minBombTimer = (int)(long)dict["minBombTimer"];
        maxBombTimer = (int)(long)dict["maxBombTimer"];
        bombRatio = (int)(long)dict["bombRatio"];
        windmillRatio = (int)(long)dict["windmillRatio"];
        if (dict.TryGetValue("misteryRatio", out KObject))
            misteryRatio = (int)(long)KObject;
        else
            misteryRatio = 0;

        if (dict.TryGetValue("chameleonType", out KObject))
            canChangeToAllCategories = (bool)KObject;
        else
            canChangeToAllCategories = false;
        if (dict.TryGetValue("chameleonRatio", out KObject))
            chameleonRatio = (int)(long)KObject;
        else
            chameleonRatio = 0;

        // The presence of cupCakeTurn selects the Turn category, and the other category's value is
        // set to 0.
        if (dict.TryGetValue("cupCakeTurn", out KObject))
        {
            _cupCakeCategory = CupCakeCategory.Turn;
            cupCakeTurn = (int)(long)KObject;
            cupCakeRatio = 0;
        }
        else
        {
            _cupCakeCategory = CupCakeCategory.Ratio;
            cupCakeRatio = (int)(long)dict["cupCakeRatio"];
            cupCakeTurn = 0;
        }

        // The presence of turnBlockTurn selects the Turn category. A missing limit becomes -1
        // (unlimited), and the Ratio branch also sets the limit to -1.
        if (dict.TryGetValue("turnBlockTurn", out KObject))
        {
            _turnJewelCategory = TurnJewelCategory.Turn;
            turnJewelTurn = (int)(long)KObject;
            if (dict.TryGetValue("turnBlockLimit", out KObject))
                turnJewelLimit = (int)(long)KObject;
            else
                turnJewelLimit = -1;
            turnJewelRatio = 0;
        }
        else
        {
            _turnJewelCategory = TurnJewelCategory.Ratio;
            if (dict.TryGetValue("turnBlock", out KObject))
                turnJewelRatio = (int)(long)KObject;
            else
                turnJewelRatio = 0;
            turnJewelTurn = 0;
            turnJewelLimit = -1;
        }
        // A missing turnBlockMax gives 0, which the setter raises to 1.
        if (dict.TryGetValue("turnBlockMax", out KObject))
            turnJewelMax = (int)(long)KObject;
        else
            turnJewelMax = 0;
        
        if (dict.TryGetValue("coinBlockTurn", out KObject))
        {
            _coinJewelCategory = CoinJewelCategory.Turn;
            coinJewelTurn = (int)(long)KObject;
            if (dict.TryGetValue("coinBlockLimit", out KObject))
                coinJewelLimit = (int)(long)KObject;
            else
                coinJewelLimit = -1;
            coinJewelRatio = 0;
        }
        else
        {
            _coinJewelCategory = CoinJewelCategory.Ratio;
            if (dict.TryGetValue("coinBlock", out KObject))
                coinJewelRatio = (int)(long)KObject;
            else
                coinJewelRatio = 0;
            coinJewelTurn = 0;
            coinJewelLimit = -1;
        }
        // A missing coinBlockMax gives 10.
        if (dict.TryGetValue("coinBlockMax", out KObject))
            coinJewelMax = (int)(long)KObject;
        else
            coinJewelMax = 10;
        
        // Conveyor ratios are cleared first, so missing keys read as 0 and trimming only weighs
        // the values of this stage.
        _conveyorBombRatio = 0;
        _conveyorWindmillRatio = 0;
        _conveyorChamleonRatio = 0;
        // Present keys are applied through the setters in bomb, windmill, chameleon order, so when
        // the sum passes 10000 the later ratios are cut. For example, 6000, 5000 and 1000 store
        // 6000, 4000 and 0.
        if (dict.TryGetValue("conveyorBombRatio", out KObject))
        {
            conveyorBombRatio = (int)(long)KObject;
        }
        if (dict.TryGetValue("conveyorWindmillRatio", out KObject))
        {
            conveyorWindmillRatio = (int)(long)KObject;
        }
        if (dict.TryGetValue("conveyorChamleonRatio", out KObject))
        {
            conveyorChamleonRatio = (int)(long)KObject;
        }
        if (dict.TryGetValue("bujangTurn", out KObject))
        {
            bujangTurn = (int)(long)KObject;
        }
        else
            bujangTurn = 0;

        // The loaded index is clamped to -1..50. A missing key gives -1.
        if (dict.TryGetValue("tutorialIndex", out KObject))
            tutorialIndex = (int)(long)KObject;
        else
            tutorialIndex = -1;
        // Every read sets the background back to the default path through the setter.
        backgroundPath = "Prefabs/Background/Bg_2";

        // The mission comes from clearCondition. Without that key the scoreboard is simply
        // initialized again.
        if (dict.TryGetValue("clearCondition", out KObject))
            Scoreboard.instance.ReadMission((Dictionary<string, object>)KObject);
        else
            Scoreboard.instance.Initialize();

        // Map data is applied only when baseHolds is present. Otherwise the stage keeps the state
        // _stage.Initialize left.
        if (dict.TryGetValue("baseHolds", out KObject))
        {
            var list = (List<object>)KObject;
            _stage.SetMapData(list);
        }
    }
}
