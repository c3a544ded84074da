/*
 * Fills one list row from a turntable material reward record: the user name, a localized label for
 * how the reward was won, the reward description and the date.
 */
using UnityEngine;

public class TurntableAwardeRecodeItem : LPUIListItem
{
    [SerializeField]
    private UILabel _nameLabel;
    [SerializeField]
    private UILabel _typeLabel;
    [SerializeField]
    private UILabel _awrrdLabel;
    [SerializeField]
    private UILabel _timeLabel;

    RES_TurnTableMaterialRewardRecord _data;

    public void SetInfo(RES_TurnTableMaterialRewardRecord data, int index)
    {
        _data = data;
        InitInfo();
    }

    private void InitInfo()
    {
        _nameLabel.text = _data.materialRewardRecord.getUserName();
        // A reward way of 1 maps to lb_tutr_type1, and every other value maps to lb_tutr_type2.
        _typeLabel.text = _data.materialRewardRecord.getRewardWay() == 1 ? Localization.Get("lb_tutr_type1") : Localization.Get("lb_tutr_type2");
        _awrrdLabel.text = _data.materialRewardRecord.getRewardDesc();
        _timeLabel.text = _data.materialRewardRecord.getDate();
    }

    /// <summary>
    /// The label references are dropped when the row is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        _nameLabel = null;
        _typeLabel = null;
        _awrrdLabel = null;
        _timeLabel = null;
    }
}
