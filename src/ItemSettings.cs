/*
 * Runs queued stage actions as a stage event, one per Process call and oldest first once the stage
 * has started, and removes itself when none remain; each item method only logs its name.
 */
using System;
using System.Collections.Generic;
using Key = UnityEngine.KeyCode;

public class ItemSettings : Stage.IEvent
{
    List<Action<Stage>> _tasks;
    List<Stage.IPassive> _passives;

    public ItemSettings(StageControl controls)
    {
        _tasks = new List<Action<Stage>>();
        _passives = new List<Stage.IPassive>();
    }

    void InsertPassives(Stage s)
    {
        foreach (var skill in _passives)
            s.AddFirst(skill);
    }

    public void Process(Stage s)
    {
        // Checked before the started test, so an empty queue drops this event even before the
        // stage starts.
        if (_tasks.Count == 0) {
            s.Remove(this);
            return;
        }
        if (!s.started)
            return;
        _tasks[0](s);
        _tasks.RemoveAt(0);
    }
    void Plus5Turn(Stage s)
    {
        Logger.Log("Plus5Turn");
    }

    void Refresh(Stage s)
    {
        Logger.Log("Refresh");
    }

    void Plus3Turn(Stage s)
    {
        Logger.Log("Plus3Turn");
    }
    void RainbowBall(Stage s)
    {
        Logger.Log("RainbowBall");
    }
    void MixBall(Stage s)
    {
        Logger.Log("MixBall");
    }
}
