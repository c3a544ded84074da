/*
 * Shows the current level pet skill from LPCommon.instance.levelPetSkill: its description, its
 * icon and, when the skin changes, a newly loaded pet model. InitPopup fills the view, registers
 * OnClosed as the _closed callback and schedules an automatic close after 2.5 seconds. OnClosed
 * grants the reward of a MAKE_ITEM skill, so InitPopup must run first to set _skillType and
 * _skillArgs.
 */
using Newtonsoft.Json;
using UnityEngine;

public class PetSkillResultPopup : LPCommonPopup {

    public UILabel desc;
    public UISprite icon;

    /// <summary>
    /// Skin of the model that is loaded now. It starts as null, so the first InitPopup with a named
    /// skin always loads a model, and later calls reload only when the skin differs.
    /// </summary>
    private string _skinName;
    private PetSkillType _skillType;
    /// <summary>
    /// Parsed skill_args. For MAKE_ITEM, element 0 is read as a CommonRewardType and elements 1 and
    /// 2 are passed to AddTimeLimitItem.
    /// </summary>
    private int[] _skillArgs;
    private string _skillDesc;
    private GameObject _loadedPetModel;

    public void InitPopup()
    {
        Invoke("OnClosePetSkillResultPopup", 2.5f);
        _closed = OnClosed;
        _skillType = (PetSkillType)LPCommon.instance.levelPetSkill.skill_type;
        // A JSON array string such as "[1,2,3]" becomes the array {1,2,3}.
        _skillArgs = JsonConvert.DeserializeObject<int[]>(LPCommon.instance.levelPetSkill.skill_args);
        _skillDesc = LPCommon.instance.levelPetSkill.skill_desc;
        desc.text = _skillDesc;
        PetUIController.SetPetSkillIcon(icon, LPCommon.instance.levelPetSkill.skill_type, _skillArgs);
        if(_skinName != LPCommon.instance.levelPetSkill.skin_name)
        {
            _skinName = LPCommon.instance.levelPetSkill.skin_name;
            if (_loadedPetModel != null)
                DestroyImmediate(_loadedPetModel);
            _loadedPetModel = NGUITools.AddChild(gameObject, LPCommon.GetPetModel(_skinName));
            PetMainActor.SetObjDepth(_loadedPetModel, 30, true);
            _loadedPetModel.transform.localPosition = new Vector3(170f, 57f, 0f);
            // The negative X scale mirrors the model horizontally at 0.4 size.
            _loadedPetModel.transform.localScale = new Vector3(-0.4f, 0.4f, 0.4f);
        }
    }

    public void OnClosePetSkillResultPopup() {
        // Cancels the pending 2.5-second auto-close, so an earlier close does not run this path a
        // second time when the timer fires.
        CancelInvoke("OnClosePetSkillResultPopup");
        _scaleEff = false;
        if (_closed != null) {
            OnClosePopupButtonClicked();
        } else {
            OnClosePopupButtonClicked();
        }
    }

    void OnFlyTweenFinished() {
        iTween.Stop(_popup);
        _popup.transform.localPosition = Vector3.zero;
        _popup.transform.localEulerAngles = Vector3.one;
        OnClosePopupButtonClicked();
    }

    void OnClosed()
    {
        // Only MAKE_ITEM skills grant anything here. Other skill types, and reward types not
        // listed below, only clear the callback.
        if(_skillType == PetSkillType.MAKE_ITEM)
            switch ((CommonRewardType)_skillArgs[0])
            {
                // Each of the six time-limited items receives _skillArgs[1] and _skillArgs[2], so
                // the args need at least three entries; for example {t, 1, 600} passes 1 and 600.
                case CommonRewardType.CRT_ADDMOVE_FIVE:
                    GameUIControl.instance.AddTimeLimitItem(CommonRewardType.CRT_ADDMOVE_FIVE, _skillArgs[1], _skillArgs[2]);
                    break;
                case CommonRewardType.CRT_BOMB_TRIGGER:
                    GameUIControl.instance.AddTimeLimitItem(CommonRewardType.CRT_BOMB_TRIGGER, _skillArgs[1], _skillArgs[2]);
                    break;
                case CommonRewardType.CRT_HAMMER:
                    GameUIControl.instance.AddTimeLimitItem(CommonRewardType.CRT_HAMMER, _skillArgs[1], _skillArgs[2]);
                    break;
                case CommonRewardType.CRT_MAGIC_HAND:
                    GameUIControl.instance.AddTimeLimitItem(CommonRewardType.CRT_MAGIC_HAND, _skillArgs[1], _skillArgs[2]);
                    break;
                case CommonRewardType.CRT_MAGICSTICK:
                    GameUIControl.instance.AddTimeLimitItem(CommonRewardType.CRT_MAGICSTICK, _skillArgs[1], _skillArgs[2]);
                    break;
                case CommonRewardType.CRT_REFRESH:
                    GameUIControl.instance.AddTimeLimitItem(CommonRewardType.CRT_REFRESH, _skillArgs[1], _skillArgs[2]);
                    break;
                // Mix balls and rainbow balls become free stage items and do not use _skillArgs[1]
                // or _skillArgs[2].
                case CommonRewardType.CRT_MIX_BALL:
                    StageControl.instance._stage.SetFreeItem(CommonRewardType.CRT_MIX_BALL);
                    break;
                case CommonRewardType.CRT_RAINBOW_BALL:
                    StageControl.instance._stage.SetFreeItem(CommonRewardType.CRT_RAINBOW_BALL);
                    break;
            }
        // Cleared after the grant, which leaves no handler until InitPopup sets it again.
        _closed = null;
    }
}
