/*
 * Renders one chapter row: its name, a gold-progress label, locked or unlocked art, and a red dot
 * for claimable rewards. SetData counts the chapter's three-medal levels from the lobby play info
 * and returns the item so the caller can chain assignments. OnClicked works only for an unlocked
 * chapter with a bonus: it scrolls the stage view to the chapter, requests the chapter's map
 * reward info and hides the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChapterListItem : LPUIListItem
{
    [SerializeField]
    private UISprite _bg;
    [SerializeField]
    private GameObject _checkmark;
    [SerializeField]
    private UILabel _chapterName;
    [SerializeField]
    private GameObject _gold;
    [SerializeField]
    private UILabel _goldProcess;
    [SerializeField]
    private GameObject _rope1;

    [SerializeField]
    private GameObject _reddot;

    public ChapterList list;

    private bool _isLocked = false;

    private HorizontalStageData _data;
    public HorizontalStageData data
    {
        get
        {
            return _data;
        }
    }
    private int _goldLevelCount = 0;

    public ChapterListItem SetData(HorizontalStageData data)
    {
        _data = data;
        // Chapter indices start at zero, so index 0 is shown as chapter 1.
        _chapterName.text = string.Format(Localization.Get("lb_chapter_name"), data.index + 1);
        int totalLevel = data.levelCount;
        _goldLevelCount = 0;
        _isLocked = true;
        Dictionary<short, LEVEL_PLAYINFO> _levelPlayMap = LPCommon.instance.userStageLobbyInfo.levelPlayInfo;
        {
            // Locking matches ChapterList: an index at or past lastUnlockStage is locked.
            _isLocked = data.index >= LPCommon.instance.lastUnlockStage;
            for (short j = (short)data.startLevel; j <= (short)(data.endLevel); j++)
            {
                if (_levelPlayMap.ContainsKey(j))
                {
                    if (_levelPlayMap[j].nMedals == 3)
                    {
                        _goldLevelCount++;
                    }
                }
            }
        }

        // The checkmark and the full-progress text appear only when every level in the chapter has
        // three medals, for example 20 of 20.
        if(_goldLevelCount == totalLevel)
        {
            _checkmark.SetActive(true);
            _goldProcess.text = string.Format(Localization.Get("lb_chapter_process_full"), _goldLevelCount.ToString(), totalLevel.ToString());
        }
        else
        {
            _checkmark.SetActive(false);
            _goldProcess.text = string.Format(Localization.Get("lb_chapter_process"), _goldLevelCount.ToString(), totalLevel.ToString());
        }
        // Locked chapters hide the gold icon and the progress label, although the counts above are
        // still computed.
        if (_isLocked)
        {
            _bg.spriteName = "guankadiweikaishi";
            _gold.SetActive(false);
            _goldProcess.gameObject.SetActive(false);
        }
        else
        {
            _bg.spriteName = "guankadi";
            _gold.SetActive(true);
            _goldProcess.gameObject.SetActive(true);
        }

        // The rope is hidden only on the first chapter.
        _rope1.SetActive(data.index > 0);

        UpdateRedDotVisible();

        return this;
    }

    public void OnClicked()
    { 
        NewbieDotController.Send("scene", "touch", "chapterlistitem", _data.index.ToString());
        // For locked chapters and chapters without a bonus, a click does nothing beyond the
        // tracking event.
        if (!_isLocked)
        {
            if(_data.bonus != null)
            {
                if (!NetworkProxy.isNetWorkReachable())
                {
                    LPCommonDialog.ShowOkay(Localization.Get("offline_need_network"), null);
                    return;
                }
                // Scrolls the stage view to this chapter, at five levels past its first level.
                HorizontalStageController.instance.SetScrollPosition(_data.index, _data.startLevel + 5, HorizontalStageController.instance._listItems.Count);
                REQ_GetMapRewardInfo msg = new REQ_GetMapRewardInfo();
                msg.nUserNo = LPCommon.instance.user._number;
                msg.nPlayLevel = (short)_data.bonus.level;
                NetworkController.instance.HttpAsyncCall(msg, true);
                list.Hide();
            }
        }
    }

    public void UpdateRedDotVisible()
    {
        _reddot.SetActive(ChapterList.instance.GetItemRedDotVisible(this));
    }
}
