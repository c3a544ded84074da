/*
 * Runs one conveyor tile on a grid whose six directions sit 60 degrees apart, and links tiles into
 * chains through their prev and next directions. AddDirection builds a link, and SplitLicked and
 * Remove break one, always updating the back link on the neighbouring tile. UpdateConveyor then
 * picks the road frame and rotation, and shows end caps or a direction guide. MoveJewel checks the
 * whole chain with canMove, works out which jewels enter, stay or leave this cell, and starts a
 * coroutine that animates them. Init must run first, because most methods use _basehold without a
 * null check. Each animation sets _isMoving and holds one count on the static Jewel.readyCount
 * until it ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Conveyor : MonoBehaviour {

    /// <summary>
    /// The grid cell under this conveyor, set by Init. Neighbours are found through its
    /// GetDirection, and the cell's own jewel and platform are read from it.
    /// </summary>
    private BaseHold _basehold;

    [SerializeField]
    private Jewel _prevJewel;

    [SerializeField]
    private Jewel _abandonedJewel;

    [SerializeField]
    private Jewel _hiddenJewel;

    [SerializeField]
    private Conveyor _opposite;

    /// <summary>
    /// Direction of the upstream neighbour, or None when this tile has no upstream link.
    /// </summary>
    [SerializeField]
    private LPDirection _prev = LPDirection.None;
    public LPDirection prev
    {
        get
        {
            return _prev;
        }
        set
        {
            if (_prev != value)
            {
                _prev = value;
            }
        }
    }

    /// <summary>
    /// Direction of the downstream neighbour, or None when this tile has no downstream link.
    /// </summary>
    [SerializeField]
    private LPDirection _next = LPDirection.None;
    public LPDirection next
    {
        get
        {
            return _next;
        }
        set
        {
            if (_next != value)
            {
                _next = value;
            }
        }
    }

    [SerializeField]
    private GameObject _cover;

    [SerializeField]
    private GameObject _guide;

    [SerializeField]
    private PackedSprite _road;

    [SerializeField]
    private PackedSprite _arrow;

    /// <summary>
    /// Reset to 0 by UpdateConveyor whenever both links are set.
    /// </summary>
    public int index;

    /// <summary>
    /// Road frame chosen by UpdateConveyor from the angle between prev and next. It is 0 when they
    /// are 180 degrees apart, 1 at 120 degrees and 2 at 60 degrees, using the angles in
    /// GetEulerAngle. It is 3 when exactly one side is None, and 0 when both are None.
    /// </summary>
    public int _anim;

    public bool _canMove = false;

    /// <summary>
    /// True while a move, stop or jam animation runs. MoveJewel ignores calls while it is set.
    /// </summary>
    public bool _isMoving = false;

    public bool _isClosed = false;

    /// <summary>
    /// Drops every reference this component holds. Nothing is unloaded here, unlike RemoveJewel.
    /// </summary>
    void OnDestroy()
    {
        _basehold = null;
        _prevJewel = null;
        _abandonedJewel = null;
        _hiddenJewel = null;
        _opposite = null;
        _cover = null;
        _guide = null;
        _road = null;
        _arrow = null;
    }

    /// <summary>
    /// _prevJewel is only forgotten, since it came from the upstream cell. The abandoned and hidden
    /// jewels are unloaded before their references are cleared.
    /// </summary>
    public void RemoveJewel()
    {
        _prevJewel = null;
        if(_abandonedJewel)
        {
            _abandonedJewel.Unload();
            _abandonedJewel = null;
        }
        if(_hiddenJewel)
        {
            _hiddenJewel.Unload();
            _hiddenJewel = null;
        }
    }

    /// <summary>
    /// Cuts both links and clears the matching back link on each neighbour that holds a Conveyor.
    /// Unlike Remove, it resets this tile's own prev and next, skips lookups for None, and leaves
    /// jewels and _opposite alone.
    /// </summary>
    public void SplitLicked()
    {
        BaseHold baseHold = null;
        Conveyor conveyor = null;
        if(_prev != LPDirection.None)
        {
            baseHold = _basehold.GetDirection(_prev);
            if(baseHold != null && baseHold.ContainObject(Fly.Indexer.Conveyor))
            {
                conveyor = baseHold.GetObject<Conveyor>(Fly.Indexer.Conveyor);
                if(conveyor )
                {
                    conveyor.next = LPDirection.None;
                }
            }
            _prev = LPDirection.None;
        }
        if(_next != LPDirection.None)
        {
            baseHold = _basehold.GetDirection(_next);
            if (baseHold != null && baseHold.ContainObject(Fly.Indexer.Conveyor))
            {
                conveyor = baseHold.GetObject<Conveyor>(Fly.Indexer.Conveyor);
                if (conveyor)
                {
                    conveyor.prev = LPDirection.None;
                }
            }
            _next = LPDirection.None;
        }
    }

    /// <summary>
    /// Rotation for the guide arrow: South is 0 degrees and each step round the six directions adds
    /// 60. For example, SouthEast gives 60 and NorthWest gives 240. None, or any other value, falls
    /// through to zero.
    /// </summary>
    private Vector3 GetEulerAngle(LPDirection dir)
    {
        Vector3 v = Vector3.zero;
        switch(dir)
        {
            case LPDirection.North:
                v = new Vector3(0.0f, 0.0f, 180.0f);
                break;
            case LPDirection.NorthEast:
                v = new Vector3(0.0f, 0.0f, 120.0f);
                break;
            case LPDirection.NorthWest:
                v = new Vector3(0.0f, 0.0f, 240.0f);
                break;
            case LPDirection.South:
                v = new Vector3(0.0f, 0.0f, 0.0f);
                break;
            case LPDirection.SouthEast:
                v = new Vector3(0.0f, 0.0f, 60.0f);
                break;
            case LPDirection.SouthWest:
                v = new Vector3(0.0f, 0.0f, 300.0f);
                break;
        }
        return v;
    }

    /// <summary>
    /// Binds the tile to its cell and starts it unlinked, unloading any jewels it held. Neighbours'
    /// links are not touched here.
    /// </summary>
    public void Init(BaseHold basehold)
    {
        _basehold = basehold;
        _prev = LPDirection.None;
        _next = LPDirection.None;
        RemoveJewel();
    }

    /// <summary>
    /// The outer switch sets a base road angle from prev, and the inner switch picks the frame and
    /// sometimes overrides that angle. For example, prev North with next SouthWest gives angle 120
    /// and frame 1, while prev North with next NorthWest gives 60 and frame 2. With no prev the
    /// road always stays at angle 0, and takes frame 3 if next is set.
    /// </summary>
    public void UpdateConveyor()
    {
        float angle = 0.0f;
        switch(_prev)
        {
            case LPDirection.North:
                angle = 0.0f;
                switch(_next)
                {
                    case LPDirection.NorthEast:
                        _anim = 2;
                        break;
                    case LPDirection.NorthWest:
                        angle = 60.0f;
                        _anim = 2;
                        break;
                    case LPDirection.South:
                        _anim = 0;
                        break;
                    case LPDirection.SouthEast:
                        _anim = 1;
                        break;
                    case LPDirection.SouthWest:
                        angle = 120;
                        _anim = 1;
                        break;
                    case LPDirection.None:
                        _anim = 3;
                        break;
                    default:
                        _anim = 0;
                        break;
                }
                break;
            case LPDirection.NorthEast:
                angle = -60;
                switch(_next)
                {
                    case LPDirection.North:
                        angle = 0.0f;
                        _anim = 2;
                        break;
                    case LPDirection.NorthWest:
                        angle = 60.0f;
                        _anim = 1;
                        break;
                    case LPDirection.South:
                        _anim = 1;
                        break;
                    case LPDirection.SouthEast:
                        _anim = 2;
                        break;
                    case LPDirection.SouthWest:
                        _anim = 0;
                        break;
                    case LPDirection.None:
                        _anim = 3;
                        break;
                    default:
                        _anim = 0;
                        break;
                }
                break;
            case LPDirection.NorthWest:
                angle = 60.0f;
                switch(_next)
                {
                    case LPDirection.North:
                        _anim = 2;
                        break;
                    case LPDirection.NorthEast:
                        _anim = 1;
                        break;
                    case LPDirection.South:
                        angle = 180;
                        _anim = 1;
                        break;
                    case LPDirection.SouthEast:
                        _anim = 0;
                        break;
                    case LPDirection.SouthWest:
                        angle = 120;
                        _anim = 2;
                        break;
                    case LPDirection.None:
                        _anim = 3;
                        break;
                    default:
                        _anim = 0;
                        break;
                }
                break;
            case LPDirection.South:
                angle = 180.0f;
                switch(_next)
                {
                    case LPDirection.North:
                        _anim = 0;
                        break;
                    case LPDirection.NorthEast:
                        angle = -60;
                        _anim = 1;
                        break;
                    case LPDirection.NorthWest:
                        _anim = 1;
                        break;
                    case LPDirection.SouthEast:
                        angle = -120;
                        _anim = 2;
                        break;
                    case LPDirection.SouthWest:
                        _anim = 2;
                        break;
                    case LPDirection.None:
                        _anim = 3;
                        break;
                    default:
                        _anim = 0;
                        break;
                }
                break;
            case LPDirection.SouthEast:
                angle = -120;
                switch(_next)
                {
                    case LPDirection.North:
                        angle = 0.0f;
                        _anim = 1;
                        break;
                    case LPDirection.NorthEast:
                        angle = -60;
                        _anim = 2;
                        break;
                    case LPDirection.NorthWest:
                        _anim = 0;
                        break;
                    case LPDirection.South:
                        _anim = 2;
                        break;
                    case LPDirection.SouthWest:
                        _anim = 1;
                        break;
                    case LPDirection.None:
                        _anim = 3;
                        break;
                    default:
                        _anim = 0;
                        break;
                }
                break;
            case LPDirection.SouthWest:
                angle = 120.0f;
                switch(_next)
                {
                    case LPDirection.North:
                        _anim = 1;
                        break;
                    case LPDirection.NorthEast:
                        _anim = 0;
                        break;
                    case LPDirection.NorthWest:
                        _anim = 2;
                        break;
                    case LPDirection.South:
                        angle = 180;
                        _anim = 2;
                        break;
                    case LPDirection.SouthEast:
                        angle = -120;
                        _anim = 1;
                        break;
                    case LPDirection.None:
                        _anim = 3;
                        break;
                    default:
                        _anim = 0;
                        break;
                }
                break;
            default:
                angle = 0.0f;
                switch(_next)
                {
                    case LPDirection.North:
                    case LPDirection.NorthWest:
                    case LPDirection.NorthEast:
                    case LPDirection.SouthWest:
                    case LPDirection.SouthEast:
                    case LPDirection.South:
                        _anim = 3;
                        break;
                    default:
                        _anim = 0;
                        break;
                }
                break;
        }

        // Applies the chosen frame first, then the rotation, to the road sprite.
        _road.SetFrame(_anim, 0);
        _road.transform.localEulerAngles = new Vector3(0.0f, 0.0f, angle);

        // A chain start (no prev) and a chain end (no next) both show the cover and arrow, using
        // arrow frame 0 at the start and frame 1 at the end. Each end then asks the cell for its
        // opposite conveyor. When both links are None, no branch runs and the visuals and
        // _opposite keep their old values.
        if(prev == LPDirection.None && next != LPDirection.None)
        {
            _cover.SetActive(true);
            _guide.SetActive(false);
            _arrow.gameObject.SetActive(true);
            _arrow.SetFrame(0, 0);

            _opposite = _basehold.GetOppositeCoveyor();

        }
        else if(prev != LPDirection.None && next == LPDirection.None)
        {
            _cover.SetActive(true);
            _guide.SetActive(false);
            _arrow.gameObject.SetActive(true);
            _arrow.SetFrame(0,1);

            _opposite = _basehold.GetOppositeCoveyor();
        }
        else if(prev != LPDirection.None && next != LPDirection.None)
        {
            // A middle tile hides the end caps, points the guide toward next, and drops any
            // opposite pairing.
            _cover.SetActive(false);
            _guide.SetActive(true);
            _guide.transform.localEulerAngles = GetEulerAngle(_next);
            _arrow.gameObject.SetActive(false);

            _opposite = null;

            index = 0;
        }
    }

    /// <summary>
    /// Unloads held jewels and clears the back links on both neighbours. It does not reset this
    /// tile's own prev and next. Clearing _opposite._opposite stops the paired tile from treating
    /// this one as its substitute neighbour.
    /// </summary>
    public void Remove()
    {
        RemoveJewel();

        BaseHold baseHold = _basehold.GetDirection(prev);
        if(baseHold && baseHold.ContainObject(Fly.Indexer.Conveyor))
        {
            Conveyor conveyor = baseHold.GetObject<Conveyor>(Fly.Indexer.Conveyor);
            conveyor.next = LPDirection.None;
        }

        baseHold = _basehold.GetDirection(next);
        if(baseHold && baseHold.ContainObject(Fly.Indexer.Conveyor))
        {
            Conveyor conveyor = baseHold.GetObject<Conveyor>(Fly.Indexer.Conveyor);
            conveyor.prev = LPDirection.None;
        }

        if(_opposite != null)
        {
            _opposite._opposite = null;
        }
    }

    /// <summary>
    /// Points this tile's next link at dir and makes the neighbour there point back with its prev
    /// link. If dir already equals _next, it returns at once.
    /// </summary>
    public void AddDirection(LPDirection dir)
    {
        BaseHold baseHold = null;
        Conveyor conveyor = null;

        if(_basehold == null)
        {
            Logger.LogError("Basehold is null.");
            return;
        }
        if(dir == _next)
        {
            return;
        }

        // The old downstream link is cut before the target is checked. So a failed placement below
        // leaves this tile with next None.
        if(_next != LPDirection.None)
        {
            baseHold = _basehold.GetDirection(_next);
            if(baseHold != null && baseHold.ContainObject(Fly.Indexer.Conveyor))
            {
                conveyor = baseHold.GetObject<Conveyor>(Fly.Indexer.Conveyor);
                if(conveyor)
                {
                    conveyor.prev = LPDirection.None;
                }
            }
            _next = LPDirection.None;
        }

        baseHold = _basehold.GetDirection(dir);
        // The target cell must exist. It must also either be NORMAL or already hold a conveyor; a
        // non-NORMAL cell is accepted only if it has one.
        if(baseHold == null || (baseHold.baseState != BaseHoldState.NORMAL && !baseHold.ContainObject(Fly.Indexer.Conveyor)))
        {
            Logger.Log("Can't place conveyor there.");
            return;
        }

        if(!baseHold.ContainObject(Fly.Indexer.Conveyor))
        {
            // An empty cell gets a new, unlinked conveyor created on it. A null result is reported
            // as a failure just below.
            conveyor = baseHold.EquipConveyor(LPDirection.None, LPDirection.None);
        } else
        {
            conveyor = baseHold.GetObject<Conveyor>(Fly.Indexer.Conveyor);
        }

        if(conveyor == null)
        {
            Logger.Log("Failed placing conveyor.");
            return;
        }

        next = dir;

        // The neighbour's prev is the reverse of dir: for example, dir NorthEast sets the
        // neighbour's prev to SouthWest. If dir is None, the neighbour's prev is left unchanged.
        switch (dir)
        {
            case LPDirection.North:
                conveyor.prev = LPDirection.South;
                break;
            case LPDirection.NorthEast:
                conveyor.prev = LPDirection.SouthWest;
                break;
            case LPDirection.NorthWest:
                conveyor.prev = LPDirection.SouthEast;
                break;
            case LPDirection.South:
                conveyor.prev = LPDirection.North;
                break;
            case LPDirection.SouthEast:
                conveyor.prev = LPDirection.NorthWest;
                break;
            case LPDirection.SouthWest:
                conveyor.prev = LPDirection.NorthEast;
                break;
        }
        baseHold.CheckWhetherEditedOrNot();
    }

    /// <summary>
    /// Uses the prev direction when it is set. Otherwise it falls back to the opposite conveyor's
    /// cell, but only if that conveyor points back at this one. Either way, it returns null unless
    /// the cell found holds a Conveyor.
    /// </summary>
    public BaseHold GetPrevBaseHold()
    {
        BaseHold prev = null;
        if(this.prev != LPDirection.None)
        {
            prev = _basehold.GetDirection(this.prev);
        } else if(_opposite != null && _opposite._opposite == this)
        {
            prev = _opposite._basehold;
        }

        if(prev == null || !prev.ContainObject(Fly.Indexer.Conveyor))
        {
            return null;
        }
        return prev;

    }

    /// <summary>
    /// Mirrors GetPrevBaseHold for the downstream side, including the same mutual-opposite fallback
    /// and the Conveyor check.
    /// </summary>
    public BaseHold GetNextBaseHold()
    {
        BaseHold next = null;
        if(this.next != LPDirection.None)
        {
            next = _basehold.GetDirection(this.next);
        } else if (_opposite != null && _opposite._opposite == this)
        {
            next = _opposite._basehold;
        }

        if (next == null || !next.ContainObject(Fly.Indexer.Conveyor))
        {
            return null;
        }
        return next;
    }

    /// <summary>
    /// Walks upstream, then downstream, gathering the cells of the chain in order from start to
    /// end. Any cell that is not NORMAL, including this one, marks the chain dead. The result is
    /// true only for a chain of at least two cells that is not dead. A lone unlinked tile gives a
    /// count of 1 and so returns false.
    /// </summary>
    public bool canMove()
    {
        List<BaseHold> baseholdList = new List<BaseHold>();
        baseholdList.Add(_basehold);

        bool dead = false;
        if (_basehold.baseState != BaseHoldState.NORMAL)
        {
            dead = true;
        }
        BaseHold prev = null;
        if(!dead)
        {
            prev = GetPrevBaseHold();
            // The Contains check ends the walk when opposite pairings lead back to a cell already
            // visited, so a closed loop cannot spin forever.
            while(prev && !baseholdList.Contains(prev))
            {
                if (prev.baseState != BaseHoldState.NORMAL)
                {
                    dead = true;
                    break;
                }
                Conveyor conveyor = prev.GetObject<Conveyor>(Fly.Indexer.Conveyor);
                // Inserting at the front keeps upstream cells ahead of this one, while the
                // downstream walk below appends at the end.
                baseholdList.Insert(0, prev);

                prev = conveyor.GetPrevBaseHold();
            }
        }

        if(!dead)
        {
            BaseHold next = GetNextBaseHold();
            while(next && !baseholdList.Contains(next))
            {
                if (next.baseState != BaseHoldState.NORMAL)
                {
                    dead = true;
                    break;
                }
                Conveyor conveyor = next.GetObject<Conveyor>(Fly.Indexer.Conveyor);
                baseholdList.Insert(baseholdList.Count, next);

                next = conveyor.GetNextBaseHold();
            }
        }

        bool canMove = baseholdList.Count >= 2 && !dead;

        baseholdList.Clear();

        return canMove;
    }

    public Jewel GetRandomJewel()
    {
        // Takes object 0 from the StageObject flyweight pool and sets its layer before checking
        // that it has a Jewel. If there is no Jewel, null is returned and the acquired object is
        // left as it is.
        GameObject go = (GameObject)StageObject.flyweights.Acquire(0);
        Jewel jewel = go.GetComponent<Jewel>();

        LPUtilities.ChangeLayer(go, 0);

        if (jewel)
        {
            jewel.gameObject.SetActive(true);
            // Parents the jewel to this cell's platform and resets its transform, so it sits
            // exactly on the platform.
            jewel.transform.parent = _basehold._platform;
            jewel.transform.localScale = Vector3.one;
            jewel.transform.localPosition = Vector3.zero;
            jewel.transform.localEulerAngles = Vector3.zero;

            // Clear
            jewel.equipment = Equipment.None;

            // Category
            Category category = (Category)Random.Range(0, (int)StageControl.instance.maxCategory);
            // The integer form of Random.Range excludes its maximum, so category runs from 0 to
            // maxCategory minus 1.
            jewel.category = category;

            // r lies between 1 and 9999 and is compared against running totals of the ratios.
            int r = Random.Range(1, 10000);
            // Equipment
            int bRatio = StageControl.instance.conveyorBombRatio;
            // For example, with a bomb ratio of 100, windmill 200 and chameleon 50, r up to 100
            // gives a bomb, up to 300 EquipBaram, and up to 350 a chameleon. Anything above that
            // tries a turn, then falls back to a coin.
            int wRatio = StageControl.instance.conveyorBombRatio + StageControl.instance.conveyorWindmillRatio;
            int cRatio = StageControl.instance.conveyorBombRatio + StageControl.instance.conveyorWindmillRatio + StageControl.instance.conveyorChamleonRatio;
            if (r <= bRatio)
            {
                jewel.EquipBomb(Random.Range(StageControl.instance.minBombTimer, StageControl.instance.maxBombTimer));
            }
            else if (r <= wRatio)
            {
                jewel.EquipBaram();
            }
            else if (r <= cRatio)
            {
                jewel.EquipChameleon();
            }
            else
            {
                if (!jewel.EquipTurnRandomly())
                {
                    jewel.EquipCoinRandomly();
                }
            }

            jewel.AddRandomCount();

            // The jewel starts hidden and only appears when MoveJewel or _startMoving reveals it.
            jewel.Hide(true);

        }
        return jewel;
    }

    /// <summary>
    /// Prepares the jewel that a chain start will feed in on its next move. Any previous
    /// _hiddenJewel reference is simply replaced.
    /// </summary>
    public void EquipRandomJewel()
    {
        _hiddenJewel = GetRandomJewel();
    }

    /// <summary>
    /// Decides which jewels this cell takes, keeps or drops for one step, then starts the
    /// animation. A chain that cannot move plays the jam effect instead.
    /// </summary>
    public void MoveJewel()
    {
        if(_isMoving)
        {
            return;
        }
        if(!canMove())
        {
            StartJamming();
            return;
        }
        BaseHold prev = GetPrevBaseHold();
        // At a chain start, the hidden jewel comes in. The next hidden jewel is then taken from
        // the opposite cell's jewel, found through GetPrevBaseHold, or a fresh random one is made
        // when there is no such cell.
        if (this.prev == LPDirection.None)
        {
            _prevJewel = _hiddenJewel;
            _abandonedJewel = null;
            if (prev != null) _hiddenJewel = prev.jewel;
            else _hiddenJewel = GetRandomJewel();
        }
        else
        {
            // Elsewhere in the chain, the jewel arrives from upstream. A chain end with no
            // opposite drops its own jewel, which is marked as abandoned.
            _prevJewel = prev.jewel;
            _hiddenJewel = null;

            if (next == LPDirection.None && _opposite == null)
            {
                _abandonedJewel = _basehold.jewel;
            } else {
                _abandonedJewel = null;
            }
        }

        StartMoving();
    }

    /// <summary>
    /// Neighbour lookup that returns null instead of failing when Init has not run yet.
    /// </summary>
    public BaseHold GetDirection(LPDirection dir)
    {
        if(_basehold != null)
        {
            return _basehold.GetDirection(dir);
        }
        return null;
    }

    /// <summary>
    /// Holds _isMoving and one readyCount for 0.9 seconds without animating anything.
    /// </summary>
    public void StopMoving()
    {
        StartCoroutine("_stopMoving");
    }

    IEnumerator _stopMoving()
    {
        _isMoving = true;
        Jewel.readyCount++;

        yield return new WaitForSeconds(.9f);

        _isMoving = false;
        Jewel.readyCount--;
    }

    public void StartMoving()
    {
        StartCoroutine("_startMoving");
    }

    /// <summary>
    /// Animates one step of the chain for this cell. _isMoving and the readyCount are held from the
    /// start until the final lines.
    /// </summary>
    IEnumerator _startMoving()
    {
        _isMoving = true;
        Jewel.readyCount++;

        // ConveyJewel runs only after one frame has passed. So conveyors moved in the same frame
        // all capture their upstream jewels before any of them calls ConveyJewel.
        yield return null;

        // Each step waits 0.8 × 0.05 = 0.04 seconds, and elapsed starts one step in. The loops
        // therefore run about 19 times (floating-point accumulation can add one), each applying 5%
        // of the full change. The values are then snapped to their exact end state.
        float total = 0.8f;
        float dt = 0.05f;
        float wait = total * dt;
        float elapsed = wait;

        Vector3 nextScale = Vector3.zero;
        Vector3 deltaMove = Vector3.zero;
        Vector3 onceScale = Vector3.zero;

        _road.PlayAnim(_anim);

        if(_prevJewel)
        {
            _prevJewel.Hide(false);
        }

        _basehold.ConveyJewel(_prevJewel);

        // At an entrance, the outgoing hidden jewel shrinks from full size while the cell's jewel
        // grows from zero at the platform. The hidden jewel is then reset to full size and hidden
        // again.
        if (_basehold.isConveyorEntrance)
        {
            nextScale = dt * Vector3.one;
            if(_hiddenJewel)
            {
                _hiddenJewel.transform.localScale = Vector3.one;
            }
            if(_basehold.jewel)
            {
                _basehold.jewel.transform.position = _basehold._platform.position;
                _basehold.jewel.transform.localScale = Vector3.zero;
            }
            while(elapsed < total)
            {
                yield return new WaitForSeconds(wait);

                elapsed += wait;
                if(_hiddenJewel)
                {
                    _hiddenJewel.transform.localScale -= nextScale;
                }
                if(_basehold.jewel)
                {
                    _basehold.jewel.transform.localScale += nextScale;
                }
            }
            if(_hiddenJewel)
            {
                _hiddenJewel.transform.localScale = Vector3.one;
                _hiddenJewel.Hide(true);
            }
            if(_basehold.jewel)
            {
                _basehold.jewel.transform.localScale = Vector3.one;
            }

            
        } else
        {
            // The step is computed once from the starting offset, so the jewel slides in equal
            // steps from where it stood toward the platform.
            deltaMove = (_basehold.jewel != null) ? (dt * (_basehold._platform.position - _basehold.jewel.transform.position)) : Vector3.zero;
            onceScale = dt * Vector3.one;
            if(_basehold.jewel)
            {
                _basehold.jewel.transform.localScale = Vector3.one;
            }
            // An abandoned jewel shrinks in place during the slide and is unloaded after the loop.
            if(_abandonedJewel)
            {
                _abandonedJewel.transform.localScale = Vector3.one;
            }
            while(elapsed < total)
            {
                yield return new WaitForSeconds(wait);

                elapsed += wait;
                if(_basehold.jewel)
                {
                    _basehold.jewel.transform.position += deltaMove;
                }
                if(_abandonedJewel)
                {
                    _abandonedJewel.transform.localScale -= onceScale;
                }
            }

            if(_basehold.jewel)
            {
                _basehold.jewel.transform.position = _basehold._platform.position;
            }
            if(_abandonedJewel)
            {
                _abandonedJewel.transform.localScale = Vector3.one;
            }
        }

        _prevJewel = null;
        if (_abandonedJewel)
        {
            _abandonedJewel.Unload();
            _abandonedJewel = null;
        }

        _isMoving = false;
        Jewel.readyCount--;
    }

    /// <summary>
    /// Shakes the cell's jewel to show that the chain is stuck. _isMoving and the readyCount are
    /// held until SmoothCrash calls its completion callback.
    /// </summary>
    public void StartJamming()
    {
        if(_basehold.jewel)
        {
            _isMoving = true;
            Jewel.readyCount++;

            Vector3 jammingDir = Vector3.zero;
            // Diagonal exits shake along x, while North, South and None shake along y, each with a
            // magnitude of 5.
            switch(_next)
            {
                case LPDirection.NorthWest:
                case LPDirection.NorthEast:
                case LPDirection.SouthWest:
                case LPDirection.SouthEast:
                    jammingDir = new Vector3(1 , 0, 0);
                    break;
                default:
                    jammingDir = new Vector3(0, 1, 0);
                    break;
            }

            SmoothCrash.Do(_basehold.jewel.gameObject, jammingDir * 5, jammingDir * 5, 1.0f, 0.0f, null, (anim) =>
            {
                Jewel.readyCount--;
                _isMoving = false;
            });
        }
        // The smoke effect plays whenever the cell has a fixture category, whether or not it holds
        // a jewel.
        if(_basehold.fixtureCategory != FixtureCategory.None)
        {
            _basehold.AnimSmokeEffect();
        }
    }
}
