/*
 * Shows a scrollable list of the pet skins flagged for display, sorted by sort_index, and marks
 * each one by whether the user owns it. UpdateData rebuilds the filtered, sorted list and the
 * owned-skin id list from PetUIController's pet data, then calls InitScrollView, which resets the
 * drag panel and binds each row through a callback. GoToPosition springs the panel to a row offset
 * and refreshes the panel's position tracking before running an optional continuation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PetIllustrationView : PetUITabBaseView
{
	[SerializeField]
	private UIDraggablePanel2 _dragPanel;

	private float _cellHeight;

	private List<PetSkinBean> _dataList;

	private List<short> _skinList;

	public PetIllustrationView()
	{
		_cellHeight = 190f;
	}

	/// <summary>
	/// Orders ascending by sort_index and returns 0 for equal indexes; List.Sort is not stable, so
	/// skins sharing an index may appear in any order.
	/// </summary>
	private int SortSkinList(PetSkinBean a, PetSkinBean b)
	{
		if (a.sort_index < b.sort_index)
		{
			return -1;
		}
		if (a.sort_index > b.sort_index)
		{
			return 1;
		}
		return 0;
	}

	public override void UpdateData()
	{
		_dataList = new List<PetSkinBean>();
		foreach (PetSkinBean petSkin in PetUIController.instance.PetData.petSkinList)
		{
			if (petSkin.is_show == 1)
			{
				_dataList.Add(petSkin);
			}
		}
		_dataList.Sort((PetSkinBean a, PetSkinBean b) => SortSkinList(a, b));
		// Must be set before InitScrollView runs, because the row callback searches this list for
		// ownership.
		_skinList = PetUIController.instance.PetData.userPetInfoClientBean.skin_idList;
		InitScrollView();
	}

	public void InitScrollView()
	{
		_dragPanel.RemoveAll();
		((Component)_dragPanel).transform.localPosition = new Vector2(0f, 0f);
		_dragPanel.panel.clipOffset = new Vector2(0f, 0f);
		// Each visible row does a linear search of the owned ids; for example skin_id 5 against
		// owned ids [3, 5] yields hasValue true.
		_dragPanel.Init(_dataList.Count, delegate(LPUIListItem item, int index)
		{
			if (index >= 0 && _dataList.Count > index)
			{
				PetIllUstrationItem petIllUstrationItem = (PetIllUstrationItem)(object)item;
				bool hasValue = false;
				for (int i = 0; i < _skinList.Count; i++)
				{
					if (_dataList[index].skin_id == _skinList[i])
					{
						hasValue = true;
						break;
					}
				}
				petIllUstrationItem.SetInfo(index, _dataList[index], hasValue);
			}
		});
		_dragPanel.ResetPosition();
	}

	public void OnLeftBtnClick()
	{
	}

	public void OnRightBtnClick()
	{
	}

	private void GoToPosition(float index, float strength, Action next = null)
	{
		_dragPanel.DisableSpring();
		Vector3 localPosition = ((Component)_dragPanel).transform.localPosition;
		if (index % 3f == 0f)
		{
			localPosition.y = _cellHeight * (index % 3f);
		}
		else
		{
			localPosition.y = _cellHeight * (index % 3f + 1f);
		}
		// The target y is index times the cell height; for example index 2 gives 2 * 190 = 380.
		localPosition.y = _cellHeight * index;
		localPosition.x = Mathf.Round(localPosition.x);
		localPosition.y = Mathf.Round(localPosition.y);
		// When the spring finishes, the panel position is refreshed first and only then is the
		// continuation invoked.
		SpringPanel.Begin(((Component)_dragPanel).gameObject, localPosition, strength, delegate
		{
			UpdatePosition();
			if (next != null)
			{
				next();
			}
			next = null;
		});
	}

	private void UpdatePosition()
	{
		_dragPanel.UpdateCurrentPosition();
	}
}
