/*
 * Plays the stage's opening: Start sends a stage-start stamp with the map ID and runs _Prepare as
 * a coroutine. _Prepare starts a camera fade, waits for SkyCube, loads the map, replaces the
 * basehold grid, sets up fixtures, fictions, boss and indexer, then starts the game.
 * play_effectCapture shows one capture effect over a hold, moves or animates it, calls CaptureEgg
 * on the trail, fades it out and destroys it.
 */
using System;
using System.Collections;
using UnityEngine;

// Strays of the stage, from another version:
// - Stage.Start and _Prepare of another stage loader (MapLoader, Map, SkyCube, _InitBaseHolds,
//   _StartGame: defined nowhere); Stage.Effects.cs holds the Start the program runs;
// - BaseHold.play_effectCapture (from BaseHold.Impact.cs): it uses TrailAnimation.index and CaptureEgg,
//   which this version's TrailAnimation does not have; nothing calls it.
public partial class Stage : MonoBehaviour
{
    void Start()
    {
        NewbieDotController.Send("scene", "stamp", "stage" + LPCommon.instance.startGameInfo.mapID, "start");
        StartCoroutine(_Prepare());
    }

    IEnumerator _Prepare()
    {
        // The fade to amount 0 over FADEIN_TIME is started first, so it runs on while the board
        // loads.
        iTween.CameraFadeTo(0f, FADEIN_TIME);

        // Polls once a frame; nothing loads until SkyCube.threadSafe is false.
        while (SkyCube.threadSafe)
        {
            yield return null;
        }

        Map map = MapLoader.LoadMap(mapID);

        // Destroys every hold object of the previous grid before it is replaced; on a first load
        // the grid is null and this is skipped.
        if (_baseholds != null)
        {
            for (var x = 0; x < _baseholds.Length; x++)
            {
                for (var y = 0; y < _baseholds[x].Length; y++)
                {
                    GameObject.Destroy(_baseholds[x][y].gameObject);
                }
            }
        }

        _baseholds = map.basepoints;

        // Waits for _InitBaseHolds to finish, since the steps below work on the new holds.
        yield return StartCoroutine(_InitBaseHolds(map));

        Jewel.readyCount = 0;

        _initFixtures(map);
        _initFictions(map);
        InitBoss();
        SetBujang();

        SetupIndexer();

        // Runs after every step that reads the map.
        map.Clean();

        yield return StartCoroutine(_StartGame(map.boardCategory));
    }
}

public partial class BaseHold : StageObject
{
    IEnumerator play_effectCapture(Fly.Indexer type, TrailAnimation component, Vector3 dest, float delay)
    {
        Speaker.instance.Play(SoundTags.IG_FX_EGG_RELEASE);
        GameObject anim = GetObject(type);
        var pos = transform.position;
        // Moves the effect 45 units along z from the hold.
        pos.z -= 45;
        anim.transform.position = pos;
        PackedSprite sprite = anim.GetComponentInChildren<PackedSprite>();
        sprite.SetFrame((int)component.index, 0);
        sprite.color.a = 1;

        var ani = anim.GetComponentInChildren<UnityEngine.Animation>();
        if (ani != null)
        {
            ani.Play("EggEscape");
            // With an animation the effect waits the clip's length and is not moved toward dest.
            yield return new WaitForSeconds(ani["EggEscape"].length);
        }
        else
        {
            if (dest != Vector3.zero)
            {
                var delta = dest - pos;
                delta.x = delta.x - 25;
                delta.z = 0;
                // Takes 0.04 per unit of distance, e.g. 250 units gives time 10, so 10 steps of
                // delta / 10, each waiting delay * 10 / 10 = delay seconds.
                var time = 0.04f * delta.magnitude;
                int steps = (int)time;
                var deltaTime = delay * time / steps;

                Logger.Log("delta.sqrMagnitude = " + delta.sqrMagnitude + ", time = " + time);
                var deltaPos = delta / steps;

                for (int i = 0; i < steps; ++i)
                {
                    anim.transform.position += deltaPos;
                    yield return new WaitForSeconds(deltaTime);
                }
            }
        }

        // Runs after the animation or the move, before the fade.
        component.CaptureEgg();

        var d = 0.025f;
        // 40 steps of 0.025 take alpha from 1 to 0.
        for (int i = 0; i < 40; ++i)
        {
            sprite.color.a -= d;
            yield return new WaitForSeconds(0.01f);
        }

        Destroy(anim);
        anim = null;
    }
}
