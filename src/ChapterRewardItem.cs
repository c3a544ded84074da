/*
 * Shows one chapter reward tier: the gold count it needs, the reward icon and amount, and a
 * status. The status picks the background, the breathing animation and which button or label is
 * visible. Clicking the claim button sends a REQ_ReceiveMapRewardMedalReward with the chapter's
 * level and this tier's gold count.
 */
using UnityEngine;

public class ChapterRewardItem : MonoBehaviour
{
    [SerializeField]
    private UISprite _bg;
    [SerializeField]
    private UISprite _item;
    [SerializeField]
    private UILabel _count;
    [SerializeField]
    private GameObject _btn_canget;
    [SerializeField]
    private GameObject _btn_cannotget;
    [SerializeField]
    private GameObject _label_got;
    [SerializeField]
    private UILabel _tips;
    [SerializeField]
    private GameObject _breath;

    private byte _goldCount;
    public byte goldCount
    {
        get
        {
            return _goldCount;
        }
        private set
        {
            _goldCount = value;

        }
    }

    private CommonRewardType _rewardType;
    public CommonRewardType rewardType
    {
        get
        {
            return _rewardType;
        }
        private set
        {
            _rewardType = value;

        }
    }

    private short _level;
    private uint _rewardAmount;

    public void SetData(short level, byte goldCount, int status, CommonRewardType rewardType, uint rewardAmount)
    {
        _level = level;
        this.goldCount = goldCount;
        this.rewardType = rewardType;
        // The tip label shows the gold count this tier needs, not the reward amount.
        _tips.text = goldCount.ToString();
        SetStatus(status);
        ItemUtils.SetRewardTypeSprite(rewardType, _item);
        _count.text = "x" + rewardAmount;
        _rewardAmount = rewardAmount;
    }

    /// <summary>
    /// Status 1 means claimable and gets the highlight background and breathing animation. Status 0
    /// shows the disabled button and status 2 the claimed label. Any other value hides all three.
    /// </summary>
    public void SetStatus(int status)
    {
        if (status == 1)
        {
            _bg.spriteName = "kelingqudi";
            _breath.GetComponent<Animator>().enabled = true;
        }else
        {
            _bg.spriteName = "wupindi";
            _breath.GetComponent<Animator>().enabled = false;
        }
        _btn_canget.SetActive(status == 1);
        _btn_cannotget.SetActive(status == 0);
        _label_got.SetActive(status == 2);
    }

    public uint GetRewardAmount()
    {
        return _rewardAmount;
    }

    public void OnGetBtnClicked()
    {
        NewbieDotController.Send("popup", "touch", "ChapterRewardPopup", ItemUtils.GetItemName(rewardType));
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        REQ_ReceiveMapRewardMedalReward msg = new REQ_ReceiveMapRewardMedalReward();
        msg.nUserNo = LPCommon.instance.user._number;
        msg.nPlayLevel = _level;
        // The tier is identified by the gold count it needs, which is sent as the medal field.
        msg.medal = goldCount;
        NetworkController.instance.HttpAsyncCall(msg, true);
    }
}
