/*
 * Board-level operations for the stage: bounds-checked cell lookup, whole-grid scans for jewels,
 * hypers and map cells, and the gameplay effects that act on those cells. Those effects are the
 * single Bujang holder, the boss clear, big-hammer blasts, chain-lock damage and start-of-game
 * item equips. Nearly everything reads the jagged _baseholds grid, so it must be built before any
 * scan runs. The scans index every cell without a null check. Jewel.readyCount is shared, static
 * busy state: the hammer methods raise it before starting their coroutine and lower it in the
 * callback, and ClearBoss checks it before queueing removal. Begin runs Setup and then queues an
 * IdleProcess, and SetEquipItem relies on CollectJewels, so it needs a filled board.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

#region Stage Main Logic

public partial class Stage : MonoBehaviour
{
    #region BaseHold

    /// <summary>
    /// Returns null when the grid is not built yet or the coordinates fall outside it. x is capped
    /// by the fixed 9 and y by MAX_BASE_HEIDHT, not by the array lengths the scans below use. For
    /// example, (8,0) returns _baseholds[8][0], while (9,0) or (0,-1) returns null.
    /// </summary>
    public BaseHold GetBaseHold(int x, int y)
    {
        if (_baseholds == null)
        {
            Logger.Log("BaseHold is not Initialized.");
            return null;
        }
        if (x >= 0 && x < 9 && y >= 0 && y < MAX_BASE_HEIDHT)
            return _baseholds[x][y];
        else
            return null;
    }
    #endregion

    #region Bujang
    /// <summary>
    /// Picks at most one holder for the Bujang effect. Only holds in Normal state that carry a
    /// jewel count. They are sorted into buckets, and the first non-empty bucket wins in the order
    /// hyper, basic (None, Normal or Coin equipment), chameleon, then bomb or mistery. Jewels with
    /// any other equipment are never chosen.
    /// </summary>
    public void SetBujang()
    {
        // Clearing first leaves _bujang null, so when every bucket is empty nothing gets equipped.
        // It also means at most one holder carries the effect at a time.
        RemoveBujang();

        List<BaseHold> hyperBases = new List<BaseHold>();
        List<BaseHold> basicBases = new List<BaseHold>();
        List<BaseHold> chameleonBases = new List<BaseHold>();
        List<BaseHold> bombOrMisteryBases = new List<BaseHold>();

        for (int x = 0; x < _baseholds.Length; x++)
        {
            for (int y = 0; y < _baseholds[x].Length; y++)
            {
                if (_baseholds[x][y].baseState == BaseState.Normal)
                {
                    BaseHold holdTmp = _baseholds[x][y];

                    if (holdTmp.HasJewel())
                    {
                        // Hyper jewels go to the top bucket whatever their equipment, so the
                        // equipment checks below only sort non-hyper jewels.
                        if (holdTmp.IsHyper)
                        {
                            hyperBases.Add(_baseholds[x][y]);
                        }
                        else
                        {
                            if (holdTmp.jewel.equipment == Equipment.Chameleon)
                            {
                                chameleonBases.Add(_baseholds[x][y]);
                            }
                            else if (holdTmp.jewel.equipment == Equipment.Bomb || holdTmp.jewel.equipment == Equipment.Mistery)
                            {
                                bombOrMisteryBases.Add(_baseholds[x][y]);
                            }
                            else if (holdTmp.jewel.equipment == Equipment.None || holdTmp.jewel.equipment == Equipment.Normal || holdTmp.jewel.equipment == Equipment.Coin)
                            {
                                basicBases.Add(_baseholds[x][y]);
                            }
                        }
                    }
                }
            }
        }

        // Random.Range with int bounds excludes the upper bound. With 0 hypers and 3 basic holds,
        // for example, it returns 0, 1 or 2 and the basic bucket is used even if chameleons exist.
        if (hyperBases.Count > 0)
            _bujang = hyperBases[UnityEngine.Random.Range(0, hyperBases.Count)];
        else if (basicBases.Count > 0)
            _bujang = basicBases[UnityEngine.Random.Range(0, basicBases.Count)];
        else if (chameleonBases.Count > 0)
            _bujang = chameleonBases[UnityEngine.Random.Range(0, chameleonBases.Count)];
        else if (bombOrMisteryBases.Count > 0)
            _bujang = bombOrMisteryBases[UnityEngine.Random.Range(0, bombOrMisteryBases.Count)];

        hyperBases.Clear();
        basicBases.Clear();
        chameleonBases.Clear();
        bombOrMisteryBases.Clear();

        // 부장을 발동시킨다. 
        if (_bujang != null)
            _bujang.EquipBujang(_controls.bujangTurn);
    }

    /// <summary>
    /// Tells the current holder to drop the effect and then forgets it. When no holder is set, the
    /// call does nothing.
    /// </summary>
    public void RemoveBujang()
    {
        if (_bujang != null)
        {
            _bujang.RemoveBujang();
            _bujang = null;
        }
    }

    /// <summary>
    /// Uses Unity's object-to-bool conversion, which is false for both null and destroyed objects,
    /// so a destroyed holder is skipped.
    /// </summary>
    public void DevourNeighbor()
    {
        if (_bujang)
            _bujang.DevourNeighbor();
    }
    #endregion

    #region Boss
    public Boss boss { get { return _boss; } set { _boss = value; } }

    /// <summary>
    /// Reveals the weak point only when the static shield count is zero. While a shield is up, the
    /// weak point stays hidden until ShowBossWeakPoint is called.
    /// </summary>
    public void InitBoss()
    {
        if (_boss != null && !hasShild)
            _boss.ShowWeakPoint(true);
    }

    /// <summary>
    /// Both the boss and its holding cell must still be live Unity objects, and the removal itself
    /// is delegated to that cell.
    /// </summary>
    public void RemoveBoss()
    {
        if (_boss && _boss.basehold)
            _boss.basehold.RemoveBoss();
    }

    public void ClearBoss()
    {
        Logger.Log("CheckBoss");

        if (_boss != null)
            _boss.AnimClear();

        // Removal and the refill Fall run once the boss's clear animation has let Jewel.readyCount go
        // back to zero (removing the boss earlier stops that animation with the count raised); at
        // zero the boss is animated but never removed here.
        if (Jewel.readyCount > 0)
        {
            // Fall is queued from inside the callback, so it is appended only after RemoveBoss has
            // run and never ahead of the removal.
            AddLast(new WaitForEffect(()=>{
                RemoveBoss();
                AddLast(new Fall(this));
            }));
        }
    }
    #endregion

    #region MultiBaseObject
    /// <summary>
    /// Add and remove are ignored once the list is null, which is the state after OnDestroy.
    /// </summary>
    public void AddMultiBaseObject(MultiBaseObject multiBaseObject)
    {
        if (_multiBaseObjects != null)
        {
            _multiBaseObjects.Add(multiBaseObject);
        }
    }

    public void RemoveMultiBaseObject(MultiBaseObject multiBaseObject)
    {
        if (_multiBaseObjects != null)
        {
            _multiBaseObjects.Remove(multiBaseObject);
        }
    }

    /// <summary>
    /// Returns true at the first object reporting clear; an empty or null list gives false.
    /// </summary>
    public bool CheckMultiBaseObjects()
    {
        if (_multiBaseObjects != null && _multiBaseObjects.Count > 0)
        {
            foreach (MultiBaseObject mbo in _multiBaseObjects)
            {
                if (mbo.CheckClear())
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Gathers the cells of every cleared multi-base object. If there is at least one, a single
    /// bangHammer coroutine bangs the whole map once and then removes every collected hammer.
    /// Several hammers cleared together therefore cause only one blast.
    /// </summary>
    public void ClearBigHammer()
    {
        if (_multiBaseObjects != null && _multiBaseObjects.Count > 0)
        {
            List<BaseHold> lst = new List<BaseHold>();

            foreach (MultiBaseObject mbo in _multiBaseObjects)
            {
                if (mbo.CheckClear())
                {
                    lst.Add(mbo.basehold);
                }
            }

            if (lst.Count > 0)
            {
                // Raised before the coroutine starts so that code checking Jewel.readyCount, such
                // as ClearBoss, sees pending work until the callback lowers it again.
                Jewel.readyCount++;

                StartCoroutine(bangHammer(()=>{
                    Speaker.instance.Play(SoundTags.IG_FX_BIGHAMMER4);
                    foreach (BaseHold h in CollectBaseHold())
                    {
                        // Only breakable map cells are hit; hammer and damage-point fixtures are
                        // excluded from Bang, and the hammers are removed in the next loop
                        // instead.
                        if (h && h.isBreakable && h.fixtureCategory != FixtureCategory.BigHammer && h.fixtureCategory != FixtureCategory.DamagePoint)
                        {
                            h.Bang(Category.None, true, true);
                        }
                    }

                    foreach (BaseHold bh in lst)
                    {
                        if (bh)
                        {
                            bh.RemoveBigHammer();
                        }
                    }
                    lst.Clear();
                    Jewel.readyCount--;
                }));
            }
            else
            {
                lst.Clear();
            }
        }
    }

    // 새로운 빅해머.
    public void ClearBigHammerNew()
    {
        if (_multiBaseObjects != null && _multiBaseObjects.Count > 0)
        {
            List<BaseHold> lst = new List<BaseHold>();

            foreach (MultiBaseObject mbo in _multiBaseObjects)
            {
                if (mbo.CheckClear())
                {
                    lst.Add(mbo.basehold);
                }
            }

            if (lst.Count > 0)
            {
                Jewel.readyCount++;

                StartCoroutine(bangHammer(()=>{
                    Speaker.instance.Play(SoundTags.IG_FX_BIGHAMMER4);
                    foreach (BaseHold h in CollectBaseHold())
                    {
                        if (h && h.isBreakable && h.fixtureCategory != FixtureCategory.BigHammerNew && h.fixtureCategory != FixtureCategory.DamagePoint)
                        {
                            h.Bang(Category.None, true, true);
                        }
                    }

                    foreach (BaseHold bh in lst)
                    {
                        if (bh)
                        {
                            bh.resetBigHammerNew();
                        }
                    }
                    lst.Clear();
                    Jewel.readyCount--;
                }));
            }
            else
            {
                lst.Clear();
            }
        }
    }

    #endregion

    #region Chain
    /// <summary>
    /// Damages the chain lock on each listed cell with the given category. Null or destroyed cells,
    /// and cells no longer holding a ChainLock object, are skipped. A null or empty list returns at
    /// once.
    /// </summary>
    public void RemoveChainLock(Category category)
    {
        if (chainLocks == null || chainLocks.Count == 0)
            return;
        foreach (BaseHold b in chainLocks)
        {
            if (!b || !b.ContainObject(Fly.Indexer.ChainLock))
                continue;
            ChainLock cl = b.GetObject<ChainLock>(Fly.Indexer.ChainLock);

            if (cl != null)
                cl.TakeDamage(category);
        }
    }
    #endregion

    public void ShowBossWeakPoint()
    {
        if (_boss != null)
            _boss.ShowWeakPoint(true);
    }

    /// <summary>
    /// Both flags read static counters shared by every stage, which OnDestroy resets to zero.
    /// </summary>
    public bool hasShild { get { return Shild.shildCount > 0; } }
    public bool hasArmor { get { return Armor.armorCount > 0; } }

    /// <summary>
    /// Clamped at zero, so setting -2 stores 0 and hides the effect curtain. Every set to a
    /// positive value shows the curtain and replays the background's happy animation, even if the
    /// count was already positive.
    /// </summary>
    public int hyperBangCount
    {
        get { return _hyperBangCount; }
        set
        {
            _hyperBangCount = Mathf.Max(value, 0);
            if (_hyperBangCount > 0) {
                GameUIControl.instance.effectCurtain.gameObject.SetActive (true);
                GameUIControl.instance.background.ShowAnimationHappy();
            } else {
                GameUIControl.instance.effectCurtain.gameObject.SetActive (false);
            }
        }
    }

    public bool started { get { return _started; } private set { _started = value; } }
    public bool isPartyTime { get { return _isPartyTime; } set { _isPartyTime = value; } }
    public bool isFinished { get { return _isFinished; } set { _isFinished = value; } }

    /// <summary>
    /// True while a hyper is still on the board or turns remain.
    /// </summary>
    public bool HasRemain()
    {
        return HasHyper() || controls.turn > 0;
    }

    public bool makeHoneyTurn { get { return _makeHoneyTurn; } set { _makeHoneyTurn = value; } }
    public bool isRefreshed { get { return _isRefreshed; } }

    /// <summary>
    /// Stops at the first hyper found. Every cell of the grid is dereferenced, so each cell must
    /// exist.
    /// </summary>
    public bool HasHyper()
    {
        for (var x = 0; x < _baseholds.Length; x++)
        {
            for (var y = 0; y < _baseholds[x].Length; y++)
            {
                if (_baseholds[x][y].IsHyper)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool HasJewel()
    {
        for (var x = 0; x < _baseholds.Length; x++)
        {
            for (var y = 0; y < _baseholds[x].Length; y++)
            {
                if (_baseholds[x][y].HasJewel())
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Entrance cells are excluded. When nothing qualifies, the method returns an empty list, not
    /// null, and the capacity of 2 is only an initial size.
    /// </summary>
    public List<Jewel> CollectJewels()
    {
        var ret = new List<Jewel>(2);

        for (var x = 0; x < _baseholds.Length; x++)
        {
            for (var y = 0; y < _baseholds[x].Length; y++)
            {
                if (_baseholds[x][y].HasJewel() && !_baseholds[x][y].isEntrance)
                {
                    ret.Add(_baseholds[x][y].jewel);
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Returns only cells flagged isMap; the hammer blasts iterate this list.
    /// </summary>
    public List<BaseHold> CollectBaseHold()
    {
        var ret = new List<BaseHold>(2);

        for (var x = 0; x < _baseholds.Length; x++)
        {
            for (var y = 0; y < _baseholds[x].Length; y++)
            {
                if (_baseholds[x][y].isMap)
                {
                    ret.Add(_baseholds[x][y]);
                }
            }
        }

        return ret;
    }

    #region UnityCallback
    /// <summary>
    /// Creates the Judge and derives the slide constants. SLIDE_CORRECT is the length of the vector
    /// (BASE_DIS_X, BASE_DIS_Y_HALF) divided by BASE_DIS_Y. The two SLIDE_DIS values share one
    /// fixed divisor, so their ratio stays BASE_DIS_X : BASE_DIS_Y_HALF.
    /// </summary>
    void Awake()
    {
        _judge = new Judge(this);

        SLIDE_CORRECT = Vector2.Distance(new Vector2(0, 0), new Vector2(BASE_DIS_X, BASE_DIS_Y_HALF)) / BASE_DIS_Y;
        SLIDE_DIS_X = BASE_DIS_X / Mathf.Sqrt(6184.25f);
        SLIDE_DIS_Y = BASE_DIS_Y_HALF / Mathf.Sqrt(6184.25f);
    }

    /// <summary>
    /// Drops references and empties the owned collections. It also zeroes the static shield and
    /// armor counters, so hasShild and hasArmor start false for the next stage.
    /// </summary>
    void OnDestroy()
    {
        _history = null;

        _flyweights = null;

        _controls = null;
        _tutorialControl = null;
        _line = null;

        if (_baseholds != null)
        {
            _baseholds = null;
        }

        _baseholdPrefab = null;
        _anchor = null;

        _judge = null;

        _turnStartAction = null;
        _turnEndAction = null;
        _bombStartAction = null;
        _bombEndAction = null;
        _conveyorAction = null;
        _freezeSnowFlakeAction = null;
        _multiplySnowFlakeAction = null;
        _equipFireflyLightAction = null;
        useItemDelegate = null;

        _pickedJewels = null;
        _hammer = null;
        _hammerBurst = null;
        _magicwand = null;
        _magicwandBurst = null;

        _boss = null;
        Shild.shildCount = 0;
        Armor.armorCount = 0;

        if(_multiBaseObjects != null)
        {
            _multiBaseObjects.Clear();
            _multiBaseObjects = null;
        }
        if(_breakJewels != null)
        {
            _breakJewels.Clear();
            _breakJewels = null;
        }
        if(_breakBaseHolds != null)
        {
            _breakBaseHolds.Clear();
            _breakBaseHolds = null;
        }
        if(_breakHypers != null)
        {
            _breakHypers.Clear();
            _breakHypers = null;
        }
        if(_impacted != null)
        {
            _impacted.Clear();
            _impacted = null;
        }
        if(_pared != null)
        {
            _pared.Clear();
            _pared = null;
        }
        if (_chainLocks != null)
        {
            _chainLocks.Clear();
            _chainLocks = null;
        }
        if (_boundary != null)
        {
            _boundary.Clear();
            _boundary = null;
        }

        if (_magicgloveArround != null)
        {
            _magicgloveArround.Clear();
            _magicgloveArround = null;
        }
        if (_hints != null)
        {
            _hints.Clear();
            _hints = null;
        }

        if(_pairsForMatching != null)
        {
            _pairsForMatching.Clear();
            _pairsForMatching = null;
        }

        if(_sequenceForHint != null)
        {
            _sequenceForHint.Clear();
            _sequenceForHint = null;
        }
    }
    #endregion

    /// <summary>
    /// Does nothing while a MapInfoTool instance exists. Otherwise it pushes each of six inventory
    /// item counts to the game UI, and any missing inventory key sets that UI count to 0 and logs
    /// an error.
    /// </summary>
    public void UpdateItemCount()
    {
        if(MapInfoTool.instance)
        {
            return;
        }
        if (LPCommon.instance._dicInventory.ContainsKey(CommonRewardType.CRT_HAMMER))
        {
            GameUIControl.instance.SetHammerCount(LPCommon.instance._dicInventory[CommonRewardType.CRT_HAMMER].nRemainCount);
            Logger.Log("contain IT_HAMMER");
        }
        else
        {
            GameUIControl.instance.SetHammerCount(0);
            Logger.LogError("not contain IT_HAMMER");
        }

        if (LPCommon.instance._dicInventory.ContainsKey(CommonRewardType.CRT_MAGICSTICK))
        {
            Logger.Log("contain IT_MAGICWAND");
            GameUIControl.instance.SetRainbowCount(LPCommon.instance._dicInventory[CommonRewardType.CRT_MAGICSTICK].nRemainCount);
        }
        else
        {
            GameUIControl.instance.SetRainbowCount(0);
            Logger.LogError("not contain IT_MAGICWAND");
        }

        if (LPCommon.instance._dicInventory.ContainsKey(CommonRewardType.CRT_ADDMOVE_FIVE))
        {
            Logger.Log("contain IT_ADDMOVE_FIVE");
            GameUIControl.instance.SetMovePlusCount(LPCommon.instance._dicInventory[CommonRewardType.CRT_ADDMOVE_FIVE].nRemainCount);
        }
        else
        {
            GameUIControl.instance.SetMovePlusCount(0);
            Logger.LogError("not contain IT_ADDMOVE_FIVE");
        }

        if (LPCommon.instance._dicInventory.ContainsKey(CommonRewardType.CRT_REFRESH))
        {
            Logger.Log("contain IT_REFRESH");
            GameUIControl.instance.SetRefreshCount(LPCommon.instance._dicInventory[CommonRewardType.CRT_REFRESH].nRemainCount);
        }
        else
        {
            GameUIControl.instance.SetRefreshCount(0);
            Logger.LogError("not contain IT_REFRESH");
        }

        if (LPCommon.instance._dicInventory.ContainsKey(CommonRewardType.CRT_MAGIC_HAND))
        {
            Logger.Log("contain IT_MAGIC_HAND");
            GameUIControl.instance.SetMagicSwapCount(LPCommon.instance._dicInventory[CommonRewardType.CRT_MAGIC_HAND].nRemainCount);
        }
        else
        {
            GameUIControl.instance.SetMagicSwapCount(0);
            Logger.LogError("not contain IT_MAGIC_HAND");
        }

        if (LPCommon.instance._dicInventory.ContainsKey(CommonRewardType.CRT_BOMB_TRIGGER))
        {
            Logger.Log("contain IT_BOMB_TRIGGER");
            GameUIControl.instance.SetBombTriggerCount(LPCommon.instance._dicInventory[CommonRewardType.CRT_BOMB_TRIGGER].nRemainCount);
        }
        else
        {
            GameUIControl.instance.SetBombTriggerCount(0);
            Logger.LogError("not contain IT_BOMB_TRIGGER");
        }
    }

    /// <summary>
    /// 게임시작을 위한 준비
    /// </summary>
    void Setup()
    {
        // StopAllCoroutines halts every coroutine started on this component, including pending
        // bangHammer runs, and the passive process list is emptied.
        Speaker.instance.PlayMusic(SoundTags.GameMusic);
        StopAllCoroutines();
        _passives.Clear();

        if (LobbyUIControl.instance != null)
            LobbyUIControl.instance._bgCurtain.color = new Color(0f, 0f, 0f, 0.6f);


        // The time-limit counts are zeroed before UpdateItemCount refreshes the item counts.
        GameUIControl.instance.itemHammerTimeLimitCount = 0;
        GameUIControl.instance.itemRainbowTimeLimitCount = 0;
        GameUIControl.instance.itemMovePlusTimeLimitCount = 0;
        GameUIControl.instance.itemRefreshTimeLimitCount = 0;
        GameUIControl.instance.itemMagicSwapTimeLimitCount = 0;
        GameUIControl.instance.itemBombTriggerTimeLimitCount = 0;

        UpdateItemCount();
        GameUIControl.instance.UpdateEvent();

        // Tutorial progress restarts at step 0 with checking turned on.
        _tutorialControl.tutorialStep = 0;
        _tutorialControl.tutorialCheck = true;
        _turnStart = false;

        capturingAnimCount = 0;
    }

    /// <summary>
    /// Input stays disabled after this; only the queued IdleProcess or later code can turn it back
    /// on.
    /// </summary>
    public void Begin()
    {
        Logger.LogWarning("Stage.Begin");

        Setup();

        inputEnabled = false;
        _passives.AddLast(new IdleProcess(this));
    }

    /// <summary>
    /// Applies each start item from startGameInfo in list order. The add-move-three item shows a
    /// turn trail. The rainbow ball gives one jewel HyperCategory.I, and the mix ball gives one
    /// jewel Four and a different one I. Each equip is recorded in the history.
    /// </summary>
    public void SetEquipItem()
    {
        Logger.Log("SetEquipItem()");

        var item = LPCommon.instance.startGameInfo;

        bool isMoveThree = false;

        foreach (CommonRewardType ei in item._lstEquipItems)
        {
            switch (ei)
            {
                case CommonRewardType.CRT_ADDMOVE_THREE:
                    isMoveThree = true;
                    ShowTurnTrail(3, true);
                    break;
                case CommonRewardType.CRT_RAINBOW_BALL:
                    {
                        List<Jewel> jewels = CollectJewels();
                        if (jewels != null && jewels.Count > 0)
                        {
                            List<Jewel> candidate = new List<Jewel>();

                            for (int idx = 0; idx < jewels.Count; idx++)
                            {
                                // First-choice candidates are non-hyper jewels with no equipment
                                // on movable cells.
                                if (jewels[idx].basehold.isMovable == true && jewels[idx].IsHyper == false
                                    && jewels[idx].equipment == Equipment.None)
                                {
                                    candidate.Add(jewels[idx]);
                                }
                            }
                            if (candidate.Count == 0)
                            {
                                Logger.Log("can not find normal Jewel. ");

                                // Fallback widens to any non-hyper jewel whose category is not
                                // None, without the movable or equipment checks.
                                for (int idx = 0; idx < jewels.Count; idx++)
                                {
                                    if (jewels[idx].category != Category.None && jewels[idx].IsHyper == false)
                                    {
                                        candidate.Add(jewels[idx]);
                                    }
                                }
                            }
                            if (candidate.Count == 0)
                            {
                                Logger.LogError("can not find jewel");
                            }
                            else
                            {
                                int rnd = UnityEngine.Random.Range(0, candidate.Count);
                                candidate[rnd].EquipHyper(HyperCategory.I);
                                candidate[rnd].basehold.ShowHyperEquipEffect();
                                _history.AddEquipHyperCount();
                            }
                        }
                        else
                        {
                            Logger.LogError("equip rainbow item Error");
                        }
                    }
                    break;
                case CommonRewardType.CRT_MIX_BALL:
                    {
                        List<Jewel> jewels = CollectJewels();
                        if (jewels != null && jewels.Count > 0)
                        {
                            List<Jewel> candidate = new List<Jewel>();

                            for (int idx = 0; idx < jewels.Count; idx++)
                            {
                                if (jewels[idx].basehold.isMovable == true && jewels[idx].IsHyper == false
                                    && jewels[idx].equipment == Equipment.None)
                                {
                                    candidate.Add(jewels[idx]);
                                }
                            }
                            if (candidate.Count == 0)
                            {
                                Logger.Log("can not find normal Jewel. ");

                                for (int idx = 0; idx < jewels.Count; idx++)
                                {
                                    if (jewels[idx].category != Category.None && jewels[idx].IsHyper == false)
                                    {
                                        candidate.Add(jewels[idx]);
                                    }
                                }
                            }

                            if (candidate.Count == 0)
                            {
                                Logger.LogError("can not find jewel");
                                // A break inside this case block exits the switch, not the
                                // foreach, so the remaining start items are still applied.
                                break;
                            }

                            int rnd = UnityEngine.Random.Range(0, candidate.Count);
                            candidate[rnd].EquipHyper(HyperCategory.Four);
                            candidate[rnd].basehold.ShowHyperEquipEffect();
                            // Removing the first pick guarantees the second equip lands on a
                            // different jewel. With 3 candidates, for example, picking index 1 for
                            // Four leaves 2, and the second draw is Random.Range(0,2).
                            candidate.RemoveAt(rnd);
                            _history.AddEquipHyperCount();

                            if (candidate.Count == 0)
                            {
                                Logger.LogError("can not find jewel");
                                break;
                            }

                            rnd = UnityEngine.Random.Range(0, candidate.Count);
                            candidate[rnd].EquipHyper(HyperCategory.I);
                            candidate[rnd].basehold.ShowHyperEquipEffect();
                            candidate.Clear();
                            _history.AddEquipHyperCount();
                        }
                        else
                        {
                            Logger.LogError("equip mixball item Error");
                        }
                    }
                    break;
            }
        }

        // While a buff is active, a second turn trail is shown. When the move-three trail was just
        // shown, Invoke delays this one by one second, so the two trails start at different times.
        if (LPCommon.instance.buffRemainTime > 0)
        {
            if (isMoveThree)
            {
                Invoke("ShowBuffEffTurn", 1f);
            }
            else
            {
                ShowBuffEffTurn();
            }
        }
    }

    /// <summary>
    /// Invoke calls this method by its string name, so renaming it breaks the delayed call in
    /// SetEquipItem.
    /// </summary>
    public void ShowBuffEffTurn()
    {
        ShowTurnTrail(3, true);
    }


}
#endregion
