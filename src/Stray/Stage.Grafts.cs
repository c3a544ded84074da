/*
 * Stage coroutines for the turn-end and item sequences: adding turns, the win and loss endings,
 * the no-more-moves lead-in, setting off leftover hypers, and the hammer, magic wand, magic glove
 * and big hammer effects. Most of them walk _baseholds row by row and pace their work with yields,
 * so the effects play one after another. Both endings report the result to Tracker and
 * GameUIControl.EndGame, then set _turnEndProcess to PARTYTIME_PREPARE. _noMoreMoves and
 * _animBigHammerEffect instead end by calling the action they are given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Strays of the stage, grafted from another version; each uses that program's classes and members
// (PagodaBar, Tracker, LPSoundManager, MISC, Yielders, IEnumeratorHelper, Fixture, Hyper,
// Constraints, jewel.visual, StageControl.turnText/OpenJeweLid/CrushJewel/ExplodeHyper/Crush,
// BaseHold._gid/_fixtures/ExplodeFixture, GameUIControl.EndGame/ShowCamCensor/PlayRainbowHandAni...).
// The calls to them now reach this version's own members:
// - _addTurn (Stage.ClearAndContinue.cs): ShowTurnTrail runs TurnEffect (Stage.Effects.cs);
// - _missionClear, _missionFail (Stage.ClearAndContinue.cs): rewritten to queue this version's ResultNotification;
// - _noMoreMoves (Stage.ClearAndContinue.cs): NoMoreMoves runs GameUIControl.ShowNoMoreMove;
// - _bangRemainHyper (Stage.ClearAndContinue.cs): rewritten with this version's hypers and BaseHold.Bang;
// - _hammerEffect, _useMagic (Stage.Items.cs): UseHammer and UseMagic run _makeHoneyEffect (the hammer
//   swing) and _magicWandEffect (Stage.Effects.cs);
// - _useMagicGlove (Stage.Items.cs): the magic glove runs _spawnAfterSwap (Stage.Effects.cs);
// - _animBigHammerEffect (Stage.Board.cs): ClearBigHammer and ClearBigHammerNew run bangHammer (Stage.Effects.cs).
public partial class Stage : MonoBehaviour
{
    /// <summary>
    /// Shows the new count at once and hides the turn image. After time seconds it grows and fades
    /// the image in over one second, unless a turn has started meanwhile.
    /// </summary>
    private IEnumerator _addTurn(int turn, float time)
    {
        Logger.LogWarning("Add turn "+time);

        _controls.turnText.text = turn.ToString();
		_controls.turnImage.gameObject.SetActive(false);
        yield return new WaitForSeconds(time);

        // If _turnStart was set during the wait, the coroutine stops here and the image stays
        // hidden.
        if (_turnStart){
            Debug.LogWarning("Add Turn Stopped");
            yield break;
        }

        _turnStart = true;
        _controls.maxCategory = 7;

		// Index 8 is read, so a non-empty list must hold at least nine prefabs.
		if (_controls.audioEffectPrefabList.Length > 0)
		{
			GameObject instance = GameObject.Instantiate(_controls.audioEffectPrefabList[8]);
			instance.SetActive(true);
		}

        _controls.turnImage.gameObject.SetActive(true);
        time = 1f;
        float t = 0;
        while (t < time){
            yield return null;
            t += Time.deltaTime;
            // A quarter sine eases both scale and alpha. For example, at t = 0.5 s, nt = sin(π/4)
            // ≈ 0.71. t can pass 1 s on the last frame, where the sine is just under 1.
            float nt = Mathf.Sin(t/time * Mathf.PI/2);
			_controls.turnImage.transform.localScale = new Vector3(nt, nt, 1);

			Color color = _controls.turnImage.color;
			color.a = nt;
			_controls.turnImage.color = color;
        }
		
		yield return IEnumeratorHelper.WaitTime(1f);
    }
	
    /// <summary>
    /// Visits every hold that has a jewel. It frees chain, pak and hide fixtures, opens jewel
    /// cases, and then makes the jewel dance and break, sometimes more than once.
    /// </summary>
    private IEnumerator _missionClear()
    {
        for (int i = 0; i < _baseholds.Length; i++)
        {
            for (int j = 0; j < _baseholds[i].Length; j++)
            {
                BaseHold b = _baseholds[i][j];
                Jewel jewel = b.jewel;
                if (jewel == null)
                    continue;

                if (b.fixtureCategory == FixtureCategory.Chain || b.fixtureCategory == FixtureCategory.NormalPak || b.fixtureCategory == FixtureCategory.Hide)
                {
                    b.ExplodeFixture(false);
                    yield return Yielders.GetWaitForSeconds(Fixture.EXPLODE_TIME);
                }

				if (b.isJewelCase)
				{
					_controls.OpenJeweLid(b);
					yield return IEnumeratorHelper.WaitTime(0.2f);
					
					b.ExplodeFixture(false);
		        	yield return Yielders.GetWaitForSeconds(Fixture.EXPLODE_TIME);
				}

                // Each pass plays the dance, waits 18 frames, and then breaks the jewel: Explode
                // if it has equipment, NormalBang otherwise. A random draw in [0, 1), in steps of
                // 0.0001, that falls below PAGODA_DANCE_CHANCE repeats the pass unless the bar
                // already holds nine. Any other draw adds one to the bar and ends the loop.
                // Without a PagodaBar, each jewel dances once.
                while (true)
                {
                    LPSoundManager.instance.PlaySE("launch_nib_dance");
                    jewel.isAnimating = true;
                    jewel.visual._mover.donotMove = true;
                    jewel.NibAnimation("4");

					for (int k=0; k<18; k++)
						yield return null;

                    if (jewel.equipment != Equipment.None)
                        StageControl.instance.Explode(jewel);
                    else
                        jewel.basehold.NormalBang(true, false);

                    bool again = false;
                    if (PagodaBar.instance)
                    {
                        bool full = PagodaBar.instance.pagodaCount >= 9;
                        float rate = MISC.PAGODA_DANCE_CHANCE;
                        if ((float)UnityEngine.Random.Range(0, 10000) * 0.0001f < rate)
                            again = !full;
                        else
                            PagodaBar.instance.pagodaCount++;
                    }

                    if (!again)
                        break;
                }
            }
        }

        // Waits until the dance sound has stopped and the blackbox layer is empty before the
        // result is decided.
        while (LPSoundManager.instance.IsPlayingSE("launch_nib_dance") || StageControl.instance._blackboxLayer.transform.childCount > 0)
            yield return null;

			bool clear = (Scoreboard.instance.star > 0);
			Tracker.instance.setMissionClear(clear);
	        GameUIControl.instance.EndGame(clear);

			_turnEndProcess = Stage.TurnEndState.PARTYTIME_PREPARE;
    }

    /// <summary>
    /// Sweeps the board twice, waiting 0.5/max s before each hold, so each sweep lasts about half a
    /// second; for example, 9 × 9 = 81 holds gives about 6 ms per hold. max takes row 0's length
    /// for every row.
    /// </summary>
    private IEnumerator _missionFail()
    {
        var max = _baseholds.Length * _baseholds[0].Length;
		
        for (int i = 0; i < _baseholds.Length; i++)
        {
            for (int j = 0; j < _baseholds[i].Length; j++)
            {
                yield return Yielders.GetWaitForSeconds(0.5f / max);

                BaseHold b = _baseholds[i][j];
                Jewel jewel = b.jewel;
                if (jewel != null)
                {
                    jewel.isAnimating = true;
                    jewel.IdleAnimation("lose_idle");
                    // Added to the skeleton's End event: it returns the jewel to its category idle
                    // animation and moves its skeleton back over its hold.
                    jewel.visual._skeleton.state.End += delegate (Spine.AnimationState state, int index)
                    {
                        jewel.IdleAnimation(jewel.category.ToString());
                        jewel.visual._skeleton.transform.localPosition = jewel.basehold.transform.localPosition;
                    };
                }
            }
        }

        yield return Yielders.GetWaitForSeconds(0.5f);

		bool end = false;

        for (int i = 0; i < _baseholds.Length; i++)
        {
            for (int j = 0; j < _baseholds[i].Length; j++)
            {
                yield return Yielders.GetWaitForSeconds(0.5f / max);

                BaseHold b = _baseholds[i][j];

				// In the second sweep, a hold's fixture explodes unless the hold is a jewel case;
				// otherwise its jewel fades. The inner loop then does the same to the whole row,
				// one frame per hold.
				if (b.fixture && (b.isJewelCase == false))
					b.ExplodeFixture();
				else b.FadeJewel();

				// True at the last hold of each row, so the result block below runs once for each
				// row.
				end = j >= _baseholds[i].Length - 1;

                for (int k = 0; k < _baseholds[i].Length; k++)
                {
                    BaseHold c = _baseholds[i][k];
                    if (c.fixture)
                        c.ExplodeFixture();
                    else
                        c.FadeJewel();

                    yield return null;
                }

				if (end)
				{
					bool clear = (Scoreboard.instance.star > 0);
    				Tracker.instance.setMissionClear(clear);
        			GameUIControl.instance.EndGame(clear);

					_turnEndProcess = Stage.TurnEndState.PARTYTIME_PREPARE;
				}
            }
        }
    }

    /// <summary>
    /// Blinks the effect layer and shrinks each jewel to a quarter over a random time shorter than
    /// NOMOREMOVE_TIME - 0.3 s. After that wait it hides all jewels, waits 0.3 s and calls next.
    /// </summary>
    private IEnumerator _noMoreMoves(Action next)
    {
        _controls.effectLayer.BlinkBlink(true);

        yield return null;

        for (int i = 0; i < _controls.baseholds.Length; i++)
        {
            for (int j = 0; j < _controls.baseholds[i].Length; j++)
            {
                BaseHold b1 = _controls.baseholds[i][j];
                if (!b1)
                    continue;

                if (b1.jewel)
                {
                    float time = UnityEngine.Random.Range(0f, MISC.NOMOREMOVE_TIME - 0.3f);
                    // On completion, iTween sends _hideJewelVisual to the shrunk object, with the
                    // jewel's visual as the parameter.
                    iTween.ScaleTo(b1.jewel.visual._skeleton.gameObject, iTween.Hash("scale", new Vector3(0.25f, 0.25f, 1), "oncomplete", "_hideJewelVisual", "time", time, "oncompleteparams", b1.jewel.visual));
                }
            }
        }

        yield return new WaitForSeconds(MISC.NOMOREMOVE_TIME - 0.3f);

        _controls._counting = true;

        for (int i = 0; i < _baseholds.Length; i++)
        {
            for (int j = 0; j < _baseholds[i].Length; j++)
            {
                BaseHold b1 = _baseholds[i][j];
                if (!b1)
                    continue;
					
                if (null != b1.jewel && null != b1.jewel.visual._skeleton)
                {
					b1.jewel.HideAll();
                }
            }
        }
        yield return new WaitForSeconds(0.3f);
        if (next != null)
            next();

    }


    /// <summary>
    /// Sets off leftover hypers in three stages. First, when _hasbg is set, every B hyper is
    /// crushed and the flag is cleared. Next, the three coin timers count down. Last, if turns
    /// remain, every B hyper explodes and the board is crushed until no chain reaction is left.
    /// </summary>
    private IEnumerator _bangRemainHyper(bool remainTurn)
    {
        // BG 하이퍼
        if (Hyper._hasbg)
        {
            for (int i = 0; i < _baseholds.Length; i++)
            {
                for (int j = 0; j < _baseholds[i].Length; j++)
                {
                    BaseHold b = _baseholds[i][j];
                    Jewel jewel = b.jewel;
                    if (!jewel)
                        continue;
                    if (!jewel.IsHyper)
                        continue;
                    if (jewel.hyperCategory != HyperCategory.B)
                        continue;

                    _controls.CrushJewel(b);
                }
            }
            Hyper._hasbg = false;
        }

        // 돈다이아 하이퍼
        while (_hyperCoins[0] > 0f || _hyperCoins[1] > 0f || _hyperCoins[2] > 0f)
        {
            if (_hyperCoins[0] > 0f)
            {
                _hyperCoins[0] -= Time.deltaTime;
                if (_hyperCoins[0] <= 0 || Jewel.amounts[(int)HyperCategory.FourVrt] == 0)
                    _controls.ExplodeHyper(HyperCategory.FourVrt, true);
            }
            if (_hyperCoins[1] > 0f)
            {
                _hyperCoins[1] -= Time.deltaTime;
                if (_hyperCoins[1] <= 0 || Jewel.amounts[(int)HyperCategory.FourAsc] == 0)
                    _controls.ExplodeHyper(HyperCategory.FourAsc, true);
            }
            if (_hyperCoins[2] > 0f)
            {
                _hyperCoins[2] -= Time.deltaTime;
                if (_hyperCoins[2] <= 0 || Jewel.amounts[(int)HyperCategory.FourDsc] == 0)
                    _controls.ExplodeHyper(HyperCategory.FourDsc, true);
            }

            yield return null;
        }

        if (remainTurn)
        {
            for (int i = 0; i < _baseholds.Length; i++)
            {
                for (int j = 0; j < _baseholds[i].Length; j++)
                {
                    BaseHold b = _baseholds[i][j];
                    Jewel jewel = b.jewel;
                    if (!jewel)
                        continue;
                    if (!jewel.IsHyper)
                        continue;
                    if (jewel.hyperCategory != HyperCategory.B)
                        continue;

                    _controls.ExplodeHyper(b);
                }
            }

            // Crushes at least once and waits out both the crushing and the exploding. It repeats
            // while hasChainReaction is true.
            do
            {
                _controls.Crush();

                while (_controls.isCrushing)
                    yield return null;

                while (_controls.isExploding)
                    yield return null;
            } while (_controls.hasChainReaction == true);
        }
    }

    IEnumerator _hammerEffect(BaseHold lhs)
	{
        //hard coding for some levels
        if (lhs._gid == 2865   //C10_Jelly
            || lhs._indexX == 3 && lhs._indexY == 3    //S6_Cloud
            || lhs._indexX == 6 && lhs._indexY == 7    //S6_Totem_1
            || lhs._indexX == 7 && lhs._indexY == 7    //S6_Totem_2
            || lhs._indexX == 8 && lhs._indexY == 7    //S6_Totem_3
            || lhs._indexX == 7 && lhs._indexY == 6)    //S6_Totem_4
        {
            // Records the tutorial step before the hold is hit.
            TutorialManager.SetLastStep(lhs._indexX, lhs._indexY, lhs._fixtures);            
        }
        
		lhs.OnBomb();
        lhs.UnloadParticle();
        var isLoad = false;
		// Loops each frame until the hold has no fixture, then deactivates it and queues a Fall
		// unless one is already queued. isLoad limits the pak or chain hit particle to one load.
		// The wall branch does not set it, so it runs on every frame its condition holds.
		while (true)
		{
            if (lhs._fixtures == null)
            {
                lhs.Deactive(true);

                if (HasEvent(typeof(Fall)) == false)
                {
                    AddLast(new Fall(this));
                }

                break;
            }

            if (lhs._fixtures.category == FixtureCategory.NormalPak && lhs._fixtures.matchingRatio <= 4f && isLoad == false)
            {
                isLoad = true;
                GameUIControl.instance.LoadParticleHittingPakChainWall(new System.Action(() =>
                {
                    lhs.UnloadHittinghitting();
                }));
            }
            else if (lhs._fixtures.category == FixtureCategory.Chain && lhs._fixtures.matchingRatio <= 1f && isLoad == false)
            {
                isLoad = true;
                GameUIControl.instance.LoadParticleHittingPakChainWall(new System.Action(() =>
                {
                    lhs.UnloadHittinghitting();
                }));
            }
            else if (lhs._fixtures.category == FixtureCategory.Wall && lhs._fixtures.matchingRatio <= 1f && isLoad == false)
            {
                lhs.UnloadHittingWall();
                lhs.LoadWallHittingPae();
            }

            yield return null;
        }
    }

    /// <summary>
    /// Categories below Lime turn rainbow at once. Lime gets the rainbow frame, on its triple when
    /// that has more than one frame split. Other categories become Lime first and get the frame 0.3
    /// s later, once the hold and jewel are checked again.
    /// </summary>
    IEnumerator _useMagic(BaseHold lhs)
    {
        var jewel = lhs.jewel;
        if (jewel.category < Category.Lime)
        {
            lhs.MakeRainBow();
        }
        else if (jewel.category == Category.Lime)
        {
			if(lhs.triple && lhs.triple.maxFrameSplit > 1)
			{
				if(lhs != null && lhs.triple != null)
                lhs.triple.loadFrame = Constraints.EXTENDED_MAIN_FRAME_RAINBOW;
			}
            else
                lhs.jewel.extendedMainFrame = Constraints.EXTENDED_MAIN_FRAME_RAINBOW;

        }
        else
        {
            lhs.ConvertJewel(Category.Lime);

            yield return new WaitForSeconds(0.3f);
            if (lhs != null && lhs.jewel != null)
                lhs.jewel.extendedMainFrame = Constraints.EXTENDED_MAIN_FRAME_RAINBOW;
        }
    }
    
    /// <summary>
    /// Turns rhs rainbow and checks every frame until its sprite name matches that of lhs; then lhs
    /// turns rainbow too and the catch animation plays. The hand animation starts once, on the
    /// first frame that rhs's sprite has stopped or shows an idle frame.
    /// </summary>
    public IEnumerator _useMagicGlove(Jewel lhs, Jewel rhs)
    {
        rhs.MakeRainBow();
        bool catched = false;
        while (true)
        {
            if (rhs.sprite.spriteName == lhs.sprite.spriteName)
            {
                lhs.MakeRainBow();
                yield return CatchedAnimation(lhs, rhs);
                break;
            }

            if (catched == false
                && (rhs.sprite.animationIsPlaying == false || rhs.sprite.spriteName.IndexOf("idle") != -1))
            {
                catched = true;
                _controls._gameUI.PlayRainbowHandAni();
            }

            yield return null;
        }
    }

    IEnumerator _animBigHammerEffect(System.Action next)
    {
        // After hammerHit.duration it shows the hit particle and flashes white for a quarter of
        // that time, then back to clear over a third. It calls next straight away, without waiting
        // for the flash.
        yield return iTween.Timer(hammerHit.duration, () =>
            {
                hammerHit.particleHit.SetActive(true);
                GameUIControl.instance.ShowCamCensor(Color.white, hammerHit.duration / 4f, () => {
                        GameUIControl.instance.ShowCamCensor(new Color(1f, 1f, 1f, 0f), hammerHit.duration / 3f);
                });
                next();
            });
    }
}
