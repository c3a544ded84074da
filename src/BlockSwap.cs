/*
 * Tracks a swap goal made of sets: each set lists HyperCategory flags and a count of swaps still
 * needed. Read builds the sets from parsed dictionaries, Write serialises them back, and Record is
 * called with the two categories taken part in a swap. A swap counts toward a set when every one
 * of its categories shares a flag with one of the two swapped categories. The mission is achieved
 * once no set has a count above zero.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

public class BlockSwap : Mission
{
    [Serializable]
    public class Set
    {
        public List<HyperCategory> categories;
        public int count;

        public Set()
        {
            categories = new List<HyperCategory>();
        }
    }

    [UnityEngine.SerializeField]
    private List<Set> _sets;

    public List<Set> sets
    {
        get
        {
            return _sets;
        }
        private set
        {
            _sets = value;
        }
    }

    void Awake()
    {
    }

    public override bool Achieve(int category, int count)
    {
        return false;
    }

    public override void UpdateCount(int category, int count)
    {
    }

    void Start()
    {
    }

    public override bool IsAchieved(StageControl control)
    {
        foreach (Set set in sets)
        {
            if (set.count > 0)
            {
                return false;
            }
        }

        return true;
    }

    public override void SetUI()
    {
        _gameUI.SetGrade(_scoreboard.gradePointOne, _scoreboard.gradePointTwo, _scoreboard.gradePointThree);
    }

    public override void UpdateUI()
    {
    }

    public override void Read(ICollection collection)
    {
        List<object> sets = collection as List<object>;

        this.sets = new List<Set>();
        
        foreach(object lhs in sets)
        {
            Dictionary<string, object> rhs = (Dictionary<string, object>)lhs;

            List<object> categories = (List<object>)rhs["categories"];
            Set set = new Set();

            foreach(object obj in categories)
            {
                set.categories.Add((HyperCategory)EnumHelper.Parse(typeof(HyperCategory), (string)obj));
            }

            set.count = (int)(long)rhs["count"];
            this.sets.Add(set);
        }

        // InitializeUi is scheduled through Unity's Invoke with zero delay instead of being called
        // directly.
        Invoke("InitializeUi", 0);
    }

    public override object Write()
    {
        List<object> sets = new List<object>();

        foreach (Set lhs in this.sets)
        {
            Dictionary<string, object> rhs = new Dictionary<string, object>();

            List<object> categories = new List<object>();

            foreach (HyperCategory category in lhs.categories)
            {
                categories.Add(category);
            }

            rhs["categories"] = categories;
            rhs["count"] = lhs.count;

            sets.Add(rhs);
        }

        return sets;
    }

    internal void Record(HyperCategory lhs, HyperCategory rhs)
    {
        List<Set> sets = this.sets;

        for(int i = 0; i < sets.Count; ++i)
        {
            List<HyperCategory> categories = new List<HyperCategory>(sets[i].categories);

            // A set that is already done is skipped, so its count never goes below zero here.
            if(sets[i].count == 0) { continue; }

            for(int j = 0; j < categories.Count; ++j)
            {
                if((categories[j] & (HyperCategory)lhs) != 0)
                {
                    categories.RemoveAt(j--);
                    continue;
                }

                if ((categories[j] & (HyperCategory)rhs) != 0)
                {
                    categories.RemoveAt(j--);
                    continue;
                }
            }

            if (categories.Count == 0)
            {
                sets[i].count--;
            }
        }
    }

    void InitializeUi()
    {

    }
}
