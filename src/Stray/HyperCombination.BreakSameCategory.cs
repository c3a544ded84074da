/*
 * Breaks the jewels tied to a hyper combination as a coroutine. It first highlights and crosses
 * the chosen holds. It then sends a trail to each breakable hold, pausing between holds, and
 * finally renews every breakable hold's history. hyperBangCount and Jewel.readyCount are raised at
 * the start and lowered at the very end, so they stay raised for the whole run, pauses included. A
 * five-sequence target takes its own path: it marks the fives of other categories and the straight
 * runs of fives that extend from them, not the target category's holds.
 */
using System.Collections;
using UnityEngine;

// Stray of HyperCombination.cs, from another version: _BreakSameCategoryJewels as grafted there uses
// that program's jewel classes (Normal.Five, Hyper.Five, Sequence.Five), BaseHold.CrossOfSuper,
// ShowHyperTrailEffect, RenewHistory and East/West neighbours of a square board. This version's
// _BreakSameCategoryJewels in HyperCombination.cs is written from its callers instead, with the
// rainbow trails the class already has (ShowRainbowTrailEffect, RainbowTrailHyper).
public partial class Stage : MonoBehaviour
{
    public partial class HyperCombination : IEvent
    {
        IEnumerator _BreakSameCategoryJewels(BaseHold target, BaseHold remainder)
        {
            // Reset for each hold; it only picks the length of the pause after that hold.
            bool sound = false;

            _stage.hyperBangCount++;
            Jewel.readyCount++;

            var target_category = target.category;
            var targets = _stage.CollectBaseHold();
            // Holds already reached by a walk, so a run is not walked twice and a walk stops when
            // it meets one.
            var bonus = new HashSet<BaseHold>();
            var trigger = _trigger;

            if (IsFiveSequence(target.jewel))
            {
                foreach (var bh in targets)
                {
                    if (bh.category == target_category)
                    {
                        continue;
                    }
                    if (!(bh.jewel is Normal.Five || bh.jewel is Hyper.Five))
                    {
                        continue;
                    }

                    bh.highlighted = true;
                    bh.CrossOfSuper(trigger);

                    // Such a five was found from a neighbour whose walks already covered its line,
                    // so no walks start from it; it is still highlighted and crossed above.
                    if (bonus.Contains(bh))
                    {
                        continue;
                    }

                    // search 5-o-o
                    BaseHold o;
                    // Walks north while each next hold has a five and adds it to bonus. The walk
                    // stops at the first non-five, at the board edge where GetDirection yields
                    // nothing, or at a five already in bonus. The south, west and east walks below
                    // repeat this.
                    o = bh.GetDirection(LPDirection.North);
                    while (o)
                    {
                        if (o.jewel is Normal.Five || o.jewel is Hyper.Five)
                        {
                            if (bonus.Contains(o))
                            {
                                break;
                            }
                            else
                            {
                                bonus.Add(o);

                                o.highlighted = true;
                                o.CrossOfSuper(trigger);
                            }
                        }
                        else
                        {
                            break;
                        }

                        o = o.GetDirection(LPDirection.North);
                    }

                    o = bh.GetDirection(LPDirection.South);
                    while (o)
                    {
                        if (o.jewel is Normal.Five || o.jewel is Hyper.Five)
                        {
                            if (bonus.Contains(o))
                            {
                                break;
                            }
                            else
                            {
                                bonus.Add(o);

                                o.highlighted = true;
                                o.CrossOfSuper(trigger);
                            }
                        }
                        else
                        {
                            break;
                        }

                        o = o.GetDirection(LPDirection.South);
                    }

                    o = bh.GetDirection(LPDirection.West);
                    while (o)
                    {
                        if (o.jewel is Normal.Five || o.jewel is Hyper.Five)
                        {
                            if (bonus.Contains(o))
                            {
                                break;
                            }
                            else
                            {
                                bonus.Add(o);

                                o.highlighted = true;
                                o.CrossOfSuper(trigger);
                            }
                        }
                        else
                        {
                            break;
                        }

                        o = o.GetDirection(LPDirection.West);
                    }

                    o = bh.GetDirection(LPDirection.East);
                    while (o)
                    {
                        if (o.jewel is Normal.Five || o.jewel is Hyper.Five)
                        {
                            if (bonus.Contains(o))
                            {
                                break;
                            }
                            else
                            {
                                bonus.Add(o);

                                o.highlighted = true;
                                o.CrossOfSuper(trigger);
                            }
                        }
                        else
                        {
                            break;
                        }

                        o = o.GetDirection(LPDirection.East);
                    }
                }
            }
            else
            {
                // For any other target, every hold of the target's category is highlighted and
                // crossed.
                foreach (var bh in targets)
                {
                    if (bh.category != target_category)
                    {
                        continue;
                    }

                    bh.highlighted = true;
                    bh.CrossOfSuper(trigger);
                }
            }

            // Set only while the trail loop runs and cleared right after it.
            Sequence.Five.partnerJewelScaleAnimation = true;
            foreach (var bh in targets)
            {
                sound = false;

                if (bh.isBreakable)
                {
                    // A target with no category ends the loop at the first breakable hold, so no
                    // trails are shown at all.
                    if (target_category == Category.NONE)
                    {
                        break;
                    }
                    else if (bh.category == target_category)
                    {
                        if (IsFiveSequence(target.jewel))
                        {
                            // With a five-sequence target, only fives of the target category get a
                            // trail here; other holds of that category get none, but the pause
                            // below still follows.
                            if (bh.jewel is Normal.Five || bh.jewel is Hyper.Five)
                            {
                                if (remainder)
                                {
                                    remainder.highlighted = true;
                                    remainder.jewel.breakIHyper = true;
                                }
                                target.jewel.breakIHyper = true;
                                ShowHyperTrailEffect(target, bh, _trigger, HyperCategory.None);

                                sound = true;
                            }
                        }
                        else
                        {
                            if (remainder)
                            {
                                remainder.highlighted = true;
                                remainder.jewel.breakIHyper = true;
                            }
                            target.jewel.breakIHyper = true;
                            ShowHyperTrailEffect(target, bh, _trigger, HyperCategory.None);

                            sound = true;
                        }
                    }
                    else
                    {
                        // Breakable holds of any other category get a rainbow trail, whether or
                        // not they were highlighted above.
                        ShowRainbowTrailEffect(target, bh, 0.5f, trigger);
                        sound = true;
                    }

                    // 0.05 s after a trail in the five-sequence case, else 0.125 s; for example,
                    // ten breakable holds with an ordinary target take 10 × 0.125 = 1.25 s.
                    if (IsFiveSequence(target.jewel) && sound)
                    {
                        yield return new WaitForSeconds(0.05f);
                    }
                    else
                    {
                        yield return new WaitForSeconds(0.125f);
                    }
                }
            }
            Sequence.Five.partnerJewelScaleAnimation = false;

            yield return new WaitForSeconds(0.2f);
            // Reads the holds again from the stage's children, so history covers the holds present
            // after the trails: Comb for the target category, None for the rest.
            foreach (var bh in _stage.GetComponentsInChildren<BaseHold>())
            {
                if (bh.isBreakable)
                {
                    if (bh.category == target_category)
                        RenewHistory(bh, HyperCategory.Comb);
                    else
                        RenewHistory(bh, HyperCategory.None);
                }
            }
            _stage.hyperBangCount--;
            Jewel.readyCount--;
        }
    }
}
