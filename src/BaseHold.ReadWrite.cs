/*
 * Holds one board cell's save and load logic, its neighbour lookups and its part in a break pass.
 * Write turns a fixed cell into a dictionary of plain values, and Read parses the same keys back,
 * calling the Equip methods that the stored state and fixture category pick. NormalBang and Bang
 * send a cell into the stage's pared or breakBaseHolds collection, and then CollectImpacted adds
 * the cell and its qualifying neighbours to _stage.impacted. ParePeripheral later removes or
 * damages whatever fixture a pared cell holds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static Fly;
using System;

public partial class BaseHold : StageObject
{
    /// <summary>
    /// Builds one list in a fixed order: whatever Collect returns for dir1, then this cell once,
    /// then whatever Collect returns for dir2. The cell itself is never left out, so the result has
    /// at least one entry even when both Collect calls return nothing.
    /// </summary>
    public List<BaseHold> CollectLine(LPDirection dir1, LPDirection dir2)
    {
        List<BaseHold> line = new List<BaseHold>();

        line.AddRange(Collect(dir1));
        line.Add(this);
        line.AddRange(Collect(dir2));

        return line;
    }

    public List<BaseHold> CollectLine(LPDirection dir)
    {
        // The second direction is whatever Jewel.GetOpponent gives for dir. Callers that pass one
        // direction therefore get a line running through this cell along that axis.
        LPDirection dir2 = Jewel.GetOpponent(dir);
        return CollectLine(dir, dir2);
    }

    public BaseHold[] CollectNeighbors()
    {
        // Slot i holds the cell GetDirection returns for (LPDirection)i, for i from 0 to 5. Slots
        // can be null, and the callers in this file skip null entries before using them.
        BaseHold[] neighbors = new BaseHold[6];
        for (int i = 0; i < neighbors.Length; i++)
        {
            neighbors[i] = GetDirection((LPDirection)i);
        }
        return neighbors;
    }

    public HashSet<BaseHold> CollectNeighborsForThief()
    {
        // A HashSet is used because a cell reached through two different neighbours, or through a
        // neighbour and directly, must be counted once. The result covers every non-null neighbour
        // plus every non-null neighbour of those neighbours.
        HashSet<BaseHold> neighbors = new HashSet<BaseHold>();

        for (int d = 0; d <= 5; ++d)
        {
            LPDirection dir = (LPDirection)d;

            BaseHold q;

            q = GetDirection(dir);

            if (q != null)
            {
                neighbors.Add(q);

                BaseHold[] actuals = q.CollectNeighbors();
                if (actuals != null)
                    for (int i = 0; i < actuals.Length; ++i)
                    {
                        if (actuals[i] == null)
                            continue;

                        neighbors.Add(actuals[i]);
                    }
            }
        }

        return neighbors;
    }

    public void CollectImpacted(bool hyper)
    {
        // Only the exact Fixture value is tested here. A fixture cell whose category is not Honey
        // returns at once, so neither its neighbours nor the cell itself reach _stage.impacted.
        if (_baseState == BaseHoldState.Fixture)
        {
            if (_fixtureCategory != FixtureCategory.Honey)
                return;
        }

        BaseHold[] impacts = CollectNeighbors();

        foreach (BaseHold b in impacts)
        {
            // This is the Unity object truth test, which fails for null slots and for destroyed
            // objects alike.
            if (b)
            {
                // In hyper mode only neighbours holding a Honey fixture are added. In normal mode
                // every live neighbour is added. For example, a cell with three live neighbours of
                // which one is Honey adds that one neighbour in hyper mode and all three
                // otherwise, plus itself in both cases.
                if (hyper)
                {
                    if (b.fixtureCategory == FixtureCategory.Honey)
                        _stage.impacted.Add(b);
                }
                else _stage.impacted.Add(b);
            }
        }
        _stage.impacted.Add(this);
    }

    public void InitBaseHoldState()
    {
        // Rows are cleared by column parity. When isOdd is false only row 0 is unused, and when
        // isOdd is true rows 0 and 1 are. For example, isOdd true with _posY 1 gives NotUsed,
        // while isOdd false with _posY 1 falls through to Normal.
        if (!isOdd && _posY == 0)
        {
            baseState = BaseHoldState.NotUsed;
        }
        else if (isOdd && _posY <= 1)
        {
            baseState = BaseHoldState.NotUsed;
        }
        else if (_posY == 10)
        {
            // Row 10 becomes an Entrance for either parity, because the earlier tests only catch
            // rows 0 and 1.
            baseState = BaseHoldState.Entrance;
        }
        else
        {
            baseState = BaseHoldState.Normal;
        }

        oppositeEntrance = null;
        oppositeExit = null;

        // -1 marks the absence of a wormhole index. Read applies the same rule through its index
        // >= 0 tests, so it equips nothing for a negative index.
        _entranceIndex = -1;
        _exitIndex = -1;
    
        _wall = BaseHoldWall.None;
    }

    public object Write()
    {
        // Cells that are not fixed produce null rather than a dictionary, so callers must handle
        // null entries.
        if (!isFixed) return null;

        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict["x"] = _posX;
        dict["y"] = _posY;
        if (_baseState != BaseHoldState.None)
        {
            // The state is stored as its enum member name, which Read turns back into a value with
            // EnumHelper.Parse. When the state is None the key is left out, and Read treats a
            // missing "state" key as None with isFixed false.
            dict["state"] = System.Enum.GetName(typeof(BaseHoldState), _baseState);
        }

        // BaseHoldState is tested as a bit set here. Any state whose bits include those of
        // WormholeEntrance also writes "eIndex", which Read consumes for WormholeEntrance, CombWC
        // and CombWW.
        if ((_baseState & BaseHoldState.WormholeEntrance) == BaseHoldState.WormholeEntrance)
        {
            dict["eIndex"] = _entranceIndex;
        }

        // Same bit test for the exit side. Read looks up "xIndex" for WormholeExit and for every
        // Comb state that ends in a wormhole exit.
        if ((_baseState & BaseHoldState.WormholeExit) == BaseHoldState.WormholeExit)
        {
            dict["xIndex"] = _exitIndex;
        }

        // fixture
        if ((_baseState & BaseHoldState.Fixture) == BaseHoldState.Fixture)
        {
            dict["fixture"] = System.Enum.GetName(typeof(FixtureCategory), _fixtureCategory);

            // Only the categories listed below add extra keys. The rest, such as Honey or Chain,
            // are restored in Read from the category name alone.
            switch (fixtureCategory)
            {
                case FixtureCategory.ChainLock:
                    if (ContainObject(Indexer.ChainLock))
                    {
                        ChainLock chain = GetObject<ChainLock>(Indexer.ChainLock);
                        // The chain's category is stored as a number, unlike the boss category
                        // further down, which is stored as a name. Read follows the same split.
                        dict["category"] = (int)chain.category;
                        dict["lock"] = chain.durability;
                    }
                    break;
                case FixtureCategory.Stone:
                    if (ContainObject(Indexer.Stone))
                    {
                        // Each value below is written only when the matching object is present on
                        // the cell. Read then keeps its default durability when a stored value is
                        // not above zero.
                        dict["stone"] = GetObject<Stone>(Indexer.Stone).durability;
                    }
                    break;
                case FixtureCategory.SnowFlake:
                    if (ContainObject(Indexer.SnowFlake))
                    {
                        dict["frozen"] = GetObject<SnowFlake>(Indexer.SnowFlake).frozen;
                    }
                    break;
                case FixtureCategory.Egg:
                    if (ContainObject(Indexer.Egg))
                    {
                        dict["egg"] = System.Enum.GetName(typeof(Egg.EGG_CATEGORY), GetObject<Egg>(Indexer.Egg).category);
                    }
                    break;
                case FixtureCategory.Boss:
                    if (_boss)
                    {
                        // The boss durability and category share keys with ChainLock ("category").
                        // They cannot clash because a cell carries a single fixture category.
                        dict["boss"] = _boss.durability;
                        dict["category"] = System.Enum.GetName(typeof(BossCategory), _boss.category);
                    }
                    break;
                case FixtureCategory.Shild:
                    if (_shild)
                    {
                        dict["shild"] = _shild.durability;
                        // "bisym" is shared by Shild, BigHammer and BigHammerNew. Read defaults it
                        // to false when the key is missing.
                        dict["bisym"] = _shild.isBisymmetry;
                    }
                    break;
                case FixtureCategory.BigHammer:
                    if (ContainObject(Indexer.BigHammer))
                    {
                        dict["bisym"] = GetObject<BigHammer>(Indexer.BigHammer).isBisymmetry;
                    }
                    break;
                case FixtureCategory.BigHammerNew:
                    if (ContainObject(Indexer.BigHammerNew))
                    {
                        dict["bisym"] = GetObject<BigHammerNew>(Indexer.BigHammerNew).isBisymmetry;
                    }
                    break;
                default:
                    break;
            }
        }

        // Conveyor data is written whatever the state is, and Read restores it from "prev"
        // regardless of state as well.
        if (ContainObject(Indexer.Conveyor))
        {
            Conveyor conv = GetObject<Conveyor>(Indexer.Conveyor);
            if (conv != null)
            {
                dict["prev"] = System.Enum.GetName(typeof(LPDirection), conv.prev);
                dict["next"] = System.Enum.GetName(typeof(LPDirection), conv.next);
                dict["index"] = conv.index;
            }
        }

        // Jelly and thief-wall durabilities are also independent of the state. Read marks the cell
        // as fixed whenever either is present.
        if (ContainObject(Indexer.Jelly))
        {
            dict["jelly"] = GetObject<Jelly>(Indexer.Jelly).durability;
        }
        if (ContainObject(Indexer.ThiefWall))
        {
            dict["thiefwall"] = GetObject<ThiefWall>(Indexer.ThiefWall).durability;
        }

        // The wall is always written as a number, so Read's fallback to None only covers
        // dictionaries that come from elsewhere.
        dict["wall"] = (int)_wall;

        if (jewel != null)
        {
            // The jewel writes its own nested dictionary. When it returns null the "jewel" key is
            // omitted and Read leaves the cell without a jewel.
            Dictionary<string, object> jdict = jewel.Write();
            if (jdict != null)
                dict["jewel"] = jdict;
        }
        
        return dict;
    }

    /// <summary>
    /// Numbers are unboxed as (long) before narrowing, and flags as (bool). The dictionary must
    /// therefore hold integers boxed as long, as a JSON parser produces. A boxed int would fail
    /// these unboxing casts.
    /// </summary>
    public void Read(Dictionary<string, object> dict)
    {
        object val;

        // The presence of "state" alone decides isFixed here. Jelly or thief-wall data further
        // down can still set it to true.
        if (dict.TryGetValue("state", out val))
        {
            isFixed = true;
            _baseState = (BaseHoldState)EnumHelper.Parse(typeof(BaseHoldState), (string)val);
        }
        else
        {
            isFixed = false;
            _baseState = BaseHoldState.None;
        }
        
        // The switch matches exact state values. Any state not listed, Normal included, equips
        // nothing in this switch, though conveyor, jelly, wall and jewel data below are still
        // applied.
        switch (_baseState)
        {
            case BaseHoldState.Entrance:
                // An Entrance equips something only when "worm" is present. A non-negative value
                // makes it a wormhole entrance and a negative one a plain entrance. Without the
                // key the switch adds nothing.
                if(dict.TryGetValue("worm", out val))
                {
                    int index = (int)(long)val;
                    if (index >= 0)
                    {
                        EquipWormholeEntrance(index);
                    }
                    else
                    {
                        EquipEntrance();
                    }
                }
                break;
            case BaseHoldState.BombEntrance:
                EquipBombEntrance();
                break;
            case BaseHoldState.BaramEntrance:
                EquipBaramEntrance();
                break;
            case BaseHoldState.MisteryEntrance:
                EquipMisteryEntrance();
                break;
            case BaseHoldState.ChameleonEntrance:
                EquipChameleonEntrance();
                break;

            case BaseHoldState.WormholeEntrance:
                // A negative or missing "eIndex" leaves the cell in the WormholeEntrance state
                // with no entrance equipped.
                if (dict.TryGetValue("eIndex", out val))
                {
                    int index = (int)(long)val;
                    if (index >= 0)
                    {
                        EquipWormholeEntrance(index);
                    }
                }
                break;
            
            case BaseHoldState.NotUsed:
                EquipNotUsed();
                break;
            
            case BaseHoldState.Passage:
                EquipPassage();
                break;

            case BaseHoldState.Exit:
                // The exit kind is read from "exit" as an enum name. Only CupCake and WormHole are
                // handled, and any other value, or a missing key, is logged with the object's
                // name.
                if (dict.TryGetValue("exit", out val))
                {
                    _exitCategory = (ExitCategory)EnumHelper.Parse(typeof(ExitCategory), (string)val);
                    switch (_exitCategory)
                    {
                        case ExitCategory.CupCake:
                            EquipCupCakeExit();
                            break;
                        case ExitCategory.WormHole:
                            // A wormhole exit also needs its index under "worm". Without it the
                            // error is logged and no exit is equipped.
                            if (dict.TryGetValue("worm", out val))
                            {
                                EquipWormHoleExit((int)(long)val);
                            }
                            else
                            {
                                Logger.LogError(string.Concat("Worm Index is wrong. : ", gameObject.name));
                            }
                            break;
                        default:
                            Logger.LogError(string.Concat("ExitCategory is wrong. : ", gameObject.name));
                            break;
                    }
                }
                else
                {
                    _exitCategory = ExitCategory.None;
                    Logger.LogError(string.Concat("ExitCategory is wrong. : ", gameObject.name));
                }
                break;
            case BaseHoldState.CakeExit:
                EquipCupCakeExit();
                break;
            case BaseHoldState.WormholeExit:
                if (dict.TryGetValue("xIndex", out val))
                {
                    // The index is checked first and then cast again from val for the call. Both
                    // casts yield the same number.
                    int index = (int)(long)val;
                    if (index >= 0)
                    {
                        EquipWormHoleExit((int)(long)val);
                    }
                }
                break;

            case BaseHoldState.Fixture:
                if (dict.TryGetValue("fixture", out val))
                {
                    // The fixture category comes back from its enum name. A missing "fixture" key
                    // resets it to None and logs an error.
                    _fixtureCategory = (FixtureCategory)EnumHelper.Parse(typeof(FixtureCategory), (string)val);
                    switch (_fixtureCategory)
                    {
                        case FixtureCategory.ChainLock:
                            // A chain lock is equipped only when "category" is present. Durability
                            // is applied only when "lock" exists and is above zero. For example,
                            // lock 0 keeps whatever EquipChainLock set by default.
                            if (dict.TryGetValue("category", out val))
                            {
                                var chain = EquipChainLock();
                                if (chain)
                                {
                                    chain.category = (Category)(int)((long)val);
                                    if (dict.TryGetValue("lock", out val))
                                    {
                                        int durability = (int)((long)val);
                                        if (durability > 0)
                                        {
                                            chain.durability = durability;
                                        }
                                    }
                                }
                            }
                            break;
                        case FixtureCategory.BigChain:
                            // BigChain carries no extra keys, and Write's switch writes none for
                            // it either.
                            EquipBigChain();
                            break;
                        case FixtureCategory.Stone:
                            if (dict.TryGetValue("stone", out val))
                            {
                                var stone = EquipStone();
                                if (stone)
                                {
                                    int durability = (int)((long)val);
                                    if (durability > 0)
                                    {
                                        stone.durability = durability;
                                    }
                                }
                            }
                            break;
                        case FixtureCategory.SnowFlake:
                            if (dict.TryGetValue("frozen", out val))
                            {
                                EquipSnowFlake((int)(long)val);
                            }
                            break;
                        case FixtureCategory.Boss:
                            if (dict.TryGetValue("boss", out val))
                            {
                                // Durability is captured before the next TryGetValue because val
                                // is reused for the category. It is applied after EquipBoss so
                                // that it overrides the new boss's default.
                                int durability = (int)((long)val);
                                if (dict.TryGetValue("category", out val))
                                {
                                    EquipBoss((BossCategory)EnumHelper.Parse(typeof(BossCategory), (string)val));
                                }
                                if (durability > 0)
                                {
                                    _boss.durability = durability;
                                }
                            }
                            break;
                        case FixtureCategory.BigHammer:
                            {
                                // A missing "bisym" gives a non-mirrored hammer.
                                bool isBisymmetry = false;
                                if (dict.TryGetValue("bisym", out val))
                                {
                                    isBisymmetry = (bool)val;
                                }
                                else
                                {
                                    isBisymmetry = false;
                                }

                                EquipBigHammer(isBisymmetry);
                            }
                            break;
                        case FixtureCategory.BigHammerNew:
                            {
                                bool isBisymmetry = false;
                                if (dict.TryGetValue("bisym", out val))
                                {
                                    isBisymmetry = (bool)val;
                                }
                                else
                                {
                                    isBisymmetry = false;
                                }

                                EquipBigHammerNew(isBisymmetry);
                            }
                            break;
                        case FixtureCategory.Shild:
                            if (dict.TryGetValue("shild", out val))
                            {
                                // As with the boss, durability is saved before val is reused for
                                // "bisym" and is applied only after EquipShild has created the
                                // shield.
                                int durability = (int)((long)val);
                                bool isBisymmetry = false;
                                if (dict.TryGetValue("bisym", out val))
                                {
                                    isBisymmetry = (bool)val;
                                }
                                else
                                {
                                    isBisymmetry = false;
                                }
                                EquipShild(isBisymmetry);
                                if (durability > 0)
                                {
                                    _shild.durability = durability;
                                }
                            }
                            break;
                        case FixtureCategory.Egg:
                            if (dict.TryGetValue("egg", out val))
                            {
                                EquipEgg((Egg.EGG_CATEGORY)EnumHelper.Parse(typeof(Egg.EGG_CATEGORY), (string)val));
                            }
                            break;
                        case FixtureCategory.Chain:
                            EquipChain();
                            break;
                        case FixtureCategory.Honey:
                            EquipHoney();
                            break;
                        // HoneyBee and HoneyPot both load as a honey pot.
                        case FixtureCategory.HoneyBee:
                        case FixtureCategory.HoneyPot:
                            EquipHoneyPot();
                            break;
                        case FixtureCategory.NormalPak:
                            EquipPak();
                            break;
                        // Firefly maps to a weather object and FireflyLight to a sun object, the
                        // same pairs that ParePeripheral removes.
                        case FixtureCategory.Firefly:
                            EquipWeather();
                            break;
                        case FixtureCategory.FireflyLight:
                            EquipSun();
                            break;

                        // DamagePoint equips nothing here. It only hides the floor object of this
                        // cell.
                        case FixtureCategory.DamagePoint: _floor.gameObject.SetActive(false);  break;

                        default:
                            break;
                    }
                }
                else
                {
                    _fixtureCategory = FixtureCategory.None;
                    Logger.LogError(string.Concat("FixtureCategory is wrong. : ", gameObject.name));
                }
                break;

            // Each Comb state equips an entrance kind followed by an exit kind. For example,
            // CombBC is a bomb entrance plus a cupcake exit, and CombEW is a plain entrance plus a
            // wormhole exit. Wormhole parts need their "eIndex" or "xIndex" to be non-negative.
            case BaseHoldState.CombBC:
                EquipBombEntrance();
                EquipCupCakeExit();
                break;
            case BaseHoldState.CombBW:
                EquipBombEntrance();
                if (dict.TryGetValue("xIndex", out val))
                {
                    int index = (int)(long)val;
                    if (index >= 0)
                    {
                        EquipWormHoleExit((int)(long)val);
                    }
                }
                break;
            case BaseHoldState.CombEC:
                EquipEntrance();
                EquipCupCakeExit();
                break;
            case BaseHoldState.CombEW:
                EquipEntrance();
                if (dict.TryGetValue("xIndex", out val))
                {
                    int index = (int)(long)val;
                    if (index >= 0)
                    {
                        EquipWormHoleExit((int)(long)val);
                    }
                }
                break;
            case BaseHoldState.CombWC:
                EquipCupCakeExit();
                if (dict.TryGetValue("eIndex", out val))
                {
                    int index = (int)(long)val;
                    if (index >= 0)
                    {
                        EquipWormholeEntrance(index);
                    }
                }
                break;
            case BaseHoldState.CombWW:
                // CombWW reads both indices independently, so one side can be equipped without the
                // other.
                if (dict.TryGetValue("eIndex", out val))
                {
                    int index = (int)(long)val;
                    if (index >= 0)
                    {
                        EquipWormholeEntrance(index);
                    }
                }
                if (dict.TryGetValue("xIndex", out val))
                {
                    int index = (int)(long)val;
                    if (index >= 0)
                    {
                        EquipWormHoleExit((int)(long)val);
                    }
                }
                break;

            case BaseHoldState.CombRC:
                EquipBaramEntrance();
                EquipCupCakeExit();
                break;
            case BaseHoldState.CombRW:
                EquipBaramEntrance();
                if (dict.TryGetValue("xIndex", out val))
                {
                    int index = (int)(long)val;
                    if (index >= 0)
                    {
                        EquipWormHoleExit((int)(long)val);
                    }
                }
                break;

            case BaseHoldState.CombMC:
                EquipMisteryEntrance();
                EquipCupCakeExit();
                break;
            case BaseHoldState.CombMW:
                EquipMisteryEntrance();
                if (dict.TryGetValue("xIndex", out val))
                {
                    int index = (int)(long)val;
                    if (index >= 0)
                    {
                        EquipWormHoleExit((int)(long)val);
                    }
                }
                break;
            case BaseHoldState.CombCC:
                EquipChameleonEntrance();
                EquipCupCakeExit();
                break;
            case BaseHoldState.CombCW:
                EquipChameleonEntrance();
                if (dict.TryGetValue("xIndex", out val))
                {
                    int index = (int)(long)val;
                    if (index >= 0)
                    {
                        EquipWormHoleExit((int)(long)val);
                    }
                }
                break;
        }
        
        // A conveyor needs "prev". "next" is optional and stays None when it is missing, and
        // "index" is applied only when EquipConveyor returned an object.
        if (dict.TryGetValue("prev", out val))
        {
            LPDirection prev = LPDirection.None;
            LPDirection next = LPDirection.None;
            
            prev = (LPDirection)EnumHelper.Parse(typeof(LPDirection), (string)val);
            if (dict.TryGetValue("next", out val))
            {
                next = (LPDirection)EnumHelper.Parse(typeof(LPDirection), (string)val);
            }

            var conv = EquipConveyor(prev, next);
            if (conv != null && dict.TryGetValue("index", out val))
            {
                conv.index = (int)(long)val;
            }
        }

        if(dict.TryGetValue("jelly", out val))
        {
            int durability = (int)((long)val);
            // Jelly marks the cell as fixed even without a "state" key, so Write will save it
            // again.
            EquipJelly(durability);
            isFixed = true;
        }

        if (dict.TryGetValue("thiefwall", out val))
        {
            int durability = (int)((long)val);
            EquipThiefWall(durability);
            isFixed = true;
        }

        if (dict.TryGetValue("wall", out val))
        {
            // The wall is stored as a plain number and cast back to BaseHoldWall without any range
            // check.
            _wall = (BaseHoldWall)(int)((long)val);
        }
        else
        {
            _wall = BaseHoldWall.None;
        }

        if (dict.TryGetValue("jewel", out val))
        {
            // A jewel of random category is created first because jewel.Read needs an existing
            // jewel. Its stored data then overwrites the values it started with.
            AddJewel(Category.Random);
            jewel.Read((Dictionary<string, object>)val);
        }
    }

    void Start()
    {
    }

    public override void OnDestroy()
    {
        // The base cleanup runs first. The fields below are then cleared so this component no
        // longer holds references to related objects and prefabs.
        base.OnDestroy();

        _floor = null;
        _platform = null;
        _jewel = null;
        _boss = null;
        _shild = null;
        _topAnchor = null;
        _cakeArrow = null;
        _crack = null;
        _oppositeEntrance = null;
        _oppositeExit = null;
        _ninjaPrefab = null;
        _robootPrefab = null;
        _shildPrefab = null;
    }

    public bool burstPartyTime
    {
        // ParePeripheral resets this flag to false on each call.
        get { return _burstPartyTime; }
        set { _burstPartyTime = value; }
    }
    
    public void ShowHyperCombiParticle()
    {
        // Stopping by name before starting by name leaves at most one instance of this coroutine
        // running.
        StopCoroutine("_ShowHyperCombiParticle");
        StartCoroutine("_ShowHyperCombiParticle");
    }

    IEnumerator _ShowHyperCombiParticle()
    {
        yield break;
    }

    public void ShowHyperCombiParticle4()
    {
        StopCoroutine("_ShowHyperCombiParticle4");
        StartCoroutine("_ShowHyperCombiParticle4");
    }

    IEnumerator _ShowHyperCombiParticle4()
    {
        yield break;
    }

    public void ShowHyperTrailEffect(Fly.Indexer type, float delay)
    {
        StopCoroutine("_ShowHyperTrailEffect");
        // The cell's current position is captured as the destination at call time, so later
        // movement of the cell does not change it.
        StartCoroutine(_ShowHyperTrailEffect(transform.position, type, delay));
    }

    IEnumerator _ShowHyperTrailEffect(Vector3 dest, Fly.Indexer type, float delay)
    {
        yield break;
    }

    public void PreviewHyperTrailEffect(Fly.Indexer type, float delay)
    {
        StopCoroutine("_PreviewHyperTrailEffect");
        StartCoroutine(_PreviewHyperTrailEffect(transform.position, type, delay));
    }

    IEnumerator _PreviewHyperTrailEffect(Vector3 dest, Fly.Indexer type, float delay)
    {
        yield break;
    }

    public void NormalBang(bool hyper, bool scored)
    {
        // The cell is highlighted before any early return, so a cupcake jewel still leaves the
        // cell highlighted.
        highlighted = true;

        // A pared cell goes to _stage.pared and its jewel is not touched. ParePeripheral deals
        // with the fixture instead. Other cells break their jewel and join _stage.breakBaseHolds.
        if (IsPared)
            _stage.pared.Add(this);
        else
        {
            if(HasJewel())
            {
                // A cupcake jewel stops the whole call. The cell is not added to breakBaseHolds
                // and CollectImpacted is skipped.
                if (jewel.IsCupCake)
                    return;
                
                // The scored flag is passed to the jewel as isHyperFragment just before it breaks.
                jewel.isHyperFragment = scored;
                jewel.NormalBang();
            }
            _stage.breakBaseHolds.Add(this);
        }

        CollectImpacted(hyper);
    }
    
    public void Bang(Category trigger, bool hyper, bool scored)
    {
        // A jewel already flagged breakIHyper makes Bang return before highlighting or collecting,
        // so a second Bang on the same jewel does nothing. The Unity truth test also skips cells
        // whose jewel is missing or destroyed.
        if (jewel && jewel.breakIHyper)
        {
            Logger.Log("Jewel is already bang.");
            return;
        }

        highlighted = true;

        if (IsPared)
            _stage.pared.Add(this);
        else
        {
            if (HasJewel())
            {
                if (jewel.IsCupCake)
                    return;
                
                jewel.isHyperFragment = scored;
                // Unlike NormalBang, this passes the triggering category on to the jewel.
                jewel.Bang(trigger);
            }
            _stage.breakBaseHolds.Add(this);
        }

        CollectImpacted(hyper);

        // The saved trigger is cleared only on the full path. The cupcake return above leaves it
        // unchanged.
        _savedTrigger = Category.None;
    }

    public bool IsPared
    {
        get
        {
            // This is true only for the exact Fixture state with one of the listed categories.
            // ChainLock, BigChain, BigHammerNew, HoneyBee and HoneyPot cells are not pared, so
            // Bang and NormalBang break their jewel instead.
            bool flag = false;
            if (baseState == BaseHoldState.Fixture)
            {
                switch (_fixtureCategory)
                {
                    case FixtureCategory.NormalPak:
                    case FixtureCategory.Chain:                    
                    case FixtureCategory.Stone:
                    case FixtureCategory.Honey:
                    case FixtureCategory.Egg:
                    case FixtureCategory.Boss:
                    case FixtureCategory.Shild:
                    case FixtureCategory.DamagePoint:
                    case FixtureCategory.SnowFlake:
                    case FixtureCategory.Firefly:
                    case FixtureCategory.FireflyLight:
                    case FixtureCategory.BigHammer:
                        flag = true;
                        break;
                    default:
                        break;
                }
            }

            return flag;
        }
    }

    public bool ParePeripheral()
    {
        // Returns true when a fixture piece of the cell's category was present and was removed or
        // damaged. It stays false for every other case, including the Mistery jewel path.
        bool flag = false;

        burstPartyTime = false;

        if (HasJewel())
        {
            // Assigning the category to itself goes through the property setter with the current
            // value. animScale is cleared alongside it.
            jewel.category = jewel.category;
            jewel.animScale = null;
        }

        if (baseState == BaseHoldState.Fixture)
        {
            switch (_fixtureCategory)
            {
                case FixtureCategory.ChainLock:
                    if (ContainObject(Indexer.ChainLock))
                    {
                        RemoveChainLock();
                        flag = true;
                    }
                    break;
                case FixtureCategory.Stone:
                    if (ContainObject(Indexer.Stone))
                    {
                        RemoveStone();
                        // Stone and Honey removals each record 20 points. The other removals here
                        // record no score.
                        Scoreboard.instance.Record(20);
                        flag = true;
                    }
                    break;
                case FixtureCategory.Egg:
                    if (ContainObject(Indexer.Egg))
                    {
                        RemoveEgg();
                        flag = true;
                    }
                    break;
                case FixtureCategory.Chain:
                    if (ContainObject(Indexer.Chain))
                    {
                        RemoveChain();
                        flag = true;
                    }
                    break;
                case FixtureCategory.NormalPak:
                    if (ContainObject(Indexer.BlockPak))
                    {
                        RemovePak();
                        flag = true;
                    }
                    break;
                case FixtureCategory.SnowFlake:
                    if (ContainObject(Indexer.SnowFlake))
                    {
                        RemoveSnowFlake();
                        flag = true;
                    }
                    break;
                case FixtureCategory.Honey:
                    if (ContainObject(Indexer.Honey))
                    {
                        RemoveHoney();
                        Scoreboard.instance.Record(20);
                        flag = true;
                    }
                    break;
                case FixtureCategory.Firefly:
                    if (ContainObject(Indexer.Weather))
                    {
                        RemoveWeather();
                        flag = true;
                    }
                    break;
                case FixtureCategory.FireflyLight:
                    if (ContainObject(Indexer.Sun))
                    {
                        RemoveSun();
                        flag = true;
                    }
                    break;
                case FixtureCategory.Boss:
                    if (_boss)
                    {
                        // The boss takes 2 multi-damage, while both hammer kinds below take 1. In
                        // every one of these cases the return value is true even though the object
                        // may survive.
                        _boss.TakeMultiDamage(2);
                        flag = true;
                    }
                    break;
                case FixtureCategory.BigHammer:
                    if (ContainObject(Indexer.BigHammer))
                    {
                        BigHammer bh = GetObject<BigHammer>(Indexer.BigHammer);
                        if (bh)
                            bh.TakeMultiDamage(1);

                        // The flag is set once the container holds a BigHammer, even if GetObject
                        // returned nothing to damage.
                        flag = true;
                    }
                    break;
                case FixtureCategory.BigHammerNew:
                    if (ContainObject(Indexer.BigHammerNew))
                    {
                        BigHammerNew bh = GetObject<BigHammerNew>(Indexer.BigHammerNew);
                        if (bh)
                            bh.TakeMultiDamage(1);
                        flag = true;
                    }
                    break;
                case FixtureCategory.Shild:
                    if (_shild)
                    {
                        RemoveShild();
                        flag = true;
                    }
                    break;
                case FixtureCategory.DamagePoint:
                    if (ContainObject(Indexer.DamagePoint))
                    {
                        DamagePoint dp = GetObject<DamagePoint>(Indexer.DamagePoint);
                        if (dp)
                        {
                            // A damage point is triggered through MultiBang instead of being
                            // removed.
                            dp.MultiBang();
                        }
                        flag = true;
                    }
                    break;
                default:
                    break;
            }
        }
        else if(jewel && (jewel.equipment == Equipment.Mistery))
        {
                // Non-fixture cells whose jewel carries Mistery equipment trigger its MisteryBang.
                // The return value stays false in this case.
                jewel.MisteryBang();
        }

        return flag;
    }

}
