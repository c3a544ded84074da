/*
 * Offered after a stage failure, this popup shows one continue item with its remaining count and
 * lets the player use it or stop. SetInfo must be called first: it fills the icon and texts,
 * clears any close delegate and enables both buttons. UseItem asks the stage to use the item. The
 * stage's callback applies the effect and, for local use, marks the item used and closes the
 * popup. Closing without a used item makes the stage's MissionFail the close delegate before the
 * base close runs.
 */
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

public class FailureUseItemPopup : LPCommonPopup
{
    [UsedImplicitly] [SerializeField] private UIButton _buttonContinue;
    [UsedImplicitly] [SerializeField] private UIButton _buttonStop;
    [UsedImplicitly] [SerializeField] private UISprite _spriteContinue;
    [UsedImplicitly] [SerializeField] private BoxCollider _colliderContinue;

    [UsedImplicitly] [SerializeField] private UILabel _tipDesc;
    [UsedImplicitly] private List<MissionItem> _lstMission = new List<MissionItem>();

    [UsedImplicitly] [SerializeField] private UISprite _itemIcon;
    [UsedImplicitly] [SerializeField] private UILabel _itemCount;
    [UsedImplicitly] [SerializeField] private UILabel _useItemDesc;
    [UsedImplicitly] [SerializeField] private UILabel _btnTitle;

    private CommonRewardType _itemType;
    /// <summary>
    /// _itemType picks the icon, text and branch in UseItem. _useItemType is only passed on to
    /// FailureUseItem.
    /// </summary>
    private CommonRewardType _useItemType;
    private uint _itemRemainCount;
    private bool _isLocalUse;
    /// <summary>
    /// False after SetInfo and set true only inside the local-use callbacks. It decides whether
    /// closing reports a mission failure.
    /// </summary>
    private bool _itemUsed;

    public void SetInfo(CommonRewardType itemType, uint remainCount, CommonRewardType useItemType, bool isLocaluse)
    {
        _itemType = itemType;
        _itemRemainCount = remainCount;
        _useItemType = useItemType;
        _isLocalUse = isLocaluse;
        _itemUsed = false;

        SetItemInfo();
        SetUseItemDesc();
        SetMsg();
        // Clears any delegate left from an earlier showing, so OnClosePopupButtonClicked decides
        // afresh.
        SetDelegate(null);
        SetButtonEnable(true);

        _btnTitle.text = Localization.Get("game_fail_button_title");
    }

    void SetMsg()
    {
        switch (_itemType)
        {
            // Five extra moves and any unlisted type share the move text. Only bomb trigger gets
            // its own text.
            case CommonRewardType.CRT_ADDMOVE_FIVE:
            default:
                _tipDesc.text = Localization.Get("game_continue_move_title_1");
                break;
            case CommonRewardType.CRT_BOMB_TRIGGER:
                _tipDesc.text = Localization.Get("game_continue_bomb_title_1");
                break;
        }
    }

    void SetItemInfo()
    {
        _itemCount.text = _itemRemainCount.ToString();
        // Types other than the two listed leave the sprite name empty.
        string iconName = string.Empty;
        switch (_itemType)
        {
            case CommonRewardType.CRT_ADDMOVE_FIVE:
                iconName = "move5";
                break;
            case CommonRewardType.CRT_BOMB_TRIGGER:
                iconName = "bombtrigger";
                break;
        }

        _itemIcon.spriteName = iconName;
    }

    void SetUseItemDesc()
    {
        _useItemDesc.text = string.Format(Localization.Get("game_continue_itemall"), _itemRemainCount);
    }

    [UsedImplicitly]
    public void UseItem()
    {
        NewbieDotController.Send("popup", "touch", GetName(), "use");

        // Without a running stage the touch is still logged but nothing else happens.
        if (StageControl.instance == null)
            return;

        Stage _stage = StageControl.instance._stage;

        if (_stage == null)
            return;

        switch (_itemType)
        {
            case CommonRewardType.CRT_ADDMOVE_FIVE:
                _stage.RequestUsingItem(_itemType, () =>
                {
                    _stage.FailureUseItem(_useItemType);

                    // When use is not local, the effect is applied but the popup stays open and
                    // _itemUsed stays false, so a later close still sets MissionFail.
                    if (_isLocalUse)
                    {
                        _itemUsed = true;
                        OnClosePopupButtonClicked();
                    }
                }, _isLocalUse);
                break;

            case CommonRewardType.CRT_BOMB_TRIGGER:
                _stage.RequestUsingItem(_itemType, () =>
                {
                    // isBombed is cleared before UseBombTrigger runs.
                    _stage.controls.isBombed = false;
                    _stage.UseBombTrigger();

                    if (_isLocalUse)
                    {
                        _itemUsed = true;
                        OnClosePopupButtonClicked();
                    }
                }, _isLocalUse);
                break;
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Runs before the list is cleared and nulled, because it needs the list to destroy the
        // items.
        RemoveMissionItem();
        _buttonContinue = null;
        _buttonStop = null;
        _spriteContinue = null;
        _colliderContinue = null;
        _lstMission.Clear();
        _lstMission = null;
    }

    public void RemoveMissionItem()
    {
        // Guards against calls after OnDestroy, which sets the list to null.
        if (_lstMission == null) return;

        foreach (var ele in _lstMission)
        {
            if (ele != null) Destroy(ele.gameObject);
        }
        _lstMission.Clear();
    }

    public void SetMissionItem(MissionType type, List<Mission.Objective> list)
    {

    }

    public void SetButtonEnable(bool enable)
    {
        if (_buttonContinue == null || _buttonStop == null) return;
        _buttonContinue.isEnabled = enable;
        _buttonStop.isEnabled = enable;
    }

    IEnumerator _setButtonEnable(bool enable, float delay)
    {
        yield return new WaitForSeconds(delay);
        SetButtonEnable(enable);
    }

    [UsedImplicitly]
    public void OnButtonClickedStop()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
        OnClosePopupButtonClicked();
    }

    public override void OnClosePopupButtonClicked()
    {
        // The close flag keeps repeated clicks from setting the delegate and closing twice.
        if (!close)
        {
            if (!_itemUsed)
                SetDelegate(StageControl.instance._stage.MissionFail);
            base.OnClosePopupButtonClicked();
            // Buttons are disabled after the base close so no further use or stop clicks get
            // through.
            SetButtonEnable(false);
        }
    }
}
