/*
 * Holds the data for a delayed callback: the action, delay, elapsed timer, check counter,
 * arguments and an identifying id.
 */
using System;

public class TickTask
{
    static int _count = 0;

	public TickTask(Action<TickTask> action_, float delay_, object id_, bool immediate_, params object[] _params){
		action = action_;
		delay = delay_;
		timer = 0;
        checkCount = 0;
        immediate = immediate_;
        // Without a caller-given id, the task takes the next value of a static counter shared by
        // all tasks, starting at 1.
        if (id_ == null)
        {
            id = ++_count;
        }
        else
        {
            id = id_;
        }
		params_ = _params;
	}

    public Action<TickTask> action{get;private set;}
    public float delay{get;private set;}
    public float timer{get;set;}
    public object[] params_ {get;private set;}
    public int checkCount { get; set; }
    public bool immediate { get; set; }
    public object id { get; set; }
}
