/*
 * A linked list of holds that can test whether giving every held jewel one category would leave
 * the stage without matches, restoring the jewels' own categories afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseHoldSequence : LinkedList<BaseHold>
{
    public BaseHoldSequence()
    {
    }

    public bool CheckCategory(Stage s, Category category)
    {
        bool result = true;

        foreach (BaseHold hold in this)
        {
            if (hold.jewel == null)
            {
                return false;
            }
        }

        // Jewels are switched one hold at a time, so each HasMatch call sees earlier holds already
        // switched; saved keeps originals in list order for the restore loop.
        List<Category> saved = new List<Category>();
        foreach (BaseHold hold in this)
        {
            saved.Add(hold.jewel.category);
            hold.jewel.category = category;
            if (s.HasMatch(hold.jewel, category))
            {
                result = false;
            }
        }

        int index = 0;
        foreach (BaseHold hold in this)
        {
            hold.jewel.category = saved[index++];
        }
        saved.Clear();

        Logger.Log("CheckCategory = " + category + ", " + result);
        return result;
    }
}
