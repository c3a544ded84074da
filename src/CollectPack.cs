/*
 * Shows the collect mission from the first objective in its list, using only the first item, and
 * runs that item's finish animation. Awake publishes the component as instance and stores the
 * start position that Initialize restores.
 */
using System.Collections.Generic;
using UnityEngine;

public class CollectPack : MonoBehaviour
{
	public MissionCollectItem[] items;

	public GameObject bg;

	private Vector3 mStartPos;

	public GameObject count;

	public static CollectPack instance { get; private set; }

	private void Awake()
	{
		instance = this;
		mStartPos = base.transform.localPosition;
	}

	public void Initialize()
	{
		bg.SetActive(false);
		count.SetActive(true);
		items[0].Init();
		items[0].transform.localPosition = new Vector3(-38f, 9f, 0f);
		base.transform.localPosition = mStartPos;
	}

	/// <summary>
	/// Only list[0] is used, and a null or empty list changes nothing. Egg passes "pingzi" to
	/// UpdateItem, while other categories pass null.
	/// </summary>
	public void SetMissionCollect(List<Mission.Objective> list)
	{
		if (list == null || list.Count == 0)
		{
			return;
		}
		Mission.Objective objective = list[0];
		CollectCategory category = (CollectCategory)objective.category;
		switch (category)
		{
		case CollectCategory.Egg:
			items[0].UpdateItem(objective, "pingzi");
			break;
		default:
			items[0].UpdateItem(objective, null);
			break;
		}
	}

	public void PlayCollectAnim()
	{
		items[0].PlayCollectAnim();
	}

	public void PlayBaodianEffect()
	{
		items[0].PlayBaodianEfeect();
	}

	public void PlayCollectFinishAnim()
	{
		items[0].transform.localPosition = new Vector3(-38f, 9f, -300f);
		bg.SetActive(true);
		count.SetActive(false);
		// When the one-second tween ends, iTween sends the oncomplete message to this object,
		// which calls the private handler below.
		iTween.MoveTo(items[0].gameObject, iTween.Hash("position", new Vector3(320f, 0f, -300f), "time", 1f, "oncomplete", "OnCollectFinishAnimComplete", "oncompletetarget", base.gameObject));
	}

	private void OnCollectFinishAnimComplete()
	{
		items[0].PlayCollectFinishAnim();
	}

	public Vector3 GetGlobalPosition()
	{
		return items[0].transform.position;
	}
}
