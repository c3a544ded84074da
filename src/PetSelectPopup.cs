/*
 * Lets the user choose one pet from the offered list, showing names and preview models on toggles.
 * SetPetList fills the toggles, and OnSelectChanged records the id and name from whichever toggle
 * is on and shows its details and the OK button. OK asks for confirmation before RequestSelectPet
 * runs. That sends a select request when the user has no current pet, and otherwise starts a
 * diamond purchase for a recall. REQCallpet sends the current pet id together with the chosen id.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class PetSelectPopup : LPCommonPopup
{
	public UIToggle[] petItems;

	public UILabel[] petNames;

	public UILabel unselectedTips;

	public GameObject selectedTips;

	public UILabel selectedName;

	public UILabel selectedSkillDesc;

	public UISprite selectedSkillIcon;

	public GameObject okBtn;

	private List<PetSelectorBean> _petList;

	private short _selectedPetId;

	private string _selectedPetName;

	private string[] _petModelNames;

	private GameObject[] _petModels;

	private static Action chg;

	public override void Awake()
	{
		base.Awake();
		// The name and model caches hold three slots, indexed in step with petItems.
		_petModelNames = new string[3];
		_petModels = new GameObject[3];
		unselectedTips.text = Localization.Get("lb_pet_select_a_pet");
	}

	public void SetPetList(List<PetSelectorBean> list)
	{
		_petList = list;
		// Only as many pets as there are toggles are shown, and only as many toggles as there are
		// pets are filled.
		int num = Mathf.Min(_petList.Count, petItems.Length);
		for (int i = 0; i < num; i++)
		{
			// Allowing "none" briefly lets the toggle be switched off; turning it off again
			// afterwards stops the user from clearing the group.
			petItems[i].optionCanBeNone = true;
			petItems[i].value = false;
			petItems[i].optionCanBeNone = false;
			petNames[i].text = _petList[i].name;
			// A preview is rebuilt only when the skin for that slot changes; DestroyImmediate
			// removes the old model at once, before the new one is added.
			if (_petModelNames[i] != _petList[i].curSkin)
			{
				_petModelNames[i] = _petList[i].curSkin;
				if ((UnityEngine.Object)_petModels[i] != (UnityEngine.Object)null)
				{
					UnityEngine.Object.DestroyImmediate((UnityEngine.Object)_petModels[i], true);
				}
				_petModels[i] = NGUITools.AddChild(((Component)petItems[i]).gameObject, LPCommon.GetPetModel(_petModelNames[i]));
				PetMainActor.SetObjDepth(_petModels[i], 30, true);
				_petModels[i].transform.localPosition = new Vector3(0f, -66f, 0f);
				_petModels[i].transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			}
		}
	}

	public void OnSelectChanged()
	{
		int num = petItems.Length;
		for (int i = 0; i < num; i++)
		{
			// The first toggle that is on decides the selection.
			if (petItems[i].value)
			{
				_selectedPetId = _petList[i].id;
				_selectedPetName = _petList[i].name;
				((Component)unselectedTips).gameObject.SetActive(false);
				selectedTips.SetActive(true);
				okBtn.SetActive(true);
				selectedName.text = string.Format(Localization.Get("lb_pet_selected"), _petList[i].name);
				selectedSkillDesc.text = _petList[i].skillDesc;
				// skillArgs holds a JSON integer array that is passed on to the icon setup.
				int[] skillType = JsonConvert.DeserializeObject<int[]>(_petList[i].skillArgs);
				PetUIController.SetPetSkillIcon(selectedSkillIcon, _petList[i].skillType, skillType);
				return;
			}
		}
		// When no toggle is on, -1 marks the selection as empty and the details and OK button are
		// hidden.
		_selectedPetId = -1;
		_selectedPetName = null;
		((Component)unselectedTips).gameObject.SetActive(true);
		selectedTips.SetActive(false);
		okBtn.SetActive(false);
	}

	public void OK()
	{
		LPCommonDialog.ShowYesNo(string.Format(Localization.Get("lb_pet_selected_confirm_tips"), _selectedPetName), RequestSelectPet, (Action)null, Localization.Get("lb_pet_select_ok_btn"), Localization.Get("lb_pet_select_cancel_btn"));
	}

	private void RequestSelectPet()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (!NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			Close();
			UserPetClientBean currentPetData = ((!((UnityEngine.Object)PetUIController.instance != (UnityEngine.Object)null)) ? null : PetUIController.instance.GetCurrentPetData());
			if (currentPetData != null)
			{
				// With an existing pet, a recall costs pet_buy_cost diamonds; on shortage, the
				// supplied callback opens the ruby shop.
				PurchaseInfo.Reset(PurchaseType.PetReCall, PayType.Diamond, (int)PetUIController.instance.PetData.pet_buy_cost, Localization.Get("lobby_shortage_of_ruby"), delegate
				{
					LobbyUIControl.instance.OnRubyShopButtonClicked();
				}, this);
				Singleton<PurchaseManager>.Instance.Purchase(PurchaseInfo.Current);
			}
			else
			{
				// Without a current pet, the chosen id is sent directly as a select request.
				REQ_SelectPet selectPetRequest = new REQ_SelectPet();
				selectPetRequest.nUserNo = LPCommon.instance.user._number;
				selectPetRequest.pet_id = _selectedPetId;
				NetworkController.instance.HttpAsyncCall(selectPetRequest);
			}
		}
	}

	public void REQCallpet()
	{
		UserPetClientBean currentPetData = ((!((UnityEngine.Object)PetUIController.instance != (UnityEngine.Object)null)) ? null : PetUIController.instance.GetCurrentPetData());
		REQ_CallPet callPetRequest = new REQ_CallPet();
		callPetRequest.nUserNo = LPCommon.instance.user._number;
		callPetRequest.pet_id = currentPetData.pet_id;
		callPetRequest.select_pet_id = _selectedPetId;
		NetworkController.instance.HttpAsyncCall(callPetRequest);
	}

	public void Close()
	{
		OnClosePopupButtonClicked();
	}
}
