/*
 * Coroutines for a hold's smoke and sun effects, using objects fetched from Fly.Indexer slots. The
 * smoke coroutine plays the smoke sprite to its end and then frees its slot. The sun-break
 * coroutine brings the flash forward and then runs the sun sweep inline. The sweep brings the
 * light ray forward, starts a staggered particle blink on each jewel of the stage, plays the sun
 * sound and waits.
 */
using System.Collections;
using UnityEngine;

// Strays of BaseHold.ShieldsAndWeather.cs from another version: its smoke and sun effects (Fly.Indexer.Smoke,
// FlashSun and LightRay, a said_stateAnimFrameChanged callback and a _delay(float) that this
// version does not have). AnimSmokeEffect, BreakSunEffect and ShowSunTrail run this version's
// play_effectBreakSmoke, play_effectSun and play_effectSunCapture (BaseHold.Impact.cs) instead.
public partial class BaseHold : StageObject {

    IEnumerator _animSmokeEffect() {
        PackedSprite smoke = GetObject<PackedSprite>(Fly.Indexer.Smoke);
        if (smoke) {
            yield return _delay(0.4f);

            smoke.PlayAnim(0);

            // PlayAnim may not start playback at once, so this wait keeps the next loop from
            // ending on its first check.
            while (smoke.isPlaying == false) {
                yield return null;
            }

            // Reports the sprite every frame while it plays, so frame-driven reactions follow the
            // smoke animation.
            while (smoke.isPlaying) {
                said_stateAnimFrameChanged(smoke);
                yield return null;
            }

            smoke.SetAnimCompleteDelegate(null);
            RemoveObject(Fly.Indexer.Smoke);
            smoke = null;
        }
    }

    IEnumerator _breakSunEffect() {
        PackedSprite effectFlashSun = GetObject<PackedSprite>(Fly.Indexer.FlashSun);
        if (effectFlashSun) {
            Vector3 localPos = effectFlashSun.transform.localPosition;
            // Only z changes; x and y stay where the slot placed the flash.
            localPos.z = -50;
            effectFlashSun.transform.localPosition = localPos;
        }

        // Steps the sweep by hand and passes on each value it yields, so this coroutine ends only
        // when the sweep does.
        IEnumerator archive = _archiveSunEffect(new Vector3(0.0f, 0.0f, -1.0f));
        while (archive.MoveNext()) {
            yield return archive.Current;
        }
    }

    IEnumerator _archiveSunEffect(Vector3 pos) {

        PackedSprite effectLightRay = GetObject<PackedSprite>(Fly.Indexer.LightRay);
        if (effectLightRay) {
            Vector3 localPos = effectLightRay.transform.localPosition;
            localPos.z = -50;
            effectLightRay.transform.localPosition = localPos;
        }

        foreach (Jewel h in _stage.GetComponentsInChildren<Jewel>()) {

            ParticleSystem blink = h.GetComponentInChildren<ParticleSystem>();
            if (blink) {
                Hashtable props = new Hashtable();
                // Each blink starts emitting after 0.2 s and stops after a random 1.5 to 2.5 s, so
                // the jewels twinkle out of step.
                props.Add("amount", blink.maxParticles);
                props.Add("time", Random.Range(1.5f, 2.5f));
                props.Add("delay", 0.2f);
                props.Add("onstart", (System.Action<object>)delegate (object obj) {
                    blink.enableEmission = true;
                });
                props.Add("oncomplete", (System.Action<object>)delegate (object obj) {
                    blink.enableEmission = false;
                });

                iTween.ValueTo(gameObject, props);
            }
        }

        Logger.Log("Style Particles blink");
        Speaker.instance.Play(SoundTags.IG_FX_SUN_B);

        yield return _delay(2.5f);
    }
}
