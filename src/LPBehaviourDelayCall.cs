/*
 * Runs a stored callback with its stored argument after a delay through Invoke. Calling DelayCall
 * again overwrites both, so a pending call uses the newest pair; disabling or destroying cancels
 * it.
 */
using System;
using UnityEngine;

public class LPBehaviourDelayCall : MonoBehaviour {
    Jewel _target;
    public Jewel target {
        get { return _target; }
        set { _target = value; }
    }

    Action<object> mCallback;

    object mArg;

    public void DelayCall(Action<object> callback, float delay, object arg) {
        this.mCallback = callback;
        this.mArg = arg;

        if (this.mCallback != null) {
            this.Invoke("InvokeCallback", delay);
        }
    }

    void InvokeCallback() {
        if (this.mCallback != null) {
            this.mCallback(this.mArg);
        }
    }

    void OnDisable() {
        this.CancelInvoke("InvokeCallback");
    }

    void OnDestroy() {
        this.CancelInvoke("InvokeCallback");
    }
}
