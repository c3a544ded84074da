/*
 * Runs a Stage turn as a chain of IEvent steps in the stage's _events linked list, plus
 * IdleProcess, an IPassive kept in _passives. Each step does its work, removes itself and usually
 * queues the next. TurnStart opens the turn, Fall moves jewels and queues Match, and Match applies
 * matches or, when none remain, puts CheckCombo in front. CheckCombo queues TurnEnd or MoveEnd
 * depending on the shared _turnStart flag. TurnEnd and MoveEnd run one pending end-of-turn action,
 * then loop back to Match, moving the shared _turnEndProcess state forward until it reaches MAX
 * and CheckClear is queued.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Stage : MonoBehaviour
{
    
    #region Turn Events

    /// <summary>
    /// Adds a passive to the stage's list, then processes whatever event is now at the head of
    /// _events within the same call.
    /// </summary>
    public class PassiveInserter : IEvent
    {
        private IPassive _passive;
        public PassiveInserter(IPassive passive)
        {
            _passive = passive;
        }

        public void Process(Stage s)
        {
            s._passives.AddLast(_passive);
            s.Remove(this);
            // The count guard is needed because First is null on an empty list; chaining here lets
            // the following event run in this same call.
            if (s._events.Count > 0)
            {
                s._events.First.Value.Process(s);
            }
        }
    }

    /// <summary>
    /// Mirror of PassiveInserter: removes the passive from _passives, logging the count before and
    /// after, then chains straight into the next queued event.
    /// </summary>
    public class PassiveRemover : IEvent
    {
        private IPassive _passive;
        public PassiveRemover(IPassive passive)
        {
            Logger.Log("PassiveRemover");
            _passive = passive;
        }

        public void Process(Stage s)
        {
            Logger.Log("Process Count : " + s._passives.Count);
            Logger.Log("Process : " + _passive.GetType());
            // LinkedList.Remove drops only the first matching node and returns false when the
            // passive is absent, leaving the list unchanged.
            s._passives.Remove(_passive);
            Logger.Log("Process Count : " + s._passives.Count);
            s.Remove(this);
            if (s._events.Count > 0)
            {
                s._events.First.Value.Process(s);
            }
        }
    }
    
    /// <summary>
    /// Opens a turn. The constructor stores the inverse of magicSwap in the shared _turnStart, so a
    /// magic swap spends no turn and skips the start actions. After such a swap, CheckCombo also
    /// queues MoveEnd instead of TurnEnd.
    /// </summary>
    public class TurnStart : IEvent
    {
        public TurnStart(bool magicSwap)
        {
            _turnStart = !magicSwap;
        }

        public void Process(Stage s)
        {
            // theyCount cycles from 1 to 5. On the fifth turn start it resets to 0, and the target
            // sprite starts only if changeMission is false at that point; changeMission is cleared
            // either way.
            s.theyCount++;
            Logger.Log("Turn Start!" + s.theyCount + "!s.changeMission" + s.changeMission);
            if (s.theyCount == 5)
            {
                Logger.Log("!s.changeMission :" + s.changeMission);
                if (!s.changeMission)
                {
                    GameUIControl.instance.background.StartTargetSprite();
                }
                s.theyCount = 0;
                s.changeMission = false;
            }


            // The tutorial check flag is raised here and again when a TurnEnd is constructed.
            if (s._tutorialControl)
            {
                s._tutorialControl.tutorialCheck = true;
            }

            if (GameUIControl.instance)
            {
                GameUIControl.instance.DisableAllButtons();
            }


            if (_turnStart)
            {
                // The turn counter is clamped at 0, so starting turns with none left never drives
                // it negative.
                s.controls.turn--;
                if (s.controls.turn < 0)
                {
                    s.controls.turn = 0;
                }
                if (s._turnStartAction != null)
                {
                    s._turnStartAction();
                }
                
                // The bomb start action runs after the turn start action and also sets _warnSound.
                if (s._bombStartAction != null)
                {
                    s._bombStartAction();
                    s._warnSound = true;
                }
            }
            
            // This runs on every start, magic swap or not. The event then removes itself without
            // chaining into the next event.
            s.controls.RetryPlayChargeTurn();
            s.Remove(this);
        }
    }

    /// <summary>
    /// Closes a cascade once Match finds nothing: shows a combo rating, resets the combo and routes
    /// to the end-of-turn step.
    /// </summary>
    public class CheckCombo : IEvent
    {
        public CheckCombo()
        {
        }

        public void Process(Stage s)
        {
            int theCombo = Scoreboard.instance.combo;
            // Ratings are 3 Nice, 4 Good, 5 Great, 6 or more Excellent, and below 3 nothing; for
            // example combo 7 shows Excellent. Party time suppresses only the display.
            if (!s.isPartyTime)
            {
                if (theCombo >= 6)
                {
                    GameUIControl.instance.ShowCombo(Combo.Excellent);
                }
                else if (theCombo >= 5)
                {
                    GameUIControl.instance.ShowCombo(Combo.Great);
                }
                else if (theCombo >= 4)
                {
                    GameUIControl.instance.ShowCombo(Combo.Good);
                }
                else if (theCombo >= 3)
                {
                    GameUIControl.instance.ShowCombo(Combo.Nice);
                }
            }
            // The reset happens even during party time, so each cascade counts its combo from
            // zero.
            Scoreboard.instance.combo = 0;

            if (_turnStart)
            {
                // AddFirst puts the end step ahead of anything already queued.
                s.AddFirst(new TurnEnd(s));
            }
            else
            {
                s.AddFirst(new MoveEnd(s));                
            }
            s.Remove(this);
        }
    }

    /// <summary>
    /// End-of-move handling used when _turnStart is false. It considers only the multiply-snowflake
    /// and firefly actions, in that order, then queues CheckClear.
    /// </summary>
    public class MoveEnd : IEvent
    {
        private bool _checkCheckMultiBaseObjects = false;
        public MoveEnd(Stage s)
        {
            // Evaluated once at construction. When multi-base objects need handling, the shared
            // state is left as is, so the step is evaluated again by the next MoveEnd after the
            // following Match cycle.
            _checkCheckMultiBaseObjects = s.CheckMultiBaseObjects();
            if (_checkCheckMultiBaseObjects == false)
            {
                _turnEndProcess = GetNextState(s, _turnEndProcess);
            }
        }

        /// <summary>
        /// Chooses only from which actions are still set, so progress relies on each action being
        /// nulled after it runs. With both set, the sequence is CHECK_MULTIPLY_SNOWFLAKE, then
        /// CHECK_FIREFLY, then MAX.
        /// </summary>
        public TurnEndState GetNextState(Stage s, TurnEndState current)
        {
            var nextState = TurnEndState.NONE;

            var multiplySnowFlake = s._multiplySnowFlakeAction != null;
            var equitFireFly = s._equipFireflyLightAction != null;
            var _checkCheckMultiBaseObjects = s.CheckMultiBaseObjects();


            if (multiplySnowFlake)
            {
                nextState = TurnEndState.CHECK_MULTIPLY_SNOWFLAKE;
            }
            else if (equitFireFly)
            {
                nextState = TurnEndState.CHECK_FIREFLY;
            }
            else
            {
                nextState = TurnEndState.MAX;
            }

            return nextState;

        }

        public void Process(Stage s)
        {
            // Big hammer pieces are cleared first. While jewels still report Jewel.readyCount
            // above 0, the refill waits behind a WaitForEffect placed at the front; otherwise
            // matching resumes at once.
            if (_checkCheckMultiBaseObjects)
            {
                s.ClearBigHammer();
                s.ClearBigHammerNew();

                if (Jewel.readyCount > 0)
                {
                    s.AddFirst(new WaitForEffect(() => { s.AddFallFirstly(); }));
                }
                else
                {
                    s.AddLast(new Match());
                }
            }
            else
            {
                switch (_turnEndProcess)
                {
                    case TurnEndState.CHECK_MULTIPLY_SNOWFLAKE:
                        if (s._multiplySnowFlakeAction != null)
                        {
                            s._multiplySnowFlakeAction();
                            // Nulling the action is what lets the next MoveEnd move on to firefly
                            // or MAX instead of repeating this step.
                            s._multiplySnowFlakeAction = null;
                        }
                        if (Jewel.readyCount > 0)
                        {
                            s.AddFirst(new WaitForEffect(() => { s.AddFallFirstly(); }));
                        }
                        else
                        {
                            s.AddLast(new Match());
                        }
                        break;
                    case TurnEndState.CHECK_FIREFLY:
                        if (s._equipFireflyLightAction != null)
                        { 
                            s._equipFireflyLightAction();
                            s._equipFireflyLightAction = null;
                        }
                        if (Jewel.readyCount > 0)
                        {
                            s.AddFirst(new WaitForEffect(() => { s.AddFallFirstly(); }));
                        }
                        else
                        {
                            s.AddLast(new Match());
                        }
                        break;
                    // MAX, or any state not handled above, means nothing is left to run, so the
                    // stage moves on to clear checking.
                    default:
                        s.AddLast(new CheckClear());
                        break;
                }
            }




            s.Remove(this);
        }
    }

    /// <summary>
    /// End-of-turn pipeline for real turns. Each instance runs one pending action, then returns to
    /// Match. After the cascade settles, CheckCombo builds a new TurnEnd, which advances the shared
    /// _turnEndProcess one more step.
    /// </summary>
    public class TurnEnd : IEvent
    {
        private bool _checkCheckMultiBaseObjects = false;
        public TurnEnd(Stage s)
        {
            if (s._tutorialControl)
            {
                s._tutorialControl.tutorialCheck = true;
            }


            // As in MoveEnd, pending multi-base objects freeze the state so the same step is
            // reconsidered after their cascade.
            _checkCheckMultiBaseObjects = s.CheckMultiBaseObjects();

            if (_checkCheckMultiBaseObjects == false)
            {
                _turnEndProcess = GetNextState(s, _turnEndProcess);
            }
        }

        /// <summary>
        /// Priority order is bujang, end action, conveyor, freeze snowflake, multiply snowflake,
        /// firefly, bomb end, and each case only looks at entries after the current one. Example:
        /// with only the end and bomb end actions set, NONE goes to CHECK_END_ACTION, then
        /// CHECK_BOMB_ACTION, then MAX.
        /// </summary>
        public TurnEndState GetNextState(Stage s, TurnEndState current)
        {
            var nextState = TurnEndState.NONE;
            var bujang = s._controls.bujangTurn > 0;
            var turnEnd = s._turnEndAction != null;
            var freezeSnowFlake = s._freezeSnowFlakeAction != null;
            var multiplySnowFlake = s._multiplySnowFlakeAction != null;
            var equitFireFly = s._equipFireflyLightAction != null;
            var bombEnd = s._bombEndAction != null;
            var conveyorAction = s._conveyorAction != null;

            switch (current)
            {
                case TurnEndState.NONE:
                    if (bujang)
                    {
                        nextState = TurnEndState.CHECK_BUJANG;
                    }
                    else if (turnEnd)
                    {
                        nextState = TurnEndState.CHECK_END_ACTION;
                    }
                    else if (conveyorAction)
                    { 
                        nextState = TurnEndState.CHECK_CONVEYOR;
                    }
                    else if (freezeSnowFlake)
                    {
                        nextState = TurnEndState.CHECK_FREEZE_SNOWFLAKE;
                    }
                    else if (multiplySnowFlake)
                    {
                        nextState = TurnEndState.CHECK_MULTIPLY_SNOWFLAKE;
                    }
                    else if (equitFireFly)
                    {
                        nextState = TurnEndState.CHECK_FIREFLY;
                    }
                    else if (bombEnd)
                    {
                        nextState = TurnEndState.CHECK_BOMB_ACTION;
                    }
                    else
                    {
                        nextState = TurnEndState.MAX;                        
                    }
                    break;
                case TurnEndState.CHECK_BUJANG:
                    if (turnEnd)
                    {
                        nextState = TurnEndState.CHECK_END_ACTION;
                    }
                    else if (conveyorAction)
                    {
                        nextState = TurnEndState.CHECK_CONVEYOR;
                    }
                    else if (freezeSnowFlake)
                    {
                        nextState = TurnEndState.CHECK_FREEZE_SNOWFLAKE;
                    }
                    else if (multiplySnowFlake)
                    {
                        nextState = TurnEndState.CHECK_MULTIPLY_SNOWFLAKE;
                    }
                    else if (equitFireFly)
                    {
                        nextState = TurnEndState.CHECK_FIREFLY;
                    }
                    else if (bombEnd)
                    {
                        nextState = TurnEndState.CHECK_BOMB_ACTION;
                    }
                    else
                    {
                        nextState = TurnEndState.MAX;                        
                    }
                    break;
                case TurnEndState.CHECK_END_ACTION:
                    if (conveyorAction)
                    {
                        nextState = TurnEndState.CHECK_CONVEYOR;
                    }
                    else if (freezeSnowFlake)
                    {
                        nextState = TurnEndState.CHECK_FREEZE_SNOWFLAKE;
                    }
                    else if (multiplySnowFlake)
                    {
                        nextState = TurnEndState.CHECK_MULTIPLY_SNOWFLAKE;
                    }
                    else if (equitFireFly)
                    {
                        nextState = TurnEndState.CHECK_FIREFLY;
                    }
                    else if (bombEnd)
                    {
                        nextState = TurnEndState.CHECK_BOMB_ACTION;
                    }
                    else
                    {
                        nextState = TurnEndState.MAX;
                    }
                    break;
                case TurnEndState.CHECK_CONVEYOR:
                    if (freezeSnowFlake)
                    {
                        nextState = TurnEndState.CHECK_FREEZE_SNOWFLAKE;
                    }
                    else if (multiplySnowFlake)
                    {
                        nextState = TurnEndState.CHECK_MULTIPLY_SNOWFLAKE;
                    }
                    else if (equitFireFly)
                    {
                        nextState = TurnEndState.CHECK_FIREFLY;
                    }
                    else if (bombEnd)
                    {
                        nextState = TurnEndState.CHECK_BOMB_ACTION;
                    }
                    else
                    {
                        nextState = TurnEndState.MAX;                        
                    }
                    break;
                // These three states share one rule that never goes back to freeze but can repeat
                // multiply or firefly while those actions stay set. Process nulls both after
                // running them, which ends the repeat.
                case TurnEndState.CHECK_FREEZE_SNOWFLAKE:
                case TurnEndState.CHECK_MULTIPLY_SNOWFLAKE:
                case TurnEndState.CHECK_FIREFLY:
                    if (multiplySnowFlake)
                    {
                        nextState = TurnEndState.CHECK_MULTIPLY_SNOWFLAKE;
                    }                    
                    else if (equitFireFly)
                    {
                        nextState = TurnEndState.CHECK_FIREFLY;
                    }
                    else if (bombEnd)
                    {
                        nextState = TurnEndState.CHECK_BOMB_ACTION;
                    }
                    else
                    {
                        nextState = TurnEndState.MAX;                        
                    }
                    break;
                case TurnEndState.CHECK_BOMB_ACTION:
                    nextState = TurnEndState.MAX;
                    break;
                default:
                    nextState = TurnEndState.MAX;
                    break;
            }
            return nextState;
        }
        
        public void Process(Stage s)
        {
            // The multi-base check takes priority over the state; otherwise exactly one action for
            // the current state runs.
            if (_checkCheckMultiBaseObjects)
            {
                s.ClearBigHammer();
                s.ClearBigHammerNew();
                if (Jewel.readyCount > 0)
                {
                    s.AddFirst(new WaitForEffect(() => { s.AddFallFirstly(); }));
                }
                else
                {
                    s.AddLast(new Match());
                }
            }
            else
            {
                switch (_turnEndProcess)
                {
                    case TurnEndState.CHECK_BUJANG:
                        // DevourNeighbor is the bujang step; like most steps it waits for running
                        // effects before the refill.
                        s.DevourNeighbor();
                        if (Jewel.readyCount > 0)
                        {
                            s.AddFirst(new WaitForEffect(() => { s.AddFallFirstly(); }));
                        }
                        else
                        {
                            s.AddLast(new Match());
                        }
                        break;
                    case TurnEndState.CHECK_END_ACTION:
                        if (s._turnEndAction != null)
                        { 
                            s._turnEndAction();
                        }
                        // Here pending effects are handled by the _delay coroutine queuing Match
                        // later, rather than by a WaitForEffect at the front of the queue.
                        if (Jewel.readyCount > 0)
                        {
                            s.StartCoroutine(s._delay(() => { s.AddLast(new Match()); }));
                        }
                        else
                        {
                            s.AddLast(new Match());
                        }
                        break;
                    case TurnEndState.CHECK_CONVEYOR:
                        if (s._conveyorAction != null)
                        {
                            s._conveyorAction();
                        }
                        if (Jewel.readyCount > 0)
                        {
                            s.AddFirst(new WaitForEffect(() => { s.AddFallFirstly(); }));
                        }
                        else
                        {
                            s.AddLast(new Match());
                        }
                        break;
                    case TurnEndState.CHECK_FREEZE_SNOWFLAKE:
                        // The freeze and bomb end steps queue Match directly without checking
                        // Jewel.readyCount, and neither action is nulled; the transition rules
                        // still move past both states.
                        if (s._freezeSnowFlakeAction != null)
                        {
                            s._freezeSnowFlakeAction();
                        }
                        s.AddLast(new Match());
                        break;
                    case TurnEndState.CHECK_MULTIPLY_SNOWFLAKE:
                        if (s._multiplySnowFlakeAction != null)
                        {
                            s._multiplySnowFlakeAction();
                            s._multiplySnowFlakeAction = null;
                        }
                        if (Jewel.readyCount > 0)
                        {
                            s.AddFirst(new WaitForEffect(() => { s.AddFallFirstly(); }));
                        }
                        else
                        {
                            s.AddLast(new Match());
                        }
                        break;
                    case TurnEndState.CHECK_FIREFLY:
                        if (s._equipFireflyLightAction != null)
                        { 
                            s._equipFireflyLightAction();
                            s._equipFireflyLightAction = null;
                        }
                        if (Jewel.readyCount > 0)
                        {
                            s.AddFirst(new WaitForEffect(() => { s.AddFallFirstly(); }));
                        }
                        else
                        {
                            s.AddLast(new Match());
                        }
                        break;
                    case TurnEndState.CHECK_BOMB_ACTION:
                        if (s._bombEndAction != null)
                        {
                            s._bombEndAction();
                        }
                        s.AddLast(new Match());
                        break;
                    default:
                        s.AddLast(new CheckClear());
                        break;
                }
            }

            s.Remove(this);
        }
    }

    /// <summary>
    /// Gate event. While Jewel.readyCount is above 0 it returns without removing itself, so it
    /// stays queued and blocks the events behind it. Once the count is zero it removes itself
    /// before running the continuation, so anything the continuation queues lands without the gate
    /// in front.
    /// </summary>
    public class WaitForEffect : IEvent
    {
        private Action _next;

        public WaitForEffect(Action next)
        {
            _next = next;
        }

        public void Process(Stage s)
        {
            if (Jewel.readyCount > 0)
            {
                return;
            }

            s.Remove(this);
            if (_next != null)
            {
                _next();
            }
        }
    }

    public class Match : IEvent
    {
        public void Process(Stage s)
        {
                // While jewels are still waiting to break, the event stays queued and is tried
                // again, so matching waits for breaks already in progress.
                if (s.HasJewelsToBreak())
                {
                    return ;
                }
                HashSet<Jewel> bangs;
                if (s.judge.Query(out bangs))
                {
                    
                    Logger.Log("Match Process");

                    // Apply receives the first non-None category seen. HashSet order is
                    // unspecified, so with mixed colours any of them may be picked; if every jewel
                    // is None, Category.None is passed.
                    var color = Category.None;
                    foreach (var b in bangs)
                    {
                        if (b.category != Category.None)
                        {
                            color = b.category;
                            break;
                        }
                    }
                    s.judge.Apply(color);
                    // Input stays off while the matched jewels resolve.
                    s.inputEnabled = false;
                    s.Remove(this);
                }
                else
                {
                    // With no match, CheckCombo goes to the front of the queue to close the
                    // cascade.
                    s.AddFirst(new CheckCombo());
                    s.Remove(this);
                }
        }

        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        private void LoggingCount(HashSet<Jewel> bangs)
        {
            Logger.Log("breaks : " + bangs.Count);
        }

    }
    
    /// <summary>
    /// Drop step. The constructor clears every basehold highlight, and Process moves jewels by the
    /// frame time until nothing moves and no chain is counted, then queues Match.
    /// </summary>
    public class Fall : IEvent
    {
        private Action<Stage> _action;

        public Fall(Stage s)
        {
            // Without a board there is nothing to clear, so the constructor logs and returns
            // before the loops.
            if (s._baseholds == null)
            {
                Logger.Log("BaseHold is not Initialized.");
                s.Remove(this);

                return;
            }

            for (int x = 0; x < s._baseholds.Length; x++)
            {
                for (int y = 0; y < s._baseholds[x].Length; y++)
                {
                    s._baseholds[x][y].highlighted = false;
                }
            }
        }

        public void Process(Stage s)
        {
            float t = Time.deltaTime;
            int moving = s.MoveJewel(t);
            // Both conditions are required: jewels can stop moving while chainCount is still above
            // zero, and Match must wait until it is back to zero.
            if (moving == 0 && s.chainCount == 0)
            {
                s.Remove(this);
                s.AddLast(new Match());
            }
        }
    }

    /// <summary>
    /// Passive that counts idle time toward a hint and makes random jewels blink.
    /// </summary>
    public class IdleProcess : IPassive
    {
        private float _accumulated;
        private float _blinkTime;
        private Stage _stage;

        public IdleProcess(Stage s)
        {
            Logger.Log("IdleProcess()");
            _stage = s;
        }

        public void Process(Stage s)
        {
            // Any busy state resets the hint timer, so a hint appears only after an uninterrupted
            // idle stretch.
            if (s.isBusy)
            {
                _accumulated = 0f;
                return;
            }

            if (s.inputEnabled)
            {
                // Time accrues only while input is enabled, but turning input off does not reset
                // it.
                _accumulated += Time.deltaTime;
            }

            if (_accumulated >= s.GetHintDelaySeconds())
            {
                s.Hint();
                _accumulated = 0f;
            }

            // Reached only when not busy. _blinkTime starts at 0, so blinks begin once Time.time
            // passes 2 seconds and then come at least 2 seconds apart.
            if (Time.time - _blinkTime > 2f)
            {
                s.StartCoroutine(AnimateRandomly());
                _blinkTime = Time.time;
            }
        }

        /// <summary>
        /// Picks a random cell with x from 0 to 8 and y from 0 to MAX_BASE_HEIDHT - 1, since the
        /// int Range upper bound is exclusive. Empty cells, jewels already animating and equipped
        /// jewels are skipped.
        /// </summary>
        IEnumerator AnimateRandomly()
        {
            int x = UnityEngine.Random.Range(0, 9);
            int y = UnityEngine.Random.Range(0, Stage.MAX_BASE_HEIDHT);

            var j = _stage.GetBaseHold(x, y).jewel;
            if (j == null || j.sprite.IsAnimating() || j.equipment != Equipment.None)
            {
                yield break;
            }
            // Frames alternate 1, 0, 1, 0 for z = 1 to 4, half a second each, about 2 seconds in
            // all. The loop stops early if the jewel gains equipment.
            for (int z = 1; z < 5 && j.equipment == Equipment.None; z++)
            {
                j.sprite.SetCurFrame(z % 2);
                yield return new WaitForSeconds(0.5f);
            }
        }
    }

    #endregion
}
