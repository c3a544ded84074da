/*
 * Implements how a board hold gains, loses and spreads fixtures that sit on top of or replace its
 * jewel: shields, chain locks, big chains, snowflakes, weather and suns. Each Equip method clears
 * the hold, places the fixture under `_platform` and sets `baseState` to Fixture with a matching
 * `_fixtureCategory`. The matching Destroy method removes the fixture and resets both fields to
 * Normal/None. Chains and snowflakes spread across the board through delayed callbacks and
 * stage-registered handlers. `Jewel.readyCount` and `_stage.chainCount` stay raised while trails
 * or chain reactions are still in flight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class BaseHold : StageObject {

    /// <summary>
    /// Stopping before starting restarts the smoke coroutine instead of running a second copy
    /// alongside it; the string form of StopCoroutine only stops coroutines that were started by
    /// the same name.
    /// </summary>
    public void AnimSmokeEffect() {
        StopCoroutine("play_effectBreakSmoke");
        StartCoroutine("play_effectBreakSmoke");
    }

    /// <summary>
    /// A second call on a hold that already has a shield does not create another shield object; it
    /// adds one durability, so shields stack hits.
    /// </summary>
    public void EquipShild(bool isBisymmetry = false) {
        // On first equip, the jewel and the other peripherals are cleared before the shield takes
        // the platform.
        if (_shild == null) {
            if (HasJewel()) {
                UnloadJewel();
            }

            RemoveAllPeripherals();

            GameObject shildObject = (GameObject)Instantiate(_shildPrefab);
            _shild = shildObject.GetComponent<Shild>();
            if (_shild) {
                _shild.name = _shildPrefab.name;
                _shild.transform.parent = _platform;
                // `isOdd` picks a depth of -35 or -36 for the shield, so shields on the two kinds
                // of holds sit at different z values.
                if (isOdd) {
                    _shild.transform.localPosition = new Vector3(0, 0, -35f);
                } else {
                    _shild.transform.localPosition = new Vector3(0, 0, -36f);
                }
                
                _shild.transform.localScale = Vector3.one;

                // The hold's state only becomes Fixture/Shild when the prefab actually has a
                // `Shild` component; otherwise the hold keeps its previous state.
                _shild.Init(_stage, this, isBisymmetry);

                baseState = BaseHoldState.Fixture;
                _fixtureCategory = FixtureCategory.Shild;
            }
        } else {
            _shild.durability++;
        }
    }

    /// <summary>
    /// Each hit removes one durability. For example, a shield equipped twice has durability 2: the
    /// first hit only shows the break visual, and the second destroys it.
    /// </summary>
    public void RemoveShild() {
        if (baseState != BaseHoldState.Fixture || _fixtureCategory != FixtureCategory.Shild) {
            return;
        }

        _shild.durability--;
        if (_shild.durability == 0) {
            StartCoroutine(play_effectBreakShuriken());
            DestroyShild();

            // The boss weak point is revealed only after the last shield on the stage is gone,
            // which `_stage.hasShild` reports after `DestroyShild` has run.
            if (!_stage.hasShild) {
                _stage.ShowBossWeakPoint();
            }
        } else {
            _shild.ShowBreakShild();
        }        
    }

    /// <summary>
    /// `DestroyImmediate` is used so that the shield is gone within this frame, before the
    /// stage-wide `hasShild` check that `RemoveShild` makes right after this call.
    /// </summary>
    public void DestroyShild() {
        if (_shild) {
            DestroyImmediate(_shild.gameObject);
            _shild = null;
        }
        baseState = BaseHoldState.Normal;
        _fixtureCategory = FixtureCategory.None;
    }

    /// <summary>
    /// Returns the chain lock on this hold, or null when the stage cap is reached or no chain lock
    /// object could be obtained.
    /// </summary>
    public ChainLock EquipChainLock() {
        Logger.Log("EquipChainLock Start");
        // The cap is checked before the existing-lock check, so at the cap even adding durability
        // to an existing lock is refused.
        if (_stage.chainLocks.Count >= EquipChainLockMax) {
            if (MapInfoTool.instance) {
                string text = string.Format("Can place it only {0} times", EquipChainLockMax);
                MapInfoTool.instance.SetSystemLabel(text);
            }
            return null;
        }

        // Jewel and peripheral clearing happens only for a new lock; stacking onto an existing
        // lock leaves the hold as it is.
        bool exist = ContainObject(Fly.Indexer.ChainLock);
        if (!exist) {
            if (HasJewel()) {
                UnloadJewel();
            }

            RemoveAllPeripheralsExceptJelly();
        }

        ChainLock chainLock = GetObject<ChainLock>(Fly.Indexer.ChainLock);
        if (chainLock) {
            if (exist == false) {
                chainLock.transform.parent = _platform;
                chainLock.transform.localPosition = new Vector3(0, 0, -35f);
                chainLock.transform.localScale = Vector3.one;
                chainLock.category = Category.Random;
                chainLock.durability = 1;

                // The stage list tracks holds, not lock objects, and this hold is added only once;
                // `DestroyChainLock` removes it again.
                _stage.chainLocks.Add(this);

                baseState = BaseHoldState.Fixture;
                _fixtureCategory = FixtureCategory.ChainLock;
            } else {
                chainLock.durability++;
            }

            return chainLock;
        }

        return null;
    }

    /// <summary>
    /// Breaking a lock plays an explosion and then, 0.2 seconds later, breaks any big chains on the
    /// six neighbouring holds.
    /// </summary>
    public void RemoveChainLock() {
        if (!ContainObject(Fly.Indexer.ChainLock)) {
            return;
        }

        PackedSprite bombExplosion = GetObject<PackedSprite>(Fly.Indexer.Explosion);
        if (bombExplosion) {
            Speaker.instance.Play(SoundTags.IG_FX_CHAINLOCK_BREAK);

            bombExplosion.transform.parent = this.transform;
            bombExplosion.transform.localPosition = new Vector3(0, 0, -75f);
            bombExplosion.transform.localScale = Vector3.one;
            bombExplosion.PlayAnim(0);
            // The explosion clears its own callback and releases itself with `RemoveObject` when
            // its animation finishes, independent of the lock's removal.
            bombExplosion.SetAnimCompleteDelegate(
                delegate (SpriteBase anim) {
                    bombExplosion.SetAnimCompleteDelegate(null);
                    RemoveObject(Fly.Indexer.Explosion);
                    bombExplosion = null;
                }
            );
        }

        // The lock is destroyed before the delayed neighbour scan, so a neighbour's cascade never
        // finds a chain here and cannot bounce back.
        DestroyChainLock();
        // `chainCount` stays raised from here until the delayed neighbour pass finishes, which
        // marks a chain reaction as in progress.
        _stage.chainCount++;
        StartCoroutine(_stage._delay(0.2f,
            delegate () {
                // `CollectNeighbors` is indexed 0 to 5, one slot per hex neighbour, and the null
                // check skips slots with no hold, for example at board edges.
                BaseHold[] neighbor = CollectNeighbors();
                for (int i = 0; i < 6; i++) {
                    if (neighbor[i] != null && neighbor[i].ContainObject(Fly.Indexer.BigChain)) {
                        neighbor[i].RemoveBigChain();
                    }
                }
                _stage.chainCount--;
            }
        ));
    }

    /// <summary>
    /// Removes the lock and its stage-list entry together, so `chainLocks.Count` keeps matching the
    /// holds that actually have a lock.
    /// </summary>
    public void DestroyChainLock() {
        if (ContainObject(Fly.Indexer.ChainLock)) {
            _stage.chainLocks.Remove(this);

            RemoveObject(Fly.Indexer.ChainLock);
            baseState = BaseHoldState.Normal;
            _fixtureCategory = FixtureCategory.None;
        }
    }

    /// <summary>
    /// Unlike chain locks, big chains do not stack durability; each call clears the jewel and
    /// peripherals and places the chain again.
    /// </summary>
    public void EquipBigChain() {
        if (HasJewel()) {
            UnloadJewel();
        }
        RemoveAllPeripheralsExceptJelly();

        BigChain bigChain = GetObject<BigChain>(Fly.Indexer.BigChain);
        if (bigChain) {
            bigChain.transform.parent = _platform;
            bigChain.transform.localPosition = new Vector3(0, 0, -35f);
            bigChain.transform.localScale = Vector3.one;

            baseState = BaseHoldState.Fixture;
            _fixtureCategory = FixtureCategory.BigChain;
        }
    }

    /// <summary>
    /// Breaking a big chain also breaks neighbouring big chains after 0.2 seconds. A connected
    /// group therefore falls one ring per step, and each step adds one to `chainCount` until its
    /// own scan ends.
    /// </summary>
    public void RemoveBigChain() {
        if (!ContainObject(Fly.Indexer.BigChain)) {
            return;
        }

        BreakBigChain breakBigChain = GetObject<BreakBigChain>(Fly.Indexer.BreakBigChain);
        if (breakBigChain) {
            Speaker.instance.Play(SoundTags.IG_FX_BIGCHAIN_BREAK);

            Vector3 pos = this.transform.position;
            pos.z -= 50f;
            breakBigChain.transform.position = pos;
            breakBigChain.transform.localScale = _stage.transform.localScale;

            // The break effect copies the chain's direction here, which must happen before
            // `DestroyBigChain` removes the chain below.
            BigChain bigChain = GetObject<BigChain>(Fly.Indexer.BigChain);
            if (bigChain) {
                breakBigChain.direction = bigChain.direction;
            }

            // The break effect is released only after the delay driven by its own `Play()` call,
            // not when the chain itself is removed.
            StartCoroutine(_stage._delay(
                breakBigChain.Play(),
                delegate () {
                    RemoveObject(Fly.Indexer.BreakBigChain);
                    breakBigChain = null;
                }
            ));
        }

        // Destroying the chain before the delayed scan is what stops the cascade: neighbours that
        // reach back find no BigChain here.
        DestroyBigChain();
        _stage.chainCount++;
        StartCoroutine(_stage._delay(0.2f,
            delegate () {
                BaseHold[] neighbor = CollectNeighbors();
                for (int i = 0; i < 6; i++) {
                    if (neighbor[i] != null && neighbor[i].ContainObject(Fly.Indexer.BigChain)) {
                        neighbor[i].RemoveBigChain();
                    }
                }
                _stage.chainCount--;
            }
        ));
    }

    public void DestroyBigChain() {
        if (ContainObject(Fly.Indexer.BigChain)) {
            RemoveObject(Fly.Indexer.BigChain);
            baseState = BaseHoldState.Normal;
            _fixtureCategory = FixtureCategory.None;
        }
    }

    /// <summary>
    /// `frozen` is the snowflake's starting stage. Spread snowflakes start at 0, and the jewel is
    /// unloaded only when the starting stage is 3 or more.
    /// </summary>
    public void EquipSnowFlake(int frozen) {
        if (HasJewel() && frozen >= 3) {
            UnloadJewel();
        }
        RemoveAllPeripheralsExceptJelly();

        SnowFlake snowFlake = GetObject<SnowFlake>(Fly.Indexer.SnowFlake);
        if (snowFlake) {
            snowFlake.transform.parent = _platform;
            snowFlake.transform.localPosition = new Vector3(0, 0, -25f);
            snowFlake.transform.localScale = Vector3.one;

            snowFlake.isDamaged = false;
            snowFlake.frozen = frozen;
            // Registers this hold's `FreezeSnowFlake` with the stage, which then calls it to
            // advance the freeze; it is unregistered on full freeze, on damage, or on destroy.
            _stage.AddFreezeSnowFlake(FreezeSnowFlake);

            baseState = BaseHoldState.Fixture;
            _fixtureCategory = FixtureCategory.SnowFlake;
        }
    }

    /// <summary>
    /// Plays the ice-break effect at this hold's world position, 50 units nearer the camera and at
    /// stage scale; the effect releases itself when the animation ends.
    /// </summary>
    public void AnimBreakSnowFlake() {
        PackedSprite breakSnowFlake = GetObject<PackedSprite>(Fly.Indexer.BreakIce);
        if (breakSnowFlake) {
            Vector3 pos = this.transform.position;
            pos.z -= 50f;
            breakSnowFlake.transform.position = pos;
            breakSnowFlake.transform.localScale = _stage.transform.localScale;
            breakSnowFlake.PlayAnim(0);
            breakSnowFlake.SetAnimCompleteDelegate((SpriteBase anim) => {
                breakSnowFlake.SetAnimCompleteDelegate(null);
                RemoveObject(Fly.Indexer.BreakIce);
                breakSnowFlake = null;
            }
            );
        }
    }

    /// <summary>
    /// Each call advances `frozen` by one and plays a break effect. Once the snowflake is full
    /// frozen the jewel is unloaded, and the next call unregisters this handler.
    /// </summary>
    public void FreezeSnowFlake() {
        Logger.Log("FreezeSnowFlake");
        if (!ContainObject(Fly.Indexer.SnowFlake)) {
            return;        
        }

        SnowFlake snowflake = GetObject<SnowFlake>(Fly.Indexer.SnowFlake);
        if (snowflake) {
            if (!snowflake.isFullFrozen) {
                Speaker.instance.Play(SoundTags.IG_FX_ICEFLAKE_BREAK_C);

                AnimBreakSnowFlake();
                snowflake.frozen++;

                // The check runs again right after the increment, so the jewel is dropped on the
                // same call that reaches full frozen.
                if (snowflake.isFullFrozen) {
                    if (HasJewel()) {
                        UnloadJewel();
                    }
                }
            } else {
                _stage.RemoveFreezeSnowFlake(FreezeSnowFlake);
            }
        }
    }

    /// <summary>
    /// Called through the stage after a fully frozen snowflake is hit: the snowflake shatters and
    /// sends up to three new snowflakes to Normal holds that have a jewel and no conveyor.
    /// </summary>
    public void MultiplySnowFlake() {
        if (!ContainObject(Fly.Indexer.SnowFlake)) {
            return;
        }

        List<BaseHold> candidateHyper = new List<BaseHold>();
        List<BaseHold> candidateEmpty = new List<BaseHold>();
        List<BaseHold> candidateChameleon = new List<BaseHold>();
        List<BaseHold> candidateBomb = new List<BaseHold>();

        // Holds are sorted into four buckets; jewels whose equipment matches none of the listed
        // kinds are left out.
        for (int i = 0; i < _stage.baseholds.Length; i++) {
            for (int j = 0; j < _stage.baseholds[i].Length; j++) {
                if (_stage.baseholds[i][j].baseState == BaseHoldState.Normal) {
                    BaseHold hold = _stage.baseholds[i][j];
                    if (hold.HasJewel() && !hold.ContainObject(Fly.Indexer.Conveyor)) {
                        if (hold.IsHyper) {
                            candidateHyper.Add(_stage.baseholds[i][j]);
                        } else if (hold.jewel.equipment == Equipment.Chameleon) {
                            candidateChameleon.Add(_stage.baseholds[i][j]);
                        } else if (hold.jewel.equipment == Equipment.Bomb || hold.jewel.equipment == Equipment.Mistery) {
                            candidateBomb.Add(_stage.baseholds[i][j]);
                        } else if (hold.jewel.equipment == Equipment.None || hold.jewel.equipment == Equipment.Random3001  || hold.jewel.equipment == Equipment.Coin) {
                            candidateEmpty.Add(_stage.baseholds[i][j]);
                        }
                    }
                }
            }
        }

        // Picks are taken by bucket priority: hyper, then plain, then chameleon, then bomb. For
        // example, 1 hyper hold and 5 plain holds give the 1 hyper plus 2 random plain holds.
        List<BaseHold> dests = new List<BaseHold>();
        while (dests.Count < 3) {
            int index = 0;
            if (candidateHyper.Count > 0) {
                index = Random.Range(0, candidateHyper.Count);
                dests.Add(candidateHyper[index]);
                candidateHyper.RemoveAt(index);
            } else if (candidateEmpty.Count > 0) {
                index = Random.Range(0, candidateEmpty.Count);
                dests.Add(candidateEmpty[index]);
                candidateEmpty.RemoveAt(index);
            } else if (candidateChameleon.Count > 0) {
                index = Random.Range(0, candidateChameleon.Count);
                dests.Add(candidateChameleon[index]);
                candidateChameleon.RemoveAt(index);
            } else if (candidateBomb.Count > 0) {
                index = Random.Range(0, candidateBomb.Count);
                dests.Add(candidateBomb[index]);
                candidateBomb.RemoveAt(index);
            } else {
                break;
            }
        }
        candidateHyper.Clear();
        candidateEmpty.Clear();
        candidateChameleon.Clear();
        candidateBomb.Clear();

        // With no eligible target, the snowflake still breaks and is removed, but no sound or
        // trails play.
        if (dests.Count == 0) {
            dests.Clear();
            AnimBreakSnowFlake();
            DestroySnowFlake();
            return;
        }

        Speaker.instance.Play(SoundTags.IG_FX_ICEFLAKE_BREAK_B);

        // Trails are started in random order; each one takes 0.3 seconds to fly.
        while (dests.Count > 0) {
            int index = Random.Range(0, dests.Count);
            SnowFlakeTrail(dests[index], 0.3f);
            dests.RemoveAt(index);
        }

        dests.Clear();
        AnimBreakSnowFlake();
        DestroySnowFlake();
    }

    /// <summary>
    /// Flies a trail from this hold to `dest` and equips a fresh snowflake there on arrival.
    /// `Jewel.readyCount` stays raised for the whole flight.
    /// </summary>
    private void SnowFlakeTrail(BaseHold dest, float dur) {
        Jewel.readyCount++;

        Vector3 src = this.transform.position;
        src.z -= 200f;
        Vector3 goal = dest.transform.position;
        goal.z -= 200f;

        SnowFlakeTrail trail = dest.GetObject<SnowFlakeTrail>(Fly.Indexer.SnowFlakeTrail);
        if (trail) {
            trail.transform.parent = null;
            trail.transform.position = src;
            trail.transform.localScale = _stage.transform.localScale;

            Vector3 path = goal - src;
            float angle = 0;
            // The flight angle in degrees is taken from atan and shifted by 180 for leftward
            // paths. For example, path (-1, 1) gives atan(-1) = -45, then +180 = 135; with x = 0,
            // atan of ±infinity gives ±90.
            if (path.x >= 0) {
                angle = Mathf.Atan(path.y / path.x) * Mathf.Rad2Deg;
            } else {
                angle = Mathf.Atan(path.y / path.x) * Mathf.Rad2Deg + 180.0f;
            }
            trail.angle = angle;

            // Marking `dest` as Fixture at launch makes later Normal-only scans skip it while the
            // trail is still flying.
            dest.baseState = BaseHoldState.Fixture;
            AnimateScale.Do(trail.gameObject, EZAnimation.ANIM_MODE.By, Vector3.zero, Vector3.one, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.StrongEaseOut), 0.2f, 0.0f, null, null);
            AnimatePosition.Do(trail.gameObject, EZAnimation.ANIM_MODE.To, goal,
                EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.StrongEaseOut),
                dur, 0.0f, null,
                delegate (EZAnimation anim) {
                    Jewel.readyCount--;

                    dest.AnimBreakSnowFlake();
                    // Spread snowflakes start at frozen 0, so `EquipSnowFlake` keeps the
                    // destination's jewel.
                    dest.EquipSnowFlake(0);

                    dest.RemoveObject(Fly.Indexer.SnowFlakeTrail);
                    trail = null;
                }
            );
        } else {
            // Without a trail object no callback will run, so the count is dropped at once to stay
            // balanced.
            Jewel.readyCount--;
        }
    }

    /// <summary>
    /// A snowflake below frozen 3 breaks outright. At 3 or more, the first hit only damages it and
    /// switches its stage handler from freezing to multiplying; further hits do nothing.
    /// </summary>
    public void RemoveSnowFlake() {
        if (!ContainObject(Fly.Indexer.SnowFlake)) {
            return;
        }

        SnowFlake snowFlake = GetObject<SnowFlake>(Fly.Indexer.SnowFlake);
        if (snowFlake) {
            if (snowFlake.frozen < 3) {
                Speaker.instance.Play(SoundTags.IG_FX_ICEFLAKE_BREAK_A);

                AnimBreakSnowFlake();
                DestroySnowFlake();
            } else if (snowFlake.isDamaged == false) {
                Speaker.instance.Play(SoundTags.IG_FX_ICEFLAKE_BREAK_A);

                AnimBreakSnowFlake();
                snowFlake.isDamaged = true;

                // Swapping the handlers means the stage next calls `MultiplySnowFlake` for this
                // hold instead of `FreezeSnowFlake`.
                _stage.RemoveFreezeSnowFlake(FreezeSnowFlake);
                _stage.AddMultiplySnowFlake(MultiplySnowFlake);
            }
        }
    }

    /// <summary>
    /// Both stage handlers are unregistered, so a removed snowflake is never frozen or multiplied
    /// again.
    /// </summary>
    public void DestroySnowFlake() {
        if (ContainObject(Fly.Indexer.SnowFlake)) {
            _stage.RemoveFreezeSnowFlake(FreezeSnowFlake);
            _stage.RemoveMultiplySnowFlake(MultiplySnowFlake);
            RemoveObject(Fly.Indexer.SnowFlake);
            baseState = BaseHoldState.Normal;
            _fixtureCategory = FixtureCategory.None;
        }
    }

    /// <summary>
    /// A weather fixture is placed at most once; a hold that already has one is left unchanged.
    /// </summary>
    public void EquipWeather() {
        if (ContainObject(Fly.Indexer.Weather)) {
            return;
        }

        if (HasJewel()) {
            UnloadJewel();
        }
        RemoveAllPeripherals();

        Weather weather = GetObject<Weather>(Fly.Indexer.Weather);
        if (weather) {
            weather.transform.parent = _platform;
            weather.transform.localPosition = new Vector3(0, 0, -25f);
            weather.transform.localScale = Vector3.one;

            weather.Init();
            // `UpdateSize` is driven by the sine generator until `DestroyWeather` removes it, so
            // the two calls must stay paired.
            SineGenerator.instance.AddSlow(weather.UpdateSize);

            baseState = BaseHoldState.Fixture;
            _fixtureCategory = FixtureCategory.Firefly;            
        }
    }

    /// <summary>
    /// Each hit adds charge. Once fully charged, after a short delay and only if the stage is still
    /// running, the stage is told to spread suns and a Fall event is queued if none is pending.
    /// </summary>
    public void RemoveWeather() {
        if (!ContainObject(Fly.Indexer.Weather)) {
            return;
        }

        Weather weather = GetObject<Weather>(Fly.Indexer.Weather);
        if (weather) {
            weather.charge++;

            if (weather.isFullCharged) {
                StartCoroutine(_delay(
                    delegate () {
                        if (!_stage.isFinished) {
                            _stage.AddEquipFireflyLight(EquipSunRandomly);

                            if (_stage.HasEvent(typeof(Stage.Fall)) == false) {
                                _stage.AddLast(new Stage.Fall(_stage));
                            }
                        }
                    }
                ));
            }
        }
    }

    /// <summary>
    /// Waits 0.45 seconds through the stage's delay coroutine, then one more frame, then runs
    /// `next`.
    /// </summary>
    public IEnumerator _delay(System.Action next) {
        yield return StartCoroutine(_stage._delay(0.45f, null));
        yield return null;
        next();
    }

    /// <summary>
    /// Unregisters the sun spreader and the size animation before the weather object is released.
    /// </summary>
    public void DestroyWeather() {
        if (!ContainObject(Fly.Indexer.Weather)) {
            return;
        }

        _stage.RemoveEquipFireflyLight(EquipSunRandomly);
        Weather weather = GetObject<Weather>(Fly.Indexer.Weather);
        if (weather) {
            SineGenerator.instance.RemoveSlow(weather.UpdateSize);
        }

        RemoveObject(Fly.Indexer.Weather);
        baseState = BaseHoldState.Normal;
        _fixtureCategory = FixtureCategory.None;
    }

    /// <summary>
    /// Resetting the charge to 0 restarts the count of hits needed before suns spread again.
    /// </summary>
    public void RestoreWeather() {
        Weather weather = GetObject<Weather>(Fly.Indexer.Weather);
        if (weather) {
            weather.charge = 0;
        }
    }

    /// <summary>
    /// A hold without a jewel first gets a random one, because the sun is carried by the jewel's
    /// equipment.
    /// </summary>
    public void EquipSun() {
        if (!HasJewel()) {
            AddJewel(Category.Random);
        }
        jewel.EquipFireFlyLight();
    }

    public void BreakSunEffect() {
        StartCoroutine("play_effectSun");
    }

    /// <summary>
    /// When no sun trail is shown, the sun is captured for the scoreboard on the spot.
    /// </summary>
    public void RemoveSun() {
        if (!ShowSunTrail(0.25f, null)) {
            CaptureSun();
        }
    }

    public void DestroySun() {
        if (!ContainObject(Fly.Indexer.Sun)) {
            return;
        }

        RemoveObject(Fly.Indexer.Sun);
        baseState = BaseHoldState.Normal;
        _fixtureCategory = FixtureCategory.None;
    }

    /// <summary>
    /// Counts a captured sun toward the current mission; other mission types ignore it.
    /// </summary>
    private void CaptureSun() {
        if (Scoreboard.instance.missionType == MissionType.BossClear) {
            // A sun counts for objective 6, the goal its trail flies to (ShowSunTrail).
            if (Scoreboard.instance.Achieve(6, 0)) {
                Scoreboard.instance.Capture(this, 6, 1);
                // Clear is queued only when the goal is met, no stage event is pending and no
                // trails are in flight (`readyCount` 0).
                if (Scoreboard.instance.IsAchieved() && !_stage.HasEvent() && Jewel.readyCount == 0) {
                    _stage.AddLast(new Stage.CheckClear());
                }
            }
        } else if (Scoreboard.instance.missionType == MissionType.Collect) {
            if (Scoreboard.instance.Achieve((int)CollectCategory.eGoldPic, 0)) {
                Scoreboard.instance.Capture(this, (int)CollectCategory.eGoldPic, 1);
            }
        }
    }

    /// <summary>
    /// Sends up to three sun trails to Normal holds with a changeable jewel that is not already a
    /// sun and has no conveyor. Ordinary jewels are picked before hyper ones, and the weather's
    /// charge is reset afterwards.
    /// </summary>
    public void EquipSunRandomly() {
        if (!ContainObject(Fly.Indexer.Weather)) {
            return;
        }

        List<BaseHold> candidates= new List<BaseHold>();
        List<BaseHold> hypers = new List<BaseHold>();
        for (int i = 0; i < _stage.baseholds.Length; i++) {
            for (int j = 0; j < _stage.baseholds[i].Length; j++) {
                if (_stage.baseholds[i][j].baseState == BaseHoldState.Normal) {
                    BaseHold hold = _stage.baseholds[i][j];
                    if (hold.HasJewel() && hold.jewel.isChangeable && hold.jewel.equipment != Equipment.FireFlyLight && !hold.ContainObject(Fly.Indexer.Conveyor)) {
                        if (hold.jewel.equipment == Equipment.Hyper) {
                            hypers.Add(_stage.baseholds[i][j]);
                        } else {
                            candidates.Add(_stage.baseholds[i][j]);
                        }
                    }
                }
            }
        }

        // The extra `readyCount` around the loop keeps the count above zero while the trails are
        // being started.
        int count = 0;
        if (candidates.Count > 0 || hypers.Count > 0) {
            Speaker.instance.Play(SoundTags.IG_FX_SUN_A);
            Jewel.readyCount++;
            for (; count < 3; count++) {
                int index = 0;
                if (candidates.Count > 0) {
                    index = Random.Range(0, candidates.Count);
                    ShowSunTrail(candidates[index], 0.7f);
                    candidates.RemoveAt(index);
                } else if (hypers.Count > 0) {
                    index = Random.Range(0, hypers.Count);
                    ShowSunTrail(hypers[index], 0.7f);
                    hypers.RemoveAt(index);
                } else {
                    break;
                }
            }
            Jewel.readyCount--;
        }
        candidates.Clear();
        hypers.Clear();

        // The charge is reset even when no target was found.
        RestoreWeather();

        Logger.Log("EquipSunRandomly End");
    }

    /// <summary>
    /// Flies a sun trail from this hold to `dest` over `dur` seconds; on arrival `dest` plays the
    /// sun effect, releases the trail and equips a sun.
    /// </summary>
    private void ShowSunTrail(BaseHold dest, float dur) {
        GameObject sunTrailGo = dest.GetObject(Fly.Indexer.SunTrail);
        if (sunTrailGo) {
            Jewel.readyCount++;

            Vector3 src = this.transform.position;
            src.z -= 200f;
            Vector3 goal = dest.transform.position;
            goal.z -= 200f;

            sunTrailGo.transform.parent = null;
            sunTrailGo.transform.position = src;
            sunTrailGo.transform.localScale = _stage.transform.localScale;

            // The destination is set to Normal at launch, so it still counts as eligible in later
            // Normal-only scans.
            dest.baseState = BaseHoldState.Normal;
            AnimateScale.Do(sunTrailGo.gameObject, EZAnimation.ANIM_MODE.By, Vector3.zero, Vector3.one, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.StrongEaseOut), 0.2f, 0.0f, null, null);
            AnimatePosition.Do(sunTrailGo.gameObject, EZAnimation.ANIM_MODE.To, goal,
                EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.StrongEaseOut),
                dur, 0.0f, null,
                delegate (EZAnimation anim) {
                    Jewel.readyCount--;

                    dest.BreakSunEffect();
                    dest.RemoveObject(Fly.Indexer.SunTrail);
                    dest.EquipSun();
                }
            );
        }
    }
}
