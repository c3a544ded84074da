/*
 * Displays the rewards carried by a daily-level message, asks the server to grant them, and then
 * plays a timed animation that sends each reward to its lobby destination before closing. SetInfo
 * stores the message and builds the view. ButtonSureClick sends the receive request.
 * OnReceiveReward reads the same message, so it must run after SetInfo. It logs each reward, sets
 * three flags by reward kind, and starts ShowItemFlow. The coroutine reads those flags to decide
 * which lobby panels to highlight and then restore.
 */
using UnityEngine;
using JetBrains.Annotations;

public class EveryDayRewardReceivePopup : LPCommonPopup
{
    [UsedImplicitly]
    [SerializeField]
    private GameObject _itemsBg;

    [UsedImplicitly]
    [SerializeField]
    private RefreshListGroup _group;

    [UsedImplicitly]
    [SerializeField]
    private UILabel _desc;

    /// <summary>
    /// Set by SetInfo and read by both UpdateView and OnReceiveReward, so neither works before
    /// SetInfo has run.
    /// </summary>
    private RES_V244_OpenDailyLevel _msg;

    /// <summary>
    /// These three flags are reset and set only in OnReceiveReward, and read by ShowItemFlow to
    /// pick which panels to highlight and un-highlight.
    /// </summary>
    private bool isShowRuby = false;
    private bool isShowCoin = false;
    private bool isShowBag = false;

    [UsedImplicitly]
    public override void Awake()
    {
        base.Awake();
        ignoreEscape = true;
    }

    void OnDestory()
    {
        _itemsBg = null;
        _group = null;
        _desc = null;
    }

    public void SetInfo(RES_V244_OpenDailyLevel msg)
    {
        _msg = msg;
        UpdateView();
    }

    public void UpdateView()
    {
        string str;

        // The group is put back at the origin and shown on every update, because ShowItemFlow
        // moves its items and deactivates the group.
        _group.gameObject.transform.position = new Vector3(0, 0, 0);
        _group.gameObject.SetActive(true);

        _group.SetGroupInfo(_msg.lastReward);

        _itemsBg.SetActive(true);
        // Scale is restored to 1 here because ShowItemFlow shrinks this background to zero.
        _itemsBg.gameObject.transform.localScale = new Vector3(1, 1, 1);

        // A rank of -1 gets the generic text plus the desc_3 text. Any other rank is formatted
        // into desc_1, so rank 3 fills that string's {0} with 3.
        if (_msg.rewardReceiveInfo.levelRank == -1)
        {
            _desc.text = string.Format("{0}{1}", Localization.Get("lb_everyday_receive_reward_desc"), Localization.Get("lb_everyda_reward_desc_3"));
        }
        else
        {
            str = string.Format(Localization.Get("lb_everyda_reward_desc_1"), _msg.rewardReceiveInfo.levelRank);
            _desc.text = string.Format("{0}{1}{2}", Localization.Get("lb_everyday_receive_reward_desc"), str, Localization.Get("lb_reward_desc"));
        }
    }

    public void OnReceiveReward()
    {
        int i;
        CommonRewardType type;
        int count;

        isShowRuby = false;
        isShowCoin = false;
        isShowBag = false;

        // Ruby and friend coin are logged as money and set their own flags, and every other type
        // counts as a bag item. For example, [ruby 10, hammer 1] sets isShowRuby and isShowBag and
        // leaves isShowCoin false.
        for (i = 0; i < _msg.lastReward.Count; i++)
        {
            type = (CommonRewardType)_msg.lastReward[i].packItemType;
            count = _msg.lastReward[i].packItemAmount;
            if (type == CommonRewardType.CRT_RUBY)
            {
                isShowRuby = true;
                GrowthyController.MoneyDailyRewardLog(CommonRewardType.CRT_RUBY, count);
            }
            else if (type == CommonRewardType.CRT_FRIEND_COIN)
            {
                isShowCoin = true;
                GrowthyController.MoneyDailyRewardLog(CommonRewardType.CRT_FRIEND_COIN, count);
            }
            else
            {
                isShowBag = true;
                GrowthyController.ItemDailyRewardGet(type, count);
            }
        }
        // Started only after the flags are set, since the coroutine reads them on its first step.
        StartCoroutine(ShowItemFlow());
    }

