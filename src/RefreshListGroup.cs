/*
 * Lays out up to ten reward items in a fixed set of slots. Awake records each slot's placed local
 * position and hides them all. SetGroupInfo caps the count at 10, resets each scale, fills and
 * shows the first realCount slots, hides the rest and places the shown ones by count.
 * GetAvailableItems returns those same slots, which the popup then animates.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefreshListGroup : MonoBehaviour
{
	public RefreshListGroupItem[] groupItems;

	private Vector3[] originPos;

	private List<RefreshReward> showList;

	/// <summary>
	/// The number of slots in use. GetAvailableItems and AlignPositionByCount index groupItems up
	/// to realCount - 1, so groupItems must hold at least that many.
	/// </summary>
	private int realCount;

	private const int ITEMCOUNT = 10;

	public RefreshListGroup()
	{
		showList = new List<RefreshReward>();
	}

	private void Awake()
	{
		int num = groupItems.Length;
		originPos = new Vector3[num];
		for (int i = 0; i < num; i++)
		{
			// These saved positions are the layout used when more than six items are shown.
			originPos[i] = groupItems[i].gameObject.transform.localPosition;
			groupItems[i].gameObject.SetActive(false);
		}
		realCount = 0;
	}

	public void SetGroupInfo(List<RefreshReward> _showList)
	{
		showList = _showList;
		// A list of 12 rewards gives realCount 10, and the last two are not shown.
		if (_showList.Count > 10)
		{
			realCount = 10;
		}
		else
		{
			realCount = _showList.Count;
		}
		for (int i = 0; i < groupItems.Length; i++)
		{
			// The scale is reset because ShowItemFlow shrank moved items to 0.5. Their positions
			// are set again by AlignPositionByCount.
			groupItems[i].gameObject.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			if (i < realCount)
			{
				groupItems[i].gameObject.SetActive(true);
				groupItems[i].SetInfo(showList[i]);
				continue;
			}
			groupItems[i].gameObject.SetActive(false);
		}
		AlignPositionByCount();
	}

	public void HideItems()
	{
		for (int i = 0; i < groupItems.Length; i++)
		{
			if (i < realCount)
			{
				groupItems[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Returns a new array of the shown slots. A count of zero gives an empty array.
	/// </summary>
	public RefreshListGroupItem[] GetAvailableItems()
	{
		RefreshListGroupItem[] array = new RefreshListGroupItem[realCount];
		if (realCount != 0)
		{
			for (int i = 0; i < realCount; i++)
			{
				array[i] = groupItems[i];
			}
		}
		return array;
	}

	private void AlignPositionByCount()
	{
		// Layouts for one to six items use steps of 180 centred on zero. For 5, two items sit at x
		// -90 and 90 on y 90, and three sit at -180, 0 and 180 on y -90. A count of zero moves
		// nothing.
		if (realCount == 1)
		{
			groupItems[0].gameObject.transform.localPosition = Vector3.zero;
		}
		else if (realCount == 2)
		{
			groupItems[0].gameObject.transform.localPosition = new Vector3(-90f, 0f, 0f);
			groupItems[1].gameObject.transform.localPosition = new Vector3(90f, 0f, 0f);
		}
		else if (realCount == 3)
		{
			groupItems[0].gameObject.transform.localPosition = new Vector3(-180f, 0f, 0f);
			groupItems[1].gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
			groupItems[2].gameObject.transform.localPosition = new Vector3(180f, 0f, 0f);
		}
		else if (realCount == 4)
		{
			groupItems[0].gameObject.transform.localPosition = new Vector3(-90f, 90f, 0f);
			groupItems[1].gameObject.transform.localPosition = new Vector3(90f, 90f, 0f);
			groupItems[2].gameObject.transform.localPosition = new Vector3(-90f, -90f, 0f);
			groupItems[3].gameObject.transform.localPosition = new Vector3(90f, -90f, 0f);
		}
		else if (realCount == 5)
		{
			groupItems[0].gameObject.transform.localPosition = new Vector3(-90f, 90f, 0f);
			groupItems[1].gameObject.transform.localPosition = new Vector3(90f, 90f, 0f);
			groupItems[2].gameObject.transform.localPosition = new Vector3(-180f, -90f, 0f);
			groupItems[3].gameObject.transform.localPosition = new Vector3(0f, -90f, 0f);
			groupItems[4].gameObject.transform.localPosition = new Vector3(180f, -90f, 0f);
		}
		else if (realCount == 6)
		{
			groupItems[0].gameObject.transform.localPosition = new Vector3(-180f, 90f, 0f);
			groupItems[1].gameObject.transform.localPosition = new Vector3(0f, 90f, 0f);
			groupItems[2].gameObject.transform.localPosition = new Vector3(180f, 90f, 0f);
			groupItems[3].gameObject.transform.localPosition = new Vector3(-180f, -90f, 0f);
			groupItems[4].gameObject.transform.localPosition = new Vector3(0f, -90f, 0f);
			groupItems[5].gameObject.transform.localPosition = new Vector3(180f, -90f, 0f);
		}
		else if (realCount > 6)
		{
			// For more than six items, each slot goes back to its position from Awake.
			for (int i = 0; i < realCount; i++)
			{
				groupItems[i].gameObject.transform.localPosition = originPos[i];
			}
		}
	}

	private void OnDestroy()
	{
	}
}
