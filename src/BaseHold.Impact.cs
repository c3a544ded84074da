/*
 * Resolves a hit on a hold cell and plays the short effects tied to it. For a fixture cell, Impact
 * removes or damages the one overlay that matches the fixture category. For other cells, it bangs
 * the jewel and queues the hold in the stage's breakBaseHolds. Most effect coroutines fetch a
 * pooled object with GetObject, place it in front of the hold by lowering z, play and wait, then
 * release it with RemoveObject. The egg and sun coroutines call CaptureEgg or CaptureSun once
 * their animation ends, and the sun capture also decrements the stage's capturingAnimCount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XLua;

public partial class BaseHold : StageObject
{
    public static int EquipChainLockMax = 77;

    /// <summary>
    /// The branches are tried in order: fixture state first, then IsBaram, then a jewel with
    /// FireFlyLight equipment. A hold matching none of them is left unchanged.
    /// </summary>
    public void Impact()
    {

        if (baseState == BaseHoldState.Fixture)
        {
            // Each case first checks that its overlay is present, so an impact on a hold whose
            // overlay is already gone does nothing. Only Stone and Honey also record 20 on the
            // scoreboard.
            switch (_fixtureCategory)
            {
                case FixtureCategory.Stone:
                    if (ContainObject(Fly.Indexer.Stone))
                    {
                        RemoveStone();
                        Scoreboard.instance.Record(20);
                    }
                    break;
                case FixtureCategory.Egg:
                    if (ContainObject(Fly.Indexer.Egg))
                    {
                        RemoveEgg();
                    }
                    break;
                case FixtureCategory.NormalPak:
                    if (ContainObject(Fly.Indexer.BlockPak))
                    {
                        RemovePak();
                    }
                    break;
                case FixtureCategory.SnowFlake:
                    if (ContainObject(Fly.Indexer.SnowFlake))
                    {
                        RemoveSnowFlake();
                    }
                    break;
                case FixtureCategory.Honey:
                    if (ContainObject(Fly.Indexer.Honey))
                    {
                        RemoveHoney();
                        Scoreboard.instance.Record(20);
                    }
                    break;
                // The Firefly category clears the Weather object, and FireflyLight clears the Sun
                // object.
                case FixtureCategory.Firefly:
                    if (ContainObject(Fly.Indexer.Weather))
                    {
                        RemoveWeather();
                    }
                    break;
                case FixtureCategory.FireflyLight:
                    if (ContainObject(Fly.Indexer.Sun))
                    {
                        RemoveSun();
                    }
                    break;
                // Hammers lose one point per impact rather than being removed outright. The result
                // of GetObject is tested again because it may still be null.
                case FixtureCategory.BigHammer:
                    if (ContainObject(Fly.Indexer.BigHammer))
                    {
                        BigHammer bigHammer = GetObject<BigHammer>(Fly.Indexer.BigHammer);
                        if (bigHammer)
                        {
                            bigHammer.TakeSingleDamage(1);
                        }
                    }
                    break;
                case FixtureCategory.BigHammerNew:
                    if (ContainObject(Fly.Indexer.BigHammerNew))
                    {
                        BigHammerNew bigHammer = GetObject<BigHammerNew>(Fly.Indexer.BigHammerNew);
                        if (bigHammer)
                        {
                            bigHammer.TakeSingleDamage(1);
                        }
                    }
                    break;
                // Shild is the only case that tests its own field instead of calling
                // ContainObject.
                case FixtureCategory.Shild:
                    if (_shild)
                    {
                        RemoveShild();
                    }
                    break;
                // This case logs on every impact, even when no DamagePoint is present.
                case FixtureCategory.DamagePoint:
                    Logger.Log("Impact");
                    if (ContainObject(Fly.Indexer.DamagePoint))
                    {
                        DamagePoint damagePoint = GetObject<DamagePoint>(Fly.Indexer.DamagePoint);
                        if (damagePoint)
                        {
                            damagePoint.SingleBang();
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        else if (IsBaram)
        {
            // The hyper-fragment flag is cleared before NormalBang runs, and the hold is added to
            // the stage's break list only after the bang.
            jewel.isHyperFragment = false;
            jewel.NormalBang();
            _stage.breakBaseHolds.Add(this);
        }
        else if (jewel != null && jewel.equipment == Equipment.FireFlyLight)
        {
            jewel.Bang(Category.None);
            _stage.breakBaseHolds.Add(this);
        }
    }

    
    /// <summary>
    /// Calls every Destroy helper in sequence, including the Jelly and ThiefWall ones.
    /// </summary>
    public void RemoveAllPeripherals()
    {
        DestroyStone();
        DestroyEgg();
        DestroyChain();
        DestroyHoney();
        DestroyJelly();
        DestroyThiefWall();
        DestroyHoneyPot();
        DestroyPak();
        DestroyBoss();
        DestroyBigHammer();
        DestroyBigHammerNew();
        DestroyShild();
        DestroyDamagePoint();
        DestroyChainLock();
        DestroyBigChain();
        DestroySnowFlake();

        DestroyWeather();
        DestroySun();
    }

    /// <summary>
    /// This list matches RemoveAllPeripherals except that DestroyJelly and DestroyThiefWall are
    /// left out, so thief walls also survive despite the name.
    /// </summary>
    public void RemoveAllPeripheralsExceptJelly()
    {
        DestroyStone();
        DestroyEgg();
        DestroyChain();
        DestroyHoney();
        DestroyHoneyPot();
        DestroyPak();
        DestroyBoss();
        DestroyBigHammer();
        DestroyBigHammerNew();
        DestroyShild();
        DestroyDamagePoint();
        DestroyChainLock();
        DestroyBigChain();
        DestroySnowFlake();

        DestroyWeather();
        DestroySun();
    }

    public void CrackMistery(int frame)
    {
        // The frame is multiplied by four first. For example, frame 2 becomes 8, and the coroutine
        // then uses 8 as the sprite frame, the goal index and the CaptureEgg argument.
        StartCoroutine(_crackMistery(4 * frame));
    }

    IEnumerator _crackMistery(int frame)
    {
        // The escape effect is placed 45 units nearer in z than the hold and is made fully opaque
        // before it moves.
        GameObject anim = GetObject(Fly.Indexer.Escape);
        var pos = transform.position;
        pos.z -= 45;
        anim.transform.position = pos;
        PackedSprite sprite = anim.GetComponentInChildren<PackedSprite>();
        sprite.SetFrame(frame, 0);
        sprite.color.a = 1;

        var ani = anim.GetComponentInChildren<UnityEngine.Animation>();
        // If the effect carries an Animation, the clip drives the motion. Otherwise the effect is
        // stepped by hand toward the egg mission goal, and a zero goal means it does not move at
        // all.
        if (ani != null)
        {
            ani.Play("EggEscape");
            yield return new WaitForSeconds(ani["EggEscape"].length);
        }
        else
        {
            var goal = GameUIControl.instance.background.GetGoalPosition(MissionType.EggClear, frame);
            if (goal != Vector3.zero)
            {
                // The x offset is reduced by 25 and z is dropped so that only planar distance
                // counts. With a magnitude of 500, time is 20 and steps is 20. Each step waits
                // 0.01 s and moves delta/20, about 0.2 s in total.
                var delta = goal - pos;
                delta.x = delta.x - 25;
                delta.z = 0;
                var time = 0.04f * delta.magnitude;
                // When the magnitude is below 25, steps is 0. The float divisions then raise no
                // exception, and the loop is skipped, so the effect stays where it is.
                int steps = (int)time;
                var deltaTime = 0.01f * time / steps;

                Logger.Log("delta.sqrMagnitude = " + delta.sqrMagnitude + ", time = " + time);
                var deltaPos = delta / steps;

                for (int i = 0; i < steps; ++i)
                {
                    anim.transform.position += deltaPos;
                    yield return new WaitForSeconds(deltaTime);
                }
            }
        }

        // The egg is captured once the motion ends but before the fade.
        CaptureEgg(frame);

        var d = 0.025f;
        // Forty steps of 0.025 take alpha from 1 to 0 over at least 0.4 s. After that the object
        // is destroyed directly rather than returned through RemoveObject.
        for (int i = 0; i < 40; ++i)
        {
            sprite.color.a -= d;
            yield return new WaitForSeconds(0.01f);
        }

        Destroy(anim);
        anim = null;
    }

    #region Sun
    /// <summary>
    /// The sun effect sits 100 units nearer in z and is released after one run of its clip.
    /// </summary>
    IEnumerator play_effectSun()
    {
        UnityEngine.Animation anim = GetObject<UnityEngine.Animation>(Fly.Indexer.SunEffect);
        if (anim)
        {
            var pos = transform.position;
            pos.z -= 100;
            anim.transform.position = pos;
            anim.Play("sunEffect");
            yield return new WaitForSeconds(anim["sunEffect"].length);
            RemoveObject(Fly.Indexer.SunEffect);
            anim = null;
        }
    }

    /// <summary>
    /// The effect uses the given position and the stage's scale. The capturingAnimCount decrement
    /// and CaptureSun run only if the effect object was obtained.
    /// </summary>
    IEnumerator play_effectSunCapture(Vector3 pos)
    {
        UnityEngine.Animation anim = GetObject<UnityEngine.Animation>(Fly.Indexer.SunEffect);
        if (anim)
        {
            anim.transform.position = pos;
            anim.transform.localScale = StageObject._stage.transform.localScale;
            anim.Play("sunEffect");
            yield return new WaitForSeconds(anim["sunEffect"].length);
            RemoveObject(Fly.Indexer.SunEffect);
            anim = null;
            _stage.capturingAnimCount--;
            CaptureSun();
        }
    }
    #endregion
    #region BreakShuriken
    /// <summary>
    /// Follows the same play, wait and release pattern as the sun effect, using the breakShuriken
    /// clip.
    /// </summary>
    IEnumerator play_effectBreakShuriken()
    {
        UnityEngine.Animation anim = GetObject<UnityEngine.Animation>(Fly.Indexer.BreakShuriken);
        if (anim)
        {
            var pos = transform.position;
            pos.z -= 100;
            anim.transform.position = pos;
            anim.Play("breakShuriken");
            yield return new WaitForSeconds(anim["breakShuriken"].length);
            RemoveObject(Fly.Indexer.BreakShuriken);
            anim = null;
        }
    }
    #endregion
    #region BreakSmoke
    /// <summary>
    /// Follows the same play, wait and release pattern again, using the breakSmoke clip.
    /// </summary>
    IEnumerator play_effectBreakSmoke()
    {
        UnityEngine.Animation anim = GetObject<UnityEngine.Animation>(Fly.Indexer.BreakSmoke);
        if (anim)
        {
            var pos = transform.position;
            pos.z -= 100;
            anim.transform.position = pos;
            anim.Play("breakSmoke");
            yield return new WaitForSeconds(anim["breakSmoke"].length);
            RemoveObject(Fly.Indexer.BreakSmoke);
            anim = null;
        }
    }
    #endregion
    #region Wing
    #endregion
    #region WingOverlay
    /// <summary>
    /// The sound plays even when no Wing is available. The wing sits at z minus 150, in front of
    /// the effects at minus 100, and is scaled to 1.5 times the stage scale.
    /// </summary>
    IEnumerator play_effectWing(int count)
    {
        Speaker.instance.Play(SoundTags.IG_FX_ITEM_MOVEPLUS);
        Wing wing = GetObject<Wing>(Fly.Indexer.Wing);
        if (wing)
        {
            var pos = transform.position;
            pos.z -= 150;
            wing.transform.position = pos;
            wing.transform.localScale = StageObject._stage.transform.localScale * 1.5f;
            wing.SetCount(count);
            wing.alpha = 1;
            // AnimWing returns the duration to wait. After that, the wing rises 2 units per step
            // for 40 steps, 80 units in all, while fading out.
            yield return new WaitForSeconds(wing.AnimWing());

            var d = 0.025f;
            var delta = new Vector3(0, 2, 0);
            for (int i = 0; i < 40; ++i)
            {
                wing.transform.position += delta;
                wing.alpha -= d;
                yield return new WaitForSeconds(0.01f);
            }

            RemoveObject(Fly.Indexer.Wing);
            wing = null;
        }
        yield return null;
    }

    IEnumerator play_effectCoin(int count)
    {
        Speaker.instance.Play(SoundTags.IG_FX_ITEM_MOVEPLUS);
        Coin coin = GetObject<Coin>(Fly.Indexer.Coin);
        if (coin)
        {
            var pos = transform.position;
            pos.z -= 150;
            // The coin starts 11.2 right and 19 down from the hold and then rises and fades the
            // same way as the wing.
            coin.transform.position = pos + new Vector3(10 + 1.2f, -20f + 1f, 0);
            coin.transform.localScale = StageObject._stage.transform.localScale;
            coin.alpha = 1;
            yield return new WaitForSeconds(coin.AnimCoin());

            var d = 0.025f;
            var delta = new Vector3(0, 2, 0);
            for (int i = 0; i < 40; ++i)
            {
                coin.transform.position += delta;
                coin.alpha -= d;
                yield return new WaitForSeconds(0.01f);
            }

            RemoveObject(Fly.Indexer.Coin);
            coin = null;
        }
        // This final null yield runs whether or not a coin was found, adding one frame.
        yield return null;
    }
    #endregion
    #region HyperXComb
    IEnumerator play_HyperXCombiEff()
    {
        HyperXCombiEff effect = GetObject<HyperXCombiEff>(Fly.Indexer.HyperXCombiEff);
        if (effect)
        {
            var pos = transform.position;
            pos.z -= 100;
            effect.transform.position = pos;
            effect.LoadParticle();
            // The wait is a fixed 2 seconds rather than a clip length. The effect is tested again
            // afterwards because a destroyed Unity object tests false.
            yield return new WaitForSeconds(2f);
            if (effect)
            {
                effect.UnLoadParticle();
            }
            RemoveObject(Fly.Indexer.HyperXCombiEff);
            effect = null;
        }
        yield return null;
    }

    IEnumerator play_HyperXCombiEff4()
    {
        PackedSprite effect = GetObject<PackedSprite>(Fly.Indexer.HyperXCombiEff4);
        if (effect)
        {
            var pos = transform.position;
            pos.z -= 100;
            effect.transform.position = pos;
            // Plays animation 0 and waits a fixed 0.35 s before releasing the effect.
            effect.PlayAnim(0);
            yield return new WaitForSeconds(0.35f);
            RemoveObject(Fly.Indexer.HyperXCombiEff4);
            effect = null;
        }
        yield return null;
    }
    #endregion
    #region FreeHyper
    IEnumerator FreeHyper()
    {
        UnityEngine.Animation ani = GetObject<UnityEngine.Animation>(Fly.Indexer.EquipHyperEffect);
        if (ani)
        {
            // Parenting to _platform makes the effect follow it. The local z of minus 6 keeps it
            // just in front, and cleanup goes through DestroyEquipEffect.
            ani.transform.parent = _platform;
            ani.transform.localPosition = new Vector3(0, 0, -6);
            ani.transform.localScale = Vector3.one;
            ani.Play("FreeHyper");
            yield return new WaitForSeconds(ani["FreeHyper"].length);
            DestroyEquipEffect();
        }
        else
        {
            yield return null;
        }
    }
    #endregion
    #region BreakSun
    IEnumerator play_effectBreakSun(Vector3 pos, Action next = null)
    {
        // Waits one frame at a time until Jewel.readyCount reaches 0, and only then invokes next.
        // If the count never drops to 0, the callback never runs.
        while (Jewel.readyCount > 0)
        {
            yield return null;
        }
        if (next != null) next();
    }
    #endregion
}
