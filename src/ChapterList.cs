/*
 * Drives a slide-out list of chapters, with a bear animation that signals claimable chapter
 * rewards. Show and Hide slide the list and its toggle button with iTween and are guarded by
 * _isShow, so repeat calls do nothing. ChangeStatus switches between them unless a popup is open.
 * UpdateData refreshes the reward red dots, fills the draggable panel with ChapterListItem rows in
 * reverse order and scrolls toward the chapter that holds the player's current level.
 * RedDotStatusUpdate compares each unlocked bonus chapter's three-medal count with its reward
 * thresholds and claimed thresholds, and stores a per-chapter flag that items read through
 * GetItemRedDotVisible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class ChapterList : MonoBehaviour
{
    [SerializeField]
    private GameObject _bg;
    [SerializeField]
    private GameObject _listContainer;
    [SerializeField]
    private GameObject _showBtn;
    [SerializeField]
    private UIDraggablePanel2 _dragPanel;
    [SerializeField]
    private GameObject _receiveEffect;
    [SerializeField]
    private SkeletonAnimation _bearAni;
    [SerializeField]
    private GameObject _getEffect;

    [SpineAnimation]
    [SerializeField]
    private string _BearGetMedelAniName;

    [SpineAnimation]
    [SerializeField]
    private string _BearIdleAniName;

    /// <summary>
    /// Shows whether the list is open; Show, Hide and the final activation in UpdateData all read
    /// it.
    /// </summary>
    private bool _isShow = false;

    public static ChapterList instance
    {
        get; private set;
    }

    /// <summary>
    /// Keyed by a chapter's bonus level; true means at least one reward threshold is reached and
    /// not yet claimed.
    /// </summary>
    private Dictionary<short, bool> _redDotStatus = new Dictionary<short, bool>();

    private void Awake()
    {
        instance = this;
    }

    public void ShowBearGetAnimation()
        {
        var state = _bearAni.state;
        state.ClearTracks();
        _getEffect.SetActive(true);
        var entry = state.SetAnimation(0, _BearGetMedelAniName, false);
        // The handler is tied to this track entry, so only the medal animation's completion
        // hides the effect and stops the bear.
        entry.Complete += (state1, trackIndex1, loopCount1) =>
        {
            _getEffect.SetActive(false);
            StopBearAnimation();
        };
    }

    public void ShowBearIdle()
    {
        var state = _bearAni.state;
        state.SetAnimation(0, _BearIdleAniName, true);
    }

    public void StopBearAnimation()
    {
        // Resetting to the setup pose before clearing tracks leaves the bear in its default pose
        // rather than frozen mid-animation.
        _bearAni.skeleton.SetToSetupPose();
        var state = _bearAni.state;
        state.ClearTracks();
    }

    public void Show()
    {
        if (!_isShow)
        {
            NewbieDotController.Send("scene", "show", "lobby", "chapterlist");
            ShowContent();
            _isShow = true;
        }
    }

    public void Hide()
    {
        if (_isShow)
        {
            _bg.SetActive(false);

            iTween.Stop(_listContainer);
            iTween.Stop(_showBtn);
            // When the 0.3 s slide to x = -100 ends, iTween calls OnListHidden on this object,
            // which deactivates the container.
            iTween.MoveTo(_listContainer, iTween.Hash("x", -100, "islocal", true, "time", 0.3f, "oncomplete", "OnListHidden", "oncompletetarget", gameObject));
            iTween.MoveTo(_showBtn, iTween.Hash("x", 53, "islocal", true, "time", 0.3f));

            TutorialManager.instance.highLightCamera.GetComponent<UICamera>().globalTouchListener = null;
            _isShow = false;
        }
    }

    private void ShowContent()
    {
        _bg.SetActive(true);
        _listContainer.SetActive(true);
        iTween.Stop(_listContainer);
        iTween.Stop(_showBtn);
        // Slides the list to x = 135 and the button to x = 285 over 0.3 s. Stopping earlier tweens
        // first keeps a hide that is still running from fighting this move.
        iTween.MoveTo(_listContainer, iTween.Hash("x", 135, "islocal", true, "time", 0.3f));
        iTween.MoveTo(_showBtn, iTween.Hash("x", 285, "islocal", true, "time", 0.3f));
        ShowListAni();
    }

    void ShowListAni()
    {
        StartCoroutine(ButtonAni());
    }

    /// <summary>
    /// Gives the list a small bounce. The first tween scales to 1.02 from 0.15 s to 0.25 s. After
    /// two 0.1 s waits the second tween starts, so the list shrinks back to 1 from 0.35 s to 0.4 s.
    /// </summary>
    IEnumerator ButtonAni()
    {
        _listContainer.transform.localScale = new Vector3(1, 1, 1);
        float time = 0.1f;
        iTween.ScaleTo(_listContainer.gameObject, iTween.Hash("x", 1.02f, "y", 1.02f, "delay", 0.15f, "time", time, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(time);
        yield return new WaitForSeconds(time);
        time = 0.05f;

        iTween.ScaleTo(_listContainer.gameObject, iTween.Hash("x", 1, "y", 1, "delay", 0.15f, "time", time, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(time);
        yield return null;
    }

    void OnListHidden()
    {
        _listContainer.SetActive(false);
    }

    public void ChangeStatus()
    {
        // Any enabled popup blocks toggling, so the list cannot open or close behind a popup.
        if (PopupManager.instance.enabledPopupsCount > 0)
        {
            return;
        }
        if (_isShow)
        {
            Hide();
        }
        else
        {
            Show();
        }
    }

    bool isSetAni = true;
    public void UpdateData()
    {
        {
            RedDotStatusUpdate();

            List<HorizontalStageData> stageDatas = HorizontalStageController.instance._listItems;
            // count leaves out the last entry of _listItems, and the panel rows, the total height
            // and the chapter search all use it.
            int count = stageDatas.Count - 1;
            // Rows are reversed: with count = 4, row 0 shows entry 3 and row 3 shows entry 0.
            // SetData returns the item, so list can be set in the same statement.
            _dragPanel.Init(count, (item, index) => {
                ((ChapterListItem)item).SetData(stageDatas[count - index - 1]).list = this;
            }, null);
            float totalHeight = count * _dragPanel.CellHeight;
            int curChapter = -1;
            int gameLevel = LPCommon.instance.curLevel;
            // Finds the first chapter whose level range holds the current level. When none does,
            // curChapter stays -1 and gameHeight below becomes 0.
            for (int i = 0; i < count; i++)
            {
                HorizontalStageData stagedata = stageDatas[i];
                if (gameLevel >= stagedata.startLevel && gameLevel <= stagedata.endLevel)
                {
                    curChapter = i;
                    break;
                }
            }

            float gameHeight = (curChapter + 1) * _dragPanel.CellHeight;
            Vector2 viewSize = _dragPanel.panel.GetViewSize();
            float screenHeight = viewSize.y;

            Vector3 pos = _dragPanel.transform.localPosition;

            // Picks the scroll offset in three cases. Take CellHeight 100, count 10 (total 1000)
            // and a view 400 high. Chapter 1 gives gameHeight 200, which is at most 300, so y =
            // 600. Chapter 9 gives 1000, which is at least 900, so y = 0. Chapter 5 gives 600, so
            // y = 1000 - 600 = 400.
            if (gameHeight <= screenHeight - _dragPanel.CellHeight)
            {
                pos.y = totalHeight - screenHeight;
            }
            else if (gameHeight >= totalHeight - _dragPanel.CellHeight)
            {
                pos.y = 0;
            }
            else
            {
                pos.y = totalHeight - gameHeight;
            }

            _dragPanel.transform.localPosition = pos;
            // The clip offset moves opposite to the panel's y, so the visible window stays in
            // place while the content shifts.
            _dragPanel.panel.clipOffset = new Vector2(-1, -pos.y);
        }
        _dragPanel.UpdateCurrentPosition();
        _listContainer.gameObject.SetActive(_isShow);
    }

    public void RedDotStatusUpdate()
    {
        // With no network, the previous red-dot flags and the current bear state are kept
        // unchanged.
        if (!NetworkProxy.isNetWorkReachable())
        {
            return;
        }
           
        bool hasReceiveable = false;
        Dictionary<short, LEVEL_PLAYINFO> _levelPlayMap = LPCommon.instance.userStageLobbyInfo.levelPlayInfo;
        List<HorizontalStageData> stageDatas = HorizontalStageController.instance._listItems;
        int count = stageDatas.Count - 1;

        for(int i = 0; i < count; i++)
        {
            HorizontalStageData item = stageDatas[i];

            if(item.bonus != null)
            {
                // Chapters at or past lastUnlockStage count as locked, and their red-dot flag is
                // set to false.
                bool isLocked = item.index >= LPCommon.instance.lastUnlockStage;
                if(!isLocked)
                {
                    // 金杯数量
                    byte goldCount = 0;
                    for (short j = (short)item.startLevel; j <= (short)(item.endLevel); j++)
                    {
                        if(_levelPlayMap.ContainsKey(j))
                        {
                            if(_levelPlayMap[j].nMedals == 3)
                            {
                                goldCount++;
                            }
                        }
                    }

                    List<byte> goldCountRewards = null;
                    List<byte> rewardStatus = null;
                    // Both maps are loaded from storage only on first use and are then cached on
                    // LPCommon.
                    if (LPCommon.instance.chapterRewardMap == null)
                    {
                        LPCommon.instance.chapterRewardMap = NetworkProxy.instance.storage.getBonusLevelRewardMap();
                    }
                    if (LPCommon.instance.chapterRewardReceiveStatusMap == null)
                    {
                        LPCommon.instance.chapterRewardReceiveStatusMap = NetworkProxy.instance.storage.getBonusLevelRewardStatusMap();
                    }
                    LPCommon.instance.chapterRewardMap.TryGetValue((short)item.bonus.level, out goldCountRewards);
                    LPCommon.instance.chapterRewardReceiveStatusMap.TryGetValue((short)item.bonus.level, out rewardStatus);
                    if(goldCountRewards != null)
                    {
                        // A chapter that has thresholds but no claim record gets an empty list,
                        // which is added to the map and saved to storage at once.
                        if (rewardStatus == null)
                        {
                            rewardStatus = new List<byte>();
                            LPCommon.instance.chapterRewardReceiveStatusMap.Add((short)item.bonus.level, rewardStatus);
                            NetworkProxy.instance.storage.saveBonusLevelRewardStatusMap(LPCommon.instance.chapterRewardReceiveStatusMap);
                        }
                        int rewardLvCount = goldCountRewards.Count;
                        bool hasReceiveableForCurrentChapter = false;
                        // For example, thresholds 5, 10 and 15, with twelve gold levels and 5
                        // already claimed, give true at 10.
                        for (int k = 0; k < rewardLvCount; k++)
                        {
                            // 当前条件达到 && 未领取=》可领取
                            if (goldCount >= goldCountRewards[k] && !rewardStatus.Contains(goldCountRewards[k]))
                            {
                                hasReceiveable = true;
                                hasReceiveableForCurrentChapter = true;
                                break;
                            }
                        }
                        _redDotStatus[(short)item.bonus.level] = hasReceiveableForCurrentChapter;
                    }
                    else
                    {
                        _redDotStatus[(short)item.bonus.level] = false;
                    }
                }
                else
                {
                    _redDotStatus[(short)item.bonus.level] = false;
                }
            }
        }
        // Items refresh their dots first. If any chapter has a claimable reward, the bear then
        // idles with the receive effect shown; otherwise the bear is reset and the effect hidden.
        UpdateItemsRedDotVisible();
        if(hasReceiveable)
        {
            ShowBearIdle();
            _receiveEffect.SetActive(true);
        }
        else
        {
            StopBearAnimation();
            _receiveEffect.SetActive(false);
        }
    }

    private void UpdateItemsRedDotVisible()
    {
        int len = _dragPanel.mList.Count;
        for(int i = 0; i < len; i++)
        {
            ((ChapterListItem)_dragPanel.mList[i]).UpdateRedDotVisible();
        }
    }

    public bool GetItemRedDotVisible(ChapterListItem listItem)
    {
        if(listItem.data.bonus != null)
        {
            bool visible = false;
            // A bonus level not yet in the map leaves visible false, just as a chapter without a
            // bonus returns false.
            _redDotStatus.TryGetValue((short)listItem.data.bonus.level, out visible);
            return visible;
        }
        else
        {
            return false;
        }
    }
}
