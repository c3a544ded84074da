/*
 * Keeps one persistent list of callback tasks and runs them from Unity's per-frame Update. Reg
 * adds tasks, and they can be removed or looked up by task, id or callback. Update fires a task
 * when its accumulated frame time reaches its delay, or on the next frame if it was registered as
 * immediate. Callbacks receive their own TickTask.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class Tick : MonoBehaviour
{
    List<TickTask> fnList;
    static Tick _instance;
    public static Tick instance
    {
        get { 
            // Created on first access and kept across scene loads; AddComponent runs Awake at
            // once, so fnList exists before the instance is returned.
            if (_instance == null) {
                GameObject go = new GameObject ("Tick");
                _instance = go.AddComponent<Tick> ();
                DontDestroyOnLoad (go);
            }
            return _instance;
        }
    }
    void Awake ()
    {
        fnList = new List<TickTask> ();
    }
    public void Reg (Action<TickTask> action_, float delay_, object id, bool immediate, params object[] _params)
    {
        // A non-null id already in the list turns the call into a no-op, so the first registration
        // wins; null ids skip this check and may repeat.
        if (id != null) {
            for (int i = 0; i < fnList.Count; i++) {
                if (fnList [i].id.Equals (id))
                    return;
            }
        }
            
        fnList.Add (new TickTask (action_, delay_, id, immediate, _params));
    }
    public void UnReg (TickTask info)
    {
        // Scans from the end and stops at the first hit, so only the last matching task is
        // removed; UnRegByID and UnRegByAction follow the same rule.
        for (int i = fnList.Count - 1; i >= 0; i--) {
            if (fnList [i].Equals (info)) {
                fnList.RemoveAt (i);
                break;
            }
        }
    }
    public void UnRegByID (object id)
    {
        for (int i = fnList.Count - 1; i >= 0; i--) {
            if (fnList [i].id.Equals (id)) {
                fnList.RemoveAt (i);
                break;
            }
        }
    }
    public void UnRegByAction (Action<TickTask> action_)
    {
        for (int i = fnList.Count - 1; i >= 0; i--) {
            if (fnList [i].action.Equals (action_)) {
                fnList.RemoveAt (i);
                break;
            }
        }
    }
    public TickTask FindByID (object id)
    {
        // Returns the last task with this id, or null when none matches.
        for (int i = fnList.Count - 1; i >= 0; i--) {
            if (fnList [i].id.Equals (id)) {
                return fnList [i];
            }
        }
        return null;
    }
    public TickTask FindByAction (Action<TickTask> action)
    {
        for (int i = fnList.Count - 1; i >= 0; i--) {
            if (fnList [i].action.Equals (action)) {
                return fnList[i];
            }
        }
        return null;
    }
    void Update ()
    {
        float deltaTime = Time.deltaTime;
        for (int i = 0; i < fnList.Count; i++) {
           
            // Immediate tasks run on their first Update whatever their delay; clearing the flag
            // hands them to the timed branch, whose timer has not advanced yet.
            if (fnList [i].immediate) {

                TickTask task = fnList [i];
                if (task.action != null) {
                    task.checkCount++;
                    task.action (task);
                }
                task.immediate = false;
                if (i >= fnList.Count || !object.ReferenceEquals (fnList [i], task))
                    i--;
            } else {

                // Example: delay 0.5 with 0.2 s frames gives timers 0.2, 0.4, 0.6, so the task
                // fires on the third frame and restarts from 0, dropping the 0.1 overshoot.
                fnList [i].timer += deltaTime;

                if (fnList [i].timer >= fnList [i].delay) {
                    TickTask task = fnList [i];
                    if (task.action != null) {
                        task.checkCount++;
                        // The callback may register or unregister tasks while this loop indexes
                        // the list; the check below keeps the index on the next task.
                        task.action (task);
                    }
                    task.timer = 0;
                    if (i >= fnList.Count || !object.ReferenceEquals (fnList [i], task))
                        i--;
                }
            }
        }
    }
}