    /// <summary>
    /// The waits total 1.4 seconds, or 1.7 when a bag item is present because of the extra pause
    /// after hiding the bag panel.
    /// </summary>
    private System.Collections.IEnumerator ShowItemFlow() 
    {
        if (isShowBag)
        {
            NewLeftBottomPanel.instance.Show(true);
            NewLeftBottomPanel.instance.SetHighLight(true);
        }
        if (isShowCoin || isShowRuby)
            LobbyUIControl.instance._topUI.SetHighLight(true, true);

        yield return new WaitForSeconds(0.3f);
        
        // Shrinks the reward background to zero over 0.25 seconds while the items below start
        // flying.
        iTween.ScaleTo(_itemsBg.gameObject, iTween.Hash(
                "scale", Vector3.zero,
                "time", 0.25f,
                "islocal", true,
                "easetype", iTween.EaseType.linear,
                "oncomplete", "HideCenter",
                "oncompletetarget", gameObject));

        RefreshListGroupItem[] list = _group.GetAvailableItems();

        // The bag button's position is captured once and used as the shared destination for every
        // non-currency item.
        Vector3 temp = NewLeftBottomPanel.instance._bagBtn.gameObject.transform.position;

        if (list.Length > 0)
        {
            // Ruby and coin items are hidden and replaced by a collect cartoon aimed at the
            // matching lobby icon. All other items move to the bag and shrink to half size over
            // 0.5 seconds.
            for (int i = list.Length - 1; i >= 0; i--)
            {
                RefreshListGroupItem item = list[i];
                if (item.type == (int)CommonRewardType.CRT_RUBY)
                {
                    item.gameObject.SetActive(false);
                    LPRubyCollectCartoon.instance.Play(1, LobbyUIControl.instance._rubyIcon.position); 
                }
                else if (item.type == (int)CommonRewardType.CRT_FRIEND_COIN)
                {
                    item.gameObject.SetActive(false);
                    LPCoinCollectCartoon.instance.Play(1, LobbyUIControl.instance._friendCoinIcon.position); 
                }
                else
                {
                    item.gameObject.SetActive(true);
                    iTween.MoveTo(item.gameObject, iTween.Hash(
                        "position", temp,
                        "time", 0.5f,
                        "easetype", iTween.EaseType.linear));

                    iTween.ScaleTo(item.gameObject, iTween.Hash(
                        "scale", new Vector3(0.5f, 0.5f, 0.5f),
                        "time", 0.5f));
                }
            }
        }

        // This wait matches the 0.5 second item tweens, after which those tweens are stopped.
        yield return new WaitForSeconds(0.5f);

        if (list.Length > 0)
        {
            for (int i = list.Length - 1; i >= 0; i--)
            {
                RefreshListGroupItem item = list[i];
                if (item.type == (int)CommonRewardType.CRT_RUBY ||
                   item.type == (int)CommonRewardType.CRT_FRIEND_COIN)
                    continue;
                iTween.Stop(item.gameObject);
            }
        }

        // Deactivating the group hides every item at once, including those that just arrived at
        // the bag.
        HideListItems();

        // Two tweens make a pop: scale up to 1.5 over 0.1 seconds, then back to 1 after a 0.1
        // second delay over 0.2 seconds. Together they last 0.3 seconds, which the next wait
        // covers.
        iTween.ScaleTo(NewLeftBottomPanel.instance._bagBtn.gameObject, iTween.Hash(
            "scale", new Vector3(1.5f, 1.5f, 1.0f),
            "time", 0.1f,
            "easetype", iTween.EaseType.easeOutCubic));
        iTween.ScaleTo(NewLeftBottomPanel.instance._bagBtn.gameObject, iTween.Hash(
            "scale", new Vector3(1, 1, 1),
            "time", 0.2f,
            "delay", 0.1f,
            "easetype", iTween.EaseType.easeOutCubic));
        yield return new WaitForSeconds(0.3f);

        if (isShowBag)
        {
            // The bag panel is hidden first, and its highlight is removed only after a further 0.3
            // seconds.
            NewLeftBottomPanel.instance.Hide(true);
            yield return new WaitForSeconds(0.3f);
            NewLeftBottomPanel.instance.SetHighLight(false);
        }
        if (isShowCoin || isShowRuby)
            LobbyUIControl.instance._topUI.SetHighLight(false, true);

        yield return new WaitForSeconds(0.3f);

        // Closes only after every highlight has been restored.
        OnClosePopupButtonClicked();
    }

    void HideListItems()
    {
        if (_group.gameObject.activeSelf)
        {
            _group.gameObject.SetActive(false);
        }
    }

    [UsedImplicitly]
    public void ButtonSureClick()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        // When offline, the sound still plays but no request is sent.
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;

        REQ_DailyLevelRewardReceive req = new REQ_DailyLevelRewardReceive();
        NetworkController.instance.HttpAsyncCall(req, true);
    }
}
