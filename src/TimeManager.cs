/*
 * Tracks an estimate of server time and asks the server again when that clock passes midnight or
 * the app resumes on another day. StartTimeRunning stores the offset between server and local
 * timestamps and saves the result to LocalTimeStorage. While bTimeRunning is set, FixedUpdate
 * advances its own copy of server time once per second and refreshes the stored time. When a
 * refresh request is sent, the clock stops until bTimeRunning is set again, as StartTimeRunning
 * does.
 */
using System;
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    /// <summary>
    /// Added to every timestamp before conversion, so every date field below is shifted by this
    /// many milliseconds.
    /// </summary>
    private static long Difference = 28800000;
    private static TimeManager _instance;
    public bool bTimeRunning;
    private long serverTime;
    private float lastTime;
    /// <summary>
    /// Server timestamp minus local timestamp at StartTimeRunning; adding it to a later local
    /// timestamp gives the estimated current server time.
    /// </summary>
    private long serverSubtractLocalTS;

    /// <summary>
    /// Marks a refresh that could not be sent yet; FixedUpdate sends it on a later non-midnight
    /// tick once the network is reachable, and only while bTimeRunning is true.
    /// </summary>
    private bool needGetServerTime = false;
    private DateTime appPauseTime;

    public static TimeManager instance
    {
        get
        {
            if (!_instance)
            {
                // Reuses an existing object named TimeManager before creating one; Awake also sets
                // _instance, so a component already placed in a scene becomes the instance.
                var gameobject = GameObject.Find("TimeManager");

                if (!gameobject)
                {
                    gameobject = new GameObject();
                    gameobject.name = "TimeManager";
                    gameobject.AddComponent<TimeManager>();
                }

                _instance = gameobject.GetComponent<TimeManager>();
            }

            return _instance;
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        _instance = this;
    }

    void FixedUpdate()
    {
        if (!bTimeRunning)
            return;

        // A tick happens only after a full second of Time.time, and serverTime grows by exactly
        // 1000 per tick, counting ticks rather than measuring the gap.
        if (Time.time >= lastTime + 1)
        {
            lastTime = Time.time;
            serverTime = serverTime + 1000;
            long time = NetworkProxy.getUnixTimeStamp() + serverSubtractLocalTS;
            localTimeStorage.setLocalTime(time);
            // True only on the tick whose shifted time reads 00:00:00; offline logins never flag a
            // later retry here.
            if (GetHours(serverTime) == 0 && GetMinuts(serverTime) == 0 && GetSeconds(serverTime) == 0)
            {
                if (NetworkProxy.isNetWorkReachable())
                {
                    Logger.Log("time zero");
                    ReqServerTime();
                    bTimeRunning = false;
                }
                else
                {
                    if (!LPCommon.IsOfflineLogin)
                    {
                        needGetServerTime = true;
                    }
                }
            }
            else
            {
                if (NetworkProxy.isNetWorkReachable() && needGetServerTime)
                {
                    ReqServerTime();
                    bTimeRunning = false;
                    needGetServerTime = false;
                }
            }
        }
    }

    private void ReqServerTime()
    {
        var req = new REQ_ServerTime();
        req.userNo = LPCommon.instance.user._number;
        NetworkController.instance.HttpAsyncCall(req, true, false, -1L, "rest/");
    }

    public void StartTimeRunning(long serverTime)
    {
        bTimeRunning = true;
        this.serverTime = serverTime;
        // serverTime is handled as milliseconds, being passed to AddMilliseconds and advanced by
        // 1000 per tick; _time below equals it apart from time passing between the two calls.
        serverSubtractLocalTS = serverTime - NetworkProxy.getUnixTimeStamp();
        long _time = NetworkProxy.getUnixTimeStamp() + serverSubtractLocalTS;
        localTimeStorage.setLocalTime(_time);
        localTimeStorage.saveLocalTime();

       
    }

    LocalTimeStorage _localTimeStorage;
    LocalTimeStorage localTimeStorage
    {
        get
        {
            if (_localTimeStorage == null)
            {
                _localTimeStorage = new LocalTimeStorage();

            }
            return _localTimeStorage;
        }
    }

    public void SaveLocalTime()
    {
        // Unlike FixedUpdate, this also persists the value, whether or not the clock is running.
        long time = NetworkProxy.getUnixTimeStamp() + serverSubtractLocalTS;
        localTimeStorage.setLocalTime(time);
        localTimeStorage.saveLocalTime();
    }

    public long getServerSubtractLocalTS()
    {
        return serverSubtractLocalTS;
    }

    public long getLocalTime()
    {
        // Returns the last stored value, which FixedUpdate refreshes only once per second while
        // running.
        return localTimeStorage.getLocalTime();
    }
    public System.DateTime GetLocalDateTime()
    {
        return GetDateTime(getLocalTime());
    }

    public static int GetYears(long time)
    {
        // Each helper adds Difference and counts from the same 1970-01-01 base, so all of them
        // read one calendar; GetDays also logs the resulting date.
        long newTime = time + Difference;

        var age = DateTime.Parse("1970-01-01").AddMilliseconds(newTime);

        var year = age.Year;
        return year;
    }
    public static int GetMonth(long time)
    {
        long newTime = time + Difference;

        var age = DateTime.Parse("1970-01-01").AddMilliseconds(newTime);

        var month = age.Month;
        return month;
    }
    public static int GetDays(long time)
    {
        long newTime = time + Difference;
        var age = DateTime.Parse("1970-01-01").AddMilliseconds(newTime);
        var day = age.Day;
        Logger.Log("nowTime~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~:" + age);
        return day;
    }

    public static int GetHours(long time)
    {
        long newTime = time + Difference;
        var age = DateTime.Parse("1970-01-01").AddMilliseconds(newTime);
        var hour = age.Hour;
        return hour;
    }

    public static int GetMinuts(long time)
    {
        long newTime = time + Difference;
        var age = DateTime.Parse("1970-01-01").AddMilliseconds(newTime);
        var minute = age.Minute;
        return minute;
    }

    public static int GetSeconds(long time)
    {
        long newTime = time + Difference;
        var age = DateTime.Parse("1970-01-01").AddMilliseconds(newTime);
        var second = age.Second;

        return second;
    }
    public DateTime GetDateTime(long time)
    {
        long newTime = time + Difference;
        var age = DateTime.Parse("1970-01-01").AddMilliseconds(newTime);

        return age;
    }

    private void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            appPauseTime = GetLocalDateTime();
        }
        else
        {
            var time = GetLocalDateTime();
            // Only the day-of-month of the two times is compared; a change sets the flag that
            // FixedUpdate's retry branch picks up.
            if (appPauseTime.Day != time.Day)
            {
                needGetServerTime = true;
            }
        }
    }

}
