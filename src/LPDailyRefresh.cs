/*
 * After StartDailyRefresh, checks local time from TimeManager once a second. OnDailyRefresh runs
 * when the day of month differs from the recorded one, which is then replaced.
 */
using System;
using UnityEngine;

public class LPDailyRefresh : MonoBehaviour
{
    private DateTime _startCheckTime;

    public void StartDailyRefresh()
    {
        _startCheckTime = TimeManager.instance.GetLocalDateTime();
        InvokeRepeating("CheckDailyRefresh", 0, 1);
    }
    public void StopDailyRefresh()
    {
        CancelInvoke("CheckDailyRefresh");
    }
    private void CheckDailyRefresh()
    {
        DateTime now = TimeManager.instance.GetLocalDateTime();
        if (now.Day != _startCheckTime.Day)
        {
            _startCheckTime = now;
            OnDailyRefresh();
        }
    }

    public virtual void OnDailyRefresh()
    {

    }
}
