/*
 * A popup with four help panels. SetInfo hides all four and then turns on one by type: 1 for
 * level, 2 for gold, 3 for master, 4 for _comumeRank. Any other value leaves all four hidden.
 */
using UnityEngine;

public class RankHelpInfoPopup : LPCommonPopup
{
	[SerializeField]
	private GameObject _levelRank;
	[SerializeField]
	private GameObject _goldRank;
	[SerializeField]
	private GameObject _masterRank;
	[SerializeField]
	private GameObject _comumeRank;

	public override void OnDestroy()
	{
		base.OnDestroy();
		_levelRank = null;
		_goldRank = null;
		_masterRank = null;
		_comumeRank = null;
	}

	public void SetInfo(int buttonType)
	{
		_levelRank.SetActive(false);
		_goldRank.SetActive(false);
		_masterRank.SetActive(false);
		_comumeRank.SetActive(false);
		if (buttonType == 1)
		{
			_levelRank.SetActive(true);
		}
		else if (buttonType == 2)
		{
			_goldRank.SetActive(true);
		}
		else if (buttonType == 3)
		{
			_masterRank.SetActive(true);
		}
		else if (buttonType == 4)
		{
			_comumeRank.SetActive(true);
		}
	}
}
