/*
 * Resolves a swap that involves at least one hyper jewel. Process takes the stage, picks one
 * effect from the two jewels' hyper categories, records it with the scoreboard, the history and
 * breakHyperTurn, and plays a sound. It then either bangs holds at once or starts a coroutine that
 * sends trails across the board. Each coroutine raises stage.hyperBangCount and Jewel.readyCount
 * for its whole run, and the non-hyper trails raise them from launch to landing, so both counters
 * return to their prior values only after every trail has landed. Process must run first, because
 * it sets _stage, which all other methods read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static Fly;

public partial class Stage : MonoBehaviour
{
    public partial class HyperCombination : IEvent
    {
        /// <summary>
        /// rhs may be null. Process tests it first and takes the hyper-normal path when it is.
        /// </summary>
        readonly Jewel lhs, rhs;
        /// <summary>
        /// Set only in Process, and every other method reads it, so none of them may run before
        /// Process.
        /// </summary>
        Stage _stage;

        float _delayTime;
        /// <summary>
        /// This category is passed to every Bang call here. When _BreakSameCategoryJewels has no
        /// partner hold, it is also the colour that method looks for.
        /// </summary>
        Category _trigger;
        /// <summary>
        /// True only in the rainbow-rainbow branch. Both non-hyper trail callbacks check it to skip
        /// their per-hit break sound, since that branch plays one combined sound. Process resets it
        /// each time.
        /// </summary>
        bool _rainbowRainbow;

        /// <summary>
        /// Only stores its arguments. Nothing touches the stage until Process receives it.
        /// </summary>
        public HyperCombination(Jewel lhs, Jewel rhs, Category trigger)
        {
            _delayTime = 0.5f;

            this.lhs = lhs;
            this.rhs = rhs;
            _trigger = trigger;
        }

        public void Process(Stage s)
        {
            _stage = s;
            // The event is taken off the stage before any effect starts.
            s.Remove(this);
            var setOfSequences = _stage.judge.setOfSequences;
            // Any sequence whose joint is one of the combined jewels drops that jewel. A sequence
            // whose joint is lhs drops only lhs, even if rhs is also in it.
            foreach (Sequence seq in setOfSequences) {
                if (seq.joint == lhs) {
                    seq.Remove(lhs);
                } else if (rhs && seq.joint == rhs) {
                    seq.Remove(rhs);
                }
            }

            // register for collectible cat score 
            {
                _rainbowRainbow = false;
                if (GameUIControl.instance) {
                    GameUIControl.instance.background.ShowAnimationHappy();
                }

                // With a partner, the branches are tried in this order: rainbow pair, one rainbow,
                // five with four, four with five, five pair, then any other pair. The first test
                // that passes wins.
                if (rhs) // hyper-hyper
                {
                    if (lhs.hyperCategory == HyperCategory.I && rhs.hyperCategory == HyperCategory.I) // infinity backfire
                    {
                        // Every branch registers with the scoreboard only on HyperClear missions
                        // and only when Achieve accepts the code. Capture is then called once per
                        // jewel, with 0 for lhs and 1 for rhs as its third argument.
                        if ((Scoreboard.instance.missionType == MissionType.HyperClear) &&
                            Scoreboard.instance.Achieve((int) HyperCategory.CombII, 0))
                        {
                            Scoreboard.instance.Capture(lhs.basehold, (int) lhs.category, 0, (int) lhs.hyperCategory,
                                (int) HyperCategory.CombII);
                            Scoreboard.instance.Capture(rhs.basehold, (int) rhs.category, 1, (int) rhs.hyperCategory,
                                (int) HyperCategory.CombII);
                        }

                        // History and breakHyperTurn are updated whatever the mission type.
                        _stage._history.AddHistory(HyperCategory.CombII);
                        _rainbowRainbow = true;
                        // lhs's hold is the source of every trail. rhs's hold is the remainder,
                        // which bursts together with lhs once the sweep ends.
                        _stage.StartCoroutine(_BreakAllJewels(lhs.basehold, rhs.basehold));
                        Speaker.instance.Play(SoundTags.IG_FX_HYPER_COMBI_RAINBOW_RAINBOW);
                        _stage.breakHyperTurn = _stage.breakHyperTurn | HyperCategory.CombII;
                    }
                    else if (lhs.hyperCategory == HyperCategory.I || rhs.hyperCategory == HyperCategory.I) // infinity flower
                    {
                        // compareValue stays 0 unless both jewels report IsHyper. Then it becomes
                        // the OR of both categories and 0x2000, for example A | B | 0x2000.
                        int compareValue = 0;
                        if (lhs.IsHyper && rhs.IsHyper) {
                            compareValue = (int)lhs.hyperCategory | (int)rhs.hyperCategory | 0x2000;
                        }

                        // J-39 : 패시브 스킬(8)을 모두 *떨어 내도록 함.
                        compareValue &= 0xFFF8;

                        // The mask has now cleared the low three bits and every bit above 15. For
                        // example, 0x12345 becomes 0x2340.
                        if ((Scoreboard.instance.missionType == MissionType.HyperClear) &&
                            Scoreboard.instance.Achieve(compareValue, 0))
                        {
                            Scoreboard.instance.Capture(lhs.basehold, (int) lhs.category, 0, (int) lhs.hyperCategory,
                                compareValue);
                            Scoreboard.instance.Capture(rhs.basehold, (int) rhs.category, 1, (int) rhs.hyperCategory,
                                compareValue);
                        }

                        // When compareValue is 0, the history still gets an entry of category 0.
                        _stage._history.AddHistory((HyperCategory) compareValue);
                        // seed is the rainbow jewel and pivot its partner. The partner's colour,
                        // and its hyper kind if it has one, decide which holds the rainbow reaches
                        // and what happens to them.
                        var seed = lhs.hyperCategory == HyperCategory.I ? lhs : rhs;
                        var pivot = lhs.hyperCategory != HyperCategory.I ? lhs : rhs;
                        _stage.StartCoroutine(_BreakSameCategoryJewels(seed.basehold, pivot.basehold));
                    }
                    else if (IsFiveSequence(lhs) && (rhs.hyperCategory & HyperCategory.Four) == HyperCategory.Four) // 5 flower
                    {
                        // The code is lhs's category with 0x00100 and 0x02000 set.
                        var compareValue = (int) lhs.hyperCategory | 0x00100 | 0x02000;
                        if ((Scoreboard.instance.missionType == MissionType.HyperClear) &&
                            Scoreboard.instance.Achieve(compareValue, 0))
                        {
                            Scoreboard.instance.Capture(lhs.basehold, (int) lhs.category, 0, (int) lhs.hyperCategory,
                                compareValue);
                            Scoreboard.instance.Capture(rhs.basehold, (int) rhs.category, 1, (int) rhs.hyperCategory,
                                compareValue);
                        }

                        _stage._history.AddHistory((HyperCategory) compareValue);
                        Speaker.instance.Play(SoundTags.IG_FX_HYPER_COMBI_SPRITE_FLOWER);
                        _stage.breakHyperTurn = _stage.breakHyperTurn | lhs.hyperCategory | HyperCategory.Four |
                                                HyperCategory.CombFF;

                        // The four-jewel rhs sets the line directions. lhs is passed as the second
                        // hold, which also receives NormalBang.
                        BreakThreeLines(rhs, lhs);
                    }
                    else if (IsFiveSequence(rhs) && (lhs.hyperCategory & HyperCategory.Four) == HyperCategory.Four) //5 flower
                    {
                        // Mirror of the branch above, with the roles swapped: the code is built
                        // from rhs, and lhs sets the lines.
                        var compareValue = (int) rhs.hyperCategory | 0x00100 | 0x2000;
                        if ((Scoreboard.instance.missionType == MissionType.HyperClear) &&
                            Scoreboard.instance.Achieve(compareValue, 0))
                        {
                            Scoreboard.instance.Capture(lhs.basehold, (int) lhs.category, 0, (int) lhs.hyperCategory,
                                compareValue);
                            Scoreboard.instance.Capture(rhs.basehold, (int) rhs.category, 1, (int) rhs.hyperCategory,
                                compareValue);
                        }

                        _stage._history.AddHistory((HyperCategory) compareValue);
                        Speaker.instance.Play(SoundTags.IG_FX_HYPER_COMBI_SPRITE_FLOWER);
                        _stage.breakHyperTurn = _stage.breakHyperTurn | rhs.hyperCategory | HyperCategory.Four |
                                                HyperCategory.CombFF;
                        BreakThreeLines(lhs, rhs);
                    }
                    else if (IsFiveSequence(lhs) && IsFiveSequence(rhs)) //5 5 flower
                    {
                        // Both jewels are five sequences. The code is their ORed categories with
                        // 0x2000.
                        var compareValue = (int) lhs.hyperCategory | (int) rhs.hyperCategory | 0x2000;
                        if ((Scoreboard.instance.missionType == MissionType.HyperClear) &&
                            Scoreboard.instance.Achieve(compareValue, 0))
                        {
                            Scoreboard.instance.Capture(lhs.basehold, (int) lhs.category, 0, (int) lhs.hyperCategory,
                                compareValue);
                            Scoreboard.instance.Capture(rhs.basehold, (int) rhs.category, 1, (int) rhs.hyperCategory,
                                compareValue);
                        }

                        _stage._history.AddHistory((HyperCategory) compareValue);
                        // The HashSet merges the overlapping neighbour rings, so each hold is
                        // swept at most once.
                        var targets = new HashSet<BaseHold>();
                        // For lhs, the set gets the neighbours of each non-null neighbour, and
                        // then the neighbour list itself.
                        var bholds = lhs.basehold.CollectNeighbors();
                        foreach (var bh in bholds)
                        {
                            if (bh)
                            {
                                targets.UnionWith(bh.CollectNeighbors());
                            }
                        }

                        targets.UnionWith(bholds);

                        // For rhs, the loop adds the neighbours of each non-null neighbour.
                        bholds = rhs.basehold.CollectNeighbors();
                        foreach (var bh in bholds)
                        {
                            if (bh)
                            {
                                targets.UnionWith(bh.CollectNeighbors());
                            }
                        }

                        // The sweep sends trails from lhs's hold to the breakable targets in
                        // random order.
                        _stage.StartCoroutine(_ShowHyperCombiBlockAni(targets, lhs, rhs));
                        Speaker.instance.Play(SoundTags.IG_FX_HYPER_COMBI_FLOWER_FLOWER);
                        _stage.breakHyperTurn = _stage.breakHyperTurn |
                                                lhs.hyperCategory | rhs.hyperCategory | HyperCategory.CombFF;
                    }
                    else
                    {
                        // Regist for collectable cat score
                        if ((Scoreboard.instance.missionType == MissionType.HyperClear) &&
                            Scoreboard.instance.Achieve((int) HyperCategory.CombFF, 0))
                        {
                            // Any other pair of hypers falls here, under the CombFF code.
                            Scoreboard.instance.Capture(lhs.basehold, (int) lhs.category, 0, (int) lhs.hyperCategory,
                                (int) HyperCategory.CombFF);
                            Scoreboard.instance.Capture(rhs.basehold, (int) rhs.category, 1, (int) rhs.hyperCategory,
                                (int) HyperCategory.CombFF);
                        }

                        _stage._history.AddHistory(HyperCategory.CombFF);

                        Speaker.instance.Play(SoundTags.IG_FX_HYPER_COMBI_SPRITE_SPRITE);
                        // Both jewels are flagged for the combination sound before they are
                        // banged.
                        lhs.basehold.jewel.hyperCombiSound = true;
                        rhs.basehold.jewel.hyperCombiSound = true;
                        _stage.breakHyperTurn = _stage.breakHyperTurn | HyperCategory.CombFF;
                        // Each hold is banged with the trigger category and false, false, so the
                        // two hypers go off on their own.
                        lhs.basehold.Bang(_trigger, false, false);
                        rhs.basehold.Bang(_trigger, false, false);
                    }
                }
                else // hyper-normal
                {
                    // Only a rainbow lhs has an effect with a normal partner. With no remainder,
                    // the coroutine looks for the _trigger colour and breaks those holds instead
                    // of converting them.
                    if (lhs.hyperCategory == HyperCategory.I) // infinity
                    {
                        _stage.StartCoroutine(_BreakSameCategoryJewels(lhs.basehold, null));
                    }
                    else
                    {
                        // Any other hyper kind without a partner only logs an error. The event was
                        // already removed from the stage above.
                        Logger.LogError("Right hand side of HyperCombination is not set.");
                    }
                }
            }
        }

        /// <summary>
        /// This is true only when every bit of HyperCategory.I is set in the jewel's category,
        /// not merely some of them.
        /// </summary>
        bool IsFiveSequence(Jewel j)
        {
            return (j.hyperCategory & HyperCategory.I) == HyperCategory.I;
        }

        /// <summary>
        /// Rainbow-rainbow sweep. Every hold the stage returns gets one turn, picked at random
        /// without repeats. Only breakable holds receive a trail, but every pick waits the same
        /// delay. Both counters drop only after the final 0.2 s wait.
        /// </summary>
        IEnumerator _BreakAllJewels(BaseHold target, BaseHold remainder)
        {
            _stage.hyperBangCount++;
            Jewel.readyCount++;

            List<BaseHold> targets = _stage.CollectBaseHold();

            // remainder.jewel is read here, so the remainder hold must carry a jewel.
            target.highlighted = true;
            target.jewel.breakIHyper = true;
            remainder.jewel.breakIHyper = true;

            // The delay spreads the sweep over about 1.6 s whatever the board size. With 64 holds,
            // each step waits 1.6 / 64 = 0.025 s. An empty list gives 0 and skips the loop.
            var delay = (targets.Count > 0) ? 1.6f / targets.Count : 0.0f;
            while (targets.Count > 0)
            {
                // Random.Range with int bounds excludes the upper one, so index is always valid.
                // Removing the pick afterwards keeps any hold from being chosen twice.
                var index = Random.Range(0, targets.Count);
                if (targets[index].isBreakable)
                {
                    // Each trail raises the counters itself and lowers them when it lands 0.5 s
                    // later, so they stay raised past the end of this loop.
                    ShowSuperRainbowTrailEffect(target, targets[index], 0.5f, _trigger);
                }
                targets.RemoveAt(index);
                yield return new WaitForSeconds(delay);
            }

            // The two combined holds burst after the last trail is launched, while that trail may
            // still be in flight.
            target.NormalBang(false, false);
            remainder.NormalBang(false, false);

            yield return new WaitForSeconds(0.2f);

            _stage.hyperBangCount--;
            Jewel.readyCount--;
        }

        /// <summary>
        /// target is the rainbow jewel's hold and remainder is the partner, or null. Every other
        /// breakable hold of the partner's colour gets a rainbow trail: a plain partner breaks
        /// them, a hyper partner turns them into hypers of its kind, which go off after the last
        /// trail lands. The counters are held up for the whole coroutine, across all its yields.
        /// </summary>
        IEnumerator _BreakSameCategoryJewels(BaseHold target, BaseHold remainder)
        {
            _stage.hyperBangCount++;
            Jewel.readyCount++;

            // Without a partner, the colour comes from _trigger and hyperCategory stays Normal.
            // For example, a plain partner of colour X makes every other breakable X hold a break
            // target.
            var target_category = remainder ? remainder.category : _trigger;
            var hyperCategory = (remainder && remainder.IsHyper) ? remainder.jewel.hyperCategory : HyperCategory.Normal;
            var targets = _stage.CollectBaseHold();

            target.highlighted = true;
            target.jewel.breakIHyper = true;
            foreach (var bh in targets)
            {
                // The combined holds, unbreakable holds and other colours are skipped without any
                // wait. Each hit costs 0.125 s, so six matches take 0.75 s before the final 0.5 s
                // wait.
                if (bh == target || bh == remainder || !bh.isBreakable || bh.category != target_category)
                {
                    continue;
                }

                if (hyperCategory != HyperCategory.Normal)
                {
                    RainbowTrailHyper(target, bh, 0.5f, hyperCategory);
                }
                else
                {
                    ShowRainbowTrailEffect(target, bh, 0.5f, _trigger);
                }
                yield return new WaitForSeconds(0.125f);
            }

            // The last trail takes 0.5 s to land.
            yield return new WaitForSeconds(0.5f);

            // This scan checks only IsHyper and colour, not isBreakable or whether a trail reached
            // the hold. So matching hypers that existed before the trails go off as well.
            if (hyperCategory != HyperCategory.Normal)
            {
                foreach (var bh in targets)
                {
                    if (bh != target && bh != remainder && bh.IsHyper && bh.category == target_category)
                    {
                        bh.Bang(_trigger, true, true);
                    }
                }
            }

            target.NormalBang(false, false);
            // remainder is null on the hyper-normal path, so it bursts only when present.
            if (remainder)
            {
                remainder.NormalBang(false, false);
            }

            yield return new WaitForSeconds(0.2f);

            _stage.hyperBangCount--;
            Jewel.readyCount--;
        }

        /// <summary>
        /// Carries a hyper kind to one hold. On landing, the hold is highlighted, loses at most one
        /// of chain, pak or snowflake, pays its passive bonus and is equipped with hyperCategory.
        /// It leaves both counters alone, because the calling coroutine holds them.
        /// </summary>
        void RainbowTrailHyper(BaseHold begin, BaseHold dest, float dur, HyperCategory hyperCategory)
        {
            // Both endpoints shift by the same -200 on z, so the trail keeps a fixed depth offset
            // from the board.
            var beginPos = begin.transform.position;
            beginPos.z -= 200.0f;
            var destPos = dest.transform.position;
            destPos.z -= 200.0f;

            // The trail object comes from the stage's flyweight pool and goes back in the landing
            // callback. Clearing its parent makes the position below a world position.
            var go = (GameObject) _stage.flyweights.Acquire(10);
            var trail = go.GetComponent<TrailAnimation>();
            trail.transform.parent = null;
            trail.transform.position = beginPos;
            trail.Clear();
            trail.Play();

            // The star scales up from zero over 0.1 s while the trail moves to destPos over dur
            // seconds. Everything after that happens in the completion callback.
            AnimateScale.Do(trail._star.gameObject, EZAnimation.ANIM_MODE.FromTo, Vector3.zero, Vector3.one, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalIn), 0.1f, 0.0f, null, null);
            AnimatePosition.Do(trail.gameObject, EZAnimation.ANIM_MODE.To, destPos, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalIn), dur, 0.0f, null,
                anim => {
                    Speaker.instance.Play(SoundTags.IG_FX_HYPER_COMBI_RAINBOW_STFS);
                    dest.highlighted = true;
                    dest.ShowHyperCombiParticle();
                    if (dest.jewel)
                    {
                        dest.jewel.AddBustRainbow();
                    }

                    // Remove Effects
                    if (dest.ContainObject(Fly.Indexer.Chain)) {
                        dest.RemoveChain();
                    }
                    else if (dest.ContainObject(Fly.Indexer.BlockPak)) {
                        dest.RemovePak();
                    }
                    else if (dest.ContainObject(Fly.Indexer.SnowFlake)) {
                        dest.RemoveSnowFlake();
                    }

                    // Apply passive skill
                    if (dest.jewel)
                    {
                        // A jewel with no equipment adds its jewelTurn to the stage's turns, and a
                        // coin jewel adds its jewelCoin. Other equipment pays nothing, yet every
                        // jewel here is still equipped and counted.
                        if (dest.jewel.equipment == Equipment.NONE)
                        {
                            _stage.controls.turn += dest.jewel.jewelTurn;
                            dest.AnimWing(dest.jewel.jewelTurn);
                        }
                        else if (dest.jewel.equipment == Equipment.Coin)
                        {
                            _stage.controls.coin += dest.jewel.jewelCoin;
                            dest.AnimCoin();
                        }

                        dest.jewel.EquipHyper(hyperCategory);
                        _stage._history.AddEquipHyperCount();
                    }

                    // The pooled object is cleared and released once. The captured trail reference
                    // is then nulled.
                    if (trail)
                    {
                        trail.Clear();
                        trail.ResetPosition();
                    }
                    if (go != null)
                    {
                        _stage.flyweights.Release(go);
                    }
                    trail = null;
                });

        }

        /// <summary>
        /// Breaks one hold with a pooled trail. It raises both counters at launch and lowers them
        /// in the landing callback, so each trail in flight keeps them above their prior values.
        /// </summary>
        void ShowRainbowTrailEffect(BaseHold begin, BaseHold dest, float dur, Category trigger)
        {
            _stage.hyperBangCount++;
            Jewel.readyCount++;

            var beginPos = begin.transform.position;
            beginPos.z -= 200.0f;
            var destPos = dest.transform.position;
            destPos.z -= 200.0f;

            var go = (GameObject) _stage.flyweights.Acquire(10);
            var trail = go.GetComponent<TrailAnimation>();
            trail.transform.parent = null;
            trail.transform.position = beginPos;
            trail.Clear();
            trail.Play();

            AnimateScale.Do(trail._star.gameObject, EZAnimation.ANIM_MODE.FromTo, Vector3.zero, Vector3.one, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalIn), 0.1f, 0.0f, null, null);
            AnimatePosition.Do(trail.gameObject, EZAnimation.ANIM_MODE.To, destPos, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalIn), dur, 0.0f, null,
                anim => {
                    if (!_rainbowRainbow) {
                        Speaker.instance.Play(SoundTags.IG_FX_HYPER_BREAK_RAINBOW);
                    }
                        
                    // jewel is read once, before Bang, so SetRainbowFrame and CoverOff act on that
                    // same object whatever dest.jewel refers to after Bang.
                    Jewel jewel = dest.jewel;
                    if (jewel)
                    {
                        jewel.AddBustRainbow();
                        dest.SetCombiEffectEnable();

                        dest.Bang(_trigger, false, true);

                        // Jewel 에서 Bang 시점을 모르기 때문에 Stage 에서 강제로 호출해 준다.
                        if (jewel.SetRainbowFrame())
                        {
                            // When SetRainbowFrame returns true, the sprite grows from 1 to 1.15
                            // in x and y over 0.4 s.
                            jewel.animScale = AnimateScale.Do(jewel.sprite.gameObject, EZAnimation.ANIM_MODE.FromTo, Vector3.one, new Vector3(1.15f, 1.15f, 1.0f),
                                EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.4f, 0.0f, null, null);
                        }
                    }
                    else
                    {
                        // An empty hold is banged the same way, only without the bust, the frame
                        // and CoverOff.
                        dest.Bang(_trigger, false, true);
                    }
                        
                    // The counters drop here, matching the raise at launch, before CoverOff and
                    // the pool release.
                    Jewel.readyCount--;
                    _stage.hyperBangCount--;
                    if (jewel)
                    {
                        jewel.CoverOff();
                    }

                    if (trail)
                    {
                        trail.Clear();
                        trail.ResetPosition();
                    }
                    if (go != null)
                    {
                        _stage.flyweights.Release(go);
                    }
                    trail = null;
                });

        }

        /// <summary>
        /// Sweep variant. The trail object belongs to dest under SuperRainbowTrail rather than
        /// coming from the pool, and it is removed from dest after landing. The bust added is
        /// AddSuperBustRainbow.
        /// </summary>
        void ShowSuperRainbowTrailEffect(BaseHold begin, BaseHold dest, float dur, Category trigger)
        {
            _stage.hyperBangCount++;
            Jewel.readyCount++;

            var beginPos = begin.transform.position;
            beginPos.z -= 200.0f;
            var destPos = dest.transform.position;
            destPos.z -= 200.0f;

            // dest must already hold a SuperRainbowTrail object, because trail is used without a
            // null check.
            var trail = dest.GetObject<TrailAnimation>(Fly.Indexer.SuperRainbowTrail);
            trail.transform.parent = null;
            trail.transform.position = beginPos;
            trail.Clear();
            trail.Play();

            AnimateScale.Do(trail._star.gameObject, EZAnimation.ANIM_MODE.FromTo, Vector3.zero, Vector3.one, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalIn), 0.1f, 0.0f, null, null);
            AnimatePosition.Do(trail.gameObject, EZAnimation.ANIM_MODE.To, destPos, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalIn), dur, 0.0f, null,
                anim => {
                    if (!_rainbowRainbow) {
                        Speaker.instance.Play(SoundTags.IG_FX_HYPER_BREAK_RAINBOW);
                    }

                    // Unlike ShowRainbowTrailEffect, dest.jewel is read again after Bang for the
                    // frame and CoverOff steps.
                    if (dest.jewel) {
                        dest.jewel.AddSuperBustRainbow();
                        dest.SetCombiEffectEnable();

                        dest.Bang(_trigger, false, true);

                        // Jewel 에서 Bang 시점을 모르기 때문에 Stage 에서 강제로 호출해 준다.
                        if (dest.jewel.SetRainbowFrame())
                        {
                            var jewel = dest.jewel;
                            jewel.animScale = AnimateScale.Do(jewel.sprite.gameObject, EZAnimation.ANIM_MODE.FromTo, Vector3.one, new Vector3(1.15f, 1.15f, 1.0f),
                                EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.4f, 0.0f, null, null);
                        }
                    }
                    else {
                        dest.Bang(_trigger, false, true);
                    }

                    Jewel.readyCount--;
                    _stage.hyperBangCount--;
                    if (dest.jewel)
                    {
                        dest.jewel.CoverOff();
                    }

                    if (trail)
                    {
                        trail.Clear();
                        trail.ResetPosition();
                    }
                    dest.RemoveObject(Fly.Indexer.SuperRainbowTrail);
                    trail = null;
                });

        }

        /// <summary>
        /// Five-with-four effect. It collects three parallel lines through target's hold along the
        /// first direction of its hyper category, bursts each collected hold once and shows one
        /// trail effect at pivot. The HashSet stops holds shared by lines from being hit twice.
        /// </summary>
        void BreakThreeLines(Jewel target, Jewel subTarget)
        {
            var breakBaseHolds = new HashSet<BaseHold>();
            BaseHold pivot = null;
            var origin = target.basehold;
            var sub_origin = subTarget.basehold;
            // Only dirs[0] is used. North gives vertical lines, while NorthWest and NorthEast give
            // the two diagonals, each with its own trail tag.
            var dirs = Sequence.GetDirections(target.hyperCategory);
            _delayTime = 0.75f;

            var effectTag = Fly.Indexer.Jewel;
            switch (dirs[0])
            {
                case LPDirection.North: {
                    effectTag = Fly.Indexer.ThreeVrtTrail;

                    // Side lines start from the east and west neighbours. Each side tries the
                    // north diagonal first and the south one when that is missing. A side with
                    // neither is skipped.
                    var n = origin.GetDirection(LPDirection.NorthEast) ?? origin.GetDirection(LPDirection.SouthEast);
                    var m = origin.GetDirection(LPDirection.NorthWest) ?? origin.GetDirection(LPDirection.SouthWest);

                    if (n)
                    {
                        foreach (var bh in n.CollectLine(dirs[0]))
                        {
                            breakBaseHolds.Add(bh);
                        }
                    }
                    if (m)
                    {
                        foreach (var bh in m.CollectLine(dirs[0]))
                        {
                            breakBaseHolds.Add(bh);
                        }
                    }
                    foreach (var bh in origin.CollectLine(dirs[0]))
                    {
                        breakBaseHolds.Add(bh);
                    }

                    // pivot is whatever GetBaseHold returns for the origin's column and 10. The
                    // trail effect is shown there.
                    pivot = _stage.GetBaseHold(origin.posX, 10);
                    break;
                }

                case LPDirection.NorthWest: {
                    effectTag = Fly.Indexer.ThreeDscTrail;

                    // Both diagonal cases use the lines through the north and south neighbours
                    // beside the origin's own line.
                    var n = origin.GetDirection(LPDirection.North);
                    var s = origin.GetDirection(LPDirection.South);
                    if (n)
                    {
                        foreach (var bh in n.CollectLine(dirs[0]))
                        {
                            breakBaseHolds.Add(bh);
                        }
                    }
                    if (s)
                    {
                        foreach (var bh in s.CollectLine(dirs[0]))
                        {
                            breakBaseHolds.Add(bh);
                        }
                    }
                    foreach (var bh in origin.CollectLine(dirs[0]))
                    {
                        breakBaseHolds.Add(bh);
                    }

                    pivot = origin;
                    // pivot walks south-east while the next hold exists and isValid, so it stops
                    // on the last valid hold of the origin's line in that direction.
                    while (pivot.GetDirection(LPDirection.SouthEast) && pivot.GetDirection(LPDirection.SouthEast).isValid)
                    {
                        pivot = pivot.GetDirection(LPDirection.SouthEast);
                    }

                    break;
                }

                case LPDirection.NorthEast: {
                    effectTag = Fly.Indexer.ThreeAscTrail;

                    var n = origin.GetDirection(LPDirection.North);
                    var s = origin.GetDirection(LPDirection.South);
                    if (n)
                    {
                        foreach (var bh in n.CollectLine(dirs[0]))
                        {
                            breakBaseHolds.Add(bh);
                        }
                    }
                    if (s)
                    {
                        foreach (var bh in s.CollectLine(dirs[0]))
                        {
                            breakBaseHolds.Add(bh);
                        }
                    }
                    foreach (var bh in origin.CollectLine(dirs[0]))
                    {
                        breakBaseHolds.Add(bh);
                    }

                    pivot = origin;
                    // Same walk as the NorthWest case, but heading north-east.
                    while (pivot.GetDirection(LPDirection.NorthEast) && pivot.GetDirection(LPDirection.NorthEast).isValid)
                    {
                        pivot = pivot.GetDirection(LPDirection.NorthEast);
                    }

                    break;
                }
            }

            foreach (var bh in breakBaseHolds)
            {
                // The two combined holds get NormalBang, and every other collected hold is banged
                // with _trigger. Both calls pass true, true.
                if (bh == origin || bh == sub_origin)
                {
                    bh.NormalBang(true, true);
                }
                else
                {
                    bh.Bang(_trigger, true, true);
                }
            }
            // One trail effect is shown after all bangs, lasting 0.2 s.
            pivot.ShowHyperTrailEffect(effectTag, 0.2f);
        }

        /// <summary>
        /// The counters are held for the whole sweep, as in _BreakAllJewels. Every breakable hold
        /// in targets receives a super trail from lhs, in random order.
        /// </summary>
        IEnumerator _ShowHyperCombiBlockAni(HashSet<BaseHold> targets, Jewel lhs, Jewel rhs)
        {
            _stage.hyperBangCount++;
            Jewel.readyCount++;

            // Working on a list copy lets picks be removed by index while the caller's set stays
            // unchanged.
            var bholds = new List<BaseHold>(targets);
            lhs.highlighted = true;
            lhs.breakIHyper = true;
            rhs.breakIHyper = true;
            // Same pacing as _BreakAllJewels. For example, 25 targets give 1.6 / 25 = 0.064 s per
            // step.
            var delay = (bholds.Count > 0) ? (1.6f / bholds.Count) : 0.0f;
            while (bholds.Count > 0)
            {
                var index = Random.Range(0, bholds.Count);
                // Null entries and unbreakable holds get no trail but still cost one delay.
                if (bholds[index] && bholds[index].isBreakable)
                {
                    ShowSuperRainbowTrailEffect(lhs.basehold, bholds[index], 0.5f, _trigger);
                }
                bholds.RemoveAt(index);
                yield return new WaitForSeconds(delay);
            }

            // Both combined jewels burst once every trail has been launched, and the counters fall
            // after a further 0.2 s.
            lhs.NormalBang(false, false);
            rhs.NormalBang(false, false);

            yield return new WaitForSeconds(0.2f);

            _stage.hyperBangCount--;
            Jewel.readyCount--;
        }
    }
}
