/*
 * Declares the fields, accessors and tuning rules of the Stage board component. It finds the
 * Flyweights object lazily and keeps queues of pending passives and events. It also holds sets
 * that collect the jewels and holds affected during a turn, grid spacing constants, touch and
 * item-use state, and hint timing. The preView setter queues a Fall event once preview is off, as
 * long as nothing is waiting to break and no Fall is already queued.
 */
using System;
using XLua;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public partial class Stage : MonoBehaviour {
  #region EVENT
  [SerializeField]
  private Flyweights _flyweights;

  public Flyweights flyweights {
    get {
      // When no Flyweights is serialized, it searches the scene by name and caches the component
      // it finds. If the search fails, it logs an error and returns null, and every later access
      // searches again.
      if (_flyweights == null) {
        GameObject found = GameObject.Find("Flyweights");
        if (found) {
          _flyweights = found.GetComponent<Flyweights>();
        } else {
          Logger.LogError("can not Find Flyweights");
        }
      }
      return _flyweights;
    }
  }

  public bool changeMission { get; set; }
  public bool firstload { get; set; }

  private IInput _input;
  private LinkedList<IPassive> _passives = new LinkedList<IPassive>();
  /// <summary>
  /// Pending board events. The preView setter checks this queue for an existing Fall before it adds
  /// one, so at most one Fall is queued from there.
  /// </summary>
  private LinkedList<IEvent> _events = new LinkedList<IEvent>();

  public int chainCount;


  [SerializeField]
  private HashSet<Jewel> _breakJewels = new HashSet<Jewel>();
  [SerializeField]
  private HashSet<BaseHold> _breakBaseHolds = new HashSet<BaseHold>();
  private HashSet<BaseHold> _breakHypers = new HashSet<BaseHold>();
  [SerializeField]
  private HashSet<BaseHold> _impacted = new HashSet<BaseHold>();
  [SerializeField]
  private HashSet<BaseHold> _pared = new HashSet<BaseHold>();
  [SerializeField]
  private HashSet<BaseHold> _chainLocks = new HashSet<BaseHold>();
  [SerializeField]
  private HashSet<GameObject> _boundary = new HashSet<GameObject>();
  [SerializeField]
  private HashSet<GameObject> _magicgloveArround = new HashSet<GameObject>();
  [SerializeField]
  private HashSet<BaseHold> _hints = new HashSet<BaseHold>();
  public TutorialControl _tutorialControl;

  /// <summary>
  /// These accessors return the live sets, so callers add to and clear the same collections the
  /// stage reads.
  /// </summary>
  public HashSet<Jewel> breakJewels {
    get { return _breakJewels; }
  }

  public HashSet<BaseHold> breakBaseHolds {
    get { return _breakBaseHolds; }
  }

  public HashSet<BaseHold> breakHypers {
    get { return _breakHypers; }
  }

  public HashSet<BaseHold> impacted {
    get { return _impacted; }
  }

  public HashSet<BaseHold> pared {
    get { return _pared; }
  }

  public HashSet<BaseHold> chainLocks {
    get { return _chainLocks; }
  }

  public HashSet<GameObject> boundary {
    get { return _boundary; }
  }

  public HashSet<GameObject> magicgloveArround {
    get { return _magicgloveArround; }
  }

  public HashSet<BaseHold> hints {
    get { return _hints; }
  }

  public BaseHold _bujang;
  public int capturingAnimCount;
  [SerializeField]
  private Transform _anchor;
  public Transform anchor {
    get {
      return _anchor;
    }
  }

  public History _history = new History();

  [SerializeField]
  private StageControl _controls;
  private Stage.Judge _judge;
  public int theyCount;
  [SerializeField]
  private GameObject[] _line = new GameObject[9];
  public BaseHold _baseholdPrefab;
  /// <summary>
  /// Stays null until assigned; baseholds returns the same arrays, not a copy.
  /// </summary>
  private BaseHold[][] _baseholds;

  public StageControl controls {
    get { return _controls; }
  }

  public Stage.Judge judge {
    get { return _judge; }
  }

  public BaseHold[][] baseholds {
    get { return _baseholds; }
  }

  public const float BASE_DIS_Y = 79f;
  public const float BASE_DIS_X = 68f;
  public const float BASE_DIS_Y_HALF = 79f * 0.5f;
  /// <summary>
  /// These are static fields, so they are computed once per type. SLIDE_DIS_X is 68 * 2 * 0.5 = 68,
  /// SLIDE_DIS_Y is 79, and SLIDE_CORRECT is 68 * 0.2 = 13.6.
  /// </summary>
  public static float SLIDE_DIS_X = 68f * 2f * 0.5f;
  public static float SLIDE_DIS_Y = 79f * 2f * 0.5f;
  public static float SLIDE_CORRECT = SLIDE_DIS_X* 0.2f;

  public const int MAX_BASE_HEIDHT = 11;
  public const int MAX_BASE_WIDTH = 9;

  public const int HINT_STAGE_1_MAX = 20;
  public const int HINT_STAGE_2_MAX = 80;

  /// <summary>
  /// The mode comes from playingLevel, but the thresholds use curLevel. Any mode other than Normal
  /// waits 8 seconds. In Normal mode, curLevel up to 20 waits 5 seconds, 21 to 80 waits 8, and
  /// above 80 waits 10. For example, curLevel 50 gives 8.
  /// </summary>
  public float GetHintDelaySeconds() {
    GameMode mode = LPCommon.instance.GetGameModeByLevel(LPCommon.instance.playingLevel);
    if (mode != GameMode.Normal) {
      return 8f;
    }

    int level = LPCommon.instance.curLevel;
    if (level <= HINT_STAGE_1_MAX) {
      return 5f;
    }
    if (level <= HINT_STAGE_2_MAX) {
      return 8f;
    }
    return 10f;
  }

  /// <summary>
  /// Returns false only in Normal mode when curLevel is above 80, for example at level 81. Every
  /// other mode always returns true.
  /// </summary>
  public bool isShowFingerTip() {
    GameMode mode = LPCommon.instance.GetGameModeByLevel(LPCommon.instance.playingLevel);
    bool lateNormalLevel = mode == GameMode.Normal && LPCommon.instance.curLevel > HINT_STAGE_2_MAX;
    return !lateNormalLevel;
  }

  [SerializeField]
  private bool _preView = false;

  public bool preView {
    get { return _preView; }
    set {
      _preView = value;
      // The check runs after the assignment, so setting false while already false can also queue a
      // Fall. The HasEvent test keeps a second Fall out of the queue.
      if (!_preView && !HasJewelsToBreak() && !HasEvent(typeof(Fall))) {
        AddLast(new Fall(this));
      }
    }
  }

  public HyperCategory breakHyperTurn { get; set; }

  [SerializeField]
  private static bool _turnStart = false;

  private Action _turnStartAction;
  private Action _turnEndAction;
  private Action _bombStartAction;
  private Action _bombEndAction;
  private Action _conveyorAction;

  private Action _freezeSnowFlakeAction;

  private Action _multiplySnowFlakeAction;

  private Action _equipFireflyLightAction;

  private float _warningTime = 0f;
  private float _warningValue = 0f;
  private float _alphaTime = 0f;
  private float _alphaValue = 0f;
  private bool _isAlphaRising = false;

  public bool _warnSound = false;

  private Boss _boss;

  [SerializeField]
  private int _hyperBangCount = 0;

  private bool _started = false;
  private bool _isPartyTime = false;
  private bool _isFinished = false;
  [SerializeField]
  private bool _makeHoneyTurn = true;
  private bool _isRefreshed = false;
  [SerializeField]
  private string _eventName = string.Empty;
  private int clearMode;

  [SerializeField]
  private int _bombTime = 2;

  public bool isForbidCreateFall = false;

  [SerializeField]
  private bool _inputEnabled = true;

  [SerializeField]
  private Vector3 _touchBegan = new Vector3();
  private bool _holded = false;
  /// <summary>
  /// Compared against a squared distance, so 30 * 30 = 900 avoids taking a square root.
  /// </summary>
  private const float SqrDragThreshold = 900f; // NOTE: 30 Pixel.
  [SerializeField]
  private float _swapDuration = 0.15f;


  private Jewel _LastTouchJw = null;
  private int _Nictationstate = 1;
  [SerializeField]
  private PickedJewels _pickedJewels = new PickedJewels();
  public PackedSprite _hammer;
  public PackedSprite _hammerBurst;
  public PackedSprite _magicwand;
  public PackedSprite _magicwandBurst;
  public Action useItemDelegate;
  private ItemTypeInGame _selectedItem = ItemTypeInGame.None;

  /// <summary>
  /// The smallest run of jewels that counts as a match.
  /// </summary>
  public const int MIN_MATCH = 3;

  private List<Jewel> _pairsForMatching = new List<Jewel>();
  private List<Jewel> _sequenceForHint = new List<Jewel>();

  private List<MultiBaseObject> _multiBaseObjects = new List<MultiBaseObject>();

  #region ConvexSpiciali Animation
  public bool isRemainBlockBanging = false;
  private float _distributeTime = 0f;
  #endregion
  #endregion

}
