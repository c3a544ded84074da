using UnityEngine;
using System.Collections;

public class Counter : UILabel
{
    public string format = "N0";
    string append = string.Empty;
    bool _latch;

    float _start;
    float _dest;
    float _duration;

    public bool usingBuzz = true;

    // Upon Count
    // Begin count session
    public void Count(int start, int dest, float duration)
    {
        if (gameObject.activeInHierarchy)
        {
            // Shows the start value immediately; when inactive the final value is set directly
            // because coroutines cannot run.
            this.text = start.ToString();         // in case that Counter initiated input value != start

            _start = start;
            _dest = dest;
            _duration = duration;

            StartCoroutine(_Animate());
        }
        else
        {
            this.text = dest.ToString(format);
        }
    }

    //延迟刷新数字
    public void Count(int start, int dest, float duration, float delay, bool isLimit = false)
    {
        if (gameObject.activeInHierarchy)
        {
            if (isLimit)
            {
                // With isLimit the text is fixed and no animation runs.
                this.text = "99999+";
            }
            else
            {
                this.text = start.ToString();         // in case that Counter initiated input value != start
                _start = start;
                _dest = dest;
                _duration = duration;
                // The animation starts after delay seconds via Invoke.
                Invoke("ShowCountEff", delay);
            }
        }
        else
        {
            this.text = dest.ToString(format);
        }
    }

    public void Count(int start, int dest, float duration, string appendText)
    {
        append = appendText;

        if (gameObject.activeInHierarchy)
        {
            // The prefix is stored and kept for later calls that don't set it.
            this.text = append + start.ToString();         // in case that Counter initiated input value != start

            _start = start;
            _dest = dest;
            _duration = duration;

            // Runs on the Scoreboard, so disabling this label does not stop it.
            Scoreboard.instance.StartCoroutine(_Animate());
        }
        else
        {
            this.text = append + dest.ToString(format);
        }
    }

    void ShowCountEff()
    {
        StartCoroutine(_Animate());
    }

    IEnumerator _Animate()
    {
        // While one animation runs, further starts exit at once; the latest start, dest and
        // duration fields are still read by the running loop.
        if (!_latch)
        {
            _latch = true;

            float base0 = Time.time;
            while ((Time.time - base0) < _duration)
            {
                var slide = Time.time - base0;
                var countVal = Mathf.Lerp(_start, _dest, slide / _duration);

                this.text = append + countVal.ToString(format);
                yield return null;
            }
            // Ends on the exact destination value, since the lerp loop stops before reaching it.
            this.text = append + _dest.ToString(format);
            _latch = false;
        }

        yield break;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Stops only coroutines started by name; _Animate is started by reference, so the latch
        // is cleared here in case it was cut short.
        StopCoroutine("_Animate");
        _latch = false;
    }
}
