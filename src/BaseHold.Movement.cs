/*
 * Gives one board cell its movement rules, its per-frame jewel motion, and its stone and egg
 * obstacles. The state queries read the _baseState flags, _fixtureCategory, wall bits and attached
 * objects, and CanFall, CanSlide and the CheckCanSlide overloads use them to decide whether a
 * jewel may drop straight down or slide diagonally. updateMove drives each tick: a normal entrance
 * spawns a jewel into the cell below it, a resting jewel is started falling or sliding, and a
 * moving jewel is advanced until Arrived hands it downward, copies it past a passage or wormhole,
 * or lets it stop. Each cell records in beforeSpeed the speed its last jewel left with, so the
 * next jewel started from it can continue at that speed. Stones and eggs make the cell a Fixture
 * while present and reset it to Normal when destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class BaseHold : StageObject
{
    /// <summary>
    /// Finds the first cell above that can actually feed this one. It steps north, jumps from a
    /// wormhole entrance to the cell north of its paired exit, and keeps climbing through passages.
    /// It returns null (false under Unity's object test) when the chain runs off the board.
    /// </summary>
    public BaseHold GetNextTop()
    {
        BaseHold top = GetDirection(LPDirection.North);
        while (top) // 전이 유효
        {
            // A wormhole entrance without a paired exit is not skipped; it ends the walk like any
            // ordinary cell.
            if (top.isWormHoleEntrance && top.oppositeExit)
            {
                top = top.oppositeExit.GetDirection(LPDirection.North);
            }
            else if (top.isPassage) // 통로일 경우
            {
                // 다시 위로 이동
                top = top.GetDirection(LPDirection.North);
            }
            else
            {
                break;
            }
        }


        return top;
    }
    #region 보석 상태
    /// <summary>
    /// These jewel queries give the "empty" answer (false, Category.None, HyperCategory.Normal)
    /// when the cell holds no jewel, so callers need not null-check jewel first.
    /// </summary>
    public bool IsHyper { get { return jewel ? jewel.IsHyper : false; } }
    public bool IsNormal { get { return jewel && jewel.equipment == Equipment.None; } }
    /// <summary>
    /// Both Baram equipment kinds count.
    /// </summary>
    public bool IsBaram { get { return jewel && (jewel.equipment == Equipment.Baram || jewel.equipment == Equipment.BaramNew) ? true : false; } }

    public Category category { get { return jewel ? jewel.category : Category.None; } }
    public HyperCategory hyperCategory { get { return jewel ? jewel.hyperCategory : HyperCategory.Normal; } }
    #endregion

    #region 블럭 상태
    // 일반 블럭인가
	public bool isMap
	{
		get
		{
			// A cast of zero means no state flags are set, i.e. a plain playable cell; Fixture
			// cells also count as map. isConveyorEnd currently always returns false, so only the
			// state decides.
			return !isConveyorEnd &&
				((int)_baseState == 0 || _baseState == BaseHoldState.Fixture);
		}
	}

    public bool isNotFullFrozen
    {
        get
        {
            // True only for a SnowFlake fixture whose attached SnowFlake object exists and is not
            // yet fully frozen; any other fixture, or a missing object, gives false.
            if (_fixtureCategory != FixtureCategory.SnowFlake || !ContainObject(Fly.Indexer.SnowFlake))
                return false;

            SnowFlake snowFlake = GetObject<SnowFlake>(Fly.Indexer.SnowFlake);
            if (snowFlake != null)
                return !snowFlake.isFullFrozen;

            return false;
        }
    }

    // 매치 가능한 블럭인가
    public bool isMatchable
    {
        get
        {
            // Plain cells match, and so do three kinds of fixture: Chain, NormalPak, and a
            // SnowFlake that is not fully frozen. Every other fixture, such as a stone or an egg,
            // blocks matching.
            return !isConveyorEnd &&
                ((int)_baseState == 0
                || (_baseState == BaseHoldState.Fixture
                    && (_fixtureCategory == FixtureCategory.Chain
                        || _fixtureCategory == FixtureCategory.NormalPak
                        || isNotFullFrozen)));
        }
    }

    public bool isPlane
	{
		get
		{
			// Uses exact equality, so a state that combines NotUsed or Fixture with other flags
			// does not count as plane.
			return _baseState == BaseHoldState.NotUsed ||
                _baseState == BaseHoldState.Fixture ||
				isConveyorEnd;
		}
	}
    #endregion

    #region 벽 체크
    /// <summary>
    /// A wall between two cells can be stored on either side, so each direction checks this cell's
    /// bit for that side or the neighbour's bit for the facing side (N with S, EN with WS, WN with
    /// ES). With no neighbour only this cell's bits count; LPDirection.None gives false.
    /// </summary>
    public bool hasWall(LPDirection direction) // 이 블록에 벽이 있는지(해당 면에)
    {
        bool result = false;
        BaseHold otherBase = GetDirection(direction);

        switch (direction)
        {
            case LPDirection.North:
                result = (_wall & BaseHoldWall.N) == BaseHoldWall.N ||
                    (otherBase && (otherBase._wall & BaseHoldWall.S) == BaseHoldWall.S);
                break;
            case LPDirection.NorthEast:
                result = (_wall & BaseHoldWall.EN) == BaseHoldWall.EN ||
                    (otherBase && (otherBase._wall & BaseHoldWall.WS) == BaseHoldWall.WS);
                break;
            case LPDirection.NorthWest:
                result = (_wall & BaseHoldWall.WN) == BaseHoldWall.WN ||
                    (otherBase && (otherBase._wall & BaseHoldWall.ES) == BaseHoldWall.ES);
                break;
            case LPDirection.South:
                result = (_wall & BaseHoldWall.S) == BaseHoldWall.S ||
                    (otherBase && (otherBase._wall & BaseHoldWall.N) == BaseHoldWall.N);
                break;
            case LPDirection.SouthEast:
                result = (_wall & BaseHoldWall.ES) == BaseHoldWall.ES ||
                    (otherBase && (otherBase._wall & BaseHoldWall.WN) == BaseHoldWall.WN);
                    
                    break;
            case LPDirection.SouthWest:
                result = (_wall & BaseHoldWall.WS) == BaseHoldWall.WS ||
                    (otherBase && (otherBase._wall & BaseHoldWall.EN) == BaseHoldWall.EN);
                    break;
        }

        return result;
    }

    /// <summary>
    /// Converts a neighbour into a direction and reuses hasWall(direction); a cell that is not a
    /// neighbour, including null when every direction has a neighbour, gives false.
    /// </summary>
    public bool hasWall(BaseHold other) // 이 블록과 다른 블록 사이에 벽이 있는지 여부
    {
        LPDirection myDirection = LPDirection.None;

        // Visits every LPDirection value from North through SouthWest in enum order; if several
        // directions return the same cell, the last one wins.
        for(LPDirection direct = LPDirection.North; direct <= LPDirection.SouthWest; direct++)
        {
            if (GetDirection(direct) == other)
                myDirection = direct;
        }


        if (myDirection != LPDirection.None)
        {
            return hasWall(myDirection);
        }

        return false;
    }

    public bool isClosed(LPDirection direction) // 이벽이 닫려있는지 
    {
        // A side is closed when the whole cell cannot take jewels: its state is exactly NotUsed,
        // Fixture, CakeExit or WormholeExit, or a wall stands on that side.
        return _baseState == BaseHoldState.NotUsed
            || _baseState == BaseHoldState.Fixture
            || _baseState == BaseHoldState.CakeExit
            || _baseState == BaseHoldState.WormholeExit
            || isConveyorEnd
            || hasWall(direction);
    }

    /// <summary>
    /// Tests the CakeExit bit as a mask, so a cell with extra flags still counts as a cupcake exit;
    /// isClosed compares the state exactly instead.
    /// </summary>
    public bool isCupCakeExit { get { return (_baseState & BaseHoldState.CakeExit) == BaseHoldState.CakeExit; } }

    public bool isEnterable(LPDirection direction) // 진입 가능
    {
        // The direction is the side the jewel comes in through; CanFall passes North for a jewel
        // dropping from above. Only an empty plain cell with no wall on that side qualifies.
        return ((int)_baseState == 0 && jewel == null && !isConveyorEnd && !hasWall(direction));
    }

    public bool isSwapable { get { return ((int)_baseState == 0 && jewel != null && !isConveyorEnd); } }

    public bool isPassage { get { return (_baseState == BaseHoldState.Passage); } }

    /// <summary>
    /// True when any bit of EntranceFilter is set, which can include kinds that isNormalEntrance
    /// does not list.
    /// </summary>
    public bool isEntrance { get { return !((_baseState & BaseHoldState.EntranceFilter) == 0); } }

    public bool isNormalEntrance {
        get { 
            // Covers the five jewel-spawning entrance kinds; a wormhole entrance is not a normal
            // entrance, so updateMove never spawns from it.
            return (_baseState & BaseHoldState.Entrance ) == BaseHoldState.Entrance ||
            (_baseState & BaseHoldState.BombEntrance) == BaseHoldState.BombEntrance ||
            (_baseState & BaseHoldState.BaramEntrance) == BaseHoldState.BaramEntrance ||
            (_baseState & BaseHoldState.MisteryEntrance) == BaseHoldState.MisteryEntrance ||
            (_baseState & BaseHoldState.ChameleonEntrance) == BaseHoldState.ChameleonEntrance;
        }
    }

    public bool isWormHoleEntrance { get { return (_baseState & BaseHoldState.WormholeEntrance) == BaseHoldState.WormholeEntrance; } }

    public bool isWormHoldExit { get { return (_baseState & BaseHoldState.WormholeExit) == BaseHoldState.WormholeExit; } }

    public bool isConveyor
	{
		get
		{
			if(ContainObject(Fly.Indexer.Conveyor) == false)
				return false;

			Conveyor conveyor = GetObject<Conveyor>(Fly.Indexer.Conveyor);
			if(conveyor != null)
            {
				// A conveyor piece with both a previous and a next direction is a middle segment;
				// a piece with neither counts as both entrance and exit below.
				if(conveyor.prev != LPDirection.None && conveyor.next != LPDirection.None)
                {
                    return true;
                }

                return false;
			}

			return false;
		}
	}

	public bool isConveyorEntrance
	{
		get
		{
			if(ContainObject(Fly.Indexer.Conveyor) == false)
				return false;

			Conveyor conveyor = GetObject<Conveyor>(Fly.Indexer.Conveyor);
			if(conveyor != null)
			{
				if(conveyor.prev == LPDirection.None)
                {
                    return true;
                }

                return false;
            }

			return false;
		}
	}

	public bool isConveyorExit
	{
		get
		{
			if(ContainObject(Fly.Indexer.Conveyor) == false)
				return false;

			Conveyor conveyor = GetObject<Conveyor>(Fly.Indexer.Conveyor);
			if(conveyor != null)
			{
				if(conveyor.next == LPDirection.None)
                {
                    return true;
                }
				return false;
			}
			return false;
		}
	}

	/// <summary>
	/// Always false, so every check that ORs or negates isConveyorEnd depends only on its other
	/// terms.
	/// </summary>
	public bool isConveyorEnd { get { return false; } }

	public bool isMovable
	{
		get
		{
			// Any cell whose state is not exactly Fixture can move its jewel, including passages
			// and entrances, as long as a jewel is present.
			return ((_baseState != BaseHoldState.Fixture) && !isConveyorEnd) && jewel != null;
		}
	}

	public bool isBreakable 
	{
		get 
		{ 
			// && binds tighter than ||, so this is true for a Fixture that is not HoneyPot,
			// ChainLock or BigChain; or for any cell holding a non-cupcake jewel; or when Jelly or
			// ThiefWall is attached.
			return (_baseState == BaseHoldState.Fixture &&
				(_fixtureCategory != FixtureCategory.HoneyPot && 
					_fixtureCategory != FixtureCategory.ChainLock &&
					_fixtureCategory != FixtureCategory.BigChain) ||
					(jewel != null && !jewel.IsCupCake)) ||
					ContainObject(Fly.Indexer.Jelly) ||
					ContainObject(Fly.Indexer.ThiefWall); 
		}
	}

	public bool isChangeable
	{
		get
		{
			return isMovable && jewel != null && jewel.isChangeable;
		}
	}

    public bool isRainbow
    {
        get { return jewel != null && jewel.hyperCategory == HyperCategory.I; }
    }

    // 눈
    public bool isSnowFlakeTarget
    {
        // Reads the baseState property rather than the field; only plain cells holding a
        // non-cupcake jewel can be snowflake targets.
        get { return baseState == 0 && jewel != null && !jewel.IsCupCake; }
    }
    #endregion

    #region 복합적인 부분 들(Bomb ....)
    public Stone EquipStone()
    {
        // The check is taken before GetObject, so it tells whether a stone was already on this
        // cell before this call.
        bool containStone = ContainObject(Fly.Indexer.Stone);
        Stone stone = GetObject<Stone>(Fly.Indexer.Stone);

        if(stone)
        {
            // A new stone is parented to the platform at z -25, starts with durability 1, evicts
            // any jewel, and turns the cell into a Stone fixture.
            if(!containStone)
            {
                stone.transform.parent = _platform;
                stone.transform.localPosition = new Vector3(0, 0, -25);
                stone.transform.localScale = Vector3.one;

                stone.durability = 1;
                if(HasJewel())
                {
                    UnloadJewel();
                }
                
                baseState = BaseHoldState.Fixture;
                _fixtureCategory = FixtureCategory.Stone;
            }
            else
            {
                // Equipping onto an existing stone stacks it: each extra call adds one durability,
                // so three calls leave durability 3.
                stone.durability++;
            }

            return stone;
        }
		
		return null;        
    }

    // 방해석 제거
    public void RemoveStone()
    {
        if(ContainObject(Fly.Indexer.Stone) == false)
        {
            return;
        }

        Stone stone = GetObject<Stone>(Fly.Indexer.Stone);
        if(stone)
        {
            // Durability never goes below zero.
            if(stone.durability > 0)
            {
                stone.durability--;
            }

			Fly.Indexer index = Fly.Indexer.BreakStoneA;
			// The break animation follows the durability left after the hit: 3 becomes 2 and plays
			// BreakStoneC. Values above 4 keep the BreakStoneA default.
			switch(stone.durability)
			{
				case 0: index = Fly.Indexer.BreakStoneA;	break;
				case 1: index = Fly.Indexer.BreakStoneB;	break;
				case 2: index = Fly.Indexer.BreakStoneC;	break;
				case 3:	index = Fly.Indexer.BreakStoneD;	break;
				case 4: index = Fly.Indexer.BreakStoneE;	break;
			}

			PackedSprite breakStone = GetObject<PackedSprite>(index);
			if(breakStone)
			{
				// The effect is placed at the cell's world position, offset 50 on z, and scaled to
				// the stage.
				Vector3 pos = base.transform.position;
				pos.z -= 50;
				breakStone.transform.position = pos;
				breakStone.transform.localScale = _stage.transform.localScale;
				
				breakStone.PlayAnim(0);
				// The completion handler unhooks itself before removing the sprite, so it runs
				// once per hit.
				breakStone.SetAnimCompleteDelegate(delegate (SpriteBase anim
                    ) { 
					breakStone.SetAnimCompleteDelegate(null);
					RemoveObject(index);
					breakStone = null;
				});
			}

			// The break effect still plays on the final hit; the stone is destroyed right after it
			// starts.
			if(stone.durability == 0)
			{
				DestroyStone();
			}
        }
    }

    public void DestroyStone()
    {
        if (ContainObject(Fly.Indexer.Stone) == false)
            return;

        RemoveObject(Fly.Indexer.Stone);
        // Clearing the stone returns the cell to a plain Normal cell with no fixture category.
        baseState = BaseHoldState.Normal;
        _fixtureCategory = FixtureCategory.None;
    }

    public void EquipEgg(Egg.EGG_CATEGORY category)
    {
        // Any jewel is unloaded first. The egg is placed like a stone and turns the cell into an
        // Egg fixture, but without the stone's stacking or existing-object check.
        if (HasJewel())
        {
            UnloadJewel();
        }

        Egg egg = GetObject<Egg>(Fly.Indexer.Egg);
        if (egg != null)
        {
            egg.transform.parent = _platform;
            egg.transform.localPosition = new Vector3(0, 0, -25);
            egg.transform.localScale = Vector3.one;

            egg.SetEgg(category);

            baseState = BaseHoldState.Fixture;
            _fixtureCategory = FixtureCategory.Egg;
        }
    }

    public void RemoveEgg()
    {
        {
            if (ContainObject(Fly.Indexer.Egg) == false)
                return;

            Egg egg = GetObject<Egg>(Fly.Indexer.Egg);
            // Durability is decremented before the sound and effect are chosen, so they reflect
            // the hits left.
            if (egg.durability > 0)
            {
                egg.durability--;
            }

            PackedSprite breakEgg = GetObject<PackedSprite>(Fly.Indexer.BreakEgg);
            if (breakEgg)
            {
                Vector3 pos = base.transform.position;
                pos.z -= 50;
                breakEgg.transform.position = pos;
                breakEgg.transform.localScale = _stage.transform.localScale;

                // The final break (0 left) plays the C sound and rotates the effect 180 degrees; 1
                // and 2 play B and A, and higher values play no sound.
                switch (egg.durability)
                {
                    case 0:
                        Speaker.instance.Play(SoundTags.IG_FX_EGG_BREAK_C);
                        breakEgg.transform.localEulerAngles = new Vector3(0, 0, 180);
                        break;
                    case 1:
                        Speaker.instance.Play(SoundTags.IG_FX_EGG_BREAK_B);
                        break;
                    case 2:
                        Speaker.instance.Play(SoundTags.IG_FX_EGG_BREAK_A);
                        break;
                }
                // The animation index is the egg's category, so each category has its own break
                // animation.
                breakEgg.PlayAnim((int)egg.category);
                breakEgg.SetAnimCompleteDelegate(delegate (SpriteBase anim
                    )
                {
                    // The rotation set for the final break is undone here so the next use of this
                    // sprite starts upright.
                    breakEgg.transform.localEulerAngles = Vector3.zero;
                    breakEgg.SetAnimCompleteDelegate(null);
                    breakEgg = null;
                    RemoveObject(Fly.Indexer.BreakEgg);
                });
            }

            if (egg.durability == 0)
            {
                // If no Escape sprite is on the cell yet, capture waits for the escape animation;
                // if one is already there, the egg is captured at once instead of starting a
                // second animation.
                if (!ContainObject(Fly.Indexer.Escape))
                {
                    StartCoroutine(_animEscape((int)egg.category));
                }
                else
                {
                    CaptureEgg((int)egg.category);
                }

                // The cell becomes Normal immediately, while the escape animation and capture may
                // still be pending.
                DestroyEgg();
            }
            else
            {
                // A hit that leaves durability above zero only plays the egg's own break
                // animation.
                egg.AnimBreak();
            }
        }
    }

    /// <summary>
    /// A coroutine with no yield before it ends, so StartCoroutine runs it to completion at once;
    /// only the animation callback is deferred. If no Escape sprite is returned, the egg is never
    /// captured.
    /// </summary>
    IEnumerator _animEscape(int index)
    {
        PackedSprite escapeSprite = GetObject<PackedSprite>(Fly.Indexer.Escape);
        if (escapeSprite != null)
        {
            // Uses the cell's local position and scale, unlike the break effects, which use world
            // position and stage scale.
            Vector3 pos = transform.localPosition;
            pos.z -= 50;
            escapeSprite.transform.localPosition = pos;
            escapeSprite.transform.localScale = transform.localScale;

            escapeSprite.PlayAnim(index);
            // When the escape finishes, the sprite's GameObject is destroyed and the capture is
            // recorded with the same category index.
            escapeSprite.SetAnimCompleteDelegate(delegate (SpriteBase anim) {
                escapeSprite.SetAnimCompleteDelegate(null);
                DestroyImmediate(escapeSprite.gameObject);
                escapeSprite = null;
                CaptureEgg(index);
            });
        }

        yield break;
    }

    public void DestroyEgg()
    {
        if (ContainObject(Fly.Indexer.Egg) == false)
            return;

        RemoveObject(Fly.Indexer.Egg);
        baseState = BaseHoldState.Normal;
        _fixtureCategory = FixtureCategory.None;
    }

    /// <summary>
    /// A capture is recorded only when the scoreboard accepts the category as progress (Achieve
    /// returns true).
    /// </summary>
    void CaptureEgg(int category)
    {
        if (Scoreboard.instance && Scoreboard.instance.Achieve(category, 0))
        {
            Scoreboard.instance.Capture(this, category, 0, 0, 0);

            // Stage clear is queued only once every goal is achieved, no stage event is pending,
            // and no jewel is still in the ready state (readyCount 0).
            if (Scoreboard.instance.IsAchieved() && !_stage.HasEvent() && Jewel.readyCount == 0)
            {
                _stage.AddLast(new Stage.CheckClear());
            }
        }
    }
    #endregion

    /// <summary>
    /// Asked of the cell below a jewel: can j move straight down into it? The branches are tested
    /// in order, and the first one that matches decides.
    /// </summary>
    public bool CanFall(Jewel j)
    {
        bool result = false;

        // A cupcake exit accepts only cupcakes, and only while it is empty; it is checked before
        // isPlane so its own state rules apply.
        if(isCupCakeExit) // 컵케익 탈출구 일경우
        {
            result = j.IsCupCake && !HasJewel() ? true : false;
        }
        else if(isPlane) // 장애물 일경우 
        {
            result = false;
        }
        else if(isEnterable(LPDirection.North))
        {
            result = true;
        }
        else if(isPassage) // 통로일 경우 
        {
            // A passage accepts the jewel only if the cell past it can take it: it is enterable
            // from the north, or it is a cupcake exit and j is a cupcake.
            BaseHold target = GetNextBottom();
            
            if(target)
            {
                if(target.isEnterable(LPDirection.North) 
					|| ((j.IsCupCake && (target.baseState & BaseHoldState.CakeExit) == BaseHoldState.CakeExit)))
                {
                    result = true;
                }
            }
        }
        else if(isWormHoldExit && oppositeEntrance)
        {
            // A wormhole exit applies the same rule to the cell below its paired entrance; an exit
            // with no paired entrance gives false.
            BaseHold target = oppositeEntrance.GetNextBottom();
            
            if(target)
            {
                if (target.isEnterable(LPDirection.North)
                    || ((j.IsCupCake && (target.baseState & BaseHoldState.CakeExit) == BaseHoldState.CakeExit)))
                {
                    result = true;
                }
            }
        }

        return result;
    }

	/// <summary>
	/// Picks a diagonal for this cell's jewel. At an entrance, or when the north cell is an
	/// entrance or empty, both diagonals are tried in random order; otherwise each diagonal is
	/// tried only when nothing above can refill it.
	/// </summary>
	public LPDirection CanSlide()
	{
		LPDirection result = LPDirection.None;

		if(isEntrance) // 진입구 일 경우 
        {
			result = CheckCanSlide(); // 이동 방향
		}
		else // 일반 전이 일경우 
        {
            BaseHold target = GetDirection(LPDirection.North);
            if(target == null)
            {
                return LPDirection.None;
            }

			// In this case the column above cannot drop a jewel onto this one, so both sides are
			// tried in random order.
			if(target.isEntrance || !target.HasJewel()) // 위 전이가 진입구이거나 보석이 비어 있을경우
            {
                result = CheckCanSlide();
            }
            else
            {
				BaseHold _tr = GetDirection(LPDirection.NorthEast);
				BaseHold _tl = GetDirection(LPDirection.NorthWest);

				// South-east is tried only when the north-east neighbour cannot pass anything
				// down: it is empty and walled on its three upper sides, or closed to the south,
				// or a wormhole entrance. A north cell closed to the south also allows it.
				if((_tr && (!_tr.HasJewel() &&
					 _tr.hasWall(LPDirection.North) && _tr.hasWall(LPDirection.NorthEast) && _tr.hasWall(LPDirection.NorthWest)
					 || (_tr.isClosed(LPDirection.South) || _tr.isWormHoleEntrance))) || target.isClosed(LPDirection.South))
                {
                    // South-east returns at once, so in this branch it is preferred over
                    // south-west whenever both are allowed.
                    if (CheckCanSlide(LPDirection.SouthEast))
                    {
                        result = LPDirection.SouthEast;
                        return result;
                    }
				}

				if((_tl && (!_tl.HasJewel() &&
					 _tl.hasWall(LPDirection.North) && _tl.hasWall(LPDirection.NorthEast) && _tl.hasWall(LPDirection.NorthWest)
					 || (_tl.isClosed(LPDirection.South) || _tl.isWormHoleEntrance))) || target.isClosed(LPDirection.South))
                {
                    if (CheckCanSlide(LPDirection.SouthWest))
                    {
                        result = LPDirection.SouthWest;
                    }
				}
            }
        }

        return result;
    }

    // 보석이 도착했을 때 다음 칸으로 넘길지 여부
    public bool Arrived(Jewel j)
    {
        // True means the jewel ends its straight descent at this cell: it stops here, slides, or
        // has been unloaded or swallowed. False means it was handed to the cell below and keeps
        // falling.
        bool result = true;
        BaseHold below = GetDirection(LPDirection.South);

        // A cupcake sitting on or directly above a cupcake exit is consumed through EnterCupCake.
        if (j.IsCupCake)
        {
            if ((below != null && below.isCupCakeExit) || isCupCakeExit)
            {
                j.EnterCupCake(this);
                return true;
            }
        }

        // A jewel reaching the centre of a passage or wormhole exit is unloaded. Its copy was
        // already created beyond the passage when it entered, and updateMove then sees a null
        // basehold.
        if (isPassage || isWormHoldExit)
        {
            j.Unload();
            result = true;
        }
        else if (below.isEnterable(LPDirection.North))
        {
            // Pushing moves j into the lower cell; Falling continues its motion from there.
            below.PushJewel(j);
            j.Falling();
            result = false;
        }
        else if (j.IsCupCake && below.isCupCakeExit && !below.HasJewel())
        {
            below.PushJewel(j);
            j.Falling();
            result = false;
        }
        else if (below.isPassage) // 통로일 경우
        {
            // Past a passage, j falls into the passage, where it is later unloaded. A random jewel
            // is also added to the target and given j's state, so the jewel appears to pass
            // through.
            BaseHold target = below.GetNextBottom();

            if (target)
            {
                if (target.isEnterable(LPDirection.North)
                    || ((j.IsCupCake && (target.baseState & BaseHoldState.CakeExit) == BaseHoldState.CakeExit)))
                {
                    below.PushJewel(j);
                    j.Falling();

                    target.AddRandomJewel(false);
                    Jewel copied = target.jewel;
                    copied.CopyJewelState(j);
                    copied.Falling();
                    target.UpdateClippingInfo();
                    result = false;
                }
            }
        }
        else if (below.isWormHoldExit)
        {
            // Wormholes work like passages: the original plays HoleIn into the exit, and a
            // Category.None jewel with copied state plays HoleOut below the paired entrance.
            BaseHold entrance = below.oppositeEntrance;
            if (entrance)
            {
                BaseHold target = entrance.GetNextBottom();

                if (target)
                {
                    if (target.isEnterable(LPDirection.North)
                        || ((j.IsCupCake && (target.baseState & BaseHoldState.CakeExit) == BaseHoldState.CakeExit)))
                    {
                        below.PushJewel(j);
                        j.HoleIn();

                        target.AddJewel(Category.None);
                        Jewel copied = target.jewel;
                        copied.CopyJewelState(j);
                        copied.HoleOut();
                        target.UpdateClippingInfo();
                        result = false;
                    }
                }
            }
        }
        else
        {
            // Nothing below can take the jewel, so it is snapped to this cell's centre.
            j.transform.localPosition = Vector3.zero;
        }

        return result;
    }

    // 찾은 전이 칸으로 진입 가능 한지
    public bool CheckCanSlide(LPDirection direct)
    {
        // Decides whether this cell's jewel may slide into the neighbour in direct. The neighbour
        // must be enterable from the facing side, and no jewel may be about to fall into it from
        // its own column.
        BaseHold target = GetDirection(direct);// 해당 슬라이딩 방향의 칸

		if(target != null)
        {
            // GetOpponent gives the side of the target that faces this cell, for example SouthEast
            // entering through the target's north-west.
            if(target.isEnterable(Jewel.GetOpponent(direct)))
            {
				BaseHold accumulate = target;
				// Climbs the target's feeding column. A side closed to the south or the top of the
				// board means nothing will fall in, so true; a jewel above means it will fall in
				// itself, so false. Reaching a normal entrance also gives false, since that
				// entrance spawns jewels.
				while(accumulate.isNormalEntrance == false)
                {
					// 전이가 비어있기 때문에 true
					if (accumulate.isClosed(LPDirection.South))
						return true;
					
					// 보석이 있다
					if(accumulate.HasJewel())
						return false;

					// GetNextTop skips passages and follows wormholes, so the climb follows the
					// same path a falling jewel would take.
					accumulate = accumulate.GetNextTop();

					if(!accumulate)
					{
						return true;
					}
                }
            }
        }
        
        // Reached when the target is missing or not enterable, or when the climb ends at a normal
        // entrance.
        return false;
    }

    public LPDirection CheckCanSlide()
    {
        LPDirection a = LPDirection.None;
        LPDirection b = LPDirection.None;

        // Random.Range with ints excludes the upper bound, so this is 0 or 1 with equal odds, and
        // neither side is always preferred.
        if(Random.Range(0, 2) == 0)
        {
            a = LPDirection.SouthEast;
            b = LPDirection.SouthWest;
        }
        else
        {
            b = LPDirection.SouthEast;
            a = LPDirection.SouthWest;
        }

        if(CheckCanSlide(a))
        {
            return a;
        }
        else if(CheckCanSlide(b))
        {
            return b;
        }

        return LPDirection.None;
    }

    /// <summary>
    /// Advances this cell for one tick and returns 1 while anything here moved or is moving, 0 when
    /// idle. A normal entrance spawns first, then this cell's own jewel is started or advanced.
    /// </summary>
    public int updateMove(float tick)
    {
        int result = 0;

        // A new jewel is created in the cell below the entrance, placed at the entrance's position
        // relative to that cell, and starts with the speed that cell last recorded.
        if(isNormalEntrance) // 입구 
        {
            BaseHold target = GetNextBottom();

            if(target && target.isEnterable(LPDirection.North))
            {
                target.AddRandomJewel(false);
				target.jewel.EquipRandom(this);
				target.jewel.transform.localPosition = base.transform.position - target.transform.position;
                target.jewel.Falling();
				
				target.jewel.speed = target.beforeSpeed;
                result = 1;
                
                target.UpdateClippingInfo();
            }
        }

        if(jewel)
        {
            // A jewel already marked as exploding is not moved but still reports activity.
            if(jewel.isAlreadyBang)
            {
                return 1;
            }

            Jewel currJewel = jewel;

            switch(currJewel.movement)
            {
                case Movement.None:
                {
                    currJewel.Stop();
                    BaseHold nextBase = GetDirection(LPDirection.South);

                    // A resting jewel first tries to fall into the cell below, then to slide.
                    // Leaving an entrance, it takes the speed the cell below last recorded.
                    if (nextBase.CanFall(currJewel))
                    {
                        if(isEntrance)
                        {
                            currJewel.speed = nextBase.beforeSpeed;
                        }

                        currJewel.Falling();
                        result = 1;
                    }
                    else
                    {
                        LPDirection slideDirect = CanSlide();
                     	if(slideDirect != LPDirection.None)
						{
                            if(isEntrance)
                            {
                                currJewel.speed = nextBase.beforeSpeed;
                            }

                            currJewel.Sliding(slideDirect);
                            result = 1;
                        }
                    }
                }
                break;

                case Movement.Falling:
                case Movement.HoleIn:
                case Movement.HoleOut:
                {
                    // GetDelta gives the new local position after moving _delta this tick; it is
                    // written back at the end of this case.
                    float speed = currJewel.UpdateSpeed(tick);
                    float _delta = speed * tick;

                    Vector3 v = currJewel.GetDelta(_delta);
                    if(currJewel.movement == Movement.HoleIn)
                    {
                        Vector3 _vpy = currJewel.transform.localPosition;
                        // Going into a wormhole, scale follows height: y 79 gives 1, y 39.5 or
                        // lower gives the 0.5 clamp, so the jewel shrinks as it nears the centre.
                        float _zm = _vpy.y / 79.0f;
                        _zm = Mathf.Clamp(_zm, 0.5f, 1.0f);
                        currJewel.transform.localScale = Vector3.one *_zm;
                    }else if(currJewel.movement == Movement.HoleOut)
                    {
                        float _zm = 1.0f;
                        Vector3 _vpy = currJewel.transform.localPosition;

                        // Coming out, scale is 1 - y/79: y 79 gives 0 and is clamped to 0.5, y 0
                        // gives 1, so the jewel grows as it settles.
                        _zm = _zm - (_vpy.y / 79.0f);
                        _zm = Mathf.Clamp(_zm, 0.5f, 1.0f);
                        currJewel.transform.localScale = Vector3.one *_zm;
                    }

                    result = 1;
                    
                    // A y of 0.1 or less means the jewel has reached this cell's centre; its scale
                    // is restored before deciding what happens next.
                    if(v.y <= 0.1)
                    {
                        currJewel.transform.localScale = Vector3.one;

                        bool couldArrived = Arrived(currJewel);
                        // Arrived may have unloaded the jewel at a passage or wormhole exit,
                        // leaving it with no cell.
                        if(currJewel.basehold == null)
                        {
                            // 블럭이 보석을 범주에서 이동 시켰을 경우 범주에 보석이 없기 때문에 return false
                            return 0;
                        }

                        // When the jewel was handed down, its speed is kept in beforeSpeed and its
                        // position is recomputed against the new cell.
                        if(couldArrived == false)
                        {
							beforeSpeed = currJewel.speed;
                            v = currJewel.GetDelta(_delta);
                        }
                        else
                        {
                            LPDirection _direction = CheckCanSlide();

                            // A cupcake that reached a cupcake exit never slides away from it.
                            if(currJewel.IsCupCake && isCupCakeExit)
                            {
                                _direction = LPDirection.None;
                            }

                            if(_direction != LPDirection.None)
                            {
								beforeSpeed = currJewel.speed;
                                BaseHold _target = GetDirection(_direction);
                                _target.PushJewel(currJewel);

                                currJewel.Sliding(_direction);
                                v = currJewel.GetDelta(_delta);
                            }
                            else
                            {
                                // The jewel comes to rest: the recorded speed resets to 0, so the
                                // next jewel started from here begins from rest.
                                beforeSpeed = 0;
                                currJewel.Arrived();
                                v = Vector3.zero;
                                result = 0;
                            }
                        }
                    }

                    // Straight-down movement updates clipping on the jewel's current cell, which
                    // may differ from this one after a hand-off; any other direction removes
                    // clipping.
                    currJewel.transform.localPosition = v;
                    if(currJewel.moveDirection == LPDirection.South)
                        currJewel.basehold.UpdateClippingInfo();
                    else
                        currJewel.Unclip();
                }
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Stores this cell's grid coordinates as given, without range checks.
    /// </summary>
    public void SetXY(int x, int y)
    {
        _posX = x;
        _posY = y;
    }
}
