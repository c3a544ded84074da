/*
 * Runs the board's turn machinery for Stage: a linked-list event queue, the per-frame Update loop,
 * turn and bomb callbacks, honey spreading, and mouse selection of jewels. Each frame Update lets
 * the current input handler act, runs tutorial checks, processes only the head of _events, then
 * every passive. Once no jewel is in motion (Jewel.readyCount is zero), it resolves pending hyper
 * bangs and queued breaks, and ends by queuing a Fall. Events leave the queue through PumpEvent,
 * which seeds a new Match whenever the queue would otherwise be left empty. isBusy combines all of
 * this state to decide whether the player may act.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using XLua;


public partial class Stage : MonoBehaviour
{
    #region boundary
    /// <summary>
    /// Returns each boundary object to the flyweights pool before clearing the list, so the objects
    /// can be reused; a null or empty list is left untouched.
    /// </summary>
    public void RemoveBoundary()
    {
        if (_boundary != null && _boundary.Count > 0)
        {
            foreach (GameObject go in _boundary)
                flyweights.Release(go);
            _boundary.Clear();
        }
    }

    /// <summary>
    /// A null _boundary list means boundaries were never set up, so neither showing nor hiding does
    /// anything in that case.
    /// </summary>
    public void ShowBoundary(bool show)
    {
        if (_boundary == null)
            return;

        if (show)
            MakeBoundary();
        else
            RemoveBoundary();
    }
    #endregion
    #region MagicGloveArround
    /// <summary>
    /// Releases every glove marker back to the flyweights pool and empties the list; a null or
    /// empty list returns early.
    /// </summary>
    public void RemoveMagicGloveArround()
    {
        if (_magicgloveArround == null)
            return;

        if (_magicgloveArround.Count == 0)
            return;

		foreach (GameObject go in _magicgloveArround)
			flyweights.Release(go);
		_magicgloveArround.Clear();
    }

	/// <summary>
	/// Clears any earlier glove markers, turns off every highlighted base hold on the board, then
	/// lets the jewel's own base hold draw the selection. The jewel and its basehold must be
	/// non-null.
	/// </summary>
	public void ShowMagicGloveArround(Jewel jewel)
	{
		if (_magicgloveArround == null)
			return;

		if (_magicgloveArround.Count != 0)
			RemoveMagicGloveArround();

		for (int row = 0; row < _baseholds.Length; row++)
			for (int col = 0; col < _baseholds [row].Length; col ++) 
			{
				if (_baseholds [row][col].highlighted) 
					_baseholds[row][col].highlighted = false;
			}

		jewel.basehold.MakeMagicGloveSelect ();
	}
	#endregion
	#region getter
	/// <summary>
	/// x picks the row array in _baseholds and y the column within it; any out-of-range pair
	/// returns null instead of throwing, e.g. this[-1, 0] or a y past a short row.
	/// </summary>
	public Jewel this[int x, int y]
    {
        get
        {
            if (x >= 0 && x < _baseholds.Length && y >= 0 && y < _baseholds[x].Length)
                return _baseholds[x][y].jewel;
            return null;
        }
    }
    #endregion

    #region control
    /// <summary>
    /// Replaces the active input handler; Update calls its Process once per frame.
    /// </summary>
    void NewInput(IInput input)
    {
        _input = input;
    }

    /// <summary>
    /// Wraps the passive in a PassiveInserter event placed at the head of the queue, so it becomes
    /// the next event Update processes.
    /// </summary>
    public void AddFirst(IPassive passive)
    {
        AddFirst(new PassiveInserter(passive));
    }

    /// <summary>
    /// Queues a PassiveRemover at the head of the queue, so the removal is handled as the next
    /// processed event.
    /// </summary>
    public void Remove(IPassive passive)
    {
        Logger.Log("Remove");
        AddFirst(new PassiveRemover(passive));
    }
    #endregion
    #region normal event
    /// <summary>
    /// With clearMode 0 the clear sequence is appended as a LaunchClear event behind whatever is
    /// already queued. Otherwise a random bang coroutine runs instead, and isForbidCreateFall stops
    /// Update from queuing new Fall events after breaks.
    /// </summary>
    public void StageEndClear()
    {
        if (clearMode == 0)
        {
            AddLast(new LaunchClear());
        }
        else
        {
            isForbidCreateFall = true;

            // The int overload of Random.Range excludes its maximum, so clearMode becomes 1, 2 or
            // 3, matching the three branches below.
            clearMode = UnityEngine.Random.Range(1, 4);

            if (clearMode == 1)
            {
                StartCoroutine(bangLeft());
            }
            else if (clearMode == 2)
            {
                StartCoroutine(bangRight());
            }
            else if (clearMode == 3)
            {
                StartCoroutine(bangBottom());
            }
        }
    }

    /// <summary>
    /// Update processes only _events.First, so AddLast waits behind every queued event while
    /// AddFirst preempts them.
    /// </summary>
    public void AddLast(IEvent evt)
    {
        _events.AddLast(evt);
    }

    public void AddFirst(IEvent evt)
    {
        _events.AddFirst(evt);
    }

    public void Remove(IEvent evt)
    {
        _events.Remove(evt);
    }

    public void RemoveAllEvent()
    {
        _events.Clear();
    }

    /// <summary>
    /// Called when an event finishes. If that leaves the queue empty, a Match event is appended so
    /// the board is checked again. This also happens when evt was not in the queue but the queue is
    /// empty.
    /// </summary>
    public void PumpEvent(IEvent evt)
    {
        _events.Remove(evt);
        if (_events.Count == 0)
            _events.AddLast(new Match());
    }

    /// <summary>
    /// IsInstanceOfType also matches subclasses of type, so asking for a base event type finds any
    /// derived event.
    /// </summary>
    public bool HasEvent(Type type)
    {
        if (_events.Count == 0)
            return false;

        foreach (IEvent evt in _events)
            if (type.IsInstanceOfType(evt))
                return true;
        return false;
    }

    public bool HasEvent()
    {
        return (_events.Count > 0) ? true : false;
    }

    /// <summary>
    /// Puts a Fall at the head only when no Fall of any kind is already queued, so repeated calls
    /// never stack falls.
    /// </summary>
    public void AddFallFirstly()
    {
        if (!HasEvent(typeof(Fall)))
            AddFirst(new Fall(this));
    }
    #endregion

    #region timer
    public int bombTime
    {
        get
        {
            return _bombTime;
        }
    }
    #endregion

    #region action
    /// <summary>
    /// The turn, bomb, conveyor, snowflake and firefly hooks are multicast delegates. Adding the
    /// same delegate twice makes it run twice, and each Remove call takes away one occurrence.
    /// </summary>
    public void AddStartAction(Action action)
    {
        _turnStartAction += action;
    }

    public void RemoveStartAction(Action action)
    {
        _turnStartAction -= action;
    }

    public void AddEndAction(Action action)
    {
        _turnEndAction += action;
    }

    public void RemoveEndAction(Action action)
    {
        _turnEndAction -= action;
    }

    public void AddBombStartAction(Action action)
    {
        _bombStartAction += action;
    }

    public void RemoveBombStartAction(Action action)
    {
        _bombStartAction -= action;
    }

    public void AddBombEndAction(Action action)
    {
        _bombEndAction += action;
    }

    public void RemoveBombEndAction(Action action)
    {
        _bombEndAction -= action;
    }

    public void AddConveyorAction(Action action)
    {
        _conveyorAction += action;
    }

    public void RemoveConveyorAction(Action action)
    {
        _conveyorAction -= action;
    }

    public void AddFreezeSnowFlake(Action action)
    {
        _freezeSnowFlakeAction += action;
    }

    public void RemoveFreezeSnowFlake(Action action)
    {
        _freezeSnowFlakeAction -= action;
    }

    public void AddMultiplySnowFlake(Action action)
    {
        _multiplySnowFlakeAction += action;
    }

    public void RemoveMultiplySnowFlake(Action action)
    {
        _multiplySnowFlakeAction -= action;
    }

    public void AddEquipFireflyLight(Action action)
    {
        _equipFireflyLightAction += action;
    }

    public void RemoveEquipFireflyLight(Action action)
    {
        _equipFireflyLightAction -= action;
    }
    #endregion
    #region delay
    /// <summary>
    /// Meant to run through StartCoroutine: waits one frame, then invokes next if it is not null.
    /// </summary>
    public IEnumerator _delay(Action next)
    {
        yield return null;
        if (next != null)
            next();
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so a time scale of zero holds the callback back
    /// indefinitely.
    /// </summary>
    public IEnumerator _delay(float time, Action next)
    {
        yield return new WaitForSeconds(time);
        if (next != null)
            next();
    }
    #endregion

    /// <summary>
    /// Spreads honey to one neighbouring jewel per call, then continues with next. If spreading
    /// starts, next is handed to IncreaseHoney and is not called here. In every other case it is
    /// called directly at the end. _makeHoneyTurn is set to true on every path, so a false value
    /// skips spreading for one call only.
    /// </summary>
    void HoneyCheck(Action next)
    {
        List<BaseHold> honeys_tmp = new List<BaseHold>();
        List<BaseHold> honeyPot_tmp = new List<BaseHold>();

        foreach (BaseHold[] bases in _baseholds)
        {
            foreach (BaseHold i in bases)
            {
                if (i.fixtureCategory == FixtureCategory.Honey)
                {   
                    // Honey placed in this same turn is not a spreading source yet; its flag is
                    // reset so it spreads from the next call on.
                    if (i.momentAgoMakeHoney)
                        i.momentAgoMakeHoney = false;
                    else
                        honeys_tmp.Add(i);
                }   
                else if (i.fixtureCategory == FixtureCategory.HoneyPot)
                {
                    honeyPot_tmp.Add(i);
                }
            }
        }

        // Honey tiles are collected before honey pots, so pots only matter when the tiles found no
        // candidate.
        if (honeys_tmp.Count > 0 || honeyPot_tmp.Count > 0)
        {
            if (_makeHoneyTurn)
            {
                HashSet<Jewel> jewels = new HashSet<Jewel>();
                HashSet<Jewel> hypers = new HashSet<Jewel>();

                BaseHold[] holds = null;

                for (int i = 0; i < honeys_tmp.Count; i++)
                {
                    holds = honeys_tmp[i].CollectNeighbors();
                    foreach (BaseHold hold in holds)
                    {
                        if (hold)
                        {
                            // A neighbour qualifies only if it is on the map, is not a Chain,
                            // NormalPak or SnowFlake fixture, and holds a jewel that honey
                            // affects. Sets hold each jewel once even when it borders several
                            // honey tiles.
                            if (	hold.isMap 
                               && 	hold.fixtureCategory != FixtureCategory.Chain 
								&& 	hold.fixtureCategory != FixtureCategory.NormalPak 
								&& 	hold.fixtureCategory != FixtureCategory.SnowFlake 
                               && 	hold.HasJewel()
                               &&	!hold.jewel.IsNotEffectedByHoney)
                            {
                                if (hold.jewel.IsHyper)
                                    hypers.Add(hold.jewel);
                                else
                                    jewels.Add(hold.jewel);
                            }
                        }
                    }
                }

                // Honey pot neighbours are searched only when no honey tile produced any
                // candidate, normal or hyper.
                if (jewels.Count == 0 && hypers.Count == 0)
                {
                    for (int i = 0; i < honeyPot_tmp.Count; i++)
                    {
                        holds = honeyPot_tmp[i].CollectNeighbors();
                        foreach (BaseHold hold in holds)
                        {
                            if (hold)
                            {
                                if (	hold.isMap 
                                    && 	hold.fixtureCategory != FixtureCategory.Chain 
									&& 	hold.fixtureCategory != FixtureCategory.NormalPak 
									&& 	hold.fixtureCategory != FixtureCategory.SnowFlake 
                                    && 	hold.HasJewel()
                                    &&	!hold.jewel.IsNotEffectedByHoney)
                                {
                                    if (hold.jewel.IsHyper)
                                        hypers.Add(hold.jewel);
                                    else
                                        jewels.Add(hold.jewel);
                                }
                            }
                        }
                    }
                }

                BaseHold holdToMakeHoney = null;

                // Normal jewels are always preferred; hyper jewels are chosen only when no normal
                // candidate exists. A HashSet has no index, so the pick counts down through
                // enumeration. With Count 3 and index 2, two jewels are skipped and the third is
                // taken.
                if (jewels.Count > 0)
                {
                    int index = UnityEngine.Random.Range(0, jewels.Count);
                    foreach (Jewel jewel in jewels)
                    {
                        if (index == 0)
                        {
                            holdToMakeHoney = jewel.basehold;
                            break;
                        }
                        --index;
                    }
                }
                else if (hypers.Count > 0)
                {
                    int index = UnityEngine.Random.Range(0, hypers.Count);
                    foreach (Jewel jewel in hypers)
                    {
                        if (index == 0)
                        {
                            holdToMakeHoney = jewel.basehold;
                            break;
                        }
                        --index;
                    }
                }

                if (holdToMakeHoney)
                {
                    holdToMakeHoney.IncreaseHoney(next);
                    _makeHoneyTurn = true;
                    return;
                }
            }
        }

        _makeHoneyTurn = true;

        if (next != null)
            next();
    }

    /// <summary>
    /// Scans rows in order and returns the first hold whose state flags include WormholeEntrance
    /// and whose entranceIndex matches. Returns null when there is none.
    /// </summary>
    public BaseHold GetWormHoleEntrance(int index)
    {
        for (int j = 0; j < _baseholds.Length; j++)
        {
            for (int i = 0; i < _baseholds[j].Length; i++)
            {
                BaseHold hold = _baseholds[j][i];
                if ((hold.baseState & BaseHoldState.WormholeEntrance) == BaseHoldState.WormholeEntrance &&
                    hold.entranceIndex == index)
                    return hold;
            }
        }
        return null;
    }

    /// <summary>
    /// Conveyor ends sharing an index form a pair. This returns the end that shares conveyor's
    /// index but is a different object, or null when conveyor is null or no partner exists.
    /// </summary>
    public Conveyor GetOppositeCoveyor(Conveyor conveyor)
    {
        if (conveyor == null) return null;
        for (int j = 0; j < _baseholds.Length; j++)
        {
            for (int i = 0; i < _baseholds[j].Length; i++)
            {
                BaseHold hold = _baseholds[j][i];

                if (hold.isConveyorEnd)
                {
                    Conveyor temp = hold.GetObject<Conveyor>(Fly.Indexer.Conveyor);
                    if (temp != conveyor && temp.index == conveyor.index)
                        return temp;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Collects entrance and movable holds either top-down or bottom-up at random, then advances
    /// each by tick in that order. The random order varies which row moves first. The result is the
    /// sum of the values updateMove returns.
    /// </summary>
    public int MoveJewel(float tick)
    {
        List<BaseHold> holds = new List<BaseHold>();
		if (UnityEngine.Random.Range(0, 2) == 0) {
			for (int row = 0; row < _baseholds.Length; row++) {
				for (int col = 0; col < _baseholds [row].Length; col++) {
					if (_baseholds [row] [col].isNormalEntrance || _baseholds [row] [col].isMovable)
						holds.Add (_baseholds [row] [col]);
				}
			}
		} else {
			for (int row = _baseholds.Length - 1; row >= 0; row--) {
				for (int col = 0; col < _baseholds [row].Length; col++) {
					if (_baseholds [row] [col].isNormalEntrance || _baseholds [row] [col].isMovable)
						holds.Add (_baseholds [row] [col]);
				}
			}
		}
		int count = 0;
        for (int i = 0; i < holds.Count; i++)
        {
            count += holds[i].updateMove(tick);
        }
        return count;
    }

    public bool isTutorialOngoing
    {
        get
        {
            // A tutorial counts as ongoing only when a tutorial control exists and is active, and
            // either a tutorial index is set or the tutorial manager is at a step.
            return ((controls.tutorialIndex != -1 || TutorialManager.instance.currStep != TutorialManager.TutorialStep.None) && _tutorialControl != null && _tutorialControl.isOngoing);
        }
    }

    /// <summary>
    /// Sets the flag that Update checks in its tutorial block on the next frame.
    /// </summary>
    public void StartTutorial()
    {
        _tutorialControl.tutorialCheck = true;
    }

    /// <summary>
    /// True while any break, pare or impact work is still pending for Update to resolve.
    /// </summary>
    public bool HasJewelsToBreak()
	{
		return breakJewels.Count > 0 || breakBaseHolds.Count > 0 || _pared.Count > 0 || _impacted.Count > 0;
    }

    /// <summary>
    /// A click is allowed whenever the stage is idle. While busy, it is allowed only during an
    /// ongoing tutorial whose current step and index match. Reads the stage through
    /// StageControl.instance, not through this.
    /// </summary>
    public bool CanClick(TutorialManager.TutorialStep step, int index)
    {
        bool state = true;
        if (StageControl.instance._stage.isBusy == true)
        {
            state = false;
            if (StageControl.instance._stage.isTutorialOngoing == true)
            {
                if (TutorialManager.instance.IsSomeStepIndex(step, index) == true)
                { 
                    state = true;
                } 
            }
        }
        return state;
    }

    void Update()
    {
        // Nothing runs before the board exists or while in preview mode.
        if (_baseholds == null || preView)
            return;

        if (_input != null)
            _input.Process(this);


		// Tutorial handling runs only when MapInfoTool has no instance. The first checked frame
		// shows the mission info and clears tutorialCheck. Later frames run CheckTutorial, except
		// when playingLevel is 9.
		if (MapInfoTool.instance == null) {
			if (!_preView && _tutorialControl != null && _tutorialControl.tutorialCheck) {
				if (FirstIn) {
					FirstIn = false;
					if (StageControl.instance != null) 
					{
						StageControl.instance.ShowMissionInfo ();
						_tutorialControl.tutorialCheck = false;
					}
				} else {
					if (LPCommon.instance.playingLevel != 9) {
						_tutorialControl.CheckTutorial (controls.tutorialIndex, false, TutorialControl.TutorialType.Stage);
					}
				}
			}
		}

        // Only the head event runs each frame; it stays at the head until something removes it,
        // e.g. through PumpEvent.
        if (_events.Count > 0)
            _events.First.Value.Process(this);

        foreach (IPassive passive in _passives)
            passive.Process(this);

        // Saved hyper bangs wait until no jewel is in motion, then fire with their stored trigger
        // and the list is cleared.
        if (Jewel.readyCount == 0 && _breakHypers.Count > 0)
        {
            foreach (BaseHold hold in _breakHypers)
            {
                hold.Bang(hold._savedTrigger, true, true);
            }
            _breakHypers.Clear();
        }

        // Break resolution order: base hold layers, jewels, break sound, chain locks, pared holds,
        // impacted holds, stone sound, score, boss and multi-base damage, and finally a Fall.
        if (Jewel.readyCount == 0 && HasJewelsToBreak())
        {
            foreach (BaseHold basehold in _breakBaseHolds)
            {
                // A hold with jelly loses the jelly; a thief wall is removed only when there is no
                // jelly.
                if (basehold.ContainObject(Fly.Indexer.Jelly))
                    basehold.RemoveJelly();
                else if (basehold.ContainObject(Fly.Indexer.ThiefWall))
                    basehold.RemoveThiefWall();
            }
            _breakBaseHolds.Clear();

            foreach (Jewel jewel in _breakJewels)
                jewel.NormalBreak();
            _breakJewels.Clear();
            
            BreakSoundPlay();

            ChainLock chain = null;
            // Chain locks whose durability has reached zero join the pared set, so they are
            // handled by the pare pass below.
            foreach (BaseHold hold in _chainLocks)
            {
                chain = hold.GetObject<ChainLock>(Fly.Indexer.ChainLock);
                if (chain && chain.durability == 0)
                    _pared.Add (hold);
            }

			
			chain = null;
			int stoneCount = 0;
            // Pared holds are taken out of _impacted and _chainLocks, so a hold is never both
            // pared and impacted in the same pass. Stones are counted in both passes for the sound
            // tier.
            foreach (BaseHold hold in _pared) 
			{
				if (hold.fixtureCategory == FixtureCategory.Stone)
					stoneCount++;

                hold.ParePeripheral();
                _impacted.Remove(hold);
                _chainLocks.Remove(hold);
            }
            _pared.Clear();
            
            foreach (BaseHold hholds in _impacted)
			{
				if (hholds.fixtureCategory == FixtureCategory.Stone)
					stoneCount++;

                hholds.Impact();
			}

			// Picks one sound tier from the number of stones: 1 to 2 plays A, 3 to 4 plays B, 5 or
			// more plays C; zero plays nothing.
			if(stoneCount >= 5)
			{
				Speaker.instance.Play(SoundTags.IG_FX_STONE_BREAK_C);
			}
			else if(stoneCount >= 3)
			{
				Speaker.instance.Play(SoundTags.IG_FX_STONE_BREAK_B);
			}
			else if(stoneCount >= 1)
			{
				Speaker.instance.Play(SoundTags.IG_FX_STONE_BREAK_A);
			}

			_impacted.Clear();

            Scoreboard.instance.ShowBonusScore();

            if (_boss != null)
				_boss.TakeDamage();

            if (_multiBaseObjects != null)
                foreach (MultiBaseObject obj in _multiBaseObjects)
                    obj.TakeDamage();

            // The Fall goes to the head, so refilling runs before other queued events, unless
            // StageEndClear has forbidden falls.
            if (!HasEvent (typeof(Fall)) && !isForbidCreateFall) {
				AddFirst (new Fall (this));
			}
        }
    }

    void BreakSoundPlay()
    {
        HyperCategory hyperFlag = HyperCategory.Four | HyperCategory.I | HyperCategory.CombFF;

        if ((breakHyperTurn & (hyperFlag)) == hyperFlag)
        {
            Speaker.instance.Play(SoundTags.IG_FX_HYPER_COMBI_RAINBOW_COMPLETE);
        }
        else if ((breakHyperTurn & HyperCategory.CombII) == HyperCategory.CombII)
        {
            Speaker.instance.Play(SoundTags.IG_FX_HYPER_COMBI_RAINBOW_RAINBOW_COMPLETE);
        }
        else if ((breakHyperTurn & HyperCategory.I) == HyperCategory.I)
        {
            Speaker.instance.Play(SoundTags.IG_FX_HYPER_BREAK_RAINBOW_COMPLETE);
        }
        else if ((breakHyperTurn & HyperCategory.CombFF) == HyperCategory.CombFF)
        {
            Speaker.instance.Play(SoundTags.IG_FX_HYPER_COMBI_BREAK_COMPLETE);
        }
        else if ((breakHyperTurn & HyperCategory.Four) == HyperCategory.Four)
        {
            Speaker.instance.Play(SoundTags.IG_FX_HYPER_BREAK_SPECIAL1_COMPLETE);
        }
        else if ((breakHyperTurn & HyperCategory.I) == HyperCategory.I)
        {
            Speaker.instance.Play(SoundTags.IG_FX_HYPER_BREAK_SPECIAL2_COMPLETE);
        }

        breakHyperTurn = HyperCategory.Normal;
    }

    /// <summary>
    /// The stage counts as busy while jewels move, a tutorial runs, any event is queued, breaks are
    /// pending, or input is disabled.
    /// </summary>
    public bool isBusy
    {
        get
        {
            return Jewel.readyCount != 0 ||
                   isTutorialOngoing ||
                   HasEvent() ||
                   HasJewelsToBreak() ||
                   !inputEnabled;
        }
    }

	/// <summary>
	/// Strips both finger and hint effects from every hinted hold, then empties the hint list.
	/// </summary>
	public void RemoveHints()
    {
        if (_hints.Count > 0)
        {
            foreach (BaseHold basehold in _hints)
            {
                basehold.RemoveFingerBaseEffect();
                basehold.RemoveHintEffect();
            }
        }

        _hints.Clear();
    }
    #region utility
    /// <summary>
    /// Counts jewels of category c on the whole board that have not already been banged; empty
    /// holds are skipped.
    /// </summary>
    public int GetBreakableCount(Category c)
    {
        int res = 0;
        for (int i = 0; i < baseholds.Length; i++)
            for (int j = 0; j < baseholds[i].Length; j++)
            {
                Jewel jewel = baseholds[i][j].jewel;
                if (jewel && c == jewel.category && jewel.isAlreadyBang == false)
                    res++;
            }
        return res;
    }

    public bool inputEnabled
    {
        get
        {
            return _inputEnabled;
        }

        set
        {
            _inputEnabled = value;
        }
    }
    #endregion

    #region Input Mouse
    /// <summary>
    /// Casts a ray from the main camera through the screen point. Returns the BaseHold on the first
    /// collider hit, or null when nothing is hit or the hit object has no BaseHold.
    /// </summary>
    BaseHold SelectBaseHold(Vector3 pos)
    {
        Ray ray = Camera.main.ScreenPointToRay(pos);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            GameObject go = hit.collider.gameObject;
            BaseHold hold = go.GetComponent<BaseHold>();
            return hold;
        }
        return null;
    }

    /// <summary>
    /// Returns null while input is disabled, while any jewel is still moving, or when the hit hold
    /// is missing or not swappable. When a tutorial control exists, it can still veto the pick.
    /// </summary>
    Jewel Select(Vector3 pos)
    {
        if (!inputEnabled || Jewel.readyCount > 0)
            return null;

        BaseHold hold = SelectBaseHold(pos);

        if (hold == null)
            return null;

        if (!hold.isSwapable)
            return null;

        if (_tutorialControl) {
			if (_tutorialControl.CheckPickJewel(hold.jewel))
				return hold.jewel;
			return null;
		} else {
			return hold.jewel;
		}
	}

    /// <summary>
    /// On press, records the start point and selects once. While the button is held and the handler
    /// is PickRhs, it selects again only after the drag passes SqrDragThreshold; squared lengths
    /// are compared, so no square root is needed. On release it resets and installs PickLhs, so the
    /// next press starts a fresh first pick.
    /// </summary>
    Jewel PollMouse()
    {
        if (Input.GetMouseButton(0))
        {
            if (!_holded)
            {
                _touchBegan = Input.mousePosition;
                _holded = true;
                return Select(_touchBegan);
            }
            if (_input is PickRhs)
            {
                Vector3 distance = Input.mousePosition - _touchBegan;
                if (distance.sqrMagnitude > SqrDragThreshold)
                    return Select(Input.mousePosition);
            }
        }
        else if (_holded)
        {
            _holded = false;
            _touchBegan = Vector3.zero;
            NewInput(new PickLhs());
        }
        return null;
	}

    /// <summary>
    /// Maps the drag angle from Atan2, in radians between -π and π, onto half-radian bands. For
    /// example, a drag of (1, 1) gives about 0.785 and maps to North. Angles between 3 and π, or
    /// below -3, leave the direction at None. The method always returns true.
    /// </summary>
    bool TryAdjustSwap(Jewel lhs, ref Jewel rhs, Vector3 begin, Vector3 end)
    {
        lhs.Exchange(rhs);
        lhs.Exchange(rhs);

        Vector3 delta = end - begin;
        float angle = Mathf.Atan2(delta.y, delta.x);

        LPDirection direction = LPDirection.None;

        if (angle >= 0 && angle < 0.5f)
            direction = LPDirection.SouthEast;
        else if (angle >= 0.5f && angle < 1f)
            direction = LPDirection.North;
        else if (angle >= 1f && angle < 1.5f)
            direction = LPDirection.NorthEast;
        else if (angle >= 1.5f && angle < 2)
            direction = LPDirection.NorthWest;
        else if (angle >= 2f && angle < 2.5f)
            direction = LPDirection.North;
        else if (angle >= 2.5f && angle < 3)
            direction = LPDirection.SouthWest;
        else if (angle >= -3 && angle < -2.5f)
            direction = LPDirection.NorthWest;
        else if (angle >= -2.5f && angle < -2f)
            direction = LPDirection.South;
        else if (angle >= -2f && angle < -1.5f)
            direction = LPDirection.SouthWest;
        else if (angle >= -1.5f && angle < -1f)
            direction = LPDirection.SouthEast;
        else if (angle >= -1f && angle < -0.5f)
            direction = LPDirection.South;
        else if (angle >= -0.5f && angle < 0)
            direction = LPDirection.NorthEast;

        Jewel target = lhs.GetDirection(direction);
        return true;
    }
    #endregion
    /// <summary>
    /// Read-only access to the configured swap animation length.
    /// </summary>
    public float swapDuration
    {
        get
        {
            return _swapDuration;
        }
    }

    /// <summary>
    /// Clears the previous touch state, remembers lhs and shows its click hint. Plain jewels have
    /// no hyper and no equipment, and a category from Strawberry up to, but not including, Arrow.
    /// These get the nictation effect, after any pending showNictation Invoke is cancelled so that
    /// only one runs. All other jewels get a trail.
    /// </summary>
    void setLasetTouch(Jewel lhs)
    {
        cancelLastTouchState();
        _LastTouchJw = lhs;
        _LastTouchJw.basehold.ShowClickHintEffect();

        if (_LastTouchJw.hyperCategory == HyperCategory.Normal &&
            _LastTouchJw.equipment == Equipment.None &&
            _LastTouchJw.category >= Category.Strawberry &&
            _LastTouchJw.category < Category.Arrow) {
            CancelInvoke ("showNictation");
            showNictation ();
        } else {
            showTrail ();
        }
    }
}
