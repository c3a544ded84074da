/*
 * Builds up to four objective widgets under this object, one per mission objective, and reports
 * where each widget sits so other code can aim at it. SetMissionBlock updates the stage's
 * first-load or mission-changed flag and destroys the old widgets through RemoveMissionBlock. It
 * then clones the prefab, lays it out by objective count and fills it through BlockItem.
 * GetTransform, GetGoalPosition and GetItemNormalScale all read _block, so their answers depend on
 * the last SetMissionBlock call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MissionBlock : MonoBehaviour
{

    /// <summary>
    /// Prefab cloned for each shown objective; it needs a BlockItem component and a child named
    /// Count, plus a child named Three Block for the category 528 case.
    /// </summary>
    public GameObject _blockItem;
    /// <summary>
    /// Widgets on screen in objective order, so entry i came from list[i] of the last
    /// SetMissionBlock call.
    /// </summary>
    public List<BlockItem> _block = new List<BlockItem>();

    void Start()
    {
    }
    void Update()
    {
    }

    /// <summary>
    /// Destroys the spawned widgets first, because RemoveMissionBlock needs the list, then drops
    /// the references.
    /// </summary>
    public void OnDestroy()
    {
        RemoveMissionBlock();

        _blockItem = null;
        _block = null;
    }

    public void RemoveMissionBlock()
    {
        // Also covers the state after OnDestroy has set the list to null.
        if (_block == null || _block.Count == 0)
            return;

        foreach (BlockItem block in _block)
        {
            // Skips null entries, because Unity objects already destroyed elsewhere compare equal
            // to null.
            if (block != null)
                UnityEngine.Object.Destroy(block.gameObject);
        }

        _block.Clear();
    }
    public void SetMissionBlock(MissionType type, List<Mission.Objective> list)
    {
        // The first call on a stage only sets firstload, and every later call sets changeMission
        // instead. This runs before the empty-list return, so an empty update still counts as a
        // change.
        if (StageControl.instance._stage.firstload == false)
            StageControl.instance._stage.firstload = true;
        else
            StageControl.instance._stage.changeMission = true;

        RemoveMissionBlock();

        if (list == null || list.Count == 0)
            return;

        // At most four widgets are made, and objectives past the fourth get none.
        for (int i = 0; i < 4; ++i)
        {
            if (list.Count > i)
            {
                GameObject go = NGUITools.AddChild(gameObject, _blockItem);
                Transform countTM = go.transform.Find("Count");
                // Layout depends on the total count. One widget sits at (-20,13) at prefab scale,
                // and two sit side by side at 0.8. Three form a triangle at 0.7, with (-64,0) and
                // (7,0) below and (-37,36) above. Four form a 2x2 grid at 0.7, with x of -57 or 9
                // and y of 34 or -6. For three or four widgets Count is enlarged, so the number
                // ends near full size (0.7 × 1.6 = 1.12, 0.7 × 1.5 = 1.05).
                switch (i)
                {
                    case 0:
                        if (list.Count == 1)
                        {
                            go.transform.localPosition = new Vector3(-20, 13, 0);
                        }
                        else if (list.Count == 2)
                        {
                            go.transform.localPosition = new Vector3(-60, 13, 0);
                            go.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                        }
                        else if (list.Count == 3)
                        {
                            go.transform.localPosition = new Vector3(-64, 0, 0);
                            go.transform.localScale = new Vector3(0.7f, 0.7f, 1);
                            countTM.transform.localScale = new Vector3(1.6f, 1.6f, 1f);
                        }
                        else if (list.Count == 4)
                        {
                            go.transform.localPosition = new Vector3(-57, 34, 0);
                            go.transform.localScale = new Vector3(0.7f, 0.7f, 1);
                            countTM.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
                        }
                        break;
                    case 1:
                        if (list.Count == 2)
                        {
                            go.transform.localPosition = new Vector3(5, 13, 0);
                            go.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                        }
                        else if (list.Count == 3)
                        {
                            go.transform.localPosition = new Vector3(7, 0, 0);
                            go.transform.localScale = new Vector3(0.7f, 0.7f, 1);
                            countTM.transform.localScale = new Vector3(1.6f, 1.6f, 1f);
                        }
                        else if (list.Count == 4)
                        {
                            go.transform.localPosition = new Vector3(9, 34, 0);
                            go.transform.localScale = new Vector3(0.7f, 0.7f, 1);
                            countTM.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
                        }
                        break;
                    case 2:
                        if (list.Count == 3)
                        {
                            go.transform.localPosition = new Vector3(-37, 36, 0);
                            go.transform.localScale = new Vector3(0.7f, 0.7f, 1);
                            countTM.transform.localScale = new Vector3(1.6f, 1.6f, 1f);
                        }
                        else if (list.Count == 4)
                        {
                            go.transform.localPosition = new Vector3(-57, -6, 0);
                            go.transform.localScale = new Vector3(0.7f, 0.7f, 1);
                            countTM.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
                        }
                        else
                        {
                            // Reached only with five or more objectives; case 3 takes its grid
                            // slot whatever the count.
                            go.transform.localPosition = new Vector3(-35, -22, 0);
                        }
                        break;
                    case 3:
                        go.transform.localPosition = new Vector3(9, -6, 0);
                        go.transform.localScale = new Vector3(0.7f, 0.7f, 1);
                        countTM.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
                        break;
                }

                BlockItem blockItem = go.GetComponent<BlockItem>();

                // The Three Block child gets the same scale GetItemNormalScale reports: 0.8 when
                // alone, 0.65 when sharing.
                if (type == MissionType.HyperClear && list[i].category == 528) //红三块
                {
                    Transform threeBlockTM = go.transform.Find("Three Block");

                    if (list.Count == 1)
                    {
                        threeBlockTM.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                    }
                    else if (list.Count > 1)
                    {
                        threeBlockTM.transform.localScale = new Vector3(0.65f, 0.65f, 1);
                    }

                    blockItem.SetThreeBlock(true);
                }

                blockItem.SetBlockItem(type, list[i].category);
                // These three mission types display countForDisplay; every other type displays the
                // raw count.
                if (type == MissionType.BlockClear || type == MissionType.CakeMove || type == MissionType.HyperClear)
                {
                    blockItem.SetCount(list[i].countForDisplay);
                }
                else
                {
                    blockItem.SetCount(list[i].count);
                }
                _block.Add(blockItem);
            }
        }


    }

    /// <summary>
    /// Falls back to Vector3.zero when no widget answers for this type and index.
    /// </summary>
    public Vector3 GetGoalPosition(MissionType type, int index)
    {
        Transform tm = GetTransform(type, index);
        if (tm != null)
            return tm.position;

        return Vector3.zero;
    }

    public Transform GetTransform(MissionType type, int index)
    {
        // The first widget whose own lookup returns non-null wins, so the order of _block decides.
        foreach (BlockItem block in _block)
        {
            Transform tm = block.GetTransform(type, index);
            if (tm != null)
                return tm;
        }

        return null;
    }

    /// <summary>
    /// Returns the scale the layout gave: 1 for a lone widget, 0.8 for two, 0.7 for three or more.
    /// For example, three BlockClear widgets give 0.7.
    /// </summary>
    public float GetItemNormalScale(MissionType type, int index)
    {
        int blockCount = _block.Count;

        if (type == MissionType.HyperClear)
        {
            foreach (BlockItem block in _block)
            {
                // index is compared against the widget's category, so a category value is expected
                // here, not a list position.
                if (block._type == type && block._category == index && block._category == 528)
                {
                    return blockCount == 1 ? 0.8f : 0.65f;
                }
            }
        }

        return blockCount == 1 ? 1 : blockCount == 2 ? 0.8f : 0.7f;
    }
}
