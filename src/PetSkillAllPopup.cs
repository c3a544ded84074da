/*
 * Shows a scrollable list of every pet skill whose skill_add_type is 1. SetInfo first builds that
 * filtered list from PetUIController's skill data and then binds the drag panel, whose row
 * callback reads the filtered list. Calling InitScrollView before InitSkillList would therefore
 * bind an empty or stale list.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetSkillAllPopup : LPCommonPopup
{
	[SerializeField]
	private UIDraggablePanel2 _dragPanel;

	private List<PetSkillBean> _petSkillList;

	private List<PetSkillBean> _petRandomSkillList;

	public PetSkillAllPopup()
	{
		_petSkillList = new List<PetSkillBean>();
		_petRandomSkillList = new List<PetSkillBean>();
	}

	public void SetInfo()
	{
		InitSkillList();
		InitScrollView();
	}

	private void InitSkillList()
	{
		if (_petSkillList == null)
		{
			_petSkillList = new List<PetSkillBean>();
		}
		if (_petRandomSkillList == null)
		{
			_petRandomSkillList = new List<PetSkillBean>();
		}
		_petRandomSkillList.Clear();
		// The field now refers to the PetData list, which replaces the empty list created in the
		// constructor.
		_petSkillList = PetUIController.instance.PetData.petSkillList;
		int count = _petSkillList.Count;
		for (int i = 0; i < count; i++)
		{
			// Only skills with add type 1 are listed; all other types are left out.
			if (_petSkillList[i].skill_add_type == 1)
			{
				_petRandomSkillList.Add(_petSkillList[i]);
			}
		}
	}

	public void InitScrollView()
	{
		// One depth above the popup's own panel, so the list draws over the popup background.
		_dragPanel.panel.depth = panel.depth + 1;
		((Component)_dragPanel).transform.localPosition = new Vector2(0f, 0f);
		_dragPanel.panel.clipOffset = new Vector2(0f, 0f);
		_dragPanel.Init(_petRandomSkillList.Count, delegate(LPUIListItem item, int index)
		{
			if (index >= 0 && _petRandomSkillList.Count > index)
			{
				PetSkillInfoAllItem petSkillInfoAllItem = (PetSkillInfoAllItem)(object)item;
				petSkillInfoAllItem.SetInfo(_petRandomSkillList[index]);
			}
		});
		_dragPanel.ResetPosition();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
	}

	public void OnCloseClick()
	{
		OnClosePopupButtonClicked();
	}
}
