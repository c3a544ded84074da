/*
 * Shows one sprint-reward row. SetInfo stores the server record and the moment it arrived, fills
 * the fixed texts and reward icons, then starts a coroutine that re-evaluates the row once per
 * second. refrshState picks one of four looks from rewardState and the countdown, and caches that
 * pick in _curState so objects are toggled only when it changes; the bar and time texts are
 * rewritten on every tick. The claimable look also switches on the selected backgrounds and the
 * reward animators. RequestData sends the claim request for the row's reward id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RENVIVIA;
using UnityEngine;

public class SpritRewardItem : LPUIListItem
{
    /// <summary>
    /// Holds the last applied look: -1 for none yet, 1 counting down, 2 time ran out, 3 claimable,
    /// 4 finished. Starting at -1 forces the first refrshState to set every object.
    /// </summary>
    private int _curState = -1;
    public GameObject timeEndObj;
    public GameObject hasFinishObj;
    public GameObject canFinishObj;
    public UIScrollBar uiscrollbar;
    public UILabel bartext;
    public UILabel remain_seconds;
    public GameObject barObj;

    public UILabel targetNum;
    public UILabel levelNum;
    public UISprite[] icon;
    public UILabel[] iconnum;
    int rewardIndex;

    [SerializeField]
    private GameObject _timeIcon;

    private RES_SprintRewardListData _curData;
    private DateTime _requestTime;
    [SerializeField]
    private UISprite _itembg;
    [SerializeField]
    private List<UISprite> _itembgList;
    [SerializeField]
    private List<Animator> _animList;
    [SerializeField]
    private Animator _breathAni;

    public int _itemId = -1;

    private void OnDestroy()
    {
        StopCoroutine("UpdateTimeDate");
    }

    public void SetInfo(RES_SprintRewardListData info, int itemRank, int itemId)
    {
        _breathAni.enabled = false;
        _curData = info;
        rewardIndex = itemRank;
        // The receipt time is taken before refreshView, so the first evaluation measures elapsed
        // time from this call.
        _requestTime = DateTime.Now;
        _itemId = itemId;
        refreshView();
        StartCoroutine(UpdateTimeDate());
    }

    /// <summary>
    /// 重置item背景 如果Id和ItemId 一至 则选择之前选为可领取状态的Item
    /// </summary>
    /// <param name="id"></param>
    /// <param name="isSelet"></param>
    public void SwitchItemBg(int id , bool isSelet)
    {
        // -1 means SetInfo has not run yet, so the row has no id to match.
        if (_itemId == -1)
            return;

        if(id == _itemId)
        {
            SwitchItemBgByName(isSelet);
        }
    }

    private void SwitchItemBgByName(bool isSelet)
    {
        if (_itembg != null && _itembgList != null)
        {
            _itembg.spriteName = isSelet ? "itembg_bag_1" : "itembg_bag_0";
            
            int count = _itembgList.Count;
            for(int i = 0 ; i < count ; i++)
            {
                _itembgList[i].spriteName = isSelet ? "itembg_1" : "itembg_0";
            }
        }
    }

    private void refreshView()
    {
        targetNum.text = rewardIndex.ToString();
        levelNum.text = string.Format(Localization.Get("lb_spritReward_passlevel"), _curData.levelid);

        for (int i = 0; i < _curData.lst.Count; i++)
        {
            // Only three icon and count slots are filled, and rewards from the fourth on are
            // skipped.
            if (i > 2)
                continue;
            iconnum[i].text = _curData.lst[i].rewardnum.ToString();
            icon[i].spriteName = ItemUtils.GetSpriteNameByRewardType((CommonRewardType)_curData.lst[i].rewardtype);
        }

        refrshState();
    }
    
    private void refrshState()
    {
        var now = DateTime.Now;
        TimeSpan diffTime = now.Subtract(_requestTime);

        // 更新时间
        if (_curData.rewardState == 3)
        {
            // Remaining time is leftSeconds minus the whole seconds since SetInfo. With
            // leftSeconds 100 and 30 s elapsed, 70 remain and the row keeps counting. At 0 or
            // below it switches to the time-ended look.
            if (_curData.leftSeconds - (int)diffTime.TotalSeconds > 0)
            {
                if (_curState != 1)
                {
                    _curState = 1;
                    timeEndObj.SetActive(false);
                    hasFinishObj.SetActive(false);
                    canFinishObj.SetActive(false);
                    barObj.SetActive(true);
                    _timeIcon.SetActive(true);
                }

                // Progress counts the levels passed, lastLevel minus one, against the target
                // levelid. For example, lastLevel 11 and levelid 20 give 10/20 and a bar size of
                // 0.5.
                var factPassedLevel = LPCommon.instance.lastLevel - 1;
                uiscrollbar.barSize = 1.0f * factPassedLevel / _curData.levelid;
                bartext.text = string.Format("{0}/{1}", factPassedLevel.ToString(), _curData.levelid.ToString());
                var remainSeconds = (int)_curData.leftSeconds - (int)diffTime.TotalSeconds;
                remain_seconds.text = parseTimeSeconds(remainSeconds);
            }
            else
            {
                if (_curState != 2)
                {
                    _curState = 2;
                    timeEndObj.SetActive(true);
                    hasFinishObj.SetActive(false);
                    canFinishObj.SetActive(false);
                    barObj.SetActive(false);
                    _timeIcon.SetActive(false);
                }
            }

        }
        else if (_curData.rewardState == 1)
        {
            // rewardState 1 is claimable: only the claim object shows and the breathing animation
            // runs.
            if (_curState != 3)
            {
                _curState = 3;
                timeEndObj.SetActive(false);
                hasFinishObj.SetActive(false);
                canFinishObj.SetActive(true);
                barObj.SetActive(false);
                _timeIcon.SetActive(false);
                _breathAni.enabled = true;
            }
        }
        else
        {
            if (_curState != 4)
            {
                // Any rewardState other than 3 or 1 is drawn as already finished, with the
                // breathing animation stopped.
                _breathAni.enabled = false;
                _curState = 4;
                timeEndObj.SetActive(false);
                hasFinishObj.SetActive(true);
                canFinishObj.SetActive(false);
                barObj.SetActive(false);
                _timeIcon.SetActive(false);
            }
        }

        // Backgrounds and reward animations follow the claim object's visibility and are reapplied
        // on every tick, not only when the state changes.
        if (canFinishObj.activeSelf)
        {
            // Passing the row's own _itemId always matches in SwitchItemBg, so the call is skipped
            // only while the id is unset.
            SwitchItemBg(_itemId, true);
            GetRewardPlayAni(true);
        }
        else
        {
            SwitchItemBg(_itemId , false);
            GetRewardPlayAni(false);
        }
    }

    /// <summary>
    /// 控制奖励图标的显示
    /// </summary>
    /// <param name="isplay"></param>
    private void GetRewardPlayAni(bool isplay)
    {
        if (_animList != null)
        {
            for (int i = 0 ; i < _animList.Count  ; i++)
            {
                _animList[i].enabled = isplay;
            }
        }
    }

    void Update()
    {

    }

    IEnumerator UpdateTimeDate()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            refrshState();
        }
    }

    /// <summary>
    /// 格式化时间
    /// </summary>
    /// <param name="remainingForHeart"></param>
    /// <returns></returns>
    public static string parseTimeSeconds(int remainingForHeart)
    {
        // A day or more goes through the localized day/hour template, which drops minutes and
        // seconds, so 90061 s shows 1 day 1 hour. Below a day the hours part stays under 24, so
        // 3725 s becomes 01:02:05.
        if (remainingForHeart >= (24 * 3600))
        {
            var timeSpan = TimeSpan.FromSeconds(remainingForHeart);
            return string.Format(Localization.Get("lb_msg_date_dh"), timeSpan.Days, timeSpan.Hours);
        }

        var ts = TimeSpan.FromSeconds(remainingForHeart);
        var str = string.Format("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);
        return str;
    }

    public void RequestData()
    {
        // Ignores the call while another request is pending, so a second tap cannot send a
        // duplicate claim.
        if (NetworkController.isWaitingForResponse)
            return;
        
        REQ_GetSprintReward req = new REQ_GetSprintReward();
        req.userNo = LPCommon.instance.user._number;
        req.rewardId = _curData.rewardId;

        // Stores the row's localized stage text on the shared LPCommon instance before the request
        // is sent.
        LPCommon.instance.targetRewardStageNum = string.Format(Localization.Get("lb_spritReward_passlevel"), _curData.levelid);
        NetworkController.instance.HttpAsyncCall(req, true, false, -1, "rest/");

    }
}
