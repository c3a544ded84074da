/*
 * Shows a mission-help popup and moves the tutorial on when it closes or finishes opening. InitPop
 * hides every entry in _missionItem and then turns on at most one of them. The choice depends on
 * LPCommon's current mission type and on whether a mission list exists. For boss missions, the
 * choice also depends on the category of the first entry in that list.
 */
using UnityEngine;
public class GameHelpPopup : LPCommonPopup
{
    public GameObject[] _missionItem;

	public GameHelpPopup()
	{
	}
	public void ClosePanel()
	{
		// The popup is closed first, then the tutorial is moved to Outside_3, the same step
		// OnOpenComplete requests.
		OnClosePopupButtonClicked();
		TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_3);
	}
	private void OnOpenComplete()
	{
		TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_3);
	}
	/// <summary>
    /// initial mission popup
    /// </summary>
	public void InitPop()
	{
		for( int i = 0; i < this._missionItem.Length; i++)
		{
			this._missionItem[i].SetActive(false);
		}
		// When a mission list exists, any mission type not matched below falls back to entry 1.
		// When there is none, only COLOR_BOMB and JellyClear show an entry, and every other type
		// leaves all entries hidden.
		if(LPCommon.instance._misList != null)
		{
			if(LPCommon.instance._misType == MissionType.ThiefClear)
				this._missionItem[4].SetActive(true);
			else if(LPCommon.instance._misType == MissionType.CakeMove)
				this._missionItem[3].SetActive(true);
			else if(LPCommon.instance._misType == MissionType.EggClear)
				this._missionItem[5].SetActive(true);
			else if(LPCommon.instance._misType == MissionType.BossClear)
			{
				// Sally is the default when the list is empty. The loop reads only the first
				// element's category. Sally, or any category other than Star, Ninja or Roboot,
				// turns on no entry.
				BossCategory bossCategory = BossCategory.Sally;

				foreach (var obj in LPCommon.instance._misList)
				{
					bossCategory = (BossCategory)obj.category;
					break;
				}

				if (bossCategory == BossCategory.Star)
					this._missionItem[7].SetActive(true);
				else if(bossCategory == BossCategory.Ninja)
					this._missionItem[8].SetActive(true);
				else if(bossCategory == BossCategory.Roboot)
					this._missionItem[9].SetActive(true);
			}
			else if(LPCommon.instance._misType == MissionType.HyperClear)
			{
				this._missionItem[6].SetActive(true);
			}
			else if(LPCommon.instance._misType == MissionType.Collect)
			{
				this._missionItem[10].SetActive(true);
			}
			else
			{
				this._missionItem[1].SetActive(true);
			}
		}
		else
		{
			if(LPCommon.instance._misType == MissionType.COLOR_BOMB)
				this._missionItem[0].SetActive(true);
			else if(LPCommon.instance._misType == MissionType.JellyClear)
				this._missionItem[2].SetActive(true);
		}
	}
}
