/*
 * Displays a millisecond countdown and hides its own GameObject at zero. SetRemainTime cancels any
 * running countdown and starts a coroutine that recomputes the remainder once per second from the
 * time elapsed since it began. Each result is written through remainTime, whose setter activates
 * the object and formats the label, or deactivates the object when nothing remains.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimeBaseItem : MonoBehaviour
{
    [SerializeField]
    private UISprite _sprite = null;
    [SerializeField]
    private UILabel _time = null;

    private double _remainTime = 0;

    private void OnDestroy()
    {
        _sprite = null;
        _time = null;
    }

    /// <summary>
    /// 剩余时间
    /// </summary>
    public double remainTime
    {
        get
        {
            return _remainTime;
        }

        set
        {
            // Positive values show the object and write the label as hours:MM:SS. span.Hours is
            // only the hours part under a day, so 3723000 ms reads 1:02:03.
            if (value > 0)
            {
                _remainTime = value;
                if (!this.gameObject.activeSelf)
                {
                    this.gameObject.SetActive(true);
                }
                if (_time)
                {
                    TimeSpan span = TimeSpan.FromMilliseconds(value);
                    _time.text = string.Format("{0}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds);
                }
            }
            else
            {
                _remainTime = 0;
                if (this.gameObject.activeSelf)
                {
                    this.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 设置剩余时间
    /// </summary>
    /// <param name="total"></param>
    public void SetRemainTime(double total)
    {
        // A coroutine started by name can be stopped by the same name, so a new call replaces the
        // previous countdown.
        StopCoroutine("_updateRemainTime");
        if (total > 0)
        {
            // Setting remainTime first activates the GameObject, which must be active before
            // StartCoroutine can run on it.
            remainTime = total;
            StartCoroutine("_updateRemainTime", total);
        }
        else
        {
            StopCoroutine("_updateRemainTime");
            remainTime = 0;
        }
    }

    /// <summary>
    /// 更新时间
    /// <param name="total">剩余总时间</param>
    /// </summary>
    IEnumerator _updateRemainTime(double total)
    {
        DateTime bTime = DateTime.UtcNow.AddHours(TimeUtils.gzHour);
        remainTime = total;

        while (true)
        {
            DateTime cTime = DateTime.UtcNow.AddHours(TimeUtils.gzHour);
            // Both timestamps carry the same gzHour offset, so their difference is the real
            // elapsed time. For example, a total of 5000 ms after 2 s leaves 3000.
            double t = total - (cTime - bTime).TotalMilliseconds;
            if (t > 0)
            {
                remainTime = t;
            }
            else
            {
                remainTime = 0;
                break;
            }

            yield return new WaitForSeconds(1);
        }
    }


    /// <summary>
    /// 直接将精灵同步
    /// </summary>
    public string spriteName
    {
        get
        {
            return _sprite.spriteName;
        }

        set
        {
            _sprite.spriteName = value;
            // MakePixelPerfect resizes the widget to the new sprite's native size.
            _sprite.MakePixelPerfect();
        }
    }
}
