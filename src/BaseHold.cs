
/*
 * Holds the state of one board cell: its grid coordinates, the objects on it (jewel, conveyor,
 * boss, shild), its entrance and exit links to other cells, and how it is displayed. Most members
 * are plain field accessors. The highlighted setter has side effects: it moves the platform along
 * local Z and passes the highlight on to any DamagePoint the cell holds. Clearing isFixed calls
 * Unload. The static jellyCount is a single count shared by every instance.
 */
using Calvirix;
using UnityEngine;


public partial class BaseHold : StageObject {

    /// <summary>
    /// Grid coordinates are set in the inspector and are read-only from code through posX and posY.
    /// </summary>
    [SerializeField]
    private int _posX;

    [SerializeField]
    private int _posY;

    private bool _isOdd;

	public PackedSprite _floor;
	public Transform _platform;

	[SerializeField]
	public BaseHoldWall _wall;

    [SerializeField]
    private Jewel _jewel;


    [SerializeField]
    private Conveyor _conveyor;

    private Boss _boss;

    private Shild _shild;

    [SerializeField]
    private Transform _topAnchor;

    private PackedSprite _cakeArrow;

    [SerializeField]
    private BaseHoldState _baseState = BaseHoldState.None;

    [SerializeField]
    private PackedSprite _crack;

    [SerializeField]
    private EntranceCategory _entranceCategory = EntranceCategory.None;

    [SerializeField]
    private ExitCategory _exitCategory = ExitCategory.None;

    /// <summary>
    /// A value of -1 together with the None category means no entrance or exit index has been
    /// assigned to this cell.
    /// </summary>
    [SerializeField]
    private int _entranceIndex = -1;

    [SerializeField]
    private int _exitIndex = -1;

    /// <summary>
    /// These links point to another BaseHold instance. They are assigned from outside through the
    /// oppositeEntrance and oppositeExit setters.
    /// </summary>
    [SerializeField]
    private BaseHold _oppositeEntrance;

    [SerializeField]
    private BaseHold _oppositeExit;

    [SerializeField]
    private FixtureCategory _fixtureCategory;

    [SerializeField]
    private GameObject _ninjaPrefab;

    [SerializeField]
    private GameObject _robootPrefab;

    [SerializeField]
    private GameObject _shildPrefab;

    /// <summary>
    /// Stores a speed value that callers save and restore through beforeSpeed. Nothing in this
    /// class reads it.
    /// </summary>
    private float _beforeSpeed;

    private bool _highlighted;

    public Vector2 _baseHoldSize;

    public Rect3D _baseHoldClippingRect3D;

    public ClippingState _clippingState;

    public GameObject _star;

    /// <summary>
    /// Static, so all BaseHold instances share this one counter. It stays null until jellyCount is
    /// first assigned.
    /// </summary>
    private static Calvirix.SecInt _jellyCount;

    public bool momentAgoMakeHoney;

    private bool _burstPartyTime;

    public Category _savedTrigger = Category.None;

    #region properties
    public int posX
    {
        get
        {
            return _posX;
        }
    }

    public int posY
    {
        get
        {
            return _posY;
        }
    }

    public bool isOdd
    {
        get
        {
            return _isOdd;
        }
        set
        {
            _isOdd = value;
        }
    }

    public Jewel jewel
    {
        get
        {
            return _jewel;
        }
        set
        {
            _jewel = value;
        }
    }

    public Conveyor conveyor
    {
        get
        {
            return _conveyor;
        }
        set
        {
            _conveyor = value;
        }
    }

    public Boss boss
    {
        get
        {
            return _boss;
        }
        set
        {
            _boss = value;
        }
    }

    public Shild shild
    {
        get
        {
            return _shild;
        }
        set
        {
            _shild = value;
        }
    }

    public PackedSprite cakeArrow
    {
        get
        {
            return _cakeArrow;
        }
    }

