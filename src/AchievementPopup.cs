/*
 * Shows the user's achievements as a horizontally paged list, with a detail panel for the selected
 * entry. InitPopup sends a list request, and OnReceiveAchievementDataList takes the response: it
 * sorts the entries, resets the selection to 0 and rebuilds the pages through SetInfoView, which
 * ends by filling the detail view. _curIndex is the shared selection. The arrow buttons, drag
 * release and SelectAchievementItem change it, and GoToPosition clamps it and springs the panel to
 * that page. The reward button sends a claim for the selected entry, and updateItemView swaps in a
 * changed entry and redraws it.
 */
using UnityEngine;
using System.Collections.Generic;
using RENVIVIA;
using System;

public class AchievementPopup : LPCommonPopup
{
    [SerializeField]
    private UILabel             _name;
    [SerializeField]
    private UISprite            _achievementIcon;
    [SerializeField]
    private List<GameObject>    _liststar = new List<GameObject>();
    [SerializeField]
    private UISlider            _progressBar;
    [SerializeField]
    private UILabel             _progressLabel;
    [SerializeField]
    private UIWidget            _foreground;
    [SerializeField]
    private UILabel             _desc;
    [SerializeField]
    private UISprite            _itemIcon;
    [SerializeField]
    private UILabel             _count;
    [SerializeField]
    private UISprite            _rewardBg;
    [SerializeField]
    private GameObject          _rewardBreath;
    [SerializeField]
    private Transform           _bg;
    [SerializeField]
    private Transform           _title;
    

    public UIDraggablePanel2    _dragPanel; 
    public List<RES_AchievementListData>  _listData = new List<RES_AchievementListData>();

    private Vector3 _dragPanelPos;
    private float   _pageWidth = 460.0f;
    private float   _maxWidth  = 460.0f;
    private int     _curIndex = 0;

    public override void Awake()
    {
        base.Awake();
        // Scales the background evenly by the NGUI root's manual height over 1136. For example, a
        // root height of 1278 gives a ratio of about 1.125, so X and Y both grow by that amount.
        var ratio = UITools.GetNGUIRootManualHeight() / 1136f;
        _bg.localScale = new Vector3(ratio, ratio, 1);
    }

    void Start()
    {
        // Saves the panel's starting position so SetInfoView can put the panel back on the first
        // page each time the list is rebuilt.
        _dragPanelPos = _dragPanel.transform.localPosition;
        _dragPanel.onDragFinished = OnDrageFinished;
        if (UITools.isIphoneX)
        {
            UITools.RestrictForIphoneXTop(_title);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        if (_dragPanel != null)
        {
            _dragPanel.RemoveAll();
            _dragPanel = null;
        }
    }

    public void InitPopup()
    {
        REQ_AchievementList  achievementList = new REQ_AchievementList();
        achievementList.nUserNo       = LPCommon.instance.user._number;
        // The result is not returned here. _listData is filled only when a RES_AchievementList is
        // passed to OnReceiveAchievementDataList.
        NetworkController.instance.HttpAsyncCall(achievementList, true, false, -1, "rest/");
    }

    /// <summary>
    /// Claimable entries sort first; entries with equal claimability are ordered by finishStarLv,
    /// higher first.
    /// </summary>
    private int SortDataList(RES_AchievementListData data1, RES_AchievementListData data2)
    {
        if (data1.isCanAchieve && !data2.isCanAchieve)
        {
            return -1;
        }
        else if (!data1.isCanAchieve && data2.isCanAchieve)
        {
            return 1;
        }

        // Example: two claimable entries with finishStarLv 3 and 1 compare as -1, so the 3-star
        // entry is placed first.
        if(data1.finishStarLv > data2.finishStarLv)
        {
            return -1;   
        }
        
        if(data1.finishStarLv < data2.finishStarLv)
        {
            return 1;
        }

        return 0;
    }

    public void OnReceiveAchievementDataList( RES_AchievementList msg )
    {
        // Sorts the response list in place before it becomes _listData, so the pages are built in
        // sorted order. The first page, which _curIndex 0 now points to, is a claimable entry
        // whenever one exists.
        msg.packsDatalst.Sort(SortDataList);
        _curIndex       = 0;
        _listData       = msg.packsDatalst;
        SetInfoView();
    }

    public void SetInfoView()
    {
        // Restores the saved position and a zero clip offset so the view starts at page 0 before
        // the items are filled.
        _dragPanel.transform.localPosition     = _dragPanelPos;     
        _dragPanel.panel.clipOffset            = new Vector2(0f, 0f);
        _dragPanel.Init(_listData.Count, (item, index) =>
        {
            // Indices outside _listData are skipped, and each item also receives the current
            // selection index.
            if(index >= 0 && _listData.Count > index)
            {
                var elementItem  = item as AchievementListItem;
                elementItem.SetInfo(_listData[index], index, _curIndex);
            }           
        });
        _dragPanel.ResetPosition();
        _dragPanel.UpdateCurrentPosition();
        // UpdateDetailView reads _listData[_curIndex], so the list must hold at least one entry
        // and the index must be in range.
        UpdateDetailView();
    }

    public void UpdateDetailView()
    {
        var data = _listData[_curIndex];
        _name.text = data.name;
        _desc.text = data.desc;
        // Only the first reward in the entry's pack list is shown, so each entry needs at least
        // one reward.
        _itemIcon.spriteName = ItemUtils.GetSpriteNameByRewardType(data.packsDatalst[0].rewardType);
        _count.text = string.Format("x {0}", data.packsDatalst[0].rewardAmount.ToString());

        // Turns on the first finishStarLv stars. For example, finishStarLv 2 with three star
        // objects shows stars 0 and 1 and hides star 2.
        for (int i = 0; i < _liststar.Count; i++)
        {
            if(i < data.finishStarLv)
            {
                _liststar[i].SetActive(true);
            }
            else
            {
                _liststar[i].SetActive(false);
            }
        }
        // A claimable entry gets the highlighted button sprite and its breathing Animator runs.
        // Any other entry gets the other sprite with the animation off.
        if(data.isCanAchieve)
        {
            _rewardBg.spriteName = "anniuhuangse";
            _rewardBreath.GetComponent<Animator>().enabled = true;
        }
        else
        {
            _rewardBg.spriteName = "anniuhuise";
            _rewardBreath.GetComponent<Animator>().enabled = false;
        }
        // The real achievement image appears once any star is finished or the entry is claimable.
        // Otherwise the "common" sprite is used.
        if (data.finishStarLv > 0)
        {
            _achievementIcon.spriteName = data.imageName;
        }
        else if (data.isCanAchieve)
        {
            _achievementIcon.spriteName = data.imageName;
        }
        else
        {
            _achievementIcon.spriteName = "common";
        }

        _progressLabel.text = string.Format("{0}/{1}", data.showCount, data.showTotalCount);

        // The foreground widget is assigned before the value is set, so the slider drives this
        // widget.
        _progressBar.foregroundWidget = _foreground;

        int curCount   = data.showCount;    
        int totalCount = data.showTotalCount; 
        // For example, 7 of 10 gives 0.7, and 12 of 10 is clamped to 1. With a count of 0, the
        // foreground is hidden and the slider value is left unchanged.
        float progress = (float)curCount/totalCount;

        if(progress > 1)
        {
            progress = 1;
        }
        if (curCount > 0)
        {
            _progressBar.value = progress;
            _foreground.gameObject.SetActive(true);
        }
        else
        {
            _foreground.gameObject.SetActive(false);
        }
    }

    public void updateItemView(RES_AchievementListData updata)
    {
        // Matches by id, replaces the stored entry and redraws only that item. The detail view is
        // refreshed even when no id matches.
        for (int i = 0; i < _listData.Count; i++)
        {
            if (_listData[i].id == updata.id)
            {
                _listData[i] = updata;
                _dragPanel.UpdateItemByIndex(i);
                break;
            }
        }
        UpdateDetailView();
    }

    public void SelectAchievementItem(int index)
    {
        // Only the detail view changes; the panel is not moved and the index is not clamped here.
        _curIndex       = index;
        UpdateDetailView();
    }

    public void OnCloseButtonClicked()
    {
        // The close delegate is registered before closing starts, so the reset in CloseCallback
        // runs as part of the close.
        SetDelegate(()=> 
        {
            CloseCallback();
        }, false);

        OnClosePopupButtonClicked();
    }

    private void CloseCallback()
    {
        // Clears the selection, items and data so the next open starts from an empty list.
        _curIndex = 0;
        DestroyItem();
    }

    public void DestroyItem()
    {
        _dragPanel.RemoveAll();
        _listData.Clear();
    }
    
    public void OnButtonRewardClick()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        // When offline, no claim is sent. A running tutorial is ended first.
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            if (TutorialManager.instance.isOnGoing)
            {
                TutorialManager.instance.control.GameTutorialEnd(false, true);
            }
            return;
        }

