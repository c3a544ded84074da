/*
 * Runs the in-game HUD of a stage. One static instance is set in Awake. Turn, score and mission
 * updates go to the loaded Background object. Coroutines play timed overlays for combo,
 * no-more-moves, mission clear, mission fail and party time, and item button taps are routed to
 * StageControl's stage. Each item has an owned count and a time-limited count; the time-limited
 * countdowns tick every frame on unscaled time, and expiries feed back into the counters and event
 * badges. Start leaves every button disabled until Initialize enables them, and StartGameUI plus
 * most Set methods need LoadBackground to have set a background first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GameUIControl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy. An instance that awakens later overwrites it, so only
    /// the most recently awakened HUD is reachable through the static property.
    /// </summary>
    private static GameUIControl _instance = null;
    [SerializeField]
    private Sprite _curtain;

    [SerializeField]
    private Sprite _effectCurtain;

    [SerializeField]
    private Animator _tutorialTransparency;

    [SerializeField]
    private Background _background;

    /// <summary>
    /// Combo banner shown by the _showCombo coroutine. ShowNotification hides it and resets its
    /// scale if it is still visible, so a combo banner never stays on screen under a result banner.
    /// </summary>
    [SerializeField]
    private PackedSprite _spriteCombo;

    [SerializeField]
    private PackedSprite _spriteClear;

    [SerializeField]
    private PackedSprite _spriteFail;

    [SerializeField]
    private PackedSprite _spriteCloud;

    [SerializeField]
    private PackedSprite _spriteParty;
    
    [SerializeField]
    private PackedSprite _spriteNoMoreMove;
    
    [SerializeField]
    private PackedSprite _spriteNoMoreMoveBG;
    
    /// <summary>
    /// Root of the no-more-moves banner. ShowNoMoreMove reads its activeSelf as a flag that the
    /// banner is already playing.
    /// </summary>
    [SerializeField]
    private GameObject _noMoreMove;

    [SerializeField]
    private GameObject _magicCurtain;
    
    [SerializeField]
    private GameObject _swapCurtain;
    
    /// <summary>
    /// Bomb-trigger overlay component; ShowBombTriggerCurtain activates the object before calling
    /// into it and deactivates it only after HideBombTrigger.
    /// </summary>
    [SerializeField]
    private BombTrigger _bombTriggerCurtain;

    [SerializeField]
    private GameObject _partyTimeAni;

    /// <summary>
    /// Container shared by the mission-clear and party-time notifications. The party-time path
    /// shrinks it with a tween, so _showNotification restores its scale once it is hidden.
    /// </summary>
    [SerializeField]
    private GameObject _partTimeContainer;

    /// <summary>
    /// Icon inside that container whose spriteName ShowNotification picks by game mode before the
    /// container is shown.
    /// </summary>
    [SerializeField]
    private UISprite _partTitleIcon;

    /// <summary>
    /// Buttons and labels wired in the Inspector. The six item buttons and the pause button are
    /// always enabled or disabled together by the Enable/Disable methods, apart from the single
    /// button each DiableAllButtonsExcept method leaves enabled.
    /// </summary>
    public EZUIButton _pauseButton;
    public EZUIButton _recordButton;
    public EZUIButton _recordStopButton;
    public SpriteText _recordText;
    public GameObject _txtLevel;
    public EZUIButton _itemHammerButton;
    public EZUIButton _itemRainbowButton;
    public EZUIButton _itemMovePlusButton;
    public EZUIButton _itemRefreshButton;
    public EZUIButton _itemMagicSwapButton;
    public EZUIButton _itemBombTriggerButton;
    public PackedSprite _itemHammerBoard;
    public PackedSprite _itemRainbowBoard;
    public PackedSprite _itemMovePlusBoard;
    public PackedSprite _itemRefreshBoard;
    public PackedSprite _itemMagicSwapBoard;
    public PackedSprite _itemBombTriggerBoard;
    public SpriteText _itemHammerCountText;
    public SpriteText _itemRainbowCountText;
    public SpriteText _itemMovePlusCountText;
    public SpriteText _itemRefreshCountText;
    public SpriteText _itemMagicSwapCountText;
    public SpriteText _itemBombTriggerCountText;
    public PackedSprite _spriteHammerItemEvent;
    public PackedSprite _spriteMagicwandItemEvent;
    public PackedSprite _spriteMovePlusItemEvent;
    public PackedSprite _spriteRefreshItemEvent;
    public PackedSprite _spriteMagicSwapItemEvent;
    public PackedSprite _spriteBombTriggerItemEvent;
    /// <summary>
    /// Countdown labels; AddTimeLimitItem shows each one only while its item has a time-limited
    /// copy and a limit above zero, and UpdateTimeLimitItemTimeLeft rewrites its text every frame
    /// while the timer runs.
    /// </summary>
    public SpriteText _itemHammerTimeCountText;
    public SpriteText _itemRainbowTimeCountText;
    public SpriteText _itemMovePlusTimeCountText;
    public SpriteText _itemRefreshTimeCountText;
    public SpriteText _itemMagicSwapTimeCountText;
    public SpriteText _itemBombTriggerTimeCountText;

    /// <summary>
    /// Counts of items owned outright, as last passed to the Set...Count methods. The on-screen
    /// labels show these plus the matching time-limited counts, and GetItemCount returns the same
    /// sum.
    /// </summary>
    [HideInInspector]
    public int itemHammerCount;
    [HideInInspector]
    public int itemRainbowCount;
    [HideInInspector]
    public int itemMovePlusCount;
    [HideInInspector]
    public int itemRefreshCount;
    [HideInInspector]
    public int itemMagicSwapCount;
    [HideInInspector]
    public int itemBombTriggerCount;
    /// <summary>
    /// Number of time-limited copies of each item. AddTimeLimitItem adds to them, and the per-frame
    /// countdown removes one each time a timer reaches zero.
    /// </summary>
    [HideInInspector]
    public int itemHammerTimeLimitCount;
    [HideInInspector]
    public int itemRainbowTimeLimitCount;
    [HideInInspector]
    public int itemMovePlusTimeLimitCount;
    [HideInInspector]
    public int itemRefreshTimeLimitCount;
    [HideInInspector]
    public int itemMagicSwapTimeLimitCount;
    [HideInInspector]
    public int itemBombTriggerTimeLimitCount;

    /// <summary>
    /// Seconds left on the current time-limited copy. The countdown lowers it by unscaled delta
    /// time, and AddTimeLimitItem resets it to the full limit while copies remain or to zero once
    /// none do. UpdateEvent treats a value of -1 as a separate badge state.
    /// </summary>
    [HideInInspector]
    public float itemHammerTimeLeft;
    [HideInInspector]
    public float itemRainbowTimeLeft;
    [HideInInspector]
    public float itemMovePlusTimeLeft;
    [HideInInspector]
    public float itemRefreshTimeLeft;
    [HideInInspector]
    public float itemMagicSwapTimeLeft;
    [HideInInspector]
    public float itemBombTriggerTimeLeft;
    /// <summary>
    /// Length in seconds of one time-limited copy; each AddTimeLimitItem call for that item
    /// overwrites it, and the countdown restarts from it.
    /// </summary>
    [HideInInspector]
    public int itemHammerTimeLimit;
    [HideInInspector]
    public int itemRainbowTimeLimit;
    [HideInInspector]
    public int itemMovePlusTimeLimit;
    [HideInInspector]
    public int itemRefreshTimeLimit;
    [HideInInspector]
    public int itemMagicSwapTimeLimit;
    [HideInInspector]
    public int itemBombTriggerTimeLimit;

    /// <summary>
    /// Highlight sprite played by ShowHightLight; it hides itself when its animation completes.
    /// </summary>
    [SerializeField]
    private PackedSprite _hightLightForTurn;

    [SerializeField]
    private GameObject[] _eventContainer;

    [SerializeField]
    private Transform _StageLevelAnchor;

    /// <summary>
    /// Item button transforms that Start repositions on an iPhone X layout.
    /// </summary>
    [SerializeField]
    private Transform[] _itemButtons;

    [SerializeField]
    private GameObject _lastFivaObj;

    /// <summary>
    /// True from the moment ShowNotification starts its coroutine until that coroutine finishes;
    /// ShowCombo returns early while it is set, so no combo banner plays over a result banner.
    /// </summary>
    private bool _isNotifying = false;

    /// <summary>
    /// The public setter lets other code replace or clear the shared instance outside Awake and
    /// OnDestroy.
    /// </summary>
    public static GameUIControl instance
    {
        get
        {

            return _instance;
        }
        set
        {
            _instance = value;
        }
    }

    public Sprite curtain
    {
        get
        {
            return _curtain;
        }
    }

    public Sprite effectCurtain
    {
        get
        {
            return _effectCurtain;
        }
    }

    /// <summary>
    /// Deactivates the tutorial overlay; nothing in this class turns it back on.
    /// </summary>
    public void TutorialTransOff()
    {
        _tutorialTransparency.gameObject.SetActive(false);
    }

    public Background background
    {
        get
        {
            return _background;
        }
        set
        {
            _background = value;
        }
    }

    public bool isNotifying
    {
        get
        {
            return _isNotifying;
        }
    }

    /// <summary>
    /// The public setter lets callers re-arm the last-five effect or block it before
    /// ShowLastFiveEffect is called.
    /// </summary>
    public bool isShowLastFiveEffect
    {
        get
        {
            return _isShowLastFiveEffect;
        }
        set
        {
            _isShowLastFiveEffect = value;
        }
    }

    /// <summary>
    /// Registers this HUD as the shared instance before any Start runs, so other objects can reach
    /// it from their own Start.
    /// </summary>
    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Set by ShowNotification when a result or party-time banner starts. Initialize and
    /// StartGameUI reset it. While it is set, the last-five effect and the turn highlight are not
    /// shown.
    /// </summary>
    private bool _isGameEnd = false;
    /// <summary>
    /// Guard so the last-five effect plays at most once per game; it is reset together with
    /// _isGameEnd.
    /// </summary>
    private bool _isShowLastFiveEffect = false;
    /// <summary>
    /// True while a recording is running; Update only refreshes the elapsed-time label when it is
    /// set.
    /// </summary>
    private bool isRecord;
    /// <summary>
    /// Moment recording started, reset in ShowRecordView; Update measures the elapsed time from it.
    /// </summary>
    private DateTime startTime = DateTime.Now;
    /// <summary>
    /// Blocks repeated start and stop taps. It is set on a start or stop request and cleared 1.3
    /// seconds later by the invoked ChangeIsCanStopStatus, or at once by ForceStopRecord.
    /// </summary>
    private bool isStartRecordClick;

    // Use this for initialization
    void Start()
    {
        // Clears the per-game flags and hides both record buttons and the last-five object before
        // the first frame.
        _isGameEnd = false;
        _isShowLastFiveEffect = false;
        _recordButton.gameObject.SetActive(false);
        _recordStopButton.gameObject.SetActive(false);
        _lastFivaObj.SetActive(false);

        // Buttons stay untouchable from here until Initialize or one of the Enable methods runs.
        DisableAllButtons();
        _curtain.gameObject.SetActive(false);
        _effectCurtain.gameObject.SetActive(false);
        
        // When a MapInfoTool instance exists, the pause and item buttons are hidden entirely;
        // otherwise they are shown, though still disabled by the call above.
        if (MapInfoTool.instance == null)
        {
            _pauseButton.gameObject.SetActive(true);
            _itemHammerButton.gameObject.SetActive(true);
            _itemRainbowButton.gameObject.SetActive(true);
            _itemMovePlusButton.gameObject.SetActive(true);
            _itemRefreshButton.gameObject.SetActive(true);
            _itemMagicSwapButton.gameObject.SetActive(true);
            _itemBombTriggerButton.gameObject.SetActive(true);
        }
        else
        {
            _pauseButton.gameObject.SetActive(false);
            _itemHammerButton.gameObject.SetActive(false);
            _itemRainbowButton.gameObject.SetActive(false);
            _itemMovePlusButton.gameObject.SetActive(false);
            _itemRefreshButton.gameObject.SetActive(false);
            _itemMagicSwapButton.gameObject.SetActive(false);
            _itemBombTriggerButton.gameObject.SetActive(false);
        }
        // Sets the initial item board frames and event badges from the current time-limited
        // counts.
        UpdateEvent();
		if(UITools.isIphoneX) {
            // Scales the whole HUD by the ratio of 1136 to the NGUI root's manual height; for
            // example, a manual height of 1420 gives a ratio of 0.8.
            float ratio = 1136f / UITools.GetNGUIRootManualHeight();
            transform.localScale = new Vector3(ratio, ratio, 1);
            // Inverts the ratio so anchored children keep their on-screen height: with ratio 0.8,
            // a local y of 400 becomes 500, which the 0.8 parent scale brings back to 400.
            ratio = 1f / ratio;
            Vector3 v = _pauseButton.transform.localPosition;
            v.y *= ratio;
            _pauseButton.transform.localPosition = v;
		    // After the rescale, the pause button is pushed inside the top safe area; the
		    // stage-number anchor gets the same treatment next.
		    UITools.RestrictForIphoneXTop(_pauseButton.transform);
            v = _StageLevelAnchor.localPosition;
            v.y *= ratio;
            _StageLevelAnchor.localPosition = v;
		    UITools.RestrictForIphoneXTop(_StageLevelAnchor);
            // Each item button gets the same inverse y scaling and is then kept inside the bottom
            // safe area.
            int length = _itemButtons.Length;
            for (int idx = 0; idx < length; ++idx) {
                v = _itemButtons[idx].localPosition;
                v.y *= ratio;
                _itemButtons[idx].localPosition = v;
		        UITools.RestrictForIphoneXBottom(_itemButtons[idx]);
            }
        }
    }

    /// <summary>
    /// Starts the stage-number animation and fills in the number by game mode. Normal and BearPark
    /// show a level number; all other modes show an empty number and hide the HZLeft child.
    /// </summary>
    public void SetLevelText() 
    {
        // The mode comes from the map ID in the current start-game info, so that info must be set
        // before this is called.
        GameMode mode = LPCommon.instance.GetGameModeByLevel(LPCommon.instance.startGameInfo.mapID);
        if (mode == GameMode.Normal)
        {
            _txtLevel.gameObject.SetActive(true);
            _txtLevel.GetComponent<Animator>().Play("stage_number");

            // While the advance-process flag is set, beerClickedLevel is shown instead of
            // playingLevel; the BearPark branch below repeats the same choice.
            if (!LPCommon._advanceProcessState)
                _txtLevel.transform.Find("StageNumber").GetComponent<SpriteText>().Text = LPCommon.instance.playingLevel.ToString();
            else
                _txtLevel.transform.Find("StageNumber").GetComponent<SpriteText>().Text = LPCommon.instance.beerClickedLevel.ToString();

            _txtLevel.transform.Find("HZLeft").gameObject.SetActive(true);
        }
        else if (mode == GameMode.BearPark)
        {
            _txtLevel.gameObject.SetActive(true);
            _txtLevel.GetComponent<Animator>().Play("stage_number");
            
            if (!LPCommon._advanceProcessState)
                _txtLevel.transform.Find("StageNumber").GetComponent<SpriteText>().Text = LPCommon.instance.playingLevel.ToString();
            else
                _txtLevel.transform.Find("StageNumber").GetComponent<SpriteText>().Text = LPCommon.instance.beerClickedLevel.ToString();

            _txtLevel.transform.Find("HZLeft").gameObject.SetActive(true);
        }
        else
        {
            // Any other mode still plays the animation but leaves the number blank.
            _txtLevel.gameObject.SetActive(true);
            _txtLevel.GetComponent<Animator>().Play("stage_number");
            _txtLevel.transform.Find("StageNumber").GetComponent<SpriteText>().Text = string.Empty;
            _txtLevel.transform.Find("HZLeft").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clears the static instance so other objects stop reaching a destroyed HUD, then drops the
    /// serialized references.
    /// </summary>
    void OnDestroy()
    {
        _instance = null;
        _curtain = null;
        _effectCurtain = null;
        _tutorialTransparency = null;
        _background = null;
        _spriteCombo = null;
        _spriteClear = null;
        _spriteFail = null;
        _spriteCloud = null;
        _spriteParty = null;
        _spriteNoMoreMove = null;
        _spriteNoMoreMoveBG = null;
        _noMoreMove = null;
        _magicCurtain = null;
        _swapCurtain = null;
        _bombTriggerCurtain = null;
        _partyTimeAni = null;
        _pauseButton = null;
        _recordButton = null;
        _recordStopButton = null;
        _itemHammerButton = null;
        _itemRainbowButton = null;
        _itemMovePlusButton = null;
        _itemRefreshButton = null;
        _itemMagicSwapButton = null;
        _itemBombTriggerButton = null;
        _itemHammerCountText = null;
        _txtLevel = null;
        _itemRainbowCountText = null;
        _itemMovePlusCountText = null;
        _itemRefreshCountText = null;
        _itemMagicSwapCountText = null;
        _itemBombTriggerCountText = null;
        _spriteHammerItemEvent = null;
        _spriteMagicwandItemEvent = null;
        _spriteMovePlusItemEvent = null;
        _spriteRefreshItemEvent = null;
        _spriteMagicSwapItemEvent = null;
        _spriteBombTriggerItemEvent = null;
        _partTimeContainer = null;
        _partTitleIcon = null;
        _lastFivaObj = null;
    }

	// Update is called once per frame
	void Update () 
    {
        // Item countdowns tick every frame, before the recording check, so they keep running
        // whether or not a recording is active.
        UpdateTimeLimitItemTimeLeft();

        if (!isRecord)
        {
            return;
        }
        // Elapsed recording time is wall-clock time since startTime, so it is not affected by
        // Time.timeScale.
        DateTime curTimer = DateTime.Now;
        var myTimeSpan = curTimer.Subtract(startTime);
        // update record time
        string timerStr = parseTimeSecondsHHMMSS(Convert.ToInt32(myTimeSpan.TotalSeconds));
        if (_recordText.text == timerStr) //文字没变化不修改
        {
            return;
        }
        _recordText.Text = timerStr;
	}

    /// <summary>
    /// Resets the HUD for a new game. It initializes the background if one is loaded, hides the
    /// stage number, enables every button and clears the notification, game-end and last-five
    /// flags.
    /// </summary>
    public void Initialize()
    {
        _isNotifying = false;

        if (background != null)
        {
            background.Initialize();
        }

        HideStageNumber();
        // Enabling here undoes the DisableAllButtons call made in Start and restores every item
        // button's z to -10.
        EnableAllButtons();

        _curtain.gameObject.SetActive(false);
        _lastFivaObj.SetActive(false);
        _isShowLastFiveEffect = false;
        _isGameEnd = false;
    }

    /// <summary>
    /// Plays the last-five animation once per game. It is skipped after the game has ended, when it
    /// has already played, or while the tutorial is running.
    /// </summary>
    public void ShowLastFiveEffect()
    {
        if (_isGameEnd || _isShowLastFiveEffect || TutorialManager.instance.isOnGoing)
        {
            return;
        }

        _isShowLastFiveEffect = true;
        _lastFivaObj.SetActive(true);
        // The Animation component on the last-five object must contain a clip named LastFiveShow.
        _lastFivaObj.GetComponent<Animation>().Play("LastFiveShow");
    }

    /// <summary>
    /// Returns quietly when _txtLevel is null, which is the case after OnDestroy.
    /// </summary>
    void HideStageNumber()
    {
        if (_txtLevel == null)
        {
            return;
        }

        // Puts the animator into its New State state before the object is deactivated.
        _txtLevel.GetComponent<Animator>().Play("New State");
        _txtLevel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Loads and attaches a background only when none is set yet; with one already present it
    /// returns true without loading anything. It returns false when instantiation fails or the new
    /// object has no Background component.
    /// </summary>
    public bool LoadBackground(string path)
    {
        if (background == null)
        {
            GameObject obj = LPUtilities.Instantiate(path);

            if (obj == null)
            {
                Logger.Log("Loading background is failed. : " + path);
                return false;
            }

            // Parents the new background under the HUD at local z 100 with unit scale, so it sits
            // behind the HUD elements placed at negative z.
            obj.transform.parent = transform;
            obj.transform.localPosition = new Vector3(0, 0, 100);
            obj.transform.localScale = Vector3.one;

            Background bg = (Background)obj.GetComponent(typeof(Background));

            if (bg == null)
            {
                Logger.LogError("Can't find Background component.");
                return false;
            }

            // The background is only stored once the component lookup succeeds, so every later
            // background != null check means a valid Background component.
            _background = bg;
        }

        return true;
    }

    public void ShowSwapCurtain(bool show)
    {
        _swapCurtain.SetActive(show);
    }

    public void ShowMagicCurtain(bool show)
    {
        _magicCurtain.SetActive(show);
    }
    
    /// <summary>
    /// The next callback is forwarded only when showing; hiding calls HideBombTrigger while the
    /// object is still active and deactivates it afterwards.
    /// </summary>
    public void ShowBombTriggerCurtain(bool show, Action next = null)
    {
        if (show)
        {
            _bombTriggerCurtain.gameObject.SetActive(true);
            _bombTriggerCurtain.ShowBombTrigger(next);
        }
        else
        {
            _bombTriggerCurtain.HideBombTrigger();
            _bombTriggerCurtain.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Unity's bool conversion also treats a destroyed background as missing, in which case
    /// Vector3.zero is returned.
    /// </summary>
    public Vector3 GetTurnPosition()
    {
        return (background ? background.GetTurnPosition() : Vector3.zero);
    }

    public void HighlightTurn(bool highlight)
    {
        if (background)
        {
            background.HighlightTurn(highlight);
        }
    }

    /// <summary>
    /// Plays the banner and calls next once it finishes. If the banner is already active, next is
    /// called at once so the caller's continuation still runs exactly once per call.
    /// </summary>
    public void ShowNoMoreMove(System.Action next)
    {
        if (!_noMoreMove.gameObject.activeSelf)
        {
            _noMoreMove.gameObject.SetActive(true);
            // Each supported language picks its own frame in the banner sprite and its own
            // background height; any other language keeps whatever frame and size the sprites
            // already have.
            switch (LPLocalization.LPLanguage)
            {
                case SystemLanguage.English:
                    _spriteNoMoreMove.SetFrame(0, 0);
                    _spriteNoMoreMoveBG.SetSize(600, 150);
                    break;
                case SystemLanguage.Japanese:
                    _spriteNoMoreMove.SetFrame(0, 1);
                    _spriteNoMoreMoveBG.SetSize(600, 144);
                    break;
                case SystemLanguage.Korean:
                    _spriteNoMoreMove.SetFrame(0, 2);
                    _spriteNoMoreMoveBG.SetSize(600, 146);
                    break;
                case SystemLanguage.Thai:
                    _spriteNoMoreMove.SetFrame(0, 3);
                    _spriteNoMoreMoveBG.SetSize(600, 99);
                    break;
                case SystemLanguage.Chinese:
                    _spriteNoMoreMove.SetFrame(0, 4);
                    _spriteNoMoreMoveBG.SetSize(600, 100);
                    break;
                default:
                    break;
            }
            StartCoroutine(_showNoMoreMove(next));
            
        }
        else
        {
            if (next != null)
                next();
        }
    }

    /// <summary>
    /// Waits for the length of the NoMoreMoves clip, then hides the banner and calls next. Without
    /// an Animation component the banner hides in the same frame.
    /// </summary>
    IEnumerator _showNoMoreMove(System.Action next)
    {
        var anim = (Animation)_noMoreMove.GetComponent(typeof(Animation));

        if (anim != null)
        {
            anim.Play();
            yield return new WaitForSeconds(anim["NoMoreMoves"].length);
        }

        _noMoreMove.gameObject.SetActive(false);

        if (next != null)
            next();
    }

    /// <summary>
    /// Starts the result or party-time banner. It cancels any running combo, marks the game as
    /// ended, picks the banner object and sound by notification type, then runs _showNotification.
    /// </summary>
    public void ShowNotification(Notification noti)
    {
        if (_spriteCombo.gameObject.activeSelf)
        {
            // A string-based StopCoroutine only stops coroutines started with the matching string,
            // which is how ShowCombo starts _showCombo.
            StopCoroutine("_showCombo");

            _spriteCombo.gameObject.transform.localScale = Vector3.one;
            _spriteCombo.gameObject.SetActive(false);
        }

        _isGameEnd = true;

        GameObject obj = null;

        switch (noti)
        {
            case Notification.MissionClear:
                // In EveryDay mode a mission clear gets its own sound and icon, and
                // _showNotification later gives it the party-time sequence.
                if (LPCommon.instance.GetGameModeByLevel(LPCommon.instance.startGameInfo.mapID) == GameMode.EveryDay)
                {
                    Speaker.instance.Play(SoundTags.IG_FX_HEARTCHARGE);
                    _partTitleIcon.spriteName = "wanchengtiaozhan";
                }
                else
                {
                    Speaker.instance.Play(SoundTags.IG_FX_LEVEL_CLEAR);
                    _partTitleIcon.spriteName = "jianglishike";
                }
                // The background avatar switches to its clear or fail state together with the
                // banner.
                background.SetAvatorState(AvatorState.Clear);
                obj = _partTimeContainer;
                Logger.Log("Notification.MissionClear");
                break;
            case Notification.MissionFail:
                Speaker.instance.Play(SoundTags.IG_FX_LEVEL_FAIL);
                background.SetAvatorState(AvatorState.Fail);
                
                obj = _spriteFail.gameObject;
                break;
            default:
                break;
        }

        // Party time goes through the same banner path as a clear unless no turns are left on the
        // background, in which case it returns before any banner or _isNotifying change.
        if (noti == Notification.PartyTime)
        {
            if (_background.GetTurn() == 0)
            {
                ReleaseFireWork();
                return;
            }

            Speaker.instance.Play(SoundTags.IG_FX_PARTYTIME);

            obj = _partTimeContainer;
            Logger.Log("Notification.PartyTime");
        }

        // Set before the coroutine starts so that combos triggered in the same frame are already
        // suppressed.
        _isNotifying = true;

        StartCoroutine(_showNotification(obj, noti));
    }

    /// <summary>
    /// Activates the banner and the curtain, waits for the banner's Notification clip, runs the
    /// extra party-time sequence when needed, then hides everything and clears _isNotifying.
    /// </summary>
    IEnumerator _showNotification(GameObject go, Notification noti)
    {
        go.SetActive(true);
        _curtain.gameObject.SetActive(true);

        var anim = (Animation)go.GetComponent(typeof(Animation));

        if (anim != null)
        {
            anim.Play();
            yield return new WaitForSeconds(anim["Notification"].length);
        }

        // Party time and an EveryDay mission clear share the extended sequence; a plain mission
        // clear or fail skips it.
        var partyTime = false;
        if (noti == Notification.PartyTime)
        {
            partyTime = true;
        }
        else if (noti == Notification.MissionClear && (LPCommon.instance.GetGameModeByLevel(LPCommon.instance.startGameInfo.mapID) == GameMode.EveryDay))
        {
            partyTime = true;
        }

        if (partyTime)
        {
            // The icon grows from zero to full size in 0.3 s and is held until 1.8 s have passed.
            // The container then shrinks to 0.1 over 0.3 s, with a 0.4 s wait so the tween
            // completes before the container is hidden.
            _partTitleIcon.gameObject.transform.localScale = Vector3.zero;
            iTween.ScaleTo(_partTitleIcon.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.3f, "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(1.0f + 0.8f);

            iTween.ScaleTo(go, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 0.1f), "time", 0.3f, "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(0.4f);
        }

        go.SetActive(false);

        if(partyTime)
        {
            // Restores the container's scale after the shrink tween, because the same container is
            // reused for the next clear or party-time banner.
            go.transform.localScale = Vector3.one;

            ReleaseFireWork();
            yield return new WaitForSeconds(0.2f);

            // The effect curtain is switched on 0.2 s after the banner hides and is left on;
            // nothing in this coroutine turns it off.
            _effectCurtain.gameObject.SetActive(true);
        }
        else if(noti == Notification.MissionClear)
        {
            ReleaseFireWork();
        }

        // Clearing these last releases the combo block and hides the curtain. A party time
        // therefore blocks combos for the clip length plus about 2.4 seconds.
        _isNotifying = false;
        _curtain.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the cloud sprite, waits for its Cloud clip, then hides it.
    /// </summary>
    IEnumerator _showCloud()
    {
        _spriteCloud.gameObject.SetActive(true);
        var anim = (Animation)_spriteCloud.gameObject.GetComponent(typeof(Animation));

        if (anim != null)
        {
            anim.Play();
            yield return new WaitForSeconds(anim["Cloud"].length);
        }

        _spriteCloud.gameObject.SetActive(false);
    }

    IEnumerator _firework()
    {
        yield return null;
    }

    public void ReleaseFireWork()
    {
        return;
    }

    /// <summary>
    /// Restarts the combo banner. A combo that is already playing is stopped and its scale reset,
    /// so rapid combos replace one another instead of stacking.
    /// </summary>
    public void ShowCombo(Combo effect)
    {
        if (_isNotifying)
        {
            return;
        }

        StopCoroutine("_showCombo");
        _spriteCombo.gameObject.transform.localScale = Vector3.one;
        // Started by name so that the string-based StopCoroutine calls here and in
        // ShowNotification can cancel it.
        StartCoroutine("_showCombo", effect);
    }

    IEnumerator _showCombo(Combo effect)
    {
        _spriteCombo.gameObject.SetActive(true);

        // The frame index in the Combo animation is the enum value itself, so the Combo enum order
        // must match the sprite's frame order; any unlisted value plays the animation on whatever
        // frame is current, with no sound.
        switch (effect)
        {
            case Combo.Nice:
                _spriteCombo.SetFrame("Combo", (int)Combo.Nice);
                Speaker.instance.Play(SoundTags.IG_FX_COMBOSOUND_3COMBO);
                break;
            case Combo.Good:
                _spriteCombo.SetFrame("Combo", (int)Combo.Good);
                Speaker.instance.Play(SoundTags.IG_FX_COMBOSOUND_4COMBO);
                break;
            case Combo.Great:
                _spriteCombo.SetFrame("Combo", (int)Combo.Great);
                Speaker.instance.Play(SoundTags.IG_FX_COMBOSOUND_5COMBO);
                break;
            case Combo.Excellent:
                _spriteCombo.SetFrame("Combo", (int)Combo.Excellent);
                Speaker.instance.Play(SoundTags.IG_FX_COMBOSOUND_6COMBO);
                break;
            case Combo.Awesome:
                _spriteCombo.SetFrame("Combo", (int)Combo.Awesome);
                Speaker.instance.Play(SoundTags.IG_FX_COMBOSOUND_7COMBO);
                break;
            default:
                break;
        }

        var anim = (Animation)_spriteCombo.gameObject.GetComponent(typeof(Animation));

        if (anim != null)
        {
            anim.Play();
            // Hides the banner after the Combo clip length; without an Animation component it
            // hides in the same frame.
            yield return new WaitForSeconds(anim["Combo"].length);
        }

        _spriteCombo.gameObject.SetActive(false);
    }

    /// <summary>
    /// Needs a loaded background. It clears the per-game flags, shows the level text and the
    /// mission and turn boards, then shows either the collect pack or the score pack depending on
    /// the scoreboard's mission type.
    /// </summary>
    public void StartGameUI()
    {
        if (background == null)
        {
            Logger.Log("Background is null.");
            return;
        }

        _isGameEnd = false;
        _isShowLastFiveEffect = false;

        SetLevelText();
        background.ShowMissionBoard();
        background.ShowTurnBoard();
        if (Scoreboard.instance.missionType != MissionType.Collect)
            background.ShowScorePak();
        else
            background.ShowCollectPack();
    }

    /// <summary>
    /// The immediately flag is passed straight to the background, which decides whether the turn
    /// display animates.
    /// </summary>
    public void SetTurn(int turn, bool immediately = false)
    {
        if (background == null)
        {
            Logger.LogError("Background is null.");
            return;
        }

        background.SetTurn(turn, immediately);
    }

    /// <summary>
    /// Like SetMissionType below, this returns silently without a background; the other forwarding
    /// setters log before returning.
    /// </summary>
    public void SetCoin(int coin)
    {
        if (background == null)
        {
            return;
        }

        background.SetCoin(coin);
    }

    public void SetScore(int score)
    {
        if (background == null)
        {
            Logger.Log("Background is null.");
            return;
        }

        background.SetScore(score);
    }

    public void SetBonusScore(int bonus)
    {
        if (background == null)
        {
            Logger.Log("Background is null.");
            return;
        }

        background.SetBonusScore(bonus);
    }

    public void SetGrade(int gradeA, int gradeB, int gradeC)
    {
        if (background == null)
        {
            Logger.Log("Background is null.");
            return;
        }

        background.SetGrade(gradeA, gradeB, gradeC);
    }

    public void SetMissionType(MissionType type)
    {
        if (background == null)
        {
            return;
        }

        background.SetMissionType(type);
    }

    public void SetMissionBlock(MissionType type, List<Mission.Objective> list)
    {
        if (background == null)
        {
            Logger.LogError("Background is null.");
            return;
        }

        background.SetMissionBlock(type, list);
    }

    public void SetMissionChoco(int count)
    {
        if (background == null)
        {
            Logger.LogError("Background is null.");
            return;
        }

        background.SetMissionChoco(count);
    }

    public void SetMissionScore(int score, int destScore)
    {
        if (background == null)
        {
            Logger.LogError("Background is null.");
            return;
        }

        background.SetMissionScore(score, destScore);
    }

    public void SetMissionBoss(BossCategory category, int cur, int total)
    {
        if (background == null)
        {
            Logger.LogError("Background is null.");
            return;
        }

        background.SetMissionBoss(category, cur, total);
    }

    public void SetMissionThief(List<Mission.Objective> list)
    {
        if (background == null)
        {
            Logger.LogError("Background is null.");
            return;
        }

        background.SetMissionThief(list);
    }
    
    public void SetMissionCollect(List<Mission.Objective> list)
    {
        if (background == null)
        {
            Logger.LogError("Background is null.");
            return;
        }

        background.SetMissionCollect(list);
    }
    
    #region Game In-Game Item Action Event Controller
    /// <summary>
    /// Reports whether the player has used this item as often as its limit allows. With no limit or
    /// a limit of 0 it returns false. Example: limit 3, used 3 and a start time not before the end
    /// time always returns true with no dialog. With a real time window, it returns true and shows
    /// a dialog only when the level started inside that window; outside the window it returns
    /// false.
    /// </summary>
    private bool ItemUseReachLimit(Stage.ItemTypeInGame type)
    {
        // The in-game item type is converted to the reward type, because limits are stored under
        // reward types.
        var item = LPCommon.instance.startGameInfo.GetItemLimit(BaseTypes.InGameItemTypeToRewardType(type));
        if (item != null && item.limitCount > 0)
        {
            var used = LPCommon.instance.startGameInfo.GetItemUsedCount(type);
            if (used >= item.limitCount)
            {
                if (item.startTime >= item.endTime)
                {
                    return true;
                }
                else
                {
                    // The check uses the time the level started, not the current time, so a window
                    // that closes mid-level still counts for the rest of that level.
                    var now = LPCommon.instance.startGameInfo.levelStartTime;
                    if (now >= item.startTime && now <= item.endTime)
                    {
                        var itemName = BaseTypes.RewardTypeToDesc(BaseTypes.InGameItemTypeToRewardType(type)).Trim();
                        LPCommonDialog.ShowOkay(string.Format(Localization.Get("ERR_USE_ITEM_LIMIT"), itemName, item.limitCount.ToString()));
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Only called after ItemUseReachLimit returned true, which needs a non-null limit entry, so
    /// item1 is not null here.
    /// </summary>
    private void AlertItemUseReachLimit(CommonRewardType item)
    {
        var itemName = BaseTypes.RewardTypeToDesc(item).Trim();
        var item1 = LPCommon.instance.startGameInfo.GetItemLimit(item);
        LPCommonDialog.ShowOkay(string.Format(Localization.Get("ERR_USE_ITEM_LIMIT"), itemName, item1.limitCount.ToString()));
    }

    /// <summary>
    /// Hammer button. It sends a touch event, blocks use when the player holds the item but has
    /// reached the use limit, then cancels the stage's last touch state and starts the item.
    /// Time-limited copies are flagged when any exist.
    /// </summary>
    public void OnButtonItemA()
    {
        Logger.Log("OnButtonItemA");
        NewbieDotController.Send("scene", "touch", "stage" + LPCommon.instance.startGameInfo.mapID.ToString(), ItemUtils.GetItemName(CommonRewardType.CRT_HAMMER));
        // The limit check only runs when the player holds at least one copy, owned or
        // time-limited; with none, UseItem is still called.
        if (GetItemCount(CommonRewardType.CRT_HAMMER) > 0 && ItemUseReachLimit(Stage.ItemTypeInGame.Hammer))
        {
            AlertItemUseReachLimit(CommonRewardType.CRT_HAMMER);
            return;
        }
            
        // The pending touch on the board is cleared before the item takes over input.
        StageControl.instance._stage.stopLastTouchState();
        StageControl.instance._stage.UseItem(Stage.ItemTypeInGame.Hammer, (itemHammerTimeLimitCount > 0));

        // Only the hammer button advances the tutorial, to the Outside_4 step.
        TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_4, false);
    }

    /// <summary>
    /// Magic wand button; same flow as the hammer button, without the tutorial step.
    /// </summary>
    public void OnButtonItemB()
    {
        Logger.Log("OnButtonItemB");
        NewbieDotController.Send("scene", "touch", "stage" + LPCommon.instance.startGameInfo.mapID.ToString(), ItemUtils.GetItemName(CommonRewardType.CRT_MAGICSTICK));
        if (GetItemCount(CommonRewardType.CRT_MAGICSTICK) > 0 && ItemUseReachLimit(Stage.ItemTypeInGame.MagicWand))
        {
            AlertItemUseReachLimit(CommonRewardType.CRT_MAGICSTICK);
            return;
        }

        StageControl.instance._stage.stopLastTouchState();
        StageControl.instance._stage.UseItem(Stage.ItemTypeInGame.MagicWand, (itemRainbowTimeLimitCount > 0));
    }

    /// <summary>
    /// Plus-turn button; same flow as the hammer button, without the tutorial step.
    /// </summary>
    public void OnButtonItemC()
    {
        Logger.Log("OnButtonItemC");
        NewbieDotController.Send("scene", "touch", "stage" + LPCommon.instance.startGameInfo.mapID.ToString(), ItemUtils.GetItemName(CommonRewardType.CRT_ADDMOVE_FIVE));
        if (GetItemCount(CommonRewardType.CRT_ADDMOVE_FIVE) > 0 && ItemUseReachLimit(Stage.ItemTypeInGame.PlusTurn))
        {
            AlertItemUseReachLimit(CommonRewardType.CRT_ADDMOVE_FIVE);
            return;
        }

        StageControl.instance._stage.stopLastTouchState();
		StageControl.instance._stage.UseItem(Stage.ItemTypeInGame.PlusTurn, (itemMovePlusTimeLimitCount > 0));
    }
    /// <summary>
    /// Plays the turn highlight once unless the game has ended.
    /// </summary>
    public void ShowHightLight()
    {
        if (_isGameEnd)
        {
            return;
        }

        _hightLightForTurn.gameObject.SetActive(true);
        _hightLightForTurn.PlayAnim(0);

        // The completion delegate removes itself before hiding the sprite, so a later PlayAnim
        // does not run a stale callback.
        _hightLightForTurn.SetAnimCompleteDelegate((SpriteBase anim) =>
            {
                _hightLightForTurn.SetAnimCompleteDelegate(null);
                _hightLightForTurn.gameObject.SetActive(false);
            }
        );
    }

    /// <summary>
    /// Refresh button; same flow as the hammer button, without the tutorial step.
    /// </summary>
    public void OnButtonItemD()
    {
        Logger.Log("OnButtonItemD");
        NewbieDotController.Send("scene", "touch", "stage" + LPCommon.instance.startGameInfo.mapID.ToString(), ItemUtils.GetItemName(CommonRewardType.CRT_REFRESH));
        if (GetItemCount(CommonRewardType.CRT_REFRESH) > 0 && ItemUseReachLimit(Stage.ItemTypeInGame.Refresh))
        {
            AlertItemUseReachLimit(CommonRewardType.CRT_REFRESH);
            return;
        }

        StageControl.instance._stage.stopLastTouchState();
		StageControl.instance._stage.UseItem(Stage.ItemTypeInGame.Refresh, (itemRefreshTimeLimitCount > 0));
    }

    /// <summary>
    /// Magic-swap button; same flow as the hammer button.
    /// </summary>
    public void OnButtonItemE()
    {
        Logger.Log("OnButtonItemE");
        NewbieDotController.Send("scene", "touch", "stage" + LPCommon.instance.startGameInfo.mapID.ToString(), ItemUtils.GetItemName(CommonRewardType.CRT_MAGIC_HAND));
        if (GetItemCount(CommonRewardType.CRT_MAGIC_HAND) > 0 && ItemUseReachLimit(Stage.ItemTypeInGame.MagicSwap))
        {
            AlertItemUseReachLimit(CommonRewardType.CRT_MAGIC_HAND);
            return;
        }

        StageControl.instance._stage.stopLastTouchState();
		StageControl.instance._stage.UseItem(Stage.ItemTypeInGame.MagicSwap, (itemMagicSwapTimeLimitCount > 0));
    }

    /// <summary>
    /// Bomb-trigger button; same flow as the hammer button.
    /// </summary>
    public void OnButtonItemF()
    {
        Logger.Log("OnButtonItemF");
        NewbieDotController.Send("scene", "touch", "stage" + LPCommon.instance.startGameInfo.mapID.ToString(), ItemUtils.GetItemName(CommonRewardType.CRT_BOMB_TRIGGER));
        if (GetItemCount(CommonRewardType.CRT_BOMB_TRIGGER) > 0 && ItemUseReachLimit(Stage.ItemTypeInGame.BombTrigger))
        {
            AlertItemUseReachLimit(CommonRewardType.CRT_BOMB_TRIGGER);
            return;
        }

        StageControl.instance._stage.stopLastTouchState();
        StageControl.instance._stage.UseItem(Stage.ItemTypeInGame.BombTrigger, (itemBombTriggerTimeLimitCount > 0));
    }
    #endregion

    /// <summary>
    /// Opens the pause popup. It does nothing when no lobby UI instance exists or while the stage
    /// is busy resolving a move, and it calls RetryPlayCharge before the popup opens.
    /// </summary>
    public void OnButtonSetting()
    {
        if (LobbyUIControl.instance == null)
        {
            return;
        }

        if (StageControl.instance._stage.isBusy)
        {
            return;
        }

        NewbieDotController.Send("scene", "touch", "stage" + LPCommon.instance.startGameInfo.mapID.ToString(), "pause");

        if (StageControl.instance)
        {
            StageControl.instance.RetryPlayCharge();
        }

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        var popup = PopupManager.instance.ShowPopup<PausePopup>();
        popup.InitPopup();
    }

    /// <summary>
    /// Also turns off the background's how-to-clear panel, which EnableAllButtons turns back on.
    /// </summary>
    public void DisableAllButtons()
    {
        SetRecordButtonTouch(false);
        _pauseButton.controlIsEnabled = false;
        _itemHammerButton.controlIsEnabled = false;
        _itemRainbowButton.controlIsEnabled = false;
        _itemMovePlusButton.controlIsEnabled = false;
        _itemRefreshButton.controlIsEnabled = false;
        _itemMagicSwapButton.controlIsEnabled = false;
        _itemBombTriggerButton.controlIsEnabled = false;

        if (background != null)
        {
            background.isHowToClearActive = false;
        }
    }

    /// <summary>
    /// Leaves only the hammer button usable and moves it to z -300. EnableAllButtons puts every
    /// item button back at z -10, so the two must stay paired.
    /// </summary>
    public void DiableAllButtonsExceptHammer()
    {
        SetRecordButtonTouch(false);
        _pauseButton.controlIsEnabled = false;
        _itemHammerButton.controlIsEnabled = true;
        _itemRainbowButton.controlIsEnabled = false;
        _itemMovePlusButton.controlIsEnabled = false;
        _itemRefreshButton.controlIsEnabled = false;
        _itemMagicSwapButton.controlIsEnabled = false;
        _itemBombTriggerButton.controlIsEnabled = false;

        if (background != null)
        {
            background.isHowToClearActive = false;
        }
        
        Vector3 localPos = _itemHammerButton.gameObject.transform.localPosition;
        localPos.z = -300;
        _itemHammerButton.gameObject.transform.localPosition = localPos;
    }

    /// <summary>
    /// Same pattern as the hammer variant, leaving only the magic wand button enabled and moved to
    /// z -300.
    /// </summary>
    public void DiableAllButtonsExceptMagic()
    {
        Logger.Log("DiableAllButtonsExceptMagic");
        SetRecordButtonTouch(false);
        _pauseButton.controlIsEnabled = false;
        _itemHammerButton.controlIsEnabled = false;
        _itemRainbowButton.controlIsEnabled = true;
        _itemMovePlusButton.controlIsEnabled = false;
        _itemRefreshButton.controlIsEnabled = false;
        _itemMagicSwapButton.controlIsEnabled = false;
        _itemBombTriggerButton.controlIsEnabled = false;

        if (background != null)
        {
            background.isHowToClearActive = false;
        }
        
        Vector3 localPos = _itemRainbowButton.gameObject.transform.localPosition;
        localPos.z = -300;
        _itemRainbowButton.gameObject.transform.localPosition = localPos;
    }

    /// <summary>
    /// Same pattern, leaving only the magic-swap button enabled and moved to z -300.
    /// </summary>
    public void DiableAllButtonsExceptSwap()
    {
        Logger.Log("DiableAllButtonsExceptSwap");
        SetRecordButtonTouch(false);
        _pauseButton.controlIsEnabled = false;
        _itemHammerButton.controlIsEnabled = false;
        _itemRainbowButton.controlIsEnabled = false;
        _itemMovePlusButton.controlIsEnabled = false;
        _itemRefreshButton.controlIsEnabled = false;
        _itemMagicSwapButton.controlIsEnabled = true;
        _itemBombTriggerButton.controlIsEnabled = false;

        if (background != null)
        {
            background.isHowToClearActive = false;
        }
        
        Vector3 localPos = _itemMagicSwapButton.gameObject.transform.localPosition;
        localPos.z = -300;
        _itemMagicSwapButton.gameObject.transform.localPosition = localPos;
    }
    
    /// <summary>
    /// Same pattern, leaving only the bomb-trigger button enabled and moved to z -300.
    /// </summary>
    public void DiableAllButtonsExceptBombTrigger()
    {
        Logger.Log("DiableAllButtonsExceptBombTrigger");
        SetRecordButtonTouch(false);
        _pauseButton.controlIsEnabled = false;
        _itemHammerButton.controlIsEnabled = false;
        _itemRainbowButton.controlIsEnabled = false;
        _itemMovePlusButton.controlIsEnabled = false;
        _itemRefreshButton.controlIsEnabled = false;
        _itemMagicSwapButton.controlIsEnabled = false;
        _itemBombTriggerButton.controlIsEnabled = true;

        if (background != null)
        {
            background.isHowToClearActive = false;
        }
        
        Vector3 localPos = _itemBombTriggerButton.gameObject.transform.localPosition;
        localPos.z = -300;
        _itemBombTriggerButton.gameObject.transform.localPosition = localPos;
    }
    
    /// <summary>
    /// Same pattern, leaving only the plus-turn button enabled and moved to z -300.
    /// </summary>
    public void DiableAllButtonsExceptShoes()
    {
        Logger.Log("DiableAllButtonsExceptShoes");
        SetRecordButtonTouch(false);
        _pauseButton.controlIsEnabled = false;
        _itemHammerButton.controlIsEnabled = false;
        _itemRainbowButton.controlIsEnabled = false;
        _itemMovePlusButton.controlIsEnabled = true;
        _itemRefreshButton.controlIsEnabled = false;
        _itemMagicSwapButton.controlIsEnabled = false;
        _itemBombTriggerButton.controlIsEnabled = false;

        if (background != null)
        {
            background.isHowToClearActive = false;
        }
        
        Vector3 localPos = _itemMovePlusButton.gameObject.transform.localPosition;
        localPos.z = -300;
        _itemMovePlusButton.gameObject.transform.localPosition = localPos;
    }

    /// <summary>
    /// Same pattern, leaving only the refresh button enabled and moved to z -300.
    /// </summary>
    public void DiableAllButtonsExceptRefresh()
    {
        Logger.Log("DiableAllButtonsExceptRefresh");
        SetRecordButtonTouch(false);
        _pauseButton.controlIsEnabled = false;
        _itemHammerButton.controlIsEnabled = false;
        _itemRainbowButton.controlIsEnabled = false;
        _itemMovePlusButton.controlIsEnabled = false;
        _itemRefreshButton.controlIsEnabled = true;
        _itemMagicSwapButton.controlIsEnabled = false;
        _itemBombTriggerButton.controlIsEnabled = false;

        if (background != null)
        {
            background.isHowToClearActive = false;
        }
        
        Vector3 localPos = _itemRefreshButton.gameObject.transform.localPosition;
        localPos.z = -300;
        _itemRefreshButton.gameObject.transform.localPosition = localPos;
    }
    
    /// <summary>
    /// Touches only the record and pause buttons; the item buttons keep their current state.
    /// </summary>
    public void DisableRecordPauseButton()
    {
        SetRecordButtonTouch(false);
        _pauseButton.controlIsEnabled = false;
    }

    public void EnableRecordPauseButton()
    {
        SetRecordButtonTouch(true);
        _pauseButton.controlIsEnabled = true;
    }

	/// <summary>
	/// Enables every button and the how-to-clear panel.
	/// </summary>
	public void EnableAllButtons()
	{
        SetRecordButtonTouch(true);
		_pauseButton.controlIsEnabled = true;
		_itemHammerButton.controlIsEnabled = true;
		_itemRainbowButton.controlIsEnabled = true;
		_itemMovePlusButton.controlIsEnabled = true;
		_itemRefreshButton.controlIsEnabled = true;
		_itemMagicSwapButton.controlIsEnabled = true;
        _itemBombTriggerButton.controlIsEnabled = true;
		if (background != null) {
			background.isHowToClearActive = true;
		}

		// Resets every item button to z -10, undoing whichever DiableAllButtonsExcept method last
		// moved one to -300.
		Vector3 localPos = _itemHammerButton.gameObject.transform.localPosition;
		localPos.z = -10;
		_itemHammerButton.gameObject.transform.localPosition = localPos;
		
		localPos = _itemRainbowButton.gameObject.transform.localPosition;
		localPos.z = -10;
		_itemRainbowButton.gameObject.transform.localPosition = localPos;
		
		localPos = _itemMovePlusButton.gameObject.transform.localPosition;
		localPos.z = -10;
		_itemMovePlusButton.gameObject.transform.localPosition = localPos;
		
		localPos = _itemRefreshButton.gameObject.transform.localPosition;
		localPos.z = -10;
		_itemRefreshButton.gameObject.transform.localPosition = localPos;
		
		localPos = _itemMagicSwapButton.gameObject.transform.localPosition;
		localPos.z = -10;
		_itemMagicSwapButton.gameObject.transform.localPosition = localPos;
		
		localPos = _itemBombTriggerButton.gameObject.transform.localPosition;
		localPos.z = -10;
		_itemBombTriggerButton.gameObject.transform.localPosition = localPos;
	}

	/// <summary>
	/// Refreshes each item's board frame and event badge through LPCommon, passing the current
	/// time-limited count and four callbacks. In order, they show the badge at frame 0 on board
	/// frame 0; do nothing; hide the badge on board frame 0; or show it on board frame 1 with badge
	/// frame 3 when time left is -1 and frame 2 otherwise.
	/// </summary>
	public void UpdateEvent()
	{
		// The same four-callback pattern is repeated below for each of the other five items, each
		// using its own board, badge and time-left field.
		LPCommon.instance.AdjustGoodsEventByItemType(CommonRewardType.CRT_HAMMER, 2, itemHammerTimeLimitCount, () => {
            _itemHammerBoard.SetFrame(0,0);
            if(!_spriteHammerItemEvent.gameObject.activeSelf) {
                _spriteHammerItemEvent.gameObject.SetActive(true);
            }
            _spriteHammerItemEvent.SetFrame(0, 0);
        }, () => {
        }, ()=>{
            _itemHammerBoard.SetFrame(0, 0);
            if(_spriteHammerItemEvent.gameObject.activeSelf) {
                _spriteHammerItemEvent.gameObject.SetActive(false);
            }
        }, () => {
            _itemHammerBoard.SetFrame(0,1);
            if(!_spriteHammerItemEvent.gameObject.activeSelf) {
                _spriteHammerItemEvent.gameObject.SetActive(true);
            }
            // Reads the time-left field at the moment the callback runs, so it must be current
            // when UpdateEvent is called, which AddTimeLimitItem ensures.
            if(itemHammerTimeLeft == -1) {
                _spriteHammerItemEvent.SetFrame(0, 3);
            } else {
                _spriteHammerItemEvent.SetFrame(0, 2);
            }
        });

        LPCommon.instance.AdjustGoodsEventByItemType(CommonRewardType.CRT_MAGICSTICK, 2, itemRainbowTimeLimitCount, () => {
            _itemRainbowBoard.SetFrame(0,0);
            if(!_spriteMagicwandItemEvent.gameObject.activeSelf) {
            _spriteMagicwandItemEvent.gameObject.SetActive(true);
            }
            _spriteMagicwandItemEvent.SetFrame(0, 0);
        }, () => {
        }, ()=>{
            _itemRainbowBoard.SetFrame(0,0);
            if(_spriteMagicwandItemEvent.gameObject.activeSelf) {
            _spriteMagicwandItemEvent.gameObject.SetActive(false);
            }
        }, () => {
            _itemRainbowBoard.SetFrame(0,1);
            if(!_spriteMagicwandItemEvent.gameObject.activeSelf) {
            _spriteMagicwandItemEvent.gameObject.SetActive(true);
            }
            if(itemRainbowTimeLeft == -1) {
                    _spriteMagicwandItemEvent.SetFrame(0, 3);
            } else {
                    _spriteMagicwandItemEvent.SetFrame(0, 2);
            }
        });

        LPCommon.instance.AdjustGoodsEventByItemType(CommonRewardType.CRT_ADDMOVE_FIVE, 2, itemMovePlusTimeLimitCount, () => {
            _itemMovePlusBoard.SetFrame(0,0);
            if(!_spriteMovePlusItemEvent.gameObject.activeSelf) {
            _spriteMovePlusItemEvent.gameObject.SetActive(true);
            }
            _spriteMovePlusItemEvent.SetFrame(0, 0);
        }, () => {
        }, ()=>{
            _itemMovePlusBoard.SetFrame(0,0);
            if(_spriteMovePlusItemEvent.gameObject.activeSelf) {
            _spriteMovePlusItemEvent.gameObject.SetActive(false);
            }
        }, () => {
            _itemMovePlusBoard.SetFrame(0,1);
            if(!_spriteMovePlusItemEvent.gameObject.activeSelf) {
            _spriteMovePlusItemEvent.gameObject.SetActive(true);
            }
            if(itemMovePlusTimeLeft == -1) {
                _spriteMovePlusItemEvent.SetFrame(0, 3);
            } else {
                _spriteMovePlusItemEvent.SetFrame(0, 2);
            }
        });

        LPCommon.instance.AdjustGoodsEventByItemType(CommonRewardType.CRT_REFRESH, 2, itemRefreshTimeLimitCount, () => {
            _itemRefreshBoard.SetFrame(0,0);
            if(!_spriteRefreshItemEvent.gameObject.activeSelf) {
            _spriteRefreshItemEvent.gameObject.SetActive(true);
            }
            _spriteRefreshItemEvent.SetFrame(0, 0);  
        }, () => {
        }, ()=>{
            _itemRefreshBoard.SetFrame(0,0);
            if(_spriteRefreshItemEvent.gameObject.activeSelf) {
            _spriteRefreshItemEvent.gameObject.SetActive(false);
            }
        }, () => {
            _itemRefreshBoard.SetFrame(0,1);
            if(!_spriteRefreshItemEvent.gameObject.activeSelf) {
            _spriteRefreshItemEvent.gameObject.SetActive(true);
            }
            if(itemRefreshTimeLeft == -1) {
                _spriteRefreshItemEvent.SetFrame(0, 3);
            } else {
                _spriteRefreshItemEvent.SetFrame(0, 2);
            }
        });

        LPCommon.instance.AdjustGoodsEventByItemType(CommonRewardType.CRT_MAGIC_HAND, 2, itemMagicSwapTimeLimitCount, () => {
            _itemMagicSwapBoard.SetFrame(0,0);
            if(!_spriteMagicSwapItemEvent.gameObject.activeSelf) {
            _spriteMagicSwapItemEvent.gameObject.SetActive(true);
            }
            _spriteMagicSwapItemEvent.SetFrame(0, 0);
        }, () => {
        }, ()=>{
            _itemMagicSwapBoard.SetFrame(0,0);
            if(_spriteMagicSwapItemEvent.gameObject.activeSelf) {
            _spriteMagicSwapItemEvent.gameObject.SetActive(false);
            }
        }, () => {
            _itemMagicSwapBoard.SetFrame(0,1);
            if(!_spriteMagicSwapItemEvent.gameObject.activeSelf) {
            _spriteMagicSwapItemEvent.gameObject.SetActive(true);
            }
            if(itemMagicSwapTimeLeft == -1) {
                _spriteMagicSwapItemEvent.SetFrame(0, 3);
            } else {
                _spriteMagicSwapItemEvent.SetFrame(0, 2);
            }
        });
        
        LPCommon.instance.AdjustGoodsEventByItemType(CommonRewardType.CRT_BOMB_TRIGGER, 2, itemBombTriggerTimeLimitCount, () => {
            _itemBombTriggerBoard.SetFrame(0,0);
            if(!_spriteBombTriggerItemEvent.gameObject.activeSelf) {
                _spriteBombTriggerItemEvent.gameObject.SetActive(true);
            }
            _spriteBombTriggerItemEvent.SetFrame(0, 0);
        }, () => {
        }, ()=>{
            _itemBombTriggerBoard.SetFrame(0,0);
            if(_spriteBombTriggerItemEvent.gameObject.activeSelf) {
                _spriteBombTriggerItemEvent.gameObject.SetActive(false);
            }
        }, () => {
            _itemBombTriggerBoard.SetFrame(0,1);
            if(!_spriteBombTriggerItemEvent.gameObject.activeSelf) {
                _spriteBombTriggerItemEvent.gameObject.SetActive(true);
            }
            if(itemBombTriggerTimeLeft == -1) {
                _spriteBombTriggerItemEvent.SetFrame(0, 3);
            } else {
                _spriteBombTriggerItemEvent.SetFrame(0, 2);
            }
        });
	}

    private bool hasRecordFun() 
	{
        return false;
    }
    
    /// <summary>
    /// Invoked 1.3 s after a start or stop request to accept the next tap.
    /// </summary>
    void ChangeIsCanStopStatus()
    {
        isStartRecordClick = false;
        Logger.Log("---ChangeIsCanStopStatus-----");
    }
    /// <summary>
    /// Asks the iOS SDK to start recording, at most once per cooldown. The visible state changes
    /// only later, when ShowRecordView is called.
    /// </summary>
    public void startIosRecord()
    {
        if (LobbyUIControl.instance == null)
        {
            return;
        }
        if (isStartRecordClick) {
            return;
        }
        Logger.Log("---startIosRecord-----");
        isStartRecordClick = true;
        SDK_IOS.startNewRecord();
    }
    
    /// <summary>
    /// Switches to the stop button, restarts the elapsed clock at 00:00:00, marks recording as
    /// running and schedules the end of the tap cooldown.
    /// </summary>
    public void ShowRecordView()
    {
        Logger.Log("---ShowRecordView-----");
        _recordButton.gameObject.SetActive(false);
        _recordStopButton.gameObject.SetActive(true);
        startTime = DateTime.Now;
        isRecord = true;
        _recordText.text = "00:00:00";
        
        Invoke("ChangeIsCanStopStatus", 1.3f);//注意延迟时间要和前段开始录制的延迟一样
    }
    
    /// <summary>
    /// Stops only a running recording outside the cooldown. The flags and buttons change before the
    /// SDK call, and the cooldown restarts so a quick second tap is ignored.
    /// </summary>
    public void stopIosRecord()
    {        
        if (LobbyUIControl.instance == null)
        {
            return;
        }

        if (!isRecord || isStartRecordClick)
        {
            return;
        }
        Logger.Log("---stopIosRecord-----");
        isRecord = false;
        isStartRecordClick = true;
        Invoke("ChangeIsCanStopStatus", 1.3f);//注意延迟时间要和前段开始录制的延迟一样

        SDK_IOS.stopNewRecord();

        _recordButton.gameObject.SetActive(true);
        _recordStopButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Resets recording state and buttons without calling the SDK and without waiting for the
    /// cooldown.
    /// </summary>
    public void ForceStopRecord() 
    {
        if (LobbyUIControl.instance == null)
        {
            return;
        }

        isRecord = false;
        isStartRecordClick = false;

        _recordButton.gameObject.SetActive(true);
        _recordStopButton.gameObject.SetActive(false);
    }

    public void hideRecord() 
    {
        if (hasRecordFun()) {
            _recordButton.gameObject.SetActive(false);
            _recordStopButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets touch state on both record buttons, whichever one is currently visible.
    /// </summary>
    public void SetRecordButtonTouch(bool isCanTouch)
    {
        _recordButton.controlIsEnabled = isCanTouch;
        _recordStopButton.controlIsEnabled = isCanTouch;
    }

    public void showRecord() 
    {
        if (hasRecordFun()) {
            _recordButton.gameObject.SetActive(true);
            _recordStopButton.gameObject.SetActive(false);
        }
    }

    #region Time and Time String
    /// <summary>
    /// TimeSpan.Hours drops whole days: 90061 seconds is 1 day 01:01:01 and prints as 01:01:01.
    /// </summary>
    public string parseTimeSecondsHHMMSS(int remainingForHeart)
    {
        TimeSpan t = TimeSpan.FromSeconds(remainingForHeart);
        string answer = string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
        return answer;
    }

    /// <summary>
    /// TimeSpan.Minutes drops whole hours: 3725 seconds prints as 02:05.
    /// </summary>
    public string parseTimeSecondsMMSS(int remainingForHeart)
    {
        TimeSpan t = TimeSpan.FromSeconds(remainingForHeart);
        string answer = string.Format("{0:D2}:{1:D2}", t.Minutes, t.Seconds);
        return answer;
    }

    #endregion

    #region Item Controller Interface

    /// <summary>
    /// 获取道具数量（包括限时道具）
    /// </summary>
    public int GetItemCount(CommonRewardType itemType)
    {
        // Total usable copies are owned plus time-limited; item buttons use this to decide whether
        // the limit check applies.
        switch (itemType)
        {
            case CommonRewardType.CRT_HAMMER:         return itemHammerCount + itemHammerTimeLimitCount;
            case CommonRewardType.CRT_MAGICSTICK:     return itemRainbowCount + itemRainbowTimeLimitCount;
            case CommonRewardType.CRT_ADDMOVE_FIVE:   return itemMovePlusCount + itemMovePlusTimeLimitCount;
            case CommonRewardType.CRT_REFRESH:        return itemRefreshCount + itemRefreshTimeLimitCount;
            case CommonRewardType.CRT_MAGIC_HAND:     return itemMagicSwapCount + itemMagicSwapTimeLimitCount;
            case CommonRewardType.CRT_BOMB_TRIGGER:   return itemBombTriggerCount + itemBombTriggerTimeLimitCount;
            default:                                  return 0;   // just for safe
        }
    }

    /// <summary>
    /// Stores the owned count, then shows owned plus time-limited on the label, capped as text: 95
    /// owned and 6 time-limited show 99+, while 90 and 9 show 99.
    /// </summary>
    public void SetHammerCount(uint count)
    {
        itemHammerCount = (int)count;
        // From here count is the displayed total; itemHammerCount keeps only the owned part.
        count = count + (uint)itemHammerTimeLimitCount;
        if (count <= 99)
        {
            _itemHammerCountText.Text = count.ToString();
        }
        else
        {
            _itemHammerCountText.Text = "99+";
        }
    }

    /// <summary>
    /// Same as SetHammerCount, for the magic wand.
    /// </summary>
    public void SetRainbowCount(uint count)
    {
        itemRainbowCount = (int)count;
        count = count + (uint)itemRainbowTimeLimitCount;
        if (count <= 99)
        {
            _itemRainbowCountText.Text = count.ToString();
        }
        else
        {
            _itemRainbowCountText.Text = "99+";
        }
    }

    /// <summary>
    /// Same as SetHammerCount, for plus-turn.
    /// </summary>
    public void SetMovePlusCount(uint count)
    {
        itemMovePlusCount = (int)count;
        count = count + (uint)itemMovePlusTimeLimitCount;
        if (count <= 99)
        {
            _itemMovePlusCountText.Text = count.ToString();
        }
        else
        {
            _itemMovePlusCountText.Text = "99+";
        }
    }

    /// <summary>
    /// Same as SetHammerCount, for refresh.
    /// </summary>
    public void SetRefreshCount(uint count)
    {
        itemRefreshCount = (int)count;
        count = count + (uint)itemRefreshTimeLimitCount;
        if (count <= 99)
        {
            _itemRefreshCountText.Text = count.ToString();
        }
        else
        {
            _itemRefreshCountText.Text = "99+";
        }
    }
    /// <summary>
    /// Same as SetHammerCount, for magic swap.
    /// </summary>
    public void SetMagicSwapCount(uint count)
    {
        itemMagicSwapCount = (int)count;
        count = count + (uint)itemMagicSwapTimeLimitCount;
        if (count <= 99)
        {
            _itemMagicSwapCountText.Text = count.ToString();
        }
        else
        {
            _itemMagicSwapCountText.Text = "99+";
        }
        
    }

    /// <summary>
    /// Same as SetHammerCount, for the bomb trigger.
    /// </summary>
    public void SetBombTriggerCount(uint count)
    {
        itemBombTriggerCount = (int)count;
        count = count + (uint)itemBombTriggerTimeLimitCount;
        if (count <= 99)
        {
            _itemBombTriggerCountText.Text = count.ToString();
        }
        else
        {
            _itemBombTriggerCountText.Text = "99+";
        }
        
    }
    
    /// <summary>
    /// Adds count time-limited copies, which may be negative, with the countdown passing -1 on each
    /// expiry. It overwrites the per-copy limit, restarts the timer at the full limit while copies
    /// remain, refreshes the label and countdown visibility, then refreshes the event badges.
    /// </summary>
    public void AddTimeLimitItem(Stage.ItemTypeInGame type, int count, int timeLimit)
    {
        switch (type)
        {
            case Stage.ItemTypeInGame.Hammer:
                itemHammerTimeLimitCount += count;
                itemHammerTimeLimit = timeLimit;
                // Any addition restarts the timer: with 2 copies, a 300 s limit and 12 s left,
                // adding 1 gives 3 copies and 300 s left. When the count drops to 0, time left
                // becomes 0 and the countdown stops.
                itemHammerTimeLeft = itemHammerTimeLimitCount > 0 ? itemHammerTimeLimit : 0;
                // Re-applies the stored owned count so the label picks up the new time-limited
                // total.
                SetHammerCount((uint)itemHammerCount);
                // The countdown label is visible only when at least one copy remains and the limit
                // is positive.
                _itemHammerTimeCountText.gameObject.SetActive((itemHammerTimeLimitCount > 0 && itemHammerTimeLimit > 0));
                break;
            case Stage.ItemTypeInGame.MagicWand:
                itemRainbowTimeLimitCount += count;
                itemRainbowTimeLimit = timeLimit;
                itemRainbowTimeLeft = itemRainbowTimeLimitCount > 0 ? timeLimit : 0;
                SetRainbowCount((uint)itemRainbowCount);
                _itemRainbowTimeCountText.gameObject.SetActive((itemRainbowTimeLimitCount > 0 && itemRainbowTimeLimit > 0));
                break;
            case Stage.ItemTypeInGame.PlusTurn:
                itemMovePlusTimeLimitCount += count;
                itemMovePlusTimeLimit = timeLimit;
                itemMovePlusTimeLeft = itemMovePlusTimeLimitCount > 0 ? timeLimit : 0;
                SetMovePlusCount((uint)itemMovePlusCount);
                _itemMovePlusTimeCountText.gameObject.SetActive((itemMovePlusTimeLimitCount > 0 && itemMovePlusTimeLimit > 0));
                break;
            case Stage.ItemTypeInGame.Refresh:
                itemRefreshTimeLimitCount += count;
                itemRefreshTimeLimit = timeLimit;
                itemRefreshTimeLeft = itemRefreshTimeLimitCount > 0 ? timeLimit: 0;
                SetRefreshCount((uint)itemRefreshCount);
                _itemRefreshTimeCountText.gameObject.SetActive((itemRefreshTimeLimitCount > 0 && itemRefreshTimeLimit > 0));
                break;
            case Stage.ItemTypeInGame.MagicSwap:
                itemMagicSwapTimeLimitCount += count;
                itemMagicSwapTimeLimit = timeLimit;
                itemMagicSwapTimeLeft = itemMagicSwapTimeLimitCount > 0 ? timeLimit : 0;
                SetMagicSwapCount((uint)itemMagicSwapCount);
                _itemMagicSwapTimeCountText.gameObject.SetActive((itemMagicSwapTimeLimitCount > 0 && itemMagicSwapTimeLimit > 0));
                break;
            case Stage.ItemTypeInGame.BombTrigger:
                itemBombTriggerTimeLimitCount += count;
                itemBombTriggerTimeLimit = timeLimit;
                itemBombTriggerTimeLeft = itemBombTriggerTimeLimitCount > 0 ? timeLimit : 0;
                SetBombTriggerCount((uint)itemBombTriggerCount);
                _itemBombTriggerTimeCountText.gameObject.SetActive((itemBombTriggerTimeLimitCount > 0 && itemBombTriggerTimeLimit > 0));
                break;
            default:
                break;
        }

        // Runs after the time-left field is updated, because the badge callbacks read it.
        UpdateEvent();
    }
    
    /// <summary>
    /// Maps reward types onto in-game item types; reward types without an in-game item are ignored.
    /// </summary>
    public void AddTimeLimitItem(CommonRewardType type, int count, int timeLimit)
    {
        switch (type)
        {
            case CommonRewardType.CRT_HAMMER:
                AddTimeLimitItem(Stage.ItemTypeInGame.Hammer, count, timeLimit);
                break;
            case CommonRewardType.CRT_MAGICSTICK:
                AddTimeLimitItem(Stage.ItemTypeInGame.MagicWand, count, timeLimit);
                break;
            case CommonRewardType.CRT_ADDMOVE_FIVE:
                AddTimeLimitItem(Stage.ItemTypeInGame.PlusTurn, count, timeLimit);
                break;
            case CommonRewardType.CRT_REFRESH:
                AddTimeLimitItem(Stage.ItemTypeInGame.Refresh, count, timeLimit);
                break;
            case CommonRewardType.CRT_MAGIC_HAND:
                AddTimeLimitItem(Stage.ItemTypeInGame.MagicSwap, count, timeLimit);
                break;
            case CommonRewardType.CRT_BOMB_TRIGGER:
                AddTimeLimitItem(Stage.ItemTypeInGame.BombTrigger, count, timeLimit);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Lookups by reward type; any other type returns 0. The two overloads below do the same by
    /// in-game item type.
    /// </summary>
    public int GetItemTimeLimitCount(CommonRewardType type)
    {
        switch (type)
        {
            case CommonRewardType.CRT_HAMMER:       
                return itemHammerTimeLimitCount;
            case CommonRewardType.CRT_MAGICSTICK:   
                return itemRainbowTimeLimitCount;
            case CommonRewardType.CRT_ADDMOVE_FIVE: 
                return itemMovePlusTimeLimitCount;
            case CommonRewardType.CRT_REFRESH:      
                return itemRefreshTimeLimitCount;
            case CommonRewardType.CRT_MAGIC_HAND:   
                return itemMagicSwapTimeLimitCount;
            case CommonRewardType.CRT_BOMB_TRIGGER:
                return itemBombTriggerTimeLimitCount;
            default:                                  
                return 0;       // just for safe
        }
    }

    public int GetItemTimeLimit(CommonRewardType type)
    {
        switch (type)
        {
            case CommonRewardType.CRT_HAMMER:       
                return itemHammerTimeLimit;
            case CommonRewardType.CRT_MAGICSTICK:   
                return itemRainbowTimeLimit;
            case CommonRewardType.CRT_ADDMOVE_FIVE: 
                return itemMovePlusTimeLimit;
            case CommonRewardType.CRT_REFRESH:      
                return itemRefreshTimeLimit;
            case CommonRewardType.CRT_MAGIC_HAND:   
                return itemMagicSwapTimeLimit;
            case CommonRewardType.CRT_BOMB_TRIGGER:
                return itemBombTriggerTimeLimit;
            default:                                 
                return 0;       // just for safe
        }
    }
    
    public int GetItemTimeLimitCount(Stage.ItemTypeInGame type)
    {
        switch (type)
        {
            case Stage.ItemTypeInGame.Hammer:       
                return itemHammerTimeLimitCount;
            case Stage.ItemTypeInGame.MagicWand:   
                return itemRainbowTimeLimitCount;
            case Stage.ItemTypeInGame.PlusTurn: 
                return itemMovePlusTimeLimitCount;
            case Stage.ItemTypeInGame.Refresh:      
                return itemRefreshTimeLimitCount;
            case Stage.ItemTypeInGame.MagicSwap:   
                return itemMagicSwapTimeLimitCount;
            case Stage.ItemTypeInGame.BombTrigger:
                return itemBombTriggerTimeLimitCount;
            default:                            
                return 0;       // just for safe
        }
    }

    public int GetItemTimeLimit(Stage.ItemTypeInGame type)
    {
        switch (type)
        {
            case Stage.ItemTypeInGame.Hammer:       
                return itemHammerTimeLimit;
            case Stage.ItemTypeInGame.MagicWand:   
                return itemRainbowTimeLimit;
            case Stage.ItemTypeInGame.PlusTurn: 
                return itemMovePlusTimeLimit;
            case Stage.ItemTypeInGame.Refresh:      
                return itemRefreshTimeLimit;
            case Stage.ItemTypeInGame.MagicSwap:   
                return itemMagicSwapTimeLimit;
            case Stage.ItemTypeInGame.BombTrigger:
                return itemBombTriggerTimeLimit;
            default:                                 
                return 0;       // just for safe
        }
    }

    /// <summary>
    /// Ticks each item's timer with unscaled time, so it keeps counting while Time.timeScale is 0,
    /// for example during pause. On expiry one copy is removed and the timer restarts or stops,
    /// then the label is redrawn from the new value.
    /// </summary>
    private void UpdateTimeLimitItemTimeLeft()
    {
        if (itemHammerTimeLimitCount > 0 && itemHammerTimeLeft > 0)
        {
            itemHammerTimeLeft -= Time.unscaledDeltaTime;
            if (itemHammerTimeLeft <= 0)
            {
                // Only the hammer branch clamps to 0 first; in every branch AddTimeLimitItem then
                // sets the value to the full limit or 0.
                itemHammerTimeLeft = 0;
                AddTimeLimitItem(Stage.ItemTypeInGame.Hammer, -1, itemHammerTimeLimit);
            }
            // Example: 2 copies and a 300 s limit; when time left passes below 0, one copy is
            // removed, time left returns to 300 and the label shows 05:00. On the last copy the
            // label shows 00:00 and is hidden.
            _itemHammerTimeCountText.Text = parseTimeSecondsMMSS(Convert.ToInt32(itemHammerTimeLeft));
        }

        if (itemRainbowTimeLimitCount > 0 && itemRainbowTimeLeft > 0)
        {
            itemRainbowTimeLeft -= Time.unscaledDeltaTime;
            if (itemRainbowTimeLeft <= 0)
            {
                AddTimeLimitItem(Stage.ItemTypeInGame.MagicWand, -1, itemRainbowTimeLimit);
            }
            _itemRainbowTimeCountText.Text = parseTimeSecondsMMSS(Convert.ToInt32(itemRainbowTimeLeft));
        }

        if (itemMovePlusTimeLimitCount > 0 && itemMovePlusTimeLeft > 0)
        {
            itemMovePlusTimeLeft -= Time.unscaledDeltaTime;
            if (itemMovePlusTimeLeft <= 0)
            {
                AddTimeLimitItem(Stage.ItemTypeInGame.PlusTurn, -1, itemMovePlusTimeLimit);
            }
            _itemMovePlusTimeCountText.Text = parseTimeSecondsMMSS(Convert.ToInt32(itemMovePlusTimeLeft));
        }

        if (itemRefreshTimeLimitCount > 0 && itemRefreshTimeLeft > 0)
        {
            itemRefreshTimeLeft -= Time.unscaledDeltaTime;
            if (itemRefreshTimeLeft <= 0)
            {
                AddTimeLimitItem(Stage.ItemTypeInGame.Refresh, -1, itemRefreshTimeLimit);
            }
            _itemRefreshTimeCountText.Text = parseTimeSecondsMMSS(Convert.ToInt32(itemRefreshTimeLeft));
        }

        if (itemMagicSwapTimeLimitCount > 0 && itemMagicSwapTimeLeft > 0)
        {
            itemMagicSwapTimeLeft -= Time.unscaledDeltaTime;
            if (itemMagicSwapTimeLeft <= 0)
            {
                AddTimeLimitItem(Stage.ItemTypeInGame.MagicSwap, -1, itemMagicSwapTimeLimit);
            }
            _itemMagicSwapTimeCountText.Text = parseTimeSecondsMMSS(Convert.ToInt32(itemMagicSwapTimeLeft));
        }
        
        if (itemBombTriggerTimeLeft > 0 && itemBombTriggerTimeLeft > 0)
        {
            itemBombTriggerTimeLeft -= Time.unscaledDeltaTime;
            if (itemBombTriggerTimeLeft <= 0)
            {
                AddTimeLimitItem(Stage.ItemTypeInGame.BombTrigger, -1, itemBombTriggerTimeLimit);
            }
            _itemBombTriggerTimeCountText.Text = parseTimeSecondsMMSS(Convert.ToInt32(itemBombTriggerTimeLeft));
        }
    }
    #endregion

    #region Game Result UI
    /// <summary>
    /// Fills and opens the shared level-result popup for one game mode. The info message is cast to
    /// that mode's response type, so passing a mismatched type throws InvalidCastException. After
    /// the popup opens, the medal effect plays and then CheckNextAction runs; modes not listed show
    /// nothing.
    /// </summary>
    private void ShowLevelResultPopup(RENVIVIA.IMessage info, GameMode mode)
    {
        var popup = PopupManager.instance.GetPopup<LevelResultPopup>();
        // The slide-down effect is requested before the popup is shown so it applies on this
        // opening.
        popup._slideDownEff = true;
        if (mode == GameMode.Normal)
        {
            var normalLevelResInfo = (RES_V200_PlayLevelResult)info;
            LPCommon.instance.isSelectedLevelCompleted = normalLevelResInfo.isComplete;
            // Normal and EveryDay results route the popup's exit to the level lobby; the other
            // modes keep whatever delegate the popup already has.
            popup.SetDelegate(LPPopupController.instance.GotoLevelLobby, true);
            popup.SetLevelInfo(normalLevelResInfo);
            PopupManager.instance.ShowPopup(popup, () =>
            {
                popup.ShowResultEff(normalLevelResInfo.medal, () =>
                {
                    popup.CheckNextAction();
                });
            });

            // The ranking panel is shown when either the friend list or the server list exists;
            // the popup receives both lists even if one is null.
            if ((normalLevelResInfo.lstFriendLevelScoreRanking != null) || (normalLevelResInfo.lstServerLevelScoreRanking != null))
            {
                popup.ShowLevelRanking(normalLevelResInfo.lstFriendLevelScoreRanking, normalLevelResInfo.lstServerLevelScoreRanking);
            }
            else
            {
                popup.HideLevelRanking();
            }
        }
        else if (mode == GameMode.BearPark)
        {
            // Advance-level results never show a ranking.
            var advancelevelResInfo = (RES_PlayAdvanceLevelResult)info;
            popup.SetAdvanceInfo(advancelevelResInfo);
            PopupManager.instance.ShowPopup(popup, () =>
            {
                popup.ShowResultEff(advancelevelResInfo.medal, () =>
                {
                    popup.CheckNextAction();
                });
            });
            popup.HideLevelRanking();
        }
        else if (mode == GameMode.Bonus)
        {
            var bonusLevelResultInfo = (RES_V200_BonusLevelResult)info;
            popup.SetBonusInfo(bonusLevelResultInfo);
            PopupManager.instance.ShowPopup(popup, () =>
            {
                popup.ShowResultEff(bonusLevelResultInfo.medal, () =>
                {
                    popup.CheckNextAction();
                });
            });
            if ((bonusLevelResultInfo.lstFriendLevelScoreRanking != null) || (bonusLevelResultInfo.lstServerLevelScoreRanking != null))
            {
                popup.ShowLevelRanking(bonusLevelResultInfo.lstFriendLevelScoreRanking, bonusLevelResultInfo.lstServerLevelScoreRanking);
            }
            else
            {
                popup.HideLevelRanking();
            }
        }
        else if(mode == GameMode.EveryDay)
        {
            var dailyLevelResultInfo = (RES_PlayDailyLevelLevelResult)info;
            LPCommon.instance.isSelectedLevelCompleted = dailyLevelResultInfo.isComplete;
            popup.SetDelegate(LPPopupController.instance.GotoLevelLobby, true);
            popup.SetEveryDayLevelInfo(dailyLevelResultInfo);
            PopupManager.instance.ShowPopup(popup, () =>
            {
                popup.ShowResultEff(dailyLevelResultInfo.medal, () =>
                {
                    popup.CheckNextAction();
                });
            });
            // Daily results use levelScoreRanking as the server-side list.
            if ((dailyLevelResultInfo.lstFriendLevelScoreRanking != null) || (dailyLevelResultInfo.levelScoreRanking != null))
            {
                popup.ShowLevelRanking(dailyLevelResultInfo.lstFriendLevelScoreRanking, dailyLevelResultInfo.levelScoreRanking);
            }
            else
            {
                popup.HideLevelRanking();
            }
        }
        else if (mode == GameMode.Event)
        {
            var eventLevelResult = (RES_V200_EventLevelResult)info;
            popup.SetEventInfo(eventLevelResult);
            // Event results open through the popup's own ShowPopup rather than PopupManager, and
            // never show a ranking.
            popup.ShowPopup(() => 
            {
                popup.ShowResultEff((int)eventLevelResult.medal, () =>
                {
                    popup.CheckNextAction();
                });
            });
            popup.HideLevelRanking();
        }

        
    }

    /// <summary>
    /// The typed wrappers below let callers pass a concrete response type and fix the mode that
    /// ShowLevelResultPopup casts by.
    /// </summary>
    public void ShowNormalLevelResultPopup(RES_V200_PlayLevelResult info)
    {
        ShowLevelResultPopup(info, GameMode.Normal);
    }

    public void ShowAdvanceLevelResultPopup(RES_PlayAdvanceLevelResult info)
    {
        ShowLevelResultPopup(info, GameMode.BearPark);
    }

    public void ShowBonusLevelResultPopup(RES_V200_BonusLevelResult info)
    {
        // The bonus completion flag is set here, unlike Normal and EveryDay, which set it inside
        // ShowLevelResultPopup.
        LPCommon.instance.isSelectedLevelCompleted = info.isComplete;
        ShowLevelResultPopup(info, GameMode.Bonus);
    }

    public void ShowEveryDayLevelResultPopup(RES_PlayDailyLevelLevelResult info)
    {
        ShowLevelResultPopup(info, GameMode.EveryDay);
    }

    public void ShowEventLevelResultPopup(RES_V200_EventLevelResult info)
    {
        ShowLevelResultPopup(info, GameMode.Event);
    }

    /// <summary>
    /// Ignore Scale Anim or Not
    /// </summary>
    /// <param name="ignoreScaleAnim"></param>
    public void ShowPausePopup(bool ignoreScaleAnim = false)
    {
        var popup = PopupManager.instance.ShowPopup<PausePopup>();
        popup.InitPopup();
    }

    /// <summary>
    /// Stores the mission type and list on LPCommon, then opens the mission popup with its scale
    /// effect, fills it, sets next as its delegate and plays the mission sound.
    /// </summary>
    public void ShowMissionPopup(MissionType type, List<Mission.Objective> list, System.Action next)
    {
        LPCommon.instance._misType = type;
        LPCommon.instance._misList = list;
        var popup = PopupManager.instance.GetPopup<MissionPopup>();
        popup._scaleEff = true;
        PopupManager.instance.ShowPopup(popup, null);
        // InitPopup runs after ShowPopup, then the mission items and delegate are set, so
        // initialization does not clear them.
        popup.InitPopup();
        popup.SetMissionItem(type, list);
        popup.SetDelegate(next);
        Speaker.instance.Play(SoundTags.IG_FX_SHOW_MISSION_POPUP);
    }

    /// <summary>
    /// Always ends the current process step. The continue popup is opened and filled only when not
    /// already shown, so repeat calls do not reset it or replay its sound.
    /// </summary>
    public void ShowContinuePopup(MissionType type, List<Mission.Objective> list, RES_V130_GetGameGoodsListByItemType msg)
    {
        LPCommon.instance.EndProcessStep();
        var popup = PopupManager.instance.GetPopup<ContinuePopup>();
        if (!PopupManager.instance.IsPopupShown(popup))
        {
            Speaker.instance.Play(SoundTags.LB_FX_MISSION_CONTINUE_POPUP);
            LobbyUIControl.instance.uiState = UIState.None;
            PopupManager.instance.ShowPopup<ContinuePopup>();
            popup.InitPopup(msg);
            popup.SetMissionItem(type, list);
        }
    }
    
    /// <summary>
    /// Resets the lobby UI state before opening any UsingItemPopup subtype; the lobby instance must
    /// exist here.
    /// </summary>
    public void ShowUsingItemPopup<T>() where T : UsingItemPopup
    {
        LobbyUIControl.instance.uiState = UIState.None;
        PopupManager.instance.ShowPopup<T>();
    }
    
    /// <summary>
    /// Hides the popup of the given UsingItemPopup subtype through PopupManager.
    /// </summary>
    public void HideUsingItemPopup<T>() where T : UsingItemPopup
    {
        PopupManager.instance.HidePopup<T>();
    }
    #endregion
}
