/*
 * Shows a reward popup. SetInfo fills the icon, a localized description built from the item name
 * and amount, and the count label. OnOkay plays the close sound and closes the popup unless a
 * network response is pending.
 */
using UnityEngine;
using LitJson;

public class EventRewardPopup : LPCommonPopup
{
    public GameObject _anchor;
    public UISprite _image;
    public UILabel _descLabel;
    public UILabel _countLabel;

    public override void OnDestroy()
    {
        base.OnDestroy();
        // References are dropped after the base class's cleanup has run.
        _countLabel = null;
        _descLabel = null;
        _image = null;
        _anchor = null;
    }

    public void SetInfo(RENVIVIAFixedReward reward)
    {
        int amount = reward.amount;

        Logger.Log("type = " + reward.type + " amount = " + amount);

        // Set Icon & amount
        string rewardName = ItemUtils.GetItemName(reward.type);
        ItemUtils.SetRewardTypeSprite(reward.type, _image);
        
        // Set desc text
        // Format = "{0}{1}개를 획득하였습니다."
        // Example = "스태미나 5개를 획득하였습니다."
        string desc = string.Format(Localization.Get("lb_event_earn_reward"), rewardName, amount.ToString());

        _descLabel.text = desc;
        _countLabel.text = amount.ToString();
    }
    
    public void OnOkay()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
        // The close sound plays even when closing is blocked; the press then has no other effect.
        if (NetworkController.isWaitingForResponse)
        {
            return;
        }

        OnClosePopupButtonClicked();
    }
}
