/*
 * Shows one invited-friend slot in the invite list as a row of four reward chests, with a progress
 * bar, labels and an avatar. The popup's list fills each slot through one of two setInfo
 * overloads: one for an empty slot, and one for a friend with a progress value and claimed tiers.
 * Tapping the row hit-tests the chests. An unreached chest fills the popup's shared tips sprite
 * with its rewards. A reached chest sends a claim request and leaves a callback on the popup that
 * opens the chest and records the claim in the popup's data.
 */
using HighlightingSystem;
using System;
using System.Collections.Generic;
using UnityEngine;
using RENVIVIA;

public class InviteFriendReward : LPUIListItem
{
    public List<UILabel> _labelList;
    public HorizontalPhoto _photo;
    public List<GameObject> _giftList;
    /// <summary>
    /// Reward tiers as given by the popup. Entry 0 is skipped, so tier i (1 to 4) belongs to chest,
    /// label and effect i - 1.
    /// </summary>
    public List<FriendInviteRewardBean> _rewardList;
    private int _idx = -1;

    [SerializeField]
    private UISlider _progressBar;

    public UISprite _progressBG;
    public HorizontalPhoto _icon;
    public GameObject _iconLock;
    /// <summary>
    /// -1 means the slot has no friend. onClickGift treats friend_value -1 as nothing reached.
    /// </summary>
    private long friend_no = -1;
    private int friend_value = -1;
    /// <summary>
    /// Progress bar values indexed by the reached tier, with entry 0 used when no tier is reached,
    /// so it needs at least five entries.
    /// </summary>
    public List<float> _progress;
    public List<GameObject> _effectList;

    private void Start()
    {
    }

    /// <summary>
    /// Fills an empty slot: avatar hidden, lock shown, bar at zero, every effect off and every
    /// chest closed.
    /// </summary>
    public void setInfo(List<FriendInviteRewardBean> rewardList)
    {
        _icon.gameObject.SetActive(false);
        _iconLock.SetActive(true);
        for (int i = 0; i < rewardList.Count - 1 && i < _labelList.Count; ++i)
        {
            _labelList[i].text = rewardList[i + 1].desc;
        }
        _rewardList = rewardList;
        _progressBar.foregroundWidget = _progressBG;
        _progressBar.value = 0;
        friend_no = -1;
        friend_value = -1;
        for (int i = 0; i < _effectList.Count; i++)
        {
            _effectList[i].SetActive(false);
        }
        // Loops over the effect count but indexes _giftList, so _giftList must be at least as
        // long. The closed sprite suffix traces as i=1 gives 1, 2 gives 3, 3 gives 4, 4 gives 5.
        for (int i = 1; i <= _effectList.Count; i++)
        {
            _giftList[i - 1].GetComponent<UISprite>().spriteName = "qiandao_libao_" + (i > 1 ? i + 1 : 1);
        }
    }

    /// <summary>
    /// Fills a slot for an invited friend. rewardList needs entries 1 to 4, and the gift and effect
    /// lists need at least four items each.
    /// </summary>
    public void setInfo(FriendInviteRewardReceiveBean data, List<FriendInviteRewardBean> rewardList)
    {
        _icon.gameObject.SetActive(true);
        _iconLock.SetActive(false);
        for (int i = 0; i < rewardList.Count - 1 && i < _labelList.Count; ++i)
        {
            _labelList[i].text = rewardList[i + 1].desc;
        }
        friend_no = data.friend_no;
        _rewardList = rewardList;
        friend_value = data.friend_value;
        int index = 0;
        // index ends as the last tier i whose inviteValue is within friend_value. For example,
        // values 1, 3, 5, 10 with friend_value 6 give index 3, so the bar uses _progress[3] and
        // the icon moves to the third chest.
        for (int i = 1; i <= 4; i++)
        {
            if (rewardList[i].inviteValue <= data.friend_value)//可申请领取的宝箱
            {
                index = i;
            }
            bool isReceive = false;
            foreach (int value in data.receivedValueList)//已领取的宝箱
            {
                if (value == rewardList[i].inviteValue)
                {
                    isReceive = true;
                }
            }
            if (isReceive)
            {
                _giftList[i - 1].GetComponent<UISprite>().spriteName = "libao_dakai_" + i;
                _effectList[i - 1].SetActive(false);
            }
            else
            {
                // Unclaimed chests glow only once their tier is reached, marking them as
                // claimable.
                _effectList[i - 1].SetActive(rewardList[i].inviteValue <= data.friend_value);
                _giftList[i - 1].GetComponent<UISprite>().spriteName = "qiandao_libao_" + (i > 1 ? i + 1 : 1);
            }
        }
        _progressBar.foregroundWidget = _progressBG;
        _progressBar.value = _progress[index];
        // When no tier is reached, index stays 0 and the icon is not moved to any chest.
        if (index > 0)
        {
            _icon.transform.position = new Vector3(_giftList[index - 1].transform.position.x, _icon.transform.position.y, 0);
        }
        _photo.SetPhoto(friend_no.ToString(), data.avataUrl);
    }
    /// <summary>
    /// Hit-tests the touch against a 74 by 76 pixel box centred on each chest's screen point. The
    /// first hit handles that chest, and a miss on every chest hides the tips.
    /// </summary>
    public void onClick()
    {
        Camera cam = NGUITools.FindCameraForLayer(gameObject.layer);
        for (int i = 0; i < _giftList.Count; i++)
        {
            Vector3 pos = _giftList[i].transform.position;
            Vector3 pos2 = cam.WorldToScreenPoint(pos);

            // A chest at screen point (200, 300) covers x 163 to 237 and y 262 to 338.
            Rect rect = new Rect(new Vector2(pos2.x - 37, pos2.y - 38), new Vector2(74, 76));
            if (rect.Contains(UICamera.currentTouch.pos))
            {
                onClickGift(i);
                return;
            }
        }
        InviteFriendpopup popup = PopupManager.instance.GetPopup<InviteFriendpopup>();
        popup.HideTips();
    }

