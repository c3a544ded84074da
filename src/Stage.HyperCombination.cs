/*
 * Runs the bang coroutine of a hyper combination over a set of target holds. Two counters, one on
 * the stage and one on Jewel, stay raised for its whole run. A first pass marks and animates
 * eligible jewels, and a short wait follows. A second pass adds effects and bangs every map hold,
 * then a longer wait comes before the counters are released. Also declares a serializable pair of
 * picked jewels.
 */
using SimpleJSON;
using System.Collections.Generic;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public partial class Stage : MonoBehaviour {
    public partial class HyperCombination : IEvent {
        IEnumerator _coCombination(HashSet<BaseHold> targets, Jewel lhs, Jewel rhs) {
            _stage.hyperBangCount++;
            Jewel.readyCount++;
            foreach (var target in targets) {
                if (
                    !target ||
                    !target.HasJewel() ||
                    !target.isMap ||
                    target.fixtureCategory == FixtureCategory.SupplyJewel
                ) {
                    continue;
                }
                var jewel = target.jewel;
                // Only jewels with a category, or I-type hyper jewels, are highlighted; holds
                // without jewels, off the map or of the supply fixture category are skipped.
                if (jewel.category != Category.None ||
                    (jewel.IsHyper && jewel.hyperCategory == HyperCategory.I))
                {
                    target.highlighted = true;
                    jewel.ShowHyperCombiBlockAni();
                }
            }
            yield return new WaitForSeconds(0.01f);

            foreach (var target in targets) {
                if (!target || !target.isMap) {
                    continue;
                }
                
                var jewel = target.jewel;
                if (jewel) {
                    // The rainbow bust is added unless either swapped jewel is T-type hyper.
                    if (lhs.hyperCategory != HyperCategory.T && rhs.hyperCategory != HyperCategory.T) {
                        jewel.AddBustRainbow();
                    }
                    
                    target.SetCombiEffectEnable();
                }
                
                // The two swapped jewels bang normally; every other target bangs with this
                // combination's trigger.
                if (jewel == lhs || jewel == rhs) {
                    target.NormalBang(true, true);
                } else {
                    target.Bang(_trigger, true, true);
                }
            }
            
            yield return new WaitForSeconds(0.4f);
            
            // These decrements mirror the increments at the top, so the coroutine must run to the
            // end or both counters stay raised.
            Jewel.readyCount--;
            _stage.hyperBangCount--;
            yield return null;
        }
    }
    
    [Serializable]
    public class PickedJewels {
        public Jewel _lhs;
        public Jewel _rhs;
    }
}
