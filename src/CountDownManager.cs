/*
 * Runs named countdowns keyed by CountDownType on a single persistent GameObject. The manager
 * ticks once a second with InvokeRepeating, measures the real elapsed time from TimeManager's
 * local clock and hands it to each Elem. Each Elem subtracts whole seconds and passes the time
 * left to its callbacks. An entry with zero seconds and no callbacks is dropped on the next tick.
 * When no entries remain, the repeating call stops, and the next Reg with seconds restarts it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CountDownManager : MonoBehaviour {
    private static CountDownManager _mIns = null;
    /// <summary>
    /// Lazily finds or creates the "CountDownManager" GameObject and reuses any component already
    /// on it, so only one instance is made.
    /// </summary>
    public static CountDownManager instance
    {
        get
        {
            if (_mIns == null)
            {
                var gameObject = GameObject.Find("CountDownManager");
                if (gameObject == null)
                {
                    gameObject = new GameObject("CountDownManager");
                }

                _mIns = gameObject.GetComponent<CountDownManager>();
                if (_mIns == null)
                {
                    _mIns = gameObject.AddComponent<CountDownManager>();
                }
            }

            return _mIns;
        }
    }

    public class Elem
    {
        private float mDelta = 0;
        private float mSeconds = 0;
        private List<Action<float>> mCallbacks = new List<Action<float>>();
        /// <summary>
        /// The count is kept beside the list, so isEmpty does not need to scan it.
        /// </summary>
        private int mCallbacksCount = 0;

        public float seconds
        {
            get
            {
                return mSeconds;
            }
        }

        /// <summary>
        /// Re-registering replaces the remaining time, even if the timer is already running.
        /// </summary>
        public void Reg(float seconds, Action<float> callback)
        {
            mSeconds = seconds;
            Reg(callback);
        }

        /// <summary>
        /// The same delegate is added only once.
        /// </summary>
        public void Reg(Action<float> callback)
        {
            int index = mCallbacks.IndexOf(callback);
            if (index == -1)
            {
                mCallbacks.Add(callback);
                ++mCallbacksCount;
            }
        }

        public void UnReg(Action<float> callback)
        {
            int index = mCallbacks.IndexOf(callback);
            if (index >= 0)
            {
                mCallbacks.RemoveAt(index);
                --mCallbacksCount;
            }
        }

        public bool isEmpty
        {
            get
            {
                return mCallbacksCount <= 0;
            }
        }

        public void Clear()
        {
            mCallbacks.Clear();
            mCallbacksCount = 0;
            mDelta = 0;
            mSeconds = 0;
        }

        /// <summary>
        /// Fractions are carried in mDelta, and only whole seconds come off mSeconds. For example,
        /// with 5 s left and a delta of 1.02, 1 is subtracted, leaving 4 s and 0.02 carried over.
        /// </summary>
        public void OnRepeating(float delta)
        {
            if (mSeconds > 0)
            {
                mDelta += delta;
                // The second test fires when the time left is under the carried fraction. With 0.3
                // s left and 0.4 carried, s is 0, so nothing is subtracted, yet the callbacks
                // still get 0.3.
                if (mDelta >= 1 || mSeconds <= mDelta)
                {
                    var s = (int)mDelta;
                    mSeconds -= s;
                    mDelta -= s;

                    // With 0.5 s left and a delta of 1, mSeconds would be -0.5, so it is clamped
                    // to 0 and callbacks see exactly 0.
                    if (mSeconds <= 0)
                    {
                        mSeconds = 0;
                        mDelta = 0;
                    }

                    if (mCallbacksCount > 0)
                    {
                        var callbacks = mCallbacks.ToArray();
                        for (int i = 0; i < callbacks.Length; ++i)
                        {
                            // Null entries are removed during the loop; iterating a copy keeps
                            // every listener notified even if the list changes.
                            if (callbacks[i] != null)
                            {
                                callbacks[i](mSeconds);
                            }
                            else
                            {
                                mCallbacks.Remove(null);
                                --mCallbacksCount;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// An entry stays here until a tick finds it with zero seconds and no callbacks.
    /// </summary>
    private Dictionary<CountDownType, CountDownManager.Elem> mDic = new Dictionary<CountDownType, CountDownManager.Elem>();

    /// <summary>
    /// This holds the local time of the last tick, in the milliseconds TimeManager returns.
    /// </summary>
    private long mLastRepeatTime = 0;

    /// <summary>
    /// Keys are gathered here during the loop and removed afterwards, so the dictionary is never
    /// changed while it is being enumerated.
    /// </summary>
    private List<CountDownType> _emptyElems = new List<CountDownType>();
    void Awake()
    {
        // Keeps timers running across scene loads.
        GameObject.DontDestroyOnLoad(gameObject);
    }

    public bool Contains(CountDownType type)
    {
        return mDic.ContainsKey(type);
    }

	public float GetSeconds(CountDownType type)
	{
		CountDownManager.Elem elem;
		mDic.TryGetValue(type, out elem);
		if(elem != null)
		{
			return elem.seconds;
		}
		return 0f;
	}

    /// <summary>
    /// The first entry starts the one-second repeat and resets the reference time, so the first
    /// delta is not inflated by idle time.
    /// </summary>
    public void Reg(CountDownType type, float seconds, Action<float> callback)
    {
        if (mDic.Count == 0)
        {
            mLastRepeatTime = TimeManager.instance.getLocalTime();
            InvokeRepeating("OnRepeating", 1, 1);
        }

        CountDownManager.Elem elem;
        mDic.TryGetValue(type, out elem);
        if (elem == null)
        {
            elem = new CountDownManager.Elem();
            mDic.Add(type, elem);
        }
        elem.Reg(seconds, callback);
    }

    /// <summary>
    /// This only attaches a listener to an existing countdown and does nothing if the type is
    /// absent.
    /// </summary>
    public void Reg(CountDownType type, Action<float> callback)
    {
        CountDownManager.Elem elem;
        mDic.TryGetValue(type, out elem);
        if (elem != null)
        {
            elem.Reg(callback);
        }
    }

    public void UnReg(CountDownType type, Action<float> callback)
    {
        CountDownManager.Elem elem;
        mDic.TryGetValue(type, out elem);
        if (elem != null)
        {
            elem.UnReg(callback);
        }
    }

    /// <summary>
    /// Clears the entry but leaves it in the dictionary; the next tick removes it.
    /// </summary>
    public void UnReg(CountDownType type)
    {
        CountDownManager.Elem elem;
        mDic.TryGetValue(type, out elem);
        if (elem != null)
        {
            elem.Clear();
        }
    }

    public void Clear()
    {
        foreach (var kv in mDic)
        {
            kv.Value.Clear();
        }
    }

    public void OnRepeating()
    {
        var time = TimeManager.instance.getLocalTime();
        // A gap of 1020 ms gives a delta of 1.02 s.
        var delta = (time - mLastRepeatTime) / 1000f;
        mLastRepeatTime = time;

        // Iterating a snapshot keeps callbacks that call Reg from invalidating the enumeration.
        foreach (var kv in new List<KeyValuePair<CountDownType, CountDownManager.Elem>>(mDic))
        {
            if (kv.Value.seconds == 0 && kv.Value.isEmpty)
            {
                _emptyElems.Add(kv.Key);
            }
            else
            {
                kv.Value.OnRepeating(delta);
            }
        }

        foreach (var type in _emptyElems)
        {
            mDic.Remove(type);
        }

        _emptyElems.Clear();

        // Stops the timer once nothing is left to count.
        if (mDic.Count == 0)
        {
            CancelInvoke("OnRepeating");
        }
    }
}
