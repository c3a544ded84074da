/*
 * Plays one of several configured sprite sequences on an NGUI UISpriteAnimation and can report
 * when a run finishes. ShowAnimation(index) copies the chosen entry's loop count and frame rate.
 * It then refills the inherited sprite-name list from the entry's name array and resets playback.
 * The overload that takes a callback also stores the callback and restarts a coroutine. That
 * coroutine waits out the expected play time, then polls until the base animation is no longer
 * active. Every method first checks its static XLua hotfix delegate and, when one is set, runs it
 * instead of its body.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using XLua;
public class LPSpriteAnimation:UISpriteAnimation{
    /// <summary>
    /// Indexed by ShowAnimation; each entry supplies the loop count, frame rate and sprite names to
    /// play.
    /// </summary>
    public SpriteAniInfo[] _spirteAnimations;
    /// <summary>
    /// Callback for the current run; replaced on each call of the callback-taking ShowAnimation.
    /// </summary>
    System.Action ended;
    /// <summary>
    /// Handle of the running end-check, kept so a new request stops the previous wait instead of
    /// running two at once.
    /// </summary>
    UnityEngine.Coroutine endCheck;
    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_Start;
    private static DelegateBridge __Hotfix0_CheckEndAnimation;
    private static DelegateBridge __Hotfix0_ShowAnimation;
    private static DelegateBridge __Hotfix1_ShowAnimation;
    private static DelegateBridge __Hotfix0_RebuildSpriteList;
    public LPSpriteAnimation()
    {
        DelegateBridge _c__Hotfix0_ctor_hotfix_ = LPSpriteAnimation._c__Hotfix0_ctor;
        if (_c__Hotfix0_ctor_hotfix_ != null)
        {
            _c__Hotfix0_ctor_hotfix_.__Gen_Delegate_Imp7(this);
        }
    }

    /// <summary>
    /// Unless a hotfix is registered this does nothing, so the sprite list is filled only through
    /// ShowAnimation.
    /// </summary>
    public override void Start()
    {
        DelegateBridge __Hotfix0_Start = LPSpriteAnimation.__Hotfix0_Start;
        if (__Hotfix0_Start != null)
        {
            __Hotfix0_Start.__Gen_Delegate_Imp7(this);
        }
    }

    [DebuggerHidden]
    private IEnumerator CheckEndAnimation()
    {
        DelegateBridge __Hotfix0_CheckEndAnimation = LPSpriteAnimation.__Hotfix0_CheckEndAnimation;
        if (__Hotfix0_CheckEndAnimation != null)
        {
            return __Hotfix0_CheckEndAnimation.__Gen_Delegate_Imp11(this);
        }
        else
        {
            return this.WaitForAnimationEnd();
        }
    }

    private IEnumerator WaitForAnimationEnd()
    {
        // Waits one frame period times the frame count times the loop count; e.g. 10 fps, 8
        // sprites and loopCount 2 give 1/10 × 8 × 2 = 1.6 s.
        yield return new UnityEngine.WaitForSeconds((float)(1f / this.framesPerSecond * this.mSpriteNames.Count * this.loopCount));
        // After the estimate, it keeps yielding one frame at a time until the base class reports
        // the animation inactive.
        while (this.mActive)
        {
            yield return null;
        }
        if (this.ended != null)
        {
            this.ended();
        }
    }

    public void ShowAnimation(int index, System.Action end)
    {
        DelegateBridge __Hotfix0_ShowAnimation = LPSpriteAnimation.__Hotfix0_ShowAnimation;
        if (__Hotfix0_ShowAnimation != null)
        {
            __Hotfix0_ShowAnimation.__Gen_Delegate_Imp31(this, index, end);
            return;
        }

        this.ShowAnimation(index);

        // The callback is stored after the animation restarts and before the new end-check starts,
        // so the coroutine reads this value.
        this.ended = end;
        if (this.endCheck != null)
        {
            StopCoroutine(this.endCheck);
        }
        this.endCheck = StartCoroutine(this.CheckEndAnimation());
    }

    public void ShowAnimation(int index)
    {
        DelegateBridge __Hotfix1_ShowAnimation = LPSpriteAnimation.__Hotfix1_ShowAnimation;
        if (__Hotfix1_ShowAnimation != null)
        {
            __Hotfix1_ShowAnimation.__Gen_Delegate_Imp9(this, index);
            return;
        }

        // Only the upper bound is checked; an index past the end logs and leaves the current
        // animation unchanged.
        if (index >= this._spirteAnimations.Length)
        {
            Logger.LogError("spriteAnimation Index Error!!");
            return;
        }
        // Looping is always turned on, and the entry's loop count and frame rate replace the
        // current ones.
        this.loop = true;
        this.loopCount = this._spirteAnimations[index]._loopCount;
        this.framesPerSecond = this._spirteAnimations[index]._frameRate;
        this.RebuildSpriteList(index);
        // Reset is called after the list is rebuilt so playback restarts on the new sequence.
        this.Reset();
    }

    private void RebuildSpriteList(int index)
    {
        DelegateBridge __Hotfix0_RebuildSpriteList = LPSpriteAnimation.__Hotfix0_RebuildSpriteList;
        if (__Hotfix0_RebuildSpriteList != null)
        {
            __Hotfix0_RebuildSpriteList.__Gen_Delegate_Imp9(this, index);
            return;
        }

        // The UISprite is looked up on the same GameObject only when the base has not cached one
        // yet.
        if (this.mSprite == null)
        {
            this.mSprite = GetComponent<UISprite>();
        }

        // The list is cleared even when there is no sprite or atlas, in which case it stays empty.
        this.mSpriteNames.Clear();

        if (mSprite != null && mSprite.atlas != null)
        {
            // Names are copied as given, with no check that the atlas contains them.
            for (int i = 0; i < this._spirteAnimations[index]._namePrefix.Length; i++)
            {
                this.mSpriteNames.Add(this._spirteAnimations[index]._namePrefix[i]);
            }
        }
    }


}
