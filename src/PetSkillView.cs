/*
 * Shows a pet's owner-skill upgrade chain as a horizontally snapping paged list, alongside two
 * passive skill slots. UpdateData reads the pet definition and the current pet from
 * PetUIController. InitOwnerSkill then walks the skill chain back to its root and forward to its
 * end. That fills _skillLevelDataList with each step's unlock level and _ownerSkillDic with the
 * bean for each level. InitScrollView builds the list from those two collections and jumps to the
 * pet's current level. Drag releases and the left/right buttons only change _curIndex and then
 * call GoToPosition, which springs the panel to that page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PetSkillView : PetUITabBaseView
{
    [SerializeField]
    private UIDraggablePanel2 _dragPanel;
    [SerializeField]
    private List<PetPassiveSkilItem> _petPassiveSkillItemList;

    /// <summary>
    /// Pet definition whose petSkillList every skill lookup scans linearly; it also supplies the
    /// unlock levels of the two passive slots.
    /// </summary>
    public RES_PetInfo _petData;
    public UserPetClientBean _currentPetData;
    /// <summary>
    /// Keyed by unlock level rather than skill id, because list items look up their bean using the
    /// values stored in _skillLevelDataList.
    /// </summary>
    private Dictionary<short, PetSkillBean> _ownerSkillDic;
    /// <summary>
    /// Root of the owner-skill chain, the skill whose last_skill_id is -1, as found by
    /// RecursiveFirstSkillId.
    /// </summary>
    private short _fristSkillId;
    private List<short> _skillLevelDataList;
    /// <summary>
    /// Page currently shown; it may go out of range after a drag, but GoToPosition clamps it before
    /// it is used.
    /// </summary>
    private int _curIndex;
    private Vector3 _dragPanelPos;
    /// <summary>
    /// Width of one page along x, despite the name; with 504, page 2 sits at x = -1008.
    /// </summary>
    private float _cellHeight;

    public PetSkillView()
    {
        _petPassiveSkillItemList = new List<PetPassiveSkilItem>();
        _ownerSkillDic = new Dictionary<short, PetSkillBean>();
        _cellHeight = 504;
    }

    private void OnDestroy()
    {
        _petData = null;
        _currentPetData = null;
    }

    private void Start()
    {
        _dragPanelPos = Vector3.zero;
        _dragPanel.onDragFinished = OnDrageFinished;
    }

    public override void UpdateData()
    {
        _petData = PetUIController.instance.PetData;
        _currentPetData = PetUIController.instance.GetCurrentPetData();
        // InitOwnerSkill must run before InitScrollView, because the scroll view takes its item
        // count and contents from the collections it fills.
        InitOwnerSkill();
        InitScrollView();
        InitPassiveSkill(PetUIController.instance.pet_extra_skillList);
    }

    public void InitPassiveSkill(List<short> skillIDList)
    {
        // If any input is missing, both slots keep whatever they showed before.
        if (skillIDList == null || _petData == null || _currentPetData == null)
        {
            return;
        }
        var skillCount = skillIDList.Count;
        // Slot 0 unlocks at the second-skill level and slot 1 at the third. Any count other than 1
        // or 2, including 0, gives both slots a null bean.
        if (skillCount == 1)
        {
            _petPassiveSkillItemList[0].SetItemInfo(_petData.pet_second_skill_open_level, GetSkilInfoByID(skillIDList[0]));
            _petPassiveSkillItemList[1].SetItemInfo(_petData.pet_third_skill_open_level, null);
        }
        else if (skillCount == 2)
        {
            _petPassiveSkillItemList[0].SetItemInfo(_petData.pet_second_skill_open_level, GetSkilInfoByID(skillIDList[0]));
            _petPassiveSkillItemList[1].SetItemInfo(_petData.pet_third_skill_open_level, GetSkilInfoByID(skillIDList[1]));
        }
        else
        {
            _petPassiveSkillItemList[0].SetItemInfo(_petData.pet_second_skill_open_level, null);
            _petPassiveSkillItemList[1].SetItemInfo(_petData.pet_third_skill_open_level, null);
        }
    }

    public void InitOwnerSkill()
    {
        if (_petData == null || _currentPetData == null)
        {
            return;
        }
        if (_skillLevelDataList == null)
        {
            _skillLevelDataList = new List<short>();
        }

        // Both collections are cleared rather than appended to, so each call rebuilds the chain
        // from scratch.
        _skillLevelDataList.Clear();
        if (_ownerSkillDic == null)
        {
            _ownerSkillDic = new Dictionary<short, PetSkillBean>();
        }

        _ownerSkillDic.Clear();
        // The walk goes back to the root first and then forward, so the list is in chain order
        // wherever the current skill sits in the chain.
        RecursiveFirstSkillId(_currentPetData.pet_owner_skill_id);
        if (_fristSkillId != -1)
        {
            RecursiveSaveSkillData(_fristSkillId);
        }
    }

    public void InitScrollView()
    {
        // Resets the position and clip offset so an earlier scroll does not carry over into the
        // rebuilt list.
        _dragPanel.transform.localPosition = new Vector2(0, 0);
        _dragPanel.panel.clipOffset = new Vector2(0, 0);
        _dragPanel.Init(_skillLevelDataList.Count, (LPUIListItem item, int index) =>
        {
            // The dictionary lookup relies on every level in the list having been stored through
            // SaveDicSkillInfoByLevel.
            if (index >= 0 && _skillLevelDataList.Count > index)
            {
                var petSkillItem = (PetSkillItem)item;
                petSkillItem.SetInfo(_skillLevelDataList[index], _ownerSkillDic[_skillLevelDataList[index]]);
            }
        }, null);
        _dragPanel.ResetPosition();

        int count = _skillLevelDataList.Count;
        for (int i = 0; i < count; i++)
        {
            // Finds the page whose level matches the current skill's level. If none matches,
            // _curIndex keeps its previous value.
            if (_skillLevelDataList[i] == GetSkillCurrentLevelByID(_currentPetData.pet_owner_skill_id))
            {
                _curIndex = i;
                break;
            }
        }
        GoToPosition(20f);
    }

    private void RecursiveSaveSkillData(short id)
    {
        // Each skill appends its level and bean, then recurses into next_skill_id until it reaches
        // -1. The two branches differ only in whether they recurse.
        if (GetSkilInfoByID(id).next_skill_id != -1)
        {
            SaveDicSkillInfoByLevel(GetSkillCurrentLevelByID(id), GetSkilInfoByID(id));
            _skillLevelDataList.Add(GetSkillCurrentLevelByID(id));
            RecursiveSaveSkillData(GetSkilInfoByID(id).next_skill_id);
        }
        else
        {
            SaveDicSkillInfoByLevel(GetSkillCurrentLevelByID(id), GetSkilInfoByID(id));
            _skillLevelDataList.Add(GetSkillCurrentLevelByID(id));
            return;
        }
    }

    private void RecursiveFirstSkillId(short id)
    {
        // Follows last_skill_id links backwards until it reaches a skill with none.
        if (GetSkilInfoByID(id).last_skill_id == -1)
        {
            _fristSkillId = id;
        }
        else
        {
            RecursiveFirstSkillId(GetSkilInfoByID(id).last_skill_id);
        }
    }

    private void SaveDicSkillInfoByLevel(short level, PetSkillBean petSkillinfo)
    {
        // If two chain steps share a level, the later bean replaces the earlier one, while the
        // list still holds the level twice.
        if (_ownerSkillDic.ContainsKey(level))
        {
            _ownerSkillDic[level] = petSkillinfo;
        }
        else
        {
            _ownerSkillDic.Add(level, petSkillinfo);
        }
    }

    private PetSkillBean GetSkilInfoByID(short id)
    {
        // The first bean with a matching skill_id wins; no match returns null.
        int count = _petData.petSkillList.Count;
        for (int i = 0; i < count; i++)
        {
            if (_petData.petSkillList[i].skill_id == id)
            {
                return _petData.petSkillList[i];
            }
        }
        return null;
    }

    private short GetSkillCurrentLevelByID(short id)
    {
        // The root is level 1. Any other skill takes its previous skill's next_skill_open_level;
        // for example, if A → B and A.next_skill_open_level is 10, B is level 10.
        if (GetSkilInfoByID(id).last_skill_id == -1)
        {
            return 1;
        }
        else
        {
            return GetSkilInfoByID(GetSkilInfoByID(id).last_skill_id).next_skill_open_level;
        }
    }

    public void OnPreviewBtnClick()
    {
        PopupManager.instance.GetPopup<PetSkillAllPopup>().ShowPopup();
        PopupManager.instance.GetPopup<PetSkillAllPopup>().SetInfo();
    }

    //移动过程,一般就调用这个方法
    private void GoToPosition(float strength, Action next = null)
    {

        // DisableSpring stops any running spring before a new one starts toward the target.
        _curIndex = Mathf.Clamp(_curIndex, 0, _skillLevelDataList.Count - 1);
        _dragPanel.DisableSpring();
        Vector3 pos = _dragPanel.transform.localPosition;

        // Target x is -504 × index, rounded to whole units; y keeps its current value, rounded.
        pos.x = -_cellHeight * _curIndex;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        SpringPanel.Begin(_dragPanel.gameObject, pos, strength, () =>
        {
            UpdatePosition();
            // The optional continuation runs once, after the spring has settled and the list
            // position has been refreshed.
            if (next != null) next();
            next = null;
        }, null);

    }

    private void UpdatePosition()
    {
        _dragPanel.UpdateCurrentPosition();
    }

    private void OnDrageFinished(bool isAutoScroll)
    {
        float drag = _dragPanel.currentMomentum.x;
        _dragPanel.currentMomentum = Vector3.zero;

        // Negative x momentum, a drag to the left, advances one page. Positive momentum goes back
        // one page. Zero only re-snaps to the current page.
        if (drag < 0)
        {
            _curIndex++;
        }
        else if (drag > 0)
        {
            _curIndex--;
        }

       GoToPosition(20f);
    }

    /// <summary>
    /// 移动到左侧
    /// </summary>
    public void OnLeftBtnClick()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        float drag = _dragPanel.currentMomentum.x;
        _dragPanel.currentMomentum = Vector3.zero;

        // Wraps around from the first page to the last; for example, with 5 pages, index 0 becomes
        // 4.
        if (_curIndex - 1 < 0)
        {
            _curIndex = _skillLevelDataList.Count - 1;
        }
        else
        {
            _curIndex = (_curIndex - 1) % _skillLevelDataList.Count;
        }

        GoToPosition(20f);
    }

    /// <summary>
    /// 移动到右侧
    /// </summary>
    public void OnRightBtnClick()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        float drag = _dragPanel.currentMomentum.x;
        _dragPanel.currentMomentum = Vector3.zero;
        // Wraps around from the last page to the first; for example, with 5 pages, index 4 becomes
        // 0.
        _curIndex = (_curIndex + 1) % _skillLevelDataList.Count;

        GoToPosition(20f);
    }

    #region  网络请求

    public void RESResetPetSkill(RES_ResetPetSkill msg)
    {
        // Refreshes the passive slots with the skill ids the server returns.
        InitPassiveSkill(msg.skill_idList);
    }

    public void REQResetPetSkill(short petId, short skillId)
    {
        // Sends the user number, pet id and skill id without waiting here for any result.
        var reqResetPetSkill = new REQ_ResetPetSkill();
        reqResetPetSkill.nUserNo = LPCommon.instance.user._number;
        reqResetPetSkill.pet_id = petId;
        reqResetPetSkill.skill_id = skillId;
        NetworkController.instance.HttpAsyncCall(reqResetPetSkill);
    }
    #endregion
}