    public BaseHoldState baseState
    {
        get
        {
            return _baseState;
        }
        set
        {
            _baseState = value;
        }
    }

    public PackedSprite crack
    {
        get
        {
            return _crack;
        }
    }

    public EntranceCategory entranceCategory
    {
        get
        {
            return _entranceCategory;
        }
        set
        {
            _entranceCategory = value;
        }
    }

    public ExitCategory exitCategory
    {
        get
        {
            return _exitCategory;
        }
        set
        {
            _exitCategory = value;
        }
    }

    public int entranceIndex
    {
        get
        {
            return _entranceIndex;
        }
        set
        {
            _entranceIndex = value;
        }
    }

    public int exitIndex
    {
        get
        {
            return _exitIndex;
        }
        set
        {
            _exitIndex = value;
        }
    }

    public BaseHold oppositeEntrance
    {
        get
        {
            return _oppositeEntrance;
        }
        set
        {
            _oppositeEntrance = value;
        }
    }

    public BaseHold oppositeExit
    {
        get
        {
            return _oppositeExit;
        }
        set
        {
            _oppositeExit = value;
        }
    }

    public FixtureCategory fixtureCategory
    {
        get
        {
            return _fixtureCategory;
        }
    }

    public float beforeSpeed
    {
        get
        {
            return _beforeSpeed;
        }
        set
        {
            _beforeSpeed = value;
        }
    }

    public bool highlighted
    {
        get
        {
            return _highlighted;
        }
        set
        {
            // Returning early when the value is unchanged means the Z move and the DamagePoint
            // call run only on an actual toggle.
            if(_highlighted == value)
            {
                return;
            }

            _highlighted = value;

            // A highlighted platform sits at local Z -100. Clearing the highlight puts it back at
            // -5.
            if(_highlighted)
            {
                LPUtilities.SetLocalZPosition(_platform,-100f);
            }
            else
            {
                LPUtilities.SetLocalZPosition(_platform,-5f);
            }

            // The highlight reaches the DamagePoint only if one is registered under this indexer.
            // The second check also skips a lookup that returns null or a destroyed Unity object.
            if(ContainObject(Fly.Indexer.DamagePoint))
            {
                var damagePoint = GetObject<DamagePoint>(Fly.Indexer.DamagePoint);

                if(damagePoint)
                {
                    damagePoint.Highlight(_highlighted);
                }
            }
        }
    }

    /// <summary>
    /// Highlighting is handed to the TutorialManager singleton with the platform's GameObject. It
    /// does not read or change the highlighted flag.
    /// </summary>
    public void TutorialHighLight(bool high)
    {
        if(high)
        {
            TutorialManager.instance.HighLightBaseHold(_platform.gameObject,this);
        }
        else
        {
            TutorialManager.instance.CancelHighLight(_platform.gameObject);
        }
    }

    /// <summary>
    /// This is serialized so it can be preset in the inspector. Writing through the property adds
    /// the Unload side effect.
    /// </summary>
    [SerializeField]
    private bool _isFixed;
    public bool isFixed
    {
        get
        {
            return _isFixed;
        }
        set
        {
            _isFixed = value;
            // Every assignment of false calls Unload, even when the cell was already unfixed.
            // Assigning true changes only the flag.
            if (!_isFixed)
            {
                Unload();
            }
        }
    }

    #region MomentJelly
    public static int jellyCount
    {
        get
        {
            // Returns 0 before any assignment, so callers never see the null backing field.
            return _jellyCount == null ? 0 : (int)_jellyCount;
        }
        set
        {
            if (_jellyCount == null)
            {
                _jellyCount = new Calvirix.SecInt(0);
            }
            // The int is stored through an explicit cast to SecInt, and the getter casts it back.
            // For example, setting 3 and then reading the property returns 3.
            _jellyCount = (Calvirix.SecInt)value;
        }
    }
    #endregion

    #endregion

}
