/*
 * Drives the Stage's end-of-stage notifications, bonus hand-offs, board-clearing sweeps and item
 * effects, using nested events and coroutines on the MonoBehaviour. The event classes are run
 * repeatedly through Process(Stage). Each one disables input, removes itself from the stage's
 * event list once its work can proceed, and may queue a follow-up with AddFirst. The coroutines
 * borrow pooled objects with flyweights.Acquire and hand them back with Release. The static
 * Jewel.readyCount is raised while bangHammer plays and is polled by bangTop. The left, right and
 * bottom sweeps each end by clearing isForbidCreateFall and queuing LaunchClear, and the item
 * effects end with FinishUsingItem.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class Stage : MonoBehaviour
{
    public partial class ResultNotification : Stage.IEvent
    {
        /// <summary>
        /// The notification is shown as soon as the event is constructed, so it is already playing
        /// before Process first runs.
        /// </summary>
        public ResultNotification(GameUIControl gameUI, Notification noti)
        {
            this._gameUI = gameUI;
            this._noti = noti;

            _gameUI.ShowNotification(_noti);
        }

        /// <summary>
        /// Runs on every pass until the UI stops notifying, so the event stays queued for as long
        /// as the notification is visible. It then removes itself and picks the next state from the
        /// notification kind. For MissionClear with HasRemain true, it queues a PartyTime
        /// notification. When that notification ends, CheckClear is queued and isPartyTime is set.
        /// Notification values not listed in the switch are simply dropped.
        /// </summary>
        public void Process(Stage s)
        {
            // Input is turned off again on every pass, so nothing can turn it back on while the
            // notification is up.
            s.inputEnabled = false;

            if (!_gameUI.isNotifying)
            {
                s.Remove(this);

                //Check nextSTATE
                switch (_noti)
                {
                    case Notification.MissionClear:
                        // When nothing remains, the stage ends at once with fireworks, and
                        // PartyTime is skipped.
                        if (s.HasRemain())
                        {
                            s.AddFirst(new Stage.ResultNotification(_gameUI,Notification.PartyTime));
                        }
                        else
                        {
                            s.StageEndClear();
                            _gameUI.ReleaseFireWork();        
                        }
                        break;
                    case Notification.MissionFail:
                        s.AddFirst(new Stage.GameOver());
                        break;
                    case Notification.PartyTime:
                        s.AddFirst(new Stage.CheckClear());
                        s.isPartyTime = true;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// A one-shot event that stops input, dequeues itself on its first Process and leaves the rest
    /// to the _bangRemainHyper coroutine, passing on the remainTurn flag from construction.
    /// </summary>
    public class HyperBonus : Stage.IEvent
    {
        public HyperBonus(Stage s, bool remainTurn)
        {
            this._stage = s;
            this._remainTurn = remainTurn;
        }

        public void Process(Stage s)
        {
            s.inputEnabled = false;
            s.Remove(this);
            s.StartCoroutine(s._bangRemainHyper(_remainTurn));
        }

        private Stage _stage;
        private bool _remainTurn;
    }

    /// <summary>
    /// A one-shot event like HyperBonus, except that it starts _bangRemainTurn, which takes no
    /// arguments.
    /// </summary>
    public class TurnBonus : Stage.IEvent
    {
        public TurnBonus(Stage s)
        {
            this._stage = s;
        }

        public void Process(Stage s)
        {
            s.inputEnabled = false;
            s.Remove(this);
            s.StartCoroutine(s._bangRemainTurn());
        }

        private Stage _stage;
    }

    #region Coroutines

    #region Bang
    /// <summary>
    /// Plays the pooled big-hammer animation at the stage position, offset by -100 on z.
    /// Jewel.readyCount stays raised for the clip's full length. With a 1.0 s clip, the sound plays
    /// at 0.4 s and the count drops at 1.0 s.
    /// </summary>
    private IEnumerator bangHammer(Action next = null)
    {
        GameObject anim = (GameObject)this.flyweights.Acquire(62);
        var animation = anim.GetComponent<Animation>();
        var dest = this.transform.position;
        dest.z -= 100;
        animation.transform.position = dest;
        if (animation != null)
        {
            animation.Play("BigHammerEffect");
            Jewel.readyCount++;
            yield return new WaitForSeconds(animation["BigHammerEffect"].length * 0.4f);
            Speaker.instance.Play(SoundTags.IG_FX_BIGHAMMER3);
            yield return new WaitForSeconds(animation["BigHammerEffect"].length * 0.6f);
            Jewel.readyCount--;
        }
        // The pooled object is released, and the callback runs, whether or not an Animation
        // component was found.
        this.flyweights.Release(anim);
        if (next != null)
        {
            next.Invoke();
        }
    }

    /// <summary>
    /// Unity runs Start as a coroutine here. Setup waits one frame at a time until both the
    /// flyweight pool and the Speaker report started.
    /// </summary>
    private IEnumerator Start()
    {
        while (!this.flyweights.started)
        {
            yield return null;
        }

        while (!Speaker.instance.started)
        {
            Logger.Log("while (!Speaker.instance.started)");
            yield return null;
        }

        AddTutorialControl();
        StageObject.NewStage(this);
        StageObject.NewStage(this);
        InitBaseHold();
        NewInput(new PickLhs());

        // Rescales the stage against a 1136-unit reference height. For example, a manual height of
        // 1280 gives 1136 / 1280 = 0.8875 on x and y.
        if (UITools.isIphoneX)
        {
            float scale = 1136f / UITools.GetNGUIRootManualHeight();
            this.transform.localScale = new Vector3(scale, scale, 1f);
        }

        // Set only after all setup above has finished.
        this.started = true;
    }

    /// <summary>
    /// Waits one frame and then polls until every bangHammer run has lowered Jewel.readyCount to
    /// zero. It then pauses a further 0.2 s and runs the callback.
    /// </summary>
    private IEnumerator bangTop(Action next = null)
    {
        yield return null;
        //wait for BigHammer end;
        while(Jewel.readyCount > 0)
        {
           yield return null;
        }

        yield return new WaitForSeconds(0.2f);

        if(next != null)
        {
           next.Invoke();
        }
    }

    private IEnumerator delayedCall(float time, Action next)
    {
        yield return new WaitForSeconds(time);

        if (next != null)
        {
            next.Invoke();
        }
    }

    /// <summary>
    /// Clears the board one step at a time, where the step count is the length of the longest hold
    /// array. Odd arrays are walked from index 0 upward and even arrays from their last index
    /// downward. For example, with arrays of length 7 (k = 0) and 6 (k = 1), step 0 clears [6] of
    /// array 0 and [0] of array 1. At step 6, array 1 is skipped. ClearUnLoad is called on every
    /// hold visited, whether or not it holds a jewel.
    /// </summary>
    private IEnumerator bangLeft()
    {
        int maxCount = 0;

        for (int i = 0; i < _baseholds.Length; i++)
        {
            if (maxCount < _baseholds[i].Length)
            {
                maxCount = _baseholds[i].Length;
            }
        }

        for (int i = 0; i < maxCount; i++)
        {
            var _IsFind = false;
            for (int k = 0; k < _baseholds.Length; k++)
            {
                if (k % 2 == 1)
                {
                    //pair one               
                    if (i < _baseholds[k].Length)
                    {
                        if (_baseholds[k][i].jewel != null)
                        {
                            _IsFind = true;
                            _baseholds[k][i].jewel.ClearBangJewel();
                        }
                        _baseholds[k][i].ClearUnLoad();
                    }
                }
                else
                {
                    // other pair
                    var index = _baseholds[k].Length - 1; // reverse index
                    // True exactly when i is at most Length - 1, which keeps shorter arrays from
                    // being read past their start.
                    if ((index - i) >= 0 && (index - i) < _baseholds[k].Length)
                    {
                        var reversed = index - i;

                        if (_baseholds[k][reversed].jewel != null)
                        {
                            _IsFind = true;
                            _baseholds[k][reversed].jewel.ClearBangJewel();
                        }
                        _baseholds[k][reversed].ClearUnLoad();
                    }
                }
            }

            // The 0.05 s pause happens only after a step that cleared a jewel, so steps with no
            // jewels take no time.
            if (_IsFind)
            {
               yield return new WaitForSeconds(0.05f);
            }
        }

        // Falls are allowed again before the final 0.1 s wait. LaunchClear is queued at the back
        // once that wait ends.
        this.isForbidCreateFall = false;
        yield return new WaitForSeconds(0.1f);
        AddLast(new LaunchClear());
    }
    /// <summary>
    /// Walks indices from the longest length minus one down to 0. At each index it clears even
    /// arrays first, with a possible 0.05 s pause, and then odd arrays, with another possible
    /// pause. With a longest length of 7, the first index cleared is 6.
    /// </summary>
    private IEnumerator bangRight()
    {
        int maxCount = 0;

        for (int i = 0; i < _baseholds.Length; i++)
        {
            if (maxCount < _baseholds[i].Length)
            {
                maxCount = _baseholds[i].Length;
            }
        }

        var maxcc = maxCount - 1;
        for (int i = maxcc; i >= 0; i--)
        {
            var _IsFind = false;
            for (int k = 0; k < _baseholds.Length; k++)
            {
                if (k % 2 == 0)
                {
                    for (var ii = 0; ii < _baseholds[k].Length; ii++)
                    {
                        // The inner ii loop acts only when ii equals i, and only when i is within
                        // this array. This amounts to visiting the single hold at index i.
                        if (i <= _baseholds[k].Length - 1)
                            if (ii == i)
                            {
                                if (_baseholds[k][ii].jewel != null)
                                {
                                    _IsFind = true;
                                    _baseholds[k][ii].jewel.ClearBangJewel();
                                }
                                _baseholds[k][ii].ClearUnLoad();
                            }
                    }
                }
            }

            if (_IsFind)
            {
               yield return new WaitForSeconds(0.05f);
            }

            _IsFind = false;
            for (int k2 = 0; k2 < _baseholds.Length; k2++)
            {
                if (k2 % 2 == 1)
                {
                    for (var ii = 0; ii < _baseholds[k2].Length; ii++)
                    {
                        if (i <= _baseholds[k2].Length - 1)
                            if (ii == i)
                            {
                                if (_baseholds[k2][ii].jewel != null)
                                {
                                    _IsFind = true;
                                    _baseholds[k2][ii].jewel.ClearBangJewel();
                                }
                                _baseholds[k2][ii].ClearUnLoad();
                            }
                    }
                }
            }

            if (_IsFind)
            {
               yield return new WaitForSeconds(0.05f);
            }
        }

        // Unlike bangLeft, this waits 0.1 s before re-enabling falls and queuing LaunchClear.
        yield return new WaitForSeconds(0.1f);
        this.isForbidCreateFall = false;
        AddLast(new LaunchClear());
    }

    /// <summary>
    /// Walks indices upward from 0. At each index it clears odd arrays first and then even arrays,
    /// and each half pauses 0.05 s only if it found a jewel.
    /// </summary>
    private IEnumerator bangBottom()
    {
        int maxCount = 0;

        for (int i = 0; i < _baseholds.Length; i++)
        {
            if (maxCount < _baseholds[i].Length)
            {
                maxCount = _baseholds[i].Length;
            }
        }

        for (int i = 0; i < maxCount; i++)
        {
            var _IsFind = false;
            for (int k = 0; k < _baseholds.Length; k++)
            {
                if (k % 2 == 1 && i < _baseholds[k].Length)
                {
                    if (_baseholds[k][i].jewel != null)
                    {
                        _IsFind = true;
                        _baseholds[k][i].jewel.ClearBangJewel();
                    }
                    _baseholds[k][i].ClearUnLoad();
                }
            }

            if (_IsFind)
            {
               yield return new WaitForSeconds(0.05f);
            }

            _IsFind = false;
            for (int k2 = 0; k2 < _baseholds.Length; k2++)
            {
                if (k2 % 2 == 0 && i < _baseholds[k2].Length)
                {
                    if (_baseholds[k2][i].jewel != null)
                    {
                        _IsFind = true;
                        _baseholds[k2][i].jewel.ClearBangJewel();
                    }
                    _baseholds[k2][i].ClearUnLoad();
                }
            }

            if (_IsFind)
            {
               yield return new WaitForSeconds(0.05f);
            }
        }

        yield return new WaitForSeconds(0.1f);
        this.isForbidCreateFall = false;
        AddLast(new LaunchClear());
    }

    #endregion

    #region HyperBang
    /// <summary>
    /// Reuses a hammer sprite that is still held, or acquires one from the pool. The hammer swings
    /// at (-100, 9, -155) from the hold, and its sound plays 0.1 s in. The burst starts 0.4 s in,
    /// 200 units lower on z than the hold. The coroutine ends after registering the completion
    /// delegate, so the bang itself happens when the burst animation finishes.
    /// </summary>
    private IEnumerator _makeHoneyEffect(BaseHold lhs)
    {
        if (_hammer == null)
        {
            var hammer = (GameObject)this.flyweights.Acquire((int)Fly.Indexer.Hammer);
            _hammer = hammer.GetComponent<PackedSprite>();
        }

        _hammer.transform.position = lhs.transform.position + new Vector3(-100, 9, -155);
        Animation animation = _hammer.gameObject.GetComponent<Animation>();
        if (animation)
        {
            animation.Play("Swing");
        }

        yield return new WaitForSeconds(0.1f);
        Speaker.instance.Play(SoundTags.IG_FX_ITEM_HAMMER);

        yield return new WaitForSeconds(0.3f);

        if (_hammerBurst == null)
        {
            var hammerBurst = (GameObject)this.flyweights.Acquire((int)Fly.Indexer.HammerBurst);
            _hammerBurst = hammerBurst.GetComponent<PackedSprite>();
        }

        var pos = lhs.transform.position;
        pos.z -= 200;
        _hammerBurst.transform.position = pos;
        _hammerBurst.PlayAnim(0);//play animation
        // The delegate unregisters itself so it runs once. It releases both pooled objects and
        // nulls their fields so the next use acquires fresh ones. It then resets _makeHoneyTurn,
        // bangs the hold with Category.None and finishes the item.
        _hammerBurst.SetAnimCompleteDelegate(delegate(SpriteBase anim)
        {
            _hammerBurst.SetAnimCompleteDelegate(null);
            this.flyweights.Release(_hammerBurst.gameObject);
            _hammerBurst = null;
            this.flyweights.Release(_hammer.gameObject);
            _hammer = null;
            _makeHoneyTurn = false;
            lhs.Bang(Category.None, true, false);

            FinishUsingItem();
        });
    }

    /// <summary>
    /// Uses the same timing and pooling pattern as _makeHoneyEffect, but with the wand sprites and
    /// the magic-stick sound.
    /// </summary>
    private IEnumerator _magicWandEffect(BaseHold lhs)
    {
        if (_magicwand == null)
        {
            var hammer = (GameObject)this.flyweights.Acquire((int)Fly.Indexer.MagicWand);
            _magicwand = hammer.GetComponent<PackedSprite>();
        }

        _magicwand.transform.position = lhs.transform.position + new Vector3(-100, 9, -155);
        Animation animation = _magicwand.gameObject.GetComponent<Animation>();
        if (animation)
        {
            animation.Play("Swing");
        }

        yield return new WaitForSeconds(0.1f);
        Speaker.instance.Play(SoundTags.IG_FX_ITEM_MAGICSTICK);

        yield return new WaitForSeconds(0.3f);

        if (_magicwandBurst == null)
        {
            var hammerBurst = (GameObject)this.flyweights.Acquire((int)Fly.Indexer.MagicWandBurst);
            _magicwandBurst = hammerBurst.GetComponent<PackedSprite>();
        }

        var pos = lhs.transform.position;
        pos.z -= 200;
        _magicwandBurst.transform.position = pos;
        _magicwandBurst.PlayAnim(0);//play animation
        _magicwandBurst.SetAnimCompleteDelegate(delegate(SpriteBase anim)
        {
            _magicwandBurst.SetAnimCompleteDelegate(null);
            this.flyweights.Release(_magicwandBurst.gameObject);
            _magicwandBurst = null;

            this.flyweights.Release(_magicwand.gameObject);
            _magicwand = null;

            var hyperCategory = HyperCategory.I;
            // The wand equips a rainbow (this version's HyperCategory.I) on the jewel held by the
            // hold at completion time; it does not bang the hold.
            lhs.jewel.EquipHyper(hyperCategory);

            FinishUsingItem();
        });
    }

    /// <summary>
    /// Queues the swap ahead of any other events and returns input to picking a first jewel. The
    /// item is finished after 0.3 s.
    /// </summary>
    private IEnumerator _spawnAfterSwap(Jewel lhs, Jewel rhs)
    {
        var swap = new Stage.Swap(lhs,rhs,true);
        AddFirst(swap);
        this.NewInput(new PickLhs());

        yield return new WaitForSeconds(0.3f);

        this.FinishUsingItem();
    }

    /// <summary>
    /// Half of time passes before the sound, and the counting starts 0.1 s before the second half
    /// ends. The turn count then rises by one every 0.1 s. For example, with time 1.0 and turn 5,
    /// the sound plays at 0.5 s and increments happen at 0.9 s through 1.3 s. The highlight is
    /// removed at 1.4 s.
    /// </summary>
    private IEnumerator TurnEffect(int turn, float time)
    {
        float wait = time * 0.5f;
        float waitTime = 0.1f;
        //Highlight
        _controls._gameUI.HighlightTurn(true);

        yield return new WaitForSeconds(wait);
        Speaker.instance.Play(SoundTags.IG_FX_ITEM_MOVEPLUS);
        yield return new WaitForSeconds(wait - waitTime);

        // Adding one turn at a time, with a wait after each, lets the display tick up visibly
        // instead of jumping.
        for (int i = 0; i < turn; ++i)
        {
            _controls.turn += 1;
            yield return new WaitForSeconds(waitTime);            
        }

        //Unhighlight
        _controls._gameUI.HighlightTurn(false);
        FinishUsingItem();
    }


    #endregion
    #endregion
}
