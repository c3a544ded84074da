/*
 * A one-shot stage event that shows a hint. It asks the stage for a hinted move and replaces the
 * stage's hint list with one hint effect per hinted jewel, optionally adding a finger effect on
 * the last one. It removes itself after a single Process call, and while an item is in use it
 * clears the existing hints instead.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Skills
{
    public class Hint : Stage.IEvent
    {
        private int _count;

        public Hint(int count)
        {
            _count = count;
        }
        public void Process(Stage s)
        {
            if (s.isUsingItem == true)
            {
                s.RemoveHints();
                s.Remove(this);
                return;
            }

            List<Jewel> hidden;
            LPDirection fingerRollDir = LPDirection.None;
            if (s.FindHint(out hidden, ref fingerRollDir))
            {
                s.hints.Clear();
                
                for (int i = 0; i < hidden.Count; i++)
                {
                    s.hints.Add(hidden[i].basehold.ShowHintEffect());

                    if (s.isShowFingerTip() && i == hidden.Count - 1)
                    {
                        // Three or more jewels use the direction FindHint returned, while a pair
                        // points from the last jewel toward the one before it.
                        if (hidden.Count >= 3)
                        {
                            hidden[i].basehold.ShowFingerBaseEffect(fingerRollDir);
                        }
                        else
                        {
                            LPDirection dir = hidden[i].GetNeighborDir(hidden[i - 1]);
                            hidden[i].basehold.ShowFingerBaseEffect(dir);
                        }
                    }
                }
            }
            s.Remove(this);
        }
    }
}
