using System;
using System.Collections;
using UnityEngine;

// Stray: Stage.Start and _Prepare from another version of the stage loader (MapLoader, Map, SkyCube,
// _InitBaseHolds, _StartGame: defined nowhere). Stage.10.cs holds the Start the program runs.
public partial class Stage : MonoBehaviour
{
    void Start()
    {
        NewbieDotController.Send("scene", "stamp", "stage" + LPCommon.instance.startGameInfo.mapID, "start");
        StartCoroutine(_Prepare());
    }

    IEnumerator _Prepare()
    {
        iTween.CameraFadeTo(0f, FADEIN_TIME);

        // Waits one frame at a time until SkyCube.threadSafe turns false, and only then loads the
        // map.
        while (SkyCube.threadSafe)
        {
            yield return null;
        }

        Map map = MapLoader.LoadMap(mapID);

        // Cells left from an earlier preparation are destroyed before the array is replaced by the
        // new map's cells.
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

        yield return StartCoroutine(_InitBaseHolds(map));

        // readyCount is static, so it is reset after the cells are built and before fixtures, the
        // boss and the bujang are set up.
        Jewel.readyCount = 0;

        _initFixtures(map);
        _initFictions(map);
        InitBoss();
        // SetBujang has to run after the fixtures and boss are in place, because it reads each
        // cell's state and jewel.
        SetBujang();

        SetupIndexer();

        // Indexing and every setup that reads the map are finished before map.Clean is called.
        map.Clean();

        yield return StartCoroutine(_StartGame(map.boardCategory));
    }
}