        var data = _listData[_curIndex];
        // Entries that are not claimable send nothing.
        if (!data.isCanAchieve)
        {
            return;
        }
        REQ_GetAchievementReward reward = new REQ_GetAchievementReward();
        reward.nUserNo = LPCommon.instance.user._number;
        reward.id      = data.id;
        NetworkController.instance.HttpAsyncCall(reward, true, false, -1, "rest/");
    }

    public void OnClickButtonLeft()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        float speed     = _dragPanel.currentMomentum.x;
        // Clears momentum so leftover drag speed does not act against the spring. GoToPosition
        // clamps the new index, so pressing left on page 0 stays on page 0.
        _dragPanel.currentMomentum    = Vector3.zero;
        _curIndex--;
        GoToPosition(20);
    }

    public void OnClickButtonRight()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        float speed     = _dragPanel.currentMomentum.x;
        _dragPanel.currentMomentum    = Vector3.zero;
        _curIndex++;
        GoToPosition(20);
    }

    private void OnDrageFinished(bool isAutoScroll)
    {
        float speed = _dragPanel.currentMomentum.x;
        _dragPanel.currentMomentum = Vector3.zero;

        // Negative momentum, from a leftward drag, moves to the next page, and positive momentum
        // moves back. Zero keeps the page and only snaps back to it.
        if (speed < 0)
        {
            _curIndex = _curIndex + 1;          
        }
        else if (speed > 0)
        {
            _curIndex = _curIndex - 1;
        }

        GoToPosition(20);
    }

    void GoToPosition(float strength, Action next = null)
    {
        _curIndex = Mathf.Clamp(_curIndex, 0, _listData.Count - 1);

        _dragPanel.DisableSpring();
        Vector3 position = _dragPanel.transform.localPosition;
        // Each page is _pageWidth to the left. For example, index 3 gives x = -460 × 3 = -1380,
        // rounded to whole units.
        position.x       = -_pageWidth * _curIndex;

        position.x       = Mathf.Round(position.x);
        position.y       = Mathf.Round(position.y);

        // Springs the panel to the page. When it arrives, the panel position is refreshed and next
        // runs once before being cleared.
        SpringPanel.Begin(_dragPanel.gameObject, position, strength, delegate
        { 
            UpdatePosition();
            
            if (next != null) next();
            next = null;

        }, null);
    }
    
    public void UpdatePosition()
    {
        _dragPanel.UpdateCurrentPosition();
    }
}
