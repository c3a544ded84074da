/*
 * 游戏内回调
 */

using System;
using System.Collections.Generic;

/// <summary>
/// Keeps one static table from each LPEventType to its list of parameterless callbacks. Every
/// caller in the process shares it, and entries stay until unregistered or cleared.
/// </summary>
public class LPEventCore
{
    // 注册
    public static void Reg(LPEventType type, Action callback)
    {
        List<Action> list;

        mCallbacks.TryGetValue(type, out list);

        // A new list already holds the callback, so the Contains check below finds it and skips a
        // second add. Duplicates are matched by delegate equality.
        if (list == null)
        {
            list = new List<Action>();
            list.Add(callback);

            mCallbacks.Add(type, list);

        }

        if (!list.Contains(callback))
        {
            list.Add(callback);

            mCallbacks[type] = list;
        }
        
    }

    // 解除注册
    public static void UnReg(LPEventType type, Action callback)
    {
        List<Action> list;

        mCallbacks.TryGetValue(type, out list);

        if (list != null)
        {
            // Removing a callback that is not registered, or using a type with no list, does
            // nothing.
            list.Remove(callback);
        }
        
    }

    // 回调
    public static void Invoke(LPEventType type)
    {
        List<Action> list;

        mCallbacks.TryGetValue(type, out list);

        if (list != null)
        {
            // A copy is taken before the loop, so callbacks added or removed during dispatch
            // take effect from the next round.
            Action[] snapshot = list.ToArray();
            int count = snapshot.Length;

            for (int i = 0; i < count; i++)
            {
                // An exception from a callback propagates out of Invoke, and the callbacks after
                // it in this round do not run.
                snapshot[i]();
            }
        }
        
    }

    // 清除
    public static void Clear()
    {
        mCallbacks.Clear();
    }

    public static void Clear(LPEventType type)
    {
        List<Action> list;

        mCallbacks.TryGetValue(type, out list);

        if (list != null)
        {
            // The list is emptied but its key stays, so a later Reg appends to this same list.
            list.Clear();
        }
        
    }

    // 回调队列
    static Dictionary<LPEventType, List<Action>> mCallbacks = new Dictionary<LPEventType, List<Action>>();
}
