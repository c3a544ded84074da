/*
 * Popup listing sprint rewards. InitPopup sends the list request and starts the header Spine
 * animation, which plays once and then loops. onReward receives the list, ranks rows by level id,
 * reorders them by reward state for display, fills the draggable list and starts a once-per-second
 * check of the largest remaining time. onRewardItem marks a claimed reward and reports the count
 * of rows still in state 1 to the lobby. Closing the popup resets the animation and empties the
 * list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using System;


public class SpritReward : LPCommonPopup
{
    private RES_SprintRewardList msgData;

    public UIDraggablePanel2 _dragPanel;
    [SerializeField]
    private GameObject _endTSDes;
    [SerializeField]
    private SkeletonAnimation _topAni;
    [SerializeField]
    [Spine.Unity.SpineAnimation]
    string _topAniName;
    [SerializeField]
    [Spine.Unity.SpineAnimation]
    string _topLoopAniName;

    // UIDragPanel的初始位置，
    private Vector3 _dragPanelPos;

    private int _spriteRewardLeftSeconds;
    private DateTime _lastServerTime;
    /// <summary>
    /// Holds 1 while a countdown is running, 0 when there was no time left at setup, and -1 once it
    /// has run out; UpdateRewardLeftTime does nothing unless the value is positive.
    /// </summary>
    private int _rewardState;

    private void Start()
    {
        // Captured once so that refreshData can return the list to this position each time it
        // rebuilds.
        _dragPanelPos = _dragPanel.transform.localPosition;
    }

    public void InitPopup()
    {
        REQ_SprintRewardList req = new REQ_SprintRewardList();
        req.userNo = LPCommon.instance.user._number;
        NetworkController.instance.HttpAsyncCall(req, true, false, -1, "rest/");
        ShowSpineAni();
    }

    public void ShowSpineAni()
    {
        _topAni.skeleton.SetToSetupPose();
        var state = _topAni.state;
        state.ClearTracks();
        state.SetAnimation(0, _topAniName, false);
        // When the one-shot intro completes, this handler switches the track to the looping
        // animation.
        state.Complete += delegate (Spine.AnimationState state1, int trackIndex1, int loopCount1)
        {
            ShowSpineLoopAni();
        };
    }

    private void ShowSpineLoopAni()
    {
        _topAni.skeleton.SetToSetupPose();
        var state = _topAni.state;
        state.ClearTracks();
        state.SetAnimation(0, _topLoopAniName, true);
    }

    /// <summary>
    /// Claimed rows (state 2) always go last; other states sort ascending, and ties sort by level
    /// id. Equal level ids return 0.
    /// </summary>
    private int SortList(RES_SprintRewardListData data1, RES_SprintRewardListData data2)
    {
        if(data1.rewardState != data2.rewardState)
        {
            if(data1.rewardState == 2 &&
                data2.rewardState != 2)
            {
                return 1;
            }

            if(data1.rewardState != 2 &&
                data2.rewardState == 2)
            {
                return -1;
            }


            if (data1.rewardState < data2.rewardState)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
        else
        {
            if(data1.levelid < data2.levelid)
            {
                return -1;
            }
            else if(data1.levelid > data2.levelid)
            {
                return 1;
            }
            return 0;
        }
    }

    private int SortListWithLevelID(RES_SprintRewardListData data1, RES_SprintRewardListData data2)
    {
        
        if (data1.levelid < data2.levelid)
        {
            return -1;
        }
        else if (data1.levelid > data2.levelid)
        {
            return 1;
        }
        return 0;
    }

    public void onReward(RES_SprintRewardList msg)
    {
        // Ranks come from level order and are assigned before the state sort, so they survive it.
        // Example: level ids 5, 3, 8 get ranks 2, 1, 3.
        msg.lst.Sort(SortListWithLevelID);
        for (int i = 0; i < msg.lst.Count; i++)
        {
            msg.lst[i].rank = i+1;
        }

        msgData = msg;
        // Display order is by state, for example states 2, 0, 1 become 0, 1, 2, with equal states
        // ordered by level id.
        msgData.lst.Sort(SortList);

        refreshData();
        // The largest leftSeconds across all rows drives the countdown; with no rows, or none
        // positive, it stays 0 and the state becomes 0.
        int maxSencond = 0;
        for (int i = 0; i < msg.lst.Count; i++)
        {
            if(msg.lst[i].leftSeconds > maxSencond)
            {
                maxSencond = msg.lst[i].leftSeconds;
            }
        }

        SetSprintRewardData(maxSencond);
        StartCoroutine(UpdateRewardTime());
    }

    public void SetSprintRewardData(int seconds)
    {
        _spriteRewardLeftSeconds = seconds;
        if(seconds > 0)
        {
            // Local clock time is the reference from which elapsed seconds are measured.
            _lastServerTime = System.DateTime.Now;
            _rewardState = 1;
        }
        else
        {
            _rewardState = 0;
            _spriteRewardLeftSeconds = 0;
        }
    }

    void Update()
    {
        
    }

    IEnumerator UpdateRewardTime()
    {// 每1秒更新奖励倒计时
        while (true)
        {
            yield return new WaitForSeconds(1f);
            UpdateRewardLeftTime();
        }
    }

    private void UpdateRewardLeftTime()
    {
        if(_rewardState <= 0)
        {
            // 无效时间
            return;
        }

        // 比赛结束
        if (_spriteRewardLeftSeconds > 0)
        {
            DateTime curTime = DateTime.Now;
            
            TimeSpan timeInterval = curTime.Subtract(_lastServerTime);
            
            // Example: 90 s left and 91 s elapsed gives -1, so the state drops to -1 and later
            // ticks return early.
            int count = _spriteRewardLeftSeconds - (int)timeInterval.TotalSeconds;
            if(count <= 0)
            {
                _rewardState = -1;
            }

        }
        else
        {
            _rewardState = -1;
        }
    }

    

    /// <summary>
    /// Changes the active state only when it differs from the current one; a null object is
    /// ignored.
    /// </summary>
    private void SetActiveTools(GameObject go, bool isShow)
    {
        if(go == null)
        {
            return;
        }

        if(isShow)
        {
            if(!go.activeSelf)
            {
                go.SetActive(isShow);
            }
        }
        else
        {
            if (go.activeSelf)
            {
                go.SetActive(isShow);
            }
        }
    }


    public static string parseTimeSeconds(int remainingForHeart)
    {
        // At one day or more the result is a localized day and hour string, e.g. 90061 s gives 1
        // day and 1 hour. Below that it is HH:MM:SS, e.g. 3725 s gives 01:02:05.
        if (remainingForHeart >= 24 * 3600)
        {
            TimeSpan ts = TimeSpan.FromSeconds(remainingForHeart);
            return String.Format(Localization.Get("lb_msg_date_dh"), ts.Days, ts.Hours);
        }
        else
        {
            TimeSpan ts = TimeSpan.FromSeconds(remainingForHeart);
            string str = String.Format("{0:D2}:{1:D2}:{2:D2}",ts.Hours,ts.Minutes,ts.Seconds);
            return str;
        }
    }

    public void onRewardItem(RES_GetSprintReward msg)
    {
        // A nonzero error code leaves the list untouched.
        if(msg.errorcode != 0)
        {
            return;
        }

        foreach(RES_SprintRewardListData item in msgData.lst)
        {
            // Only the first row with the matching reward id is marked as claimed (state 2).
            if(item.rewardId == msg.rewardid)
            {
                item.rewardState = 2;
                break;
            }
        }

        int rewardCount = 0;
        foreach(RES_SprintRewardListData item in msgData.lst)
        {
            if(item.rewardState == 1)
            {
                rewardCount++;
            }
        }

        // The lobby receives the number of rows left in state 1 after the update.
        NewLobbyControl.instance.setRewardCount(rewardCount);
    }


    private void refreshData()
    {
        // The list panel is drawn one depth above this popup's panel.
        _dragPanel.panel.depth = panel.depth + 1;
        _dragPanel.transform.localPosition = _dragPanelPos;
        _dragPanel.panel.clipOffset = new Vector2(0, 0);
        _dragPanel.Init(msgData.lst.Count, delegate (LPUIListItem item, int index) {
            // The index guard skips list slots that fall outside the reward list.
            if (index >= 0 && msgData.lst.Count > index)
            {
                SpritRewardItem actItem = (SpritRewardItem)item;
                actItem.SetInfo(msgData.lst[index],msgData.lst[index].rank ,index);
            }
        });
        _dragPanel.ResetPosition();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        if (_dragPanel != null)
        {
            _dragPanel.RemoveAll();
            _dragPanel = null;
        }

        if(msgData != null)
        {
            msgData = null;
        }
        StopCoroutine("UpdateRewardTime");
    }

    public override void OnClosePopupButtonClicked()
    {
        if (!close)
        {
            // This runs only while close is false, and CloseCallback is registered before the base
            // close runs.
            SetDelegate(() =>
            {
               CloseCallback();
            });
            base.OnClosePopupButtonClicked();
        }
    }

    private void CloseCallback()
    {
        // Resets the header Spine animation and then empties the list.
        _topAni.skeleton.SetToSetupPose();
        var state = _topAni.state;
        state.ClearTracks();
        DestroyItem();
    }

    public void DestroyItem()
    {
        _dragPanel.RemoveAll();
    }
}