    /// <summary>
    /// index is the chest position, so its tier is _rewardList[index + 1].
    /// </summary>
    public void onClickGift(int index)
    {
        // Unreached tiers and empty slots show a reward preview. Otherwise the tier is claimed.
        if (_rewardList[index + 1].inviteValue > friend_value || friend_value == -1)
        {
            UISprite tips = PopupManager.instance.GetPopup<InviteFriendpopup>().getTips();
            // Removes items left from an earlier preview, found by the name given to each one
            // below.
            for (int j = 0; j < tips.transform.childCount; j++)
            {
                if (tips.transform.transform.GetChild(j).transform.name == "InviteReward(clone)")
                {
                    Destroy(tips.transform.transform.GetChild(j).gameObject);
                }
            }
            tips.gameObject.SetActive(true);
            int y = 47;
            int length = 0;
            foreach (Reward reward in _rewardList[index + 1].rewardList)
            {
                GameObject prefab = Resources.Load("Prefabs/Lobby/everyDayWeekRewardGiftInfo") as GameObject;
                prefab = Instantiate(prefab);
                prefab.name = "InviteReward(clone)";
                prefab.transform.parent = tips.transform;
                // Items fill two columns at x -40 and 70, starting at y 47 and moving 55 up after
                // every second item.
                prefab.transform.localPosition = new Vector3((55 * (length % 2 == 0 ? -1 : 1)) + 15, y, 0);

                prefab.transform.localScale = Vector3.one;
                UISprite icon = prefab.transform.Find("Icon").GetComponent<UISprite>();
                icon.spriteName = ItemUtils.GetSpriteNameByRewardType(reward.rewardType);
                UILabel num = prefab.transform.Find("Amount").GetComponent<UILabel>();
                num.text = "x" + reward.rewardAmount;
                length++;
                if (length % 2 == 0)
                {
                    y = y + 55;
                }
            }
            // Height grows with rows of two: up to 2 items gives 87, up to 4 gives 137, more gives
            // 187.
            tips.SetDimensions(250, (_rewardList[index + 1].rewardList.Count <= 2) ? 87 : ((_rewardList[index + 1].rewardList.Count <= 4) ? 137 : 187));
            tips.transform.position = _giftList[index].transform.position + new Vector3(0, 0.08f, 0);
        }
        else
        {
            InviteFriendpopup popup = PopupManager.instance.GetPopup<InviteFriendpopup>();
            popup.getTips().gameObject.SetActive(false);
            // The callback is stored before the request is sent. The popup's ReceiveComplete runs
            // it once and clears it. It opens the chest and adds the tier to this friend's claimed
            // values, so a rebuilt list shows the tier as claimed.
            popup._rewardReceiveCallback = delegate ()
            {
                _giftList[index].GetComponent<UISprite>().spriteName = "libao_dakai_" + (index + 1);
                _effectList[index].SetActive(false);
                //添加已领取记录
                foreach (FriendInviteRewardReceiveBean data in PopupManager.instance.GetPopup<InviteFriendpopup>()._data.friendInviteRewardReceiveBeanList)
                {
                    if (data.friend_no == friend_no)
                    {
                        data.receivedValueList.Add(_rewardList[index + 1].inviteValue);
                    }
                }
            };
            REQ_FriendInvitationReceive req = new REQ_FriendInvitationReceive();
            req.friend_no = friend_no;
            req.friend_value = _rewardList[index + 1].inviteValue;
            NetworkController.instance.HttpAsyncCall(req, true, false, -1, "rest/");
        }
    }
}
