/*
 * Shows a collect mission through its first slot only. The first objective updates _items[0], and
 * both goal queries return that slot whatever type and index they get.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionCollect : MonoBehaviour
{

    public MissionCollectItem[] _items;

    public void SetMissionCollect(List<Mission.Objective> list)
    {
        // The flags are set before the empty-list return, as in MissionBlock.
        if (StageControl.instance._stage.firstload == false)
            StageControl.instance._stage.firstload = true;
        else
            StageControl.instance._stage.changeMission = true;

        if (list == null || list.Count == 0)
            return;

        Mission.Objective item = list[0];
        _items[0].UpdateItem(item);
    }

    public Vector3 GetGoalPosition(MissionType type, int index)
    {
        return _items[0].transform.position;
    }

    public Transform GetTransform(MissionType type, int index)
    {
        return _items[0].transform;
    }
}
