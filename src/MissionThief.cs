/*
 * Turns mission objectives into a "difference/total" label, sets the stage's changeMission flag,
 * and returns the sprite's transform as the goal for any objective.
 */
using System.Collections.Generic;

using UnityEngine;

using XLua;

[Hotfix]
public class MissionThief : MonoBehaviour
{
	[SerializeField] private SpriteText _remainThief;
	[SerializeField] PackedSprite _sprite;

	#region MonoBehaviour

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnDestroy()
	{
		_remainThief = null;
		_sprite = null;
	}
	#endregion

	/// <summary>
	/// Objectives with initCount 3 and 2 and count 1 and 0 give "4/5" and set changeMission to
	/// true; an empty list gives "0/0" and false.
	/// </summary>
	public void SetMissionThief( List<Mission.Objective> list )
	{
        int rValue = 0;
        int iValue = 0;
        foreach (var item in list)
        {
            rValue += item.count;
            iValue += item.initCount;
        }
        if (iValue - rValue != 0)
        {
            StageControl.instance._stage.changeMission = true;
        }
        else
        {
            StageControl.instance._stage.changeMission = false;
        }
        _remainThief.Text = (iValue - rValue).ToString() + "/" + iValue;
	}

    /// <summary>
    /// Both lookups ignore type and index.
    /// </summary>
    public Vector3 GetGoalPosition(MissionType type, int index)
    {
        return _sprite.transform.position;
    }

    public Transform GetTransform(MissionType type, int index)
    {
        return _sprite.transform;
    }
}
