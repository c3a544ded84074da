/*
 * Drives the pet screen. Awake instantiates the four tab views (growth, appearance, skill,
 * illustration) from Resources under their container objects and publishes the component as the
 * static instance. The server payload set through PetData is the shared state: most handlers find
 * the pet entry whose pet_id matches the response, copy the new values into it, then refresh the
 * affected tab views, the main actor or petHUDPanel. The Show*View methods switch tabs through
 * mSelectedIndex and UpdateView. PetData must be assigned before Start or Show runs, because both
 * dereference the selected pet directly.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetUIController : MonoBehaviour
{
	[SerializeField] private PetMainActor _petActor;

	/// <summary>
	/// Containers that LoadPrefabs instantiates each tab view under; a null container leaves that
	/// view unloaded and its load flag false.
	/// </summary>
	public GameObject growthGO;
	public GameObject appearanceGO;
	public GameObject skillGO;
	public GameObject illustrationGO;

	/// <summary>
	/// When the matching container is set, LoadPrefabs overwrites these with the components on the
	/// freshly instantiated prefabs during Awake.
	/// </summary>
	public PetGrowthView growthView;
	public PetAppearanceView appearanceView;
	public PetSkillView skillView;
	public PetIllustrationView illustrationView;

    /// <summary>
    /// In UpdateView the plain button is active only for the selected tab, and its _h counterpart
    /// is active for every other tab.
    /// </summary>
    public GameObject growthButton;
    public GameObject appearanceButton;
    public GameObject skillButton;
    public GameObject illustrationButton;

    public GameObject growthButton_h;
    public GameObject appearanceButton_h;
    public GameObject skillButton_h;
    public GameObject illustrationButton_h;

    /// <summary>
    /// These flags stop Awake from instantiating a prefab that is already loaded; OnDestroy resets
    /// them.
    /// </summary>
    private bool isLoadGrowthView;
	private bool isLoadappearanceView;
	private bool isLoadskillView;
	private bool isLoadillustrationView;

	/// <summary>
	/// 0 = growth, 1 = appearance, 2 = skill, 3 = illustration, as the Show*View methods set it and
	/// UpdateView reads it.
	/// </summary>
	private int mSelectedIndex;
	public PetHUDPanel petHUDPanel;

	/// <summary>
	/// Extra skills of the selected pet. Awake clears it, Start replaces it with the selected pet's
	/// list, and PetLevelUpData replaces it with the server list. These are reference assignments,
	/// so this field and the pet entry share one list.
	/// </summary>
	public List<short> pet_extra_skillList = new List<short>();

	/// <summary>
	/// Several handlers return early while this is null; GetSkinData, OnPetTaskFinished and
	/// UpdateFeedStatus do not check it.
	/// </summary>
	private RES_PetInfo _petData;

	public RES_PetInfo PetData {
		get {
			return _petData;
		}
		set {
			_petData = value;
		}
	}

	public PetMainActor petActor
	{
		get
		{
			return _petActor;
		}
	}

	/// <summary>
	/// Assigned at the end of Awake and cleared in OnDestroy, so it is null before Awake and after
	/// destruction.
	/// </summary>
	public static PetUIController instance { get; private set; }

	private void Awake()
	{	
		// The views must exist before Start, because Start calls ShowGrowthView, which uses
		// growthView.
		if (!isLoadGrowthView) {
			isLoadGrowthView = LoadPrefabs (growthGO, PetViewType.GrowthView);
		}
		if (!isLoadappearanceView) {
			isLoadappearanceView = LoadPrefabs (appearanceGO, PetViewType.AppearanceView);
		}
		if (!isLoadskillView) {
			isLoadskillView = LoadPrefabs (skillGO, PetViewType.SkillView);
		}
		if (!isLoadillustrationView) {
			isLoadillustrationView = LoadPrefabs (illustrationGO, PetViewType.IllustrationView);
		}

        if(pet_extra_skillList == null)
        {
            pet_extra_skillList = new List<short>();
        }
        pet_extra_skillList.Clear();


        instance = this;
    }

	public void Show() 
	{
		gameObject.SetActive (true);

        // A pet with zero hp gets the resurrection popup one second later. Invoke looks the method
        // up by its name string, so renaming ShowPetDiePopup stops it from being called.
        if(GetCurrentPetData().pet_hp == 0)
        {
            Invoke("ShowPetDiePopup", 1f);
        }
    }

    void ShowPetDiePopup()
    {
        PopupManager.instance.ShowPopup<PetResurrectionPopup>().ShowResurrectionPopup();
    }

	public void Hide() 
	{
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Start opens on the growth tab by default.
	/// </summary>
	public void Start()
	{
		ShowGrowthView ();
		pet_extra_skillList = GetCurrentPetData().pet_extra_skillList;
    }

	private void OnDestroy()
	{
		_petActor = null;
		isLoadGrowthView = false;
		isLoadappearanceView = false;
		isLoadskillView = false;
		isLoadillustrationView = false;
		instance = null;
	}

	/// <summary>
	/// Returns null when there is no data or no entry matches select_pet_id. The loop has no break,
	/// so if two entries share the id the later one is returned.
	/// </summary>
	public UserPetClientBean GetCurrentPetData()
	{
		UserPetClientBean vo = null;

		if(_petData == null)
		{
			return vo;
		}

		for(int i = 0;i < _petData.userPetClientList.Count;i++)
		{
			if(_petData.userPetClientList[i].pet_id == _petData.userPetInfoClientBean.select_pet_id)
			{
				vo = _petData.userPetClientList[i];
			}
		}
		return vo;
	}

	/// <summary>
	/// Returns the first skin whose id matches, or null if none does; _petData must be set, since
	/// it is read without a check.
	/// </summary>
	public PetSkinBean GetSkinData(short skinId)
	{
		PetSkinBean vo = null;

		for (int i = 0; i < _petData.petSkinList.Count; i++) {

			PetSkinBean petSkinVo = _petData.petSkinList [i];

			if (petSkinVo.skin_id == skinId) {

				vo = petSkinVo;
				break;
			}
		}

		return vo;
	}

	/// <summary>
	/// Like GetSkinData but uses the selected pet's skin id; returns null when there is no selected
	/// pet or its skin is missing from petSkinList.
	/// </summary>
	public PetSkinBean GetCurrentPetSkinData()
	{
		UserPetClientBean petVO = GetCurrentPetData ();

		if(petVO != null)
		{
			PetSkinBean vo = null;

			for(int i = 0;i < _petData.petSkinList.Count;i++)
			{
				PetSkinBean petSkinVo = _petData.petSkinList[i];
				if(petSkinVo.skin_id == petVO.pet_skin_id)
				{
					vo = petSkinVo;
					break;
				}
			}
			return vo;
		}
		return null;
	}

	/// <summary>
	/// Upgrades at most one step per call. Example: skill 10 with next_skill_open_level 5 and
	/// next_skill_id 11 gives 11 at curLv 5 and stays 10 at curLv 4. A next_skill_id of -1 or an
	/// unknown skill id returns the input id.
	/// </summary>
	public short PetSkillUp(short petSkillId, short curLv)
	{
		short newPetSkillId = petSkillId;

		if (_petData != null) {
			for (int i = 0; i < _petData.petSkillList.Count; i++) {
				if (_petData.petSkillList [i].skill_id == petSkillId) {

					if (curLv >= _petData.petSkillList [i].next_skill_open_level && _petData.petSkillList[i].next_skill_id != -1) {

						newPetSkillId = _petData.petSkillList[i].next_skill_id;
					}

					break;
				}
			}
		}
		return newPetSkillId;
	}

	/// <summary>
	/// Raises the level by exactly one per call, whatever the server level is. Even when petId
	/// matches no entry, the extra skill list is replaced and skillView, growthView and petHUDPanel
	/// are refreshed.
	/// </summary>
	public void PetLevelUpData(short petId,short petMaxExp, List<short> skilIdList)
	{
		if (_petData == null) {
			return;
		}

		for (int i = 0; i < _petData.userPetClientList.Count; i++) {
			if (_petData.userPetClientList [i].pet_id == petId) {

				_petData.userPetClientList [i].pet_level++;

				// Runs after the increment, so the skill unlock check uses the new level.
				_petData.userPetClientList [i].pet_owner_skill_id = PetSkillUp (_petData.userPetClientList [i].pet_owner_skill_id, _petData.userPetClientList [i].pet_level);

				_petData.userPetClientList [i].pet_max_exp = petMaxExp;

				_petData.userPetClientList [i].pet_extra_skillList = skilIdList;
				break;
			}
		}

		pet_extra_skillList = skilIdList;
		skillView.InitPassiveSkill(skilIdList);

		growthView.UpdateData ();

		petHUDPanel.UpdateData ();
	}

	/// <summary>
	/// Input is disabled while the skin id is written and the actor and appearance view update,
	/// then re-enabled. The null-data path also re-enables input before returning.
	/// </summary>
	public void PetSlectPetSkinUpData(short petId, short petSknid)
	{
		if (_petData == null) {

			LobbyUIControl.instance.SetInputEnabled(true);

			return;
		}

		LobbyUIControl.instance.SetInputEnabled(false);

		for (int i = 0; i < _petData.userPetClientList.Count; i++) {
			if (_petData.userPetClientList [i].pet_id == petId) {

				_petData.userPetClientList [i].pet_skin_id = petSknid;
				break;
			}
		}

		_petActor.UpdateView ();

		appearanceView.UpdateSelectSkin(petSknid);

		LobbyUIControl.instance.SetInputEnabled(true);
	}

	/// <summary>
	/// Copies the revived level and hp into the matching pet, then refreshes the main view and all
	/// four tabs, including the hidden ones.
	/// </summary>
	public void UpdatePetReviveInfo(RES_RevivePet msg)
	{
		if (_petData == null) {
			return;
		}

		for (int i = 0; i < _petData.userPetClientList.Count; i++) {
			if (_petData.userPetClientList [i].pet_id == msg.pet_id) {

				_petData.userPetClientList [i].pet_id = msg.pet_id;
				_petData.userPetClientList [i].pet_level = msg.pet_level;
				_petData.userPetClientList [i].pet_hp = msg.pet_hp;
				break;
			}
		}

		UpdataMainView ();

		growthView.UpdateData ();

		appearanceView.SetPetData ();
		appearanceView.UpdateData ();

		skillView.UpdateData ();

		illustrationView.UpdateData ();
	}

	/// <summary>
	/// A non-null reward sets isHaveReward and stores it; a null reward clears both.
	/// </summary>
	public void UpdatePetRewardInofo(RES_ReceivePetReward msg)
	{
		if (_petData == null) {
			return;
		}

		for (int i = 0; i < _petData.userPetClientList.Count; i++) {
			if (_petData.userPetClientList [i].pet_id == msg.pet_id) {

				if (msg.reward != null) {
					_petData.userPetClientList [i].isHaveReward = true;
					_petData.userPetClientList [i].reward = msg.reward;

				} else {

					_petData.userPetClientList [i].isHaveReward = false;
					_petData.userPetClientList [i].reward = null;
				}
				break;
			}
		}
		petHUDPanel.UpdateData ();
	}

	/// <summary>
	/// Overload for the refresh response: it also copies both feed wait timers and ends with a
	/// different HUD refresh.
	/// </summary>
	public void UpdatePetRewardInofo(RES_RefreshPetReward msg)
	{
		if (_petData == null) {
			return;
		}

		for (int i = 0; i < _petData.userPetClientList.Count; i++) {
			if (_petData.userPetClientList [i].pet_id == msg.pet_id) {

				_petData.userPetClientList [i].last_feed_wait_time = msg.last_feed_wait_time;
				_petData.userPetClientList [i].last_feed_max_wait_time = msg.last_feed_max_wait_time;

				if (msg.reward != null) {
					_petData.userPetClientList [i].isHaveReward = true;
					_petData.userPetClientList [i].reward = msg.reward;

				} else {

					_petData.userPetClientList [i].isHaveReward = false;
					_petData.userPetClientList [i].reward = null;
				}
				break;
			}
		}
		petHUDPanel.UpdateDataAfterGotReward ();
	}

	public void UpdataMainView()
	{
		_petActor.UpdateView ();
		petHUDPanel.UpdateData ();
	}

	public void ShowGrowthView()
	{
		// Each Show*View method sets the index, toggles visibility, then refreshes only the tab it
		// shows.
		mSelectedIndex = 0;
		UpdateView ();

		growthView.UpdateData ();
	}

	public void ShowAppearanceView()
	{
		mSelectedIndex = 1;
		UpdateView ();

		// Appearance needs SetPetData before UpdateData, in the same order as in
		// UpdatePetReviveInfo.
		appearanceView.SetPetData ();
		appearanceView.UpdateData ();
	}

	public void ShowSkillView()
	{
		mSelectedIndex = 2;
		UpdateView ();

		skillView.UpdateData ();
	}

	public void ShowIllustrationView()
	{
		mSelectedIndex = 3;
		UpdateView ();

		illustrationView.UpdateData ();
	}

	/// <summary>
	/// Exactly one tab view is active when mSelectedIndex is 0 to 3; any other value hides all
	/// four.
	/// </summary>
	private void UpdateView()
	{
		growthView.gameObject.SetActive(mSelectedIndex == 0);
        growthButton_h.SetActive(!(mSelectedIndex == 0));
        growthButton.SetActive(mSelectedIndex == 0);

        appearanceView.gameObject.SetActive (mSelectedIndex == 1);
        appearanceButton_h.SetActive(!(mSelectedIndex == 1));
        appearanceButton.SetActive(mSelectedIndex == 1);

        skillView.gameObject.SetActive (mSelectedIndex == 2);
        skillButton_h.SetActive(!(mSelectedIndex == 2));
        skillButton.SetActive(mSelectedIndex == 2);

        illustrationView.gameObject.SetActive (mSelectedIndex == 3);
        illustrationButton_h.SetActive(!(mSelectedIndex == 3));
        illustrationButton.SetActive(mSelectedIndex == 3);
    }

	public void Close()
	{
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Maps the view type to a Resources path, with unknown types falling back to the growth
	/// prefab. It instantiates the prefab under parent with NGUITools.AddChild and stores its
	/// component in the matching view field. Returns false only when parent is null or no instance
	/// comes back.
	/// </summary>
	private bool LoadPrefabs(GameObject parent, PetViewType type)
	{
        string prefabPath = string.Empty;
		switch (type) {
		case PetViewType.GrowthView:
                prefabPath = "Prefabs/Pet/PetGrowthView";
			break;
		case PetViewType.AppearanceView:
                prefabPath = "Prefabs/Pet/PetAppearanceView";
			break;
		case PetViewType.SkillView:
                prefabPath = "Prefabs/Pet/PetSkillView";
			break;
		case PetViewType.IllustrationView:
                prefabPath = "Prefabs/Pet/PetIllustrationView";
			break;
		default:
			prefabPath = "Prefabs/Pet/PetGrowthView";
			break;
		}

        GameObject prefab = Resources.Load(prefabPath) as GameObject;

        if (parent != null) {

            GameObject go = NGUITools.AddChild(parent, prefab);

            switch (type) {
                case PetViewType.GrowthView:
                    growthView = go.transform.GetComponent<PetGrowthView>();
                    break;
                case PetViewType.AppearanceView:
                    appearanceView = go.transform.GetComponent<PetAppearanceView>();
                    break;
                case PetViewType.SkillView:
                    skillView = go.transform.GetComponent<PetSkillView>();
                    break;
                case PetViewType.IllustrationView:
                    illustrationView = go.transform.GetComponent<PetIllustrationView>();
                    break;
            }

            if (go != null) {
                return true;
            } else {
                return false;
            }
        } else {
            return false;
        }
    }

	/// <summary>
	/// Copies every task field from the server into userPetInfoClientBean and derives
	/// isHaveTaskReward from whether task_reward is null. It notifies the task popup only while it
	/// is shown, then refreshes the HUD.
	/// </summary>
	public void OnPetTaskFinished(RES_RefreshPetTask newTaskInfo)
	{
        PetData.userPetInfoClientBean.task_times = newTaskInfo.task_times;
		PetData.userPetInfoClientBean.task_id = newTaskInfo.task_id;
		PetData.userPetInfoClientBean.task_type = newTaskInfo.task_type;
		PetData.userPetInfoClientBean.task_args = newTaskInfo.task_args;
		PetData.userPetInfoClientBean.task_name = newTaskInfo.task_name;
		PetData.userPetInfoClientBean.task_desc = newTaskInfo.task_desc;
		PetData.userPetInfoClientBean.task_num = newTaskInfo.task_num;
		PetData.userPetInfoClientBean.task_need_num = newTaskInfo.task_need_num;
        PetData.userPetInfoClientBean.task_forward_id = newTaskInfo.task_forward_id;
        PetData.userPetInfoClientBean.isHaveTaskReward = (newTaskInfo.task_reward == null)?false:true;
        PetData.userPetInfoClientBean.task_reward = newTaskInfo.task_reward;
        if (PopupManager.instance.IsPopupShown<PetTaskPopup>())
        {
            PopupManager.instance.GetPopup<PetTaskPopup>().TaskFinished();
        }
        petHUDPanel.UpdateDataAfterTaskFinished();
    }

	public void ShowTaskView()
	{
		// Passes the popup's CheckTaskFinish as the action, then fills the popup's task info.
		PopupManager.instance.GetPopup<PetTaskPopup>().ShowPopup (new System.Action(PopupManager.instance.GetPopup<PetTaskPopup>().CheckTaskFinish), 0.0f,false);
		PopupManager.instance.GetPopup<PetTaskPopup>().InitTaskInfo ();
	}

	/// <summary>
	/// Needs a selected pet, since the result of GetCurrentPetData is used without a check. hp is
	/// increased, not replaced: 3 hp plus feed_add_hp 2 gives 5.
	/// </summary>
	public void UpdateFeedStatus(RES_FeedPet msg)
	{
		LPCommonShowItems.instance.SetInfo (Localization.Get("喂食成功，宠物寿命+" + msg.feed_add_hp));
		UserPetClientBean vo = GetCurrentPetData ();
		vo.feed_times = msg.feed_times;
		vo.last_feed_max_wait_time = msg.feed_max_wait_time;
		vo.last_feed_wait_time = msg.feed_wait_time;
		vo.pet_hp += msg.feed_add_hp;

		petHUDPanel.UpdateData ();
	}

	/// <summary>
	/// Unknown skill types leave the sprite name null, which clears the sprite. The MAKE_ITEM and
	/// block-score types read skillArgs[0], so their arguments must not be empty.
	/// </summary>
	public static void SetPetSkillIcon(UISprite target,short skillType,int[] skillArgs)
	{
		// Example: ADD_BLOCK_SCORE with skillArgs[0] = 2 gives "pet_skill_2_score_add", and the
		// ratio variant appends "_r". MAKE_ITEM treats skillArgs[0] as a reward type.
		string spriteName = null;
		PetSkillType petSkillType = (PetSkillType)skillType;
		if (petSkillType == PetSkillType.MAKE_ITEM)
		{
			spriteName = ItemUtils.GetSpriteNameByRewardType ((CommonRewardType)skillArgs [0]);
        }
		else if (petSkillType == PetSkillType.MAKE_BOX)
		{
			spriteName = "pet_skill_tresurebox";
			
		}
		else if(petSkillType == PetSkillType.ADD_BLOCK_SCORE)
		{
			spriteName = "pet_skill_" + skillArgs[0] + "_score_add";
		}
		else if(petSkillType == PetSkillType.ADD_BLOCK_SCORE_RATIO)
		{
			spriteName = "pet_skill_" + skillArgs[0] + "_score_add_r";
		}
		else if(petSkillType == PetSkillType.ADD_TOTAL_SCORE)
		{
			spriteName = "pet_skill_total_score_add";
		}
		else if(petSkillType == PetSkillType.ADD_TOTAL_SCORE_RATIO)
		{
			spriteName = "pet_skill_total_score_add_r";
		}

		target.spriteName = spriteName;
	}
}
