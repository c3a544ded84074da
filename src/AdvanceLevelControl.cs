/*
 * Builds the advance-level map from a server level list. SetLevelInfo stores the entered levels
 * and the configured levels, and turns each configured level into an AdvanceLevelData for the
 * matching button in lstAdvanceLevel. It then passes the gift-box totals to bigGiftBox and
 * initialises the buttons in order. The number of entered levels sets each slot's state: earlier
 * slots are unlocked with their medal, the slot at that count is the open one, and later slots are
 * locked. The stored configured list also serves later lookups of the next level, and of gift
 * boxes by level id.
 */
using System.Collections.Generic;
using UnityEngine;

public class AdvanceLevelControl : MonoBehaviour
{
    public HorizontalLevel horLevel;
    public GameObject gift;
    public AdvanceLevel anvlevel;
    public AdvanceBigGIftBox bigGiftBox;
    public List<AdvanceLevel> lstAdvanceLevel = new List<AdvanceLevel>();
    //data
    private List<AdvanceLevelData> _lstAdvLevel = new List<AdvanceLevelData>();
    private List<RES_AdvanceLevelInfo> _lstResAdvLevelInfo = new List<RES_AdvanceLevelInfo>();
    private List<RES_AdvanceEnter> _lstEnter = new List<RES_AdvanceEnter>();

    public void SetLevelInfo(RES_AdvanceLevelList msg)
    {
        _lstEnter.Clear();
        if (msg.lstEnter.Count > 0)
        {
            _lstEnter = msg.lstEnter;
        }
        _lstAdvLevel.Clear();
        // If the message has no levels, the configured list from the previous call is kept and
        // rebuilt.
        if (msg.lstLevel.Count > 0)
        {
            _lstResAdvLevelInfo = msg.lstLevel;
        }

        int index = 0;
        foreach (var v in _lstResAdvLevelInfo)
        {
            // Levels beyond the number of placed buttons are ignored.
            if(lstAdvanceLevel.Count <= index)
            {
                break;
            }
            Vector3 pos = lstAdvanceLevel[index].transform.localPosition;
            AdvanceLevelData data = new AdvanceLevelData();
            LevelData levelData = GetLevelByLevelId(v.level);
            if (levelData == null)
            {
                // A level id with no LevelData is skipped without advancing index. The next found
                // level then takes this button slot, its position and its unlock state.
                continue;
            }
            data.level = levelData.level;
            data.spriteName = "icon_waypoints1";
            data.scale = new Vector3(0.8f, 0.8f, 1.0f);
            data.depth = 9;
            // Unlock state uses the slot position, not the level id, so the order of the entered
            // list must match the configured order.
            isUnLockedRewardLevel(index, data);
            data.giftCount = v.rewardAmount;
            data.giftType = v.rewardType;
            // getCurrentLevel returns the level id of the next open level, or of the last entered
            // one once every level is entered.
            data.isMyPhoto = (data.level == getCurrentLevel()) ? true : false;
            data.pos = pos;
            index++;
            _lstAdvLevel.Add(data);
        }
        
        // Gift-box totals go to the big box before the buttons are initialised.
        bigGiftBox.SetGiftBoxInfo(msg.isGetGiftBox, msg.currentMedalCount, msg.maxMedalCount, msg.lstGiftBox);

        SetLevelsInfo();
    }

    private LevelData GetLevelByLevelId(int index)
    {
        // Searches every stage's level list in order and returns the first LevelData whose level
        // equals the id, or null if none matches.
        List<HorizontalStageData> HorizontalStageDatas = NewLobbyControl.instance._stageController._listItems;
        for (int i = 0; i < HorizontalStageDatas.Count; i++)
        {
            var levelDatas = HorizontalStageDatas[i].lstLevel;
            for (int j = 0; j < levelDatas.Count; j++)
            {
                if (levelDatas[j].level == index)
                    return levelDatas[j];
            }
        }
        return null;
    }

