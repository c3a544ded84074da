/*
 * Plays the thief-found sequence. Play parents the thief and each of its held objects to an anchor
 * at the anchor's depth. The _play coroutine then runs the "FoundThief" animation, waits 0.75
 * seconds and slides the anchor toward the ThiefClear goal over half a second. Finally it hides
 * the animation object and calls next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FoundThief : MonoBehaviour
{
    public Animation _anim;

    public Transform _anchor;

    public void Play(Thief thief, Action next)
    {
        if (thief == null)
        {
            return;
        }
        _anim.gameObject.SetActive(true);
        _anim.Stop();

        // _play leaves the anchor at the goal, so a repeat run must first reset it here.
        _anchor.transform.localScale = Vector3.one;
        _anchor.transform.localPosition = Vector3.zero;
        _anchor.transform.localEulerAngles = Vector3.zero;

        //设置npc的位置-3D
        Fly.Indexer npc = Fly.Indexer.ThiefA;
        // Any category not listed keeps the ThiefA default.
        switch (thief._category)
        {
            case ThiefCategory.ThiefA:
                npc = Fly.Indexer.ThiefA;
                break;
            case ThiefCategory.ThiefB:
                npc = Fly.Indexer.ThiefB;
                break;
            case ThiefCategory.ThiefC:
                npc = Fly.Indexer.ThiefC;
                break;
        }

        thief.transform.parent = _anchor;
        Vector3 pos = thief.transform.position;
        // Only z changes, so the thief keeps its x and y but takes the anchor's depth.
        pos.z = _anchor.transform.position.z;
        thief.transform.position = pos;

        foreach (BaseHold item in thief._list)
        {
            GameObject go = item.GetObject(npc);
            go.transform.parent = _anchor;
            pos = go.transform.position;
            pos.z = _anchor.transform.position.z;
            go.transform.position = pos;
        }

        StartCoroutine("_play", next);
    }

    IEnumerator _play(Action next)
    {
        _anim.Play("FoundThief");

        //特效飞过去
        Vector3 vEnd = GameUIControl.instance.background.GetGoalPosition(MissionType.ThiefClear, 0);

        yield return new WaitForSeconds(0.25f);

        yield return new WaitForSeconds(0.5f);

        // A zero goal position skips the flight, and the animation object is hidden right after
        // the waits.
        if (vEnd != Vector3.zero)
        {
            Vector3 pos0 = _anchor.transform.position;
            Vector3 mPos = vEnd - pos0;
            mPos.z = 0;

            float mT = 0.5f;
            float mCur = 0;

            while (mCur < mT)
            {
                yield return null;

                mCur += Time.deltaTime;
                if (mCur < mT)
                {
                    // Linear move: at mCur 0.25 of 0.5 the anchor is halfway. The else branch
                    // snaps exactly onto the goal.
                    _anchor.transform.position = pos0 + mPos * mCur / mT;
                }
                else
                {
                    _anchor.transform.position = pos0 + mPos;
                    break;
                }
            }
        }

        _anim.gameObject.SetActive(false);

        if (next != null)
        {
            next();
        }
    }
}
