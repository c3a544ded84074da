/*
 * Plays and edits a looping legacy Animation on a decoration. On the first Init it collects the
 * clip names, then picks the clip named in the data (the first if none matches), applies the saved
 * speed and pivot, and plays it. W and S step that clip's speed by 0.1, staying within 0.1 and 10.
 * A and D cycle to the next or previous clip at the default speed. GetData writes the current
 * clip, speed and pivot back. The list and _index are shared by all handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HorizontalAni : HorizontalDeco
{
    public const float MAX_SPEED = 10.0f;
        public const float MIN_SPEED = 0.1f;

        [SerializeField]
    Animation _ani = null;
    public Animation ani { get { return _ani; } }
    /// <summary>
    /// Speed given to a clip when A, D or BackSpace selects or resets it; nothing here changes it.
    /// </summary>
    float _defaultSpeed = 1.0f;
    int _index = 0;
    /// <summary>
    /// Clip names in the Animation's enumeration order; _index points into this list.
    /// </summary>
    List<string> _listName = new List<string>();

    public override void OnDestroy()
    {
        base.OnDestroy();
        _ani = null;
        _listName.Clear();
    }

    public override void Init(LobbyData data, Transform anchor, HorizontalStage control = null)
    {
        base.Init(data, anchor, null);

        ani.Stop();
        // The list is filled only once, so later Init calls reuse the names already gathered.
        if (_listName.Count == 0)
        {
            foreach (AnimationState animState in ani)
            {
                _listName.Add(animState.name);
            }
        }

        if (_listName.Count == 0)
        {
            Logger.LogError("Can't find any animation in HorizontalAni.");
            return;
        }

        AniData d = (AniData)data;

        // Find Index.
        _index = 0;
        int i = 0;
        Logger.Log(d.aniState);
        foreach (string s in _listName)
        {
            Logger.Log(s);
            if (d.aniState == s)
            {
                _index = i;
                break;
            }
            i++;
        }

        // Setting Animation
        ani[_listName[_index]].speed = d.speed;

        // Pivot
        sprite.pivot = d.pivot;

        sprite.transform.localPosition = Vector3.zero;

        // The wrap mode is set before Play so the chosen clip repeats.
        ani.wrapMode = WrapMode.Loop;
        ani.Play(_listName[_index]);
    }

    public override LobbyData MakeNewData()
    {
        AniData d = new AniData();
        return d;
    }

    public override LobbyData GetData()
    {
        AniData d = (AniData)base.GetData();
        d.aniState = _listName[_index];
        d.speed = ani[_listName[_index]].speed;
        d.pivot = sprite.pivot;
        return d;
    }

    public override void OnButtonW()
    {
        // With an empty list, _index 0 is not below Count 0, so every handler returns here instead
        // of indexing.
        if (_index >= _listName.Count) return;

        // Setting Animation
        float speed = ani[_listName[_index]].speed;
        // Clamped at the top, e.g. 9.95 + 0.1 = 10.05 becomes 10.
        speed += MIN_SPEED;
        if (speed > MAX_SPEED)
        {
            speed = MAX_SPEED;
        }
        ani[_listName[_index]].speed = speed;
    }

    public override void OnButtonS()
    {
        if (_index >= _listName.Count) return;

        // Setting Animation
        float speed = ani[_listName[_index]].speed;
        // MIN_SPEED is both the step and the floor, e.g. 0.15 - 0.1 = 0.05 becomes 0.1.
        speed -= MIN_SPEED;
        if (speed < MIN_SPEED)
        {
            speed = MIN_SPEED;
        }
        ani[_listName[_index]].speed = speed;
    }

    public override void OnButtonA()
    {
        if (_index >= _listName.Count) return;

        // Wraps forward, e.g. with three clips index 2 becomes 3, then 0.
        _index++;
        if (_index >= _listName.Count)
        {
            _index = 0;
        }

        // Setting Animation
        ani[_listName[_index]].speed = _defaultSpeed;
        // The newly selected clip's speed was reset just before it plays.
        ani.Play(_listName[_index]);
    }

    public override void OnButtonD()
    {
        if (_index >= _listName.Count) return;

        // Wraps backward, e.g. index 0 becomes -1, then Count - 1.
        _index--;
        if (_index < 0)
        {
            _index = _listName.Count - 1;
        }

        // Setting Animation
        ani[_listName[_index]].speed = _defaultSpeed;
        ani.Play(_listName[_index]);
    }

    public override void OnButtonBackSpace()
    {
        base.OnButtonBackSpace();
        // The base reset of scale and rotation runs first; the selected clip stays, and only its
        // speed returns to default.
        if (_index >= _listName.Count) return;

        ani[_listName[_index]].speed = _defaultSpeed;
    }

}
