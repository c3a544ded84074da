/*
 * Three stage-clear coroutines, each setting sound callbacks for bomb start and end, waiting 2
 * seconds, then launching hypers every 0.3 seconds while _events holds more than two entries.
 * StageClear3 alternates Five then Four with wide-bomb sounds; StageClear2 and StageClear1
 * alternate Four then Five with cross-bomb sounds, and StageClear1 first launches one IComb. Each
 * clears both callbacks when its loop ends.
 */
using System.Collections;
using UnityEngine;

// Stray of Stage.Events.cs, from another version: StageClear1, StageClear2 and StageClear3 launch hypers
// through LaunchHyperOther, which this version does not have. StageEndClear runs this version's
// end sweeps bangLeft, bangRight and bangBottom (Stage.Effects.cs) instead.
public partial class Stage : MonoBehaviour
{
    IEnumerator StageClear3()
    {
        _bombStartAction = delegate()
        {
            Speaker.instance.Play(SoundTags.IG_FX_HYPER_BREAK_WIDEBOMB);
        };

        // When it runs, the end action clears both callbacks, itself included, so its sound plays
        // once.
        _bombEndAction = delegate()
        {
            Speaker.instance.Play(SoundTags.IG_FX_HYPER_BREAK_WIDEBOMB_COMPLETE);
            _bombEndAction = null;
            _bombStartAction = null;
        };

        yield return new WaitForSeconds(2f);

        int index = 0;

        // _events is checked only between launches, so the loop stops at the first check that
        // finds two or fewer entries.
        while (_events.Count > 2)
        {
            // Index 0, 1, 2, ... gives Five, Four, Five, ...
            if ((index % 2) == 0)
            {
                LaunchHyperOther(LaunchHyperCategory.Five, true);
            }
            else
            {
                LaunchHyperOther(LaunchHyperCategory.Four, true);
            }

            yield return new WaitForSeconds(0.3f);

            ++index;
        }
       
        // Both callbacks are cleared here whether or not the end action has already run.
        _bombEndAction = null;
        _bombStartAction = null;
    }

    IEnumerator StageClear2()
    {
        _bombStartAction = delegate()
        {
            Speaker.instance.Play(SoundTags.IG_FX_HYPER_BREAK_CROSSBOMB);
        };

        _bombEndAction = delegate()
        {
            Speaker.instance.Play(SoundTags.IG_FX_HYPER_BREAK_CROSSBOMB_COMPLETE);
            _bombEndAction = null;
            _bombStartAction = null;
        };

        yield return new WaitForSeconds(2f);

        int index = 0;

        while (_events.Count > 2)
        {
            // Opposite order to StageClear3: Four, Five, Four, ...
            if ((index % 2) == 0)
            {
                LaunchHyperOther(LaunchHyperCategory.Four, true);
            }
            else
            {
                LaunchHyperOther(LaunchHyperCategory.Five, true);
            }

            yield return new WaitForSeconds(0.3f);

            ++index;
        }

        _bombEndAction = null;
        _bombStartAction = null;
    }

    IEnumerator StageClear1()
    {
        _bombStartAction = delegate()
        {
            Speaker.instance.Play(SoundTags.IG_FX_HYPER_BREAK_CROSSBOMB);
        };

        _bombEndAction = delegate()
        {
            Speaker.instance.Play(SoundTags.IG_FX_HYPER_BREAK_CROSSBOMB_COMPLETE);
            _bombEndAction = null;
            _bombStartAction = null;
        };

        yield return new WaitForSeconds(2f);

        int index = 0;

        // Launched once, without the second argument, before the alternating loop starts.
        LaunchHyperOther(LaunchHyperCategory.IComb);

        while (_events.Count > 2)
        {
            if ((index % 2) == 0)
            {
                LaunchHyperOther(LaunchHyperCategory.Four, true);
            }
            else
            {
                LaunchHyperOther(LaunchHyperCategory.Five, true);
            }

            yield return new WaitForSeconds(0.3f);

            ++index;
        }

        _bombEndAction = null;
        _bombStartAction = null;
    }
}