    private void SetLevelsInfo()
    {
        for (int i = 0; i < _lstAdvLevel.Count; i++)
        {
            // Stops at the first empty entry or missing button, leaving the remaining buttons
            // uninitialised.
            if(_lstAdvLevel[i] == null)
            {
                Logger.LogError("数值记录为空！");
                return;
            }
            if(lstAdvanceLevel.Count <= i || lstAdvanceLevel[i] == null)
            {
                return;
            }
            lstAdvanceLevel[i].Init(_lstAdvLevel[i], transform, null);
        }
    }

    private void isUnLockedRewardLevel(int level, int index, out bool isUnLock, out bool isReward, out int medal)
    {
        int count = _lstEnter.Count;
        if (index <= count)
        {
            isUnLock = true;
            if (index == count)
            {
                isReward = false;
                medal = 0;
            }
            else
            {
                isReward = _lstEnter[index].isGetMedal;
                medal = _lstEnter[index].enterMedal;
            }
        }
        else
        {
            isUnLock = false;
            isReward = false;
            medal = 0;
        }
    }

    private void isUnLockedRewardLevel(int index, AdvanceLevelData ld)
    {
        int count = _lstEnter.Count;
        // Example with 3 entries: slots 0 to 2 take isGetMedal and enterMedal from their entries,
        // slot 3 is the open level with the "icon_waypoints" sprite and medal 0, and slot 4 onward
        // is locked.
        if (index <= count)
        {
            ld.isUnLocked = true;
            if (index == count)
            {
                ld.spriteName = "icon_waypoints";
                ld.isRewarded = false;
                ld.medal = 0;
            }
            else
            {
                ld.isRewarded = _lstEnter[index].isGetMedal;
                ld.medal = _lstEnter[index].enterMedal;
            }
        }
        else
        {
            ld.isUnLocked = false;
            ld.isRewarded = false;
            ld.medal = 0;
        }
    }

    private int getCurrentLevel()
    {
        int level = -1;
        if (_lstResAdvLevelInfo == null)
        {
            Logger.LogError("配置关卡信息错误");
            return level;
        }

        // When some configured levels are not yet entered, the one at position _lstEnter.Count is
        // the next open level. Otherwise the last entered level id is used.
        if (_lstResAdvLevelInfo.Count > _lstEnter.Count)
        {
            level = _lstResAdvLevelInfo[_lstEnter.Count].level;
        }
        else
        {
            level = _lstEnter[_lstEnter.Count - 1].enterLevelID;
        }
        return level;
    }


    public AdvanceLevel GetLeveByID(int levelId)
    {
        if (lstAdvanceLevel == null || lstAdvanceLevel.Count <= 0)
            return null;
        foreach (var v in lstAdvanceLevel)
        {
            // Matches on each button's index, which Init sets from the level id.
            if (v.index == levelId)
                return v;
        }
        return null;
    }

    /// <summary>
    /// 获取下一关id
    /// </summary>
    public int GetNextLevel(int level)
    {
        int index = GetLevelIndex(level);
        if (index == -1)
        {
            Logger.LogError("获取当前关卡索引失败");
            return -1;
        }
        // Example: configured levels 101, 102 and 103. GetNextLevel(102) returns 103, and
        // GetNextLevel(103) returns -1 because it is the last.
        if (index >= _lstResAdvLevelInfo.Count - 1)
        {
            return -1;
        }
        return _lstResAdvLevelInfo[index + 1].level;
    }
    /// <summary>
    /// 获取关卡的索引，_lstResAdvLevelInfo索引，不是服务器配置的level_id
    /// </summary>
    private int GetLevelIndex(int level)
    {
        if (_lstResAdvLevelInfo.Count <= 0)
        {
            return -1;
        }
        for (int i = 0; i < _lstResAdvLevelInfo.Count; i++)
        {
            if (_lstResAdvLevelInfo[i].level == level)
            {
                return i;
            }
        }
        return -1;
    }

    public void PlayAnimGiftBox(int levelId)
    {
        // A level id of -1 selects the big gift box instead of a level button.
        if (levelId == -1)
        { 
            if (bigGiftBox == null)
                return;
            bigGiftBox.PlayAnimBigGiftBox();
        }
        else
        {
            this.GetLeveByID(levelId).PlayAnimGiftBox();
        }
    }
}
