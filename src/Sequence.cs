/*
 * A run of matched jewels that tracks a joint jewel, a hyper category and whether another run was
 * merged in. The joint is set explicitly or picked lazily as the latest-landing jewel and cached.
 * Merge folds a run in at a shared jewel and grades the shape by where that jewel sits in each
 * run, while the category getter lazily turns a plain run of four into a directional four.
 * MakeHyper then has one jewel hyperize the run; Remove and Clear reset the cached state.
 */
using System.Collections.Generic;
using UnityEngine;

public class Sequence : LinkedList<Jewel>
{
    /// <summary>
    /// Cached joint; null makes the getter search again.
    /// </summary>
    private Jewel _joint;
    private HyperCategory _category;
    private bool _merged;

    public Sequence(HyperCategory c, Jewel j)
    {
        category = c;
        joint = j;
    }

    public Sequence()
    {
    }

    public Jewel joint
    {
        get
        {
            if (_joint != null)
            {
                return _joint;
            }

            // Keeps the greatest landingTime, ties going to the earlier jewel in list order; an
            // empty list yields null.
            Jewel latest = null;
            LinkedList<Jewel>.Enumerator e = GetEnumerator();
            if (e.MoveNext())
            {
                latest = e.Current;
                while (e.MoveNext())
                {
                    if (latest.landingTime < e.Current.landingTime)
                    {
                        latest = e.Current;
                    }
                }
            }
            _joint = latest;
            return latest;
        }
        private set
        {
            _joint = value;
        }
    }

    /// <summary>
    /// Removing the joint drops the cache and resets merged and category, so a run of four
    /// recomputes its category from the new joint.
    /// </summary>
    public new void Remove(Jewel j)
    {
        if (joint == j)
        {
            _joint = null;
            merged = false;
            category = HyperCategory.Normal;
        }
        base.Remove(j);
    }

    /// <summary>
    /// Grades the shape unless category is I: j at an end of both runs gives L, at an end of one
    /// gives T, inside both gives X. For example, two runs sharing their first jewel give L.
    /// IsTerminal reads First and Last, so both runs must be non-empty.
    /// </summary>
    public void Merge(Jewel j, Sequence sequence)
    {
        joint = j;
        merged = true;

        bool terminalHere = IsTerminal(j);
        bool terminalThere = sequence.IsTerminal(j);
        if (category != HyperCategory.I)
        {
            if (terminalHere && terminalThere)
            {
                category = HyperCategory.L;
            }
            else if (terminalHere || terminalThere)
            {
                category = HyperCategory.T;
            }
            else
            {
                category = HyperCategory.X;
            }
        }

        // Only jewels not already here are appended, so the shared jewel appears once.
        foreach (Jewel jewel in sequence)
        {
            if (!Contains(jewel))
            {
                AddLast(jewel);
            }
        }
        merged = true;
    }

    private bool IsTerminal(Jewel j)
    {
        return First.Value == j || Last.Value == j;
    }

    /// <summary>
    /// Returns null for Normal. If the joint is already hyper or mistery, the first jewel in list
    /// order that is neither is hyperized instead; if every jewel is, or there is no joint, nothing
    /// is hyperized and null is returned.
    /// </summary>
    public Jewel MakeHyper()
    {
        if (category == HyperCategory.Normal)
        {
            return null;
        }

        Jewel j = joint;
        bool allHyper = true;
        if (j != null && (j.IsHyper || j.IsMistery))
        {
            foreach (Jewel jewel in this)
            {
                j = jewel;
                if (!j.IsHyper && !j.IsMistery)
                {
                    allHyper = false;
                    break;
                }
            }
        }
        else
        {
            allHyper = false;
        }

        if (j != null && !allHyper)
        {
            Logger.Log(category);
            j.Hyperize(this);
            return j;
        }

        Logger.LogError("j == null");
        return null;
    }

    public HyperCategory category
    {
        get
        {
            // Only a Normal run of exactly four is reclassified from the joint's moveDirection:
            // North and South give FourVrt, NorthEast and SouthWest FourAsc, NorthWest and
            // SouthEast FourDsc, others FourVrt. The result is stored and sticks until Remove,
            // Clear or the setter changes it.
            if (_category == HyperCategory.Normal && Count == 4)
            {
                switch (joint.moveDirection)
                {
                    case LPDirection.North:
                        _category = HyperCategory.FourVrt;
                        break;
                    case LPDirection.NorthEast:
                        _category = HyperCategory.FourAsc;
                        break;
                    case LPDirection.NorthWest:
                        _category = HyperCategory.FourDsc;
                        break;
                    case LPDirection.South:
                        _category = HyperCategory.FourVrt;
                        break;
                    case LPDirection.SouthEast:
                        _category = HyperCategory.FourDsc;
                        break;
                    case LPDirection.SouthWest:
                        _category = HyperCategory.FourAsc;
                        break;
                    default:
                        _category = HyperCategory.FourVrt;
                        break;
                }
            }
            return _category;
        }
        set
        {
            _category = value;
        }
    }

    /// <summary>
    /// Reverses the getter's mapping, giving each four-category its two opposite directions.
    /// </summary>
    public static LPDirection[] GetDirections(HyperCategory c)
    {
        switch (c)
        {
            case HyperCategory.FourAsc:
                return new LPDirection[] { LPDirection.NorthEast, LPDirection.SouthWest };
            case HyperCategory.FourDsc:
                return new LPDirection[] { LPDirection.NorthWest, LPDirection.SouthEast };
            case HyperCategory.FourVrt:
                return new LPDirection[] { LPDirection.North, LPDirection.South };
            default:
                Logger.LogError("invalid category : " + c);
                HyperCategory[] fallback = new HyperCategory[] { HyperCategory.FourAsc, HyperCategory.FourDsc, HyperCategory.FourVrt };
                // Random.Range with ints excludes the upper bound, so the index is 0, 1 or 2.
                return GetDirections(fallback[Random.Range(0, fallback.Length)]);
        }
    }

    public bool merged
    {
        get
        {
            return _merged;
        }
        private set
        {
            _merged = value;
        }
    }

    /// <summary>
    /// Also resets the cached joint, merged flag and category, which base.Clear leaves untouched.
    /// </summary>
    public new void Clear()
    {
        base.Clear();
        _joint = null;
        _merged = false;
        _category = HyperCategory.Normal;
    }
}
