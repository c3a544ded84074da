/*
 * Shows a week of daily missions from a server status message: one button per day, a detail pane
 * for the selected day, a reward indicator and a countdown to the week's end. SetInfo stores the
 * mission list and sets the reward display, then calls UpdateMissionList, which sets up every day
 * button and selects today's mission through SetMissionInfo. Day buttons call SetMissionInfo again
 * for other days, and the _UpdateTime coroutine refreshes the list when the day changes.
 * SetMissionInfo keeps _curMission, _isToday and _missionDesc; the info and level buttons read
 * them later, so a mission must be selected before they are useful. Day indexes run from 0 for
 * Monday to 6 for Sunday throughout.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class WeeklyMissionPopup : LPCommonPopup
{
    [SerializeField] private UILabel _labelDay;
    [SerializeField] private UILabel _labelRemain;
    [SerializeField] private UILabel _labelDesc;
    [SerializeField] private UILabel _labelCondition;
    [SerializeField] private UILabel _labelDayLetter;
    /// <summary>
    /// Detail panels picked by SetMissionInfo: index 0 holds the target-level list, index 1 the
    /// progress-bar view and index 2 the panel shown while lastLevel is 35 or less.
    /// </summary>
    [SerializeField] private GameObject[] _missions;
    /// <summary>
    /// One button per day, in the same order as _missionList, so button i is day i (0 = Monday).
    /// Missions past the end of this array get no button.
    /// </summary>
    [SerializeField] private WeeklyMissionItem[] _buttons;
    /// <summary>
    /// Mission pictures turned on one at a time by SetMissionInfo: 0 single block, 1 block pair, 2
    /// stripe, 3 flower, 4 ice, 5 day letter, 6 key, 7 point gathering, 8 medal renewal, 9 point
    /// renewal.
    /// </summary>
    [SerializeField] private GameObject[] _missionImages;
    /// <summary>
    /// Block sprites set from code: index 0 is the single block picture, and indexes 1 and 2 are
    /// the two halves of a combination picture.
    /// </summary>
    [SerializeField] private UISprite[] _spriteBlock;
    [SerializeField] private UISprite _spriteReward;
    [SerializeField] private UILabel _labelReward;
    [SerializeField] private GameObject _foreground;
    /// <summary>
    /// Up to three level widgets for SPECIFIC_LEVEL_CLEAR missions; more target levels than this
    /// cannot be laid out.
    /// </summary>
    [SerializeField] private WeeklyMissionLevel[] _levels;
    [SerializeField] private UISlider _progressbar;
    [SerializeField] private UILabel _labelProgress;
    [SerializeField] private GameObject _buttonInfo;
    [SerializeField] private GameObject _buttonSearch;
    [SerializeField] private GameObject _title;
    [SerializeField] private UISprite _finalReward;
    [SerializeField] private GameObject _finalLable;
    
    /// <summary>
    /// The day missions from the last SetInfo, Monday first. It is the same List object held by the
    /// message, not a copy.
    /// </summary>
    public List<RENVIVIAMissionInstance> _missionList;
    /// <summary>
    /// Mission shown in the detail pane; UpdateLevels passes it to the stage controller.
    /// </summary>
    private RENVIVIAMissionInstance _curMission;
    /// <summary>
    /// Help text for the selected mission, passed on by OnButtonClickInfo. A value stays from the
    /// previous selection when the new mission type sets none.
    /// </summary>
    private string _missionDesc;
    /// <summary>
    /// True when the selected mission is today's; it decides whether the countdown label, the
    /// search button and UpdateLevels take effect.
    /// </summary>
    private bool _isToday;
    
    public WeeklyMissionPopup()
    {
        // Starts non-null so that OnButtonClickInfo has a string to pass even before any mission
        // has been selected.
        _missionDesc = string.Empty;
    }
    
    // Destroy
    public override void OnDestroy()
    {
        // The timer is started by name in SetInfo, and only a coroutine started by name can be
        // stopped by name, so this matches that call.
        StopCoroutine("_UpdateTime");
        
        base.OnDestroy();
        
        _labelDay = null;
        _labelRemain = null;
        _labelDesc = null;
        _labelCondition = null;
        _labelDayLetter = null;
        _progressbar = null;
        _labelProgress = null;
        _buttonInfo = null;
        _buttonSearch = null;
        _foreground = null;
        _spriteReward = null;
        _labelReward = null;
        _title = null;
        _curMission = null;
        _finalReward = null;
        _finalLable = null;
        
        if (_missions != null)
        {
            for (int i = 0; i < _missions.Length; ++i)
                _missions[i] = null;
            _missions = null;
        }
        if (_buttons != null)
        {
            for (int i = 0; i < _buttons.Length; ++i)
                _buttons[i] = null;
            _buttons = null;
        }
        if (_missionImages != null)
        {
            for (int i = 0; i < _missionImages.Length; ++i)
                _missionImages[i] = null;
            _missionImages = null;
        }
        if (_levels != null)
        {
            for (int i = 0; i < _levels.Length; ++i)
                _levels[i] = null;
            _levels = null;
        }
        if (_spriteBlock != null)
        {
            for (int i = 0; i < _spriteBlock.Length; ++i)
                _spriteBlock[i] = null;
            _spriteBlock = null;
        }
        // _missionList is the message's own list, so nulling its slots also clears the items in
        // the list that msg.missionList points to.
        if (_missionList != null)
        {
            for (int i = 0; i < _missionList.Count; ++i)
                _missionList[i] = null;
            _missionList = null;
        }
    }
    
#region POPUP
    /// <summary>
    /// Gives each day button its position as an index, so a click on button i reaches
    /// OnButtonClickMission(i) and selects day i.
    /// </summary>
    void Start()
    {
        for (int i = 0; i < _buttons.Length; ++i)
        {
            _buttons[i].Index = i;
            _buttons[i]._onButtonClick = OnButtonClickMission;
        }
    }
    
    /// <summary>
    /// Entry point after the weekly status reply arrives. Order matters: the list is stored first,
    /// the reward display is set next, then UpdateMissionList selects today, and the countdown
    /// starts last with the message's end time.
    /// </summary>
    public void SetInfo(RES_V200_WeeklyMissionStatus msg)
    {
        // Stores the day of the month (1 to 31) under this key on every call, including calls that
        // return early below.
        PlayerPrefs.SetInt("WeeklyMission.Level", TimeManager.instance.GetLocalDateTime().Day);
        
        // fill data
        _missionList = msg.missionList;
        // With no missions the reward, list and timer are all left untouched, so nothing counts
        // down.
        if (_missionList == null || _missionList.Count == 0)
        {
            return;
        }
        
        Logger.Log("msg.rewardTypeId = " + msg.rewardTypeId);
        // The sprite is set for every reward type; the switch below only decides whether an amount
        // is printed beside it.
        ItemUtils.SetRewardTypeSprite(msg.rewardTypeId, _spriteReward);
        // The four time-based rewards hide the amount label; every other type, including those not
        // named, shows rewardAmount as text.
        switch (msg.rewardTypeId)
        {
            case CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR:
            case CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR:
            case CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR:
            case CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR:
                _labelReward.gameObject.SetActive(false);
                break;

            case CommonRewardType.CRT_ADDMOVE_THREE:
            case CommonRewardType.CRT_ADDMOVE_FIVE:
                _labelReward.gameObject.SetActive(true);
                _labelReward.text = msg.rewardAmount.ToString();
                break;

            case CommonRewardType.CRT_RUBY:
                _labelReward.gameObject.SetActive(true);
                _labelReward.text = msg.rewardAmount.ToString();
                break;

            default:
                _labelReward.gameObject.SetActive(true);
                _labelReward.text = msg.rewardAmount.ToString();
                break;
        }
        
        UpdateMissionList();
        
        // update time
        if (gameObject.activeInHierarchy)
        {
            // A coroutine cannot be started on an inactive GameObject, hence the activeInHierarchy
            // guard. Any running timer is stopped first, so repeated SetInfo calls leave only one
            // countdown.
            StopCoroutine("_UpdateTime");
            StartCoroutine("_UpdateTime", msg.endTimeMills);
        }
    }
    
    /// <summary>
    /// Takes a 1-based day where 1 is Monday and 7 is Sunday, which is why SetMissionInfo passes
    /// index + 1. Any other value leaves the label unchanged.
    /// </summary>
    void setLabelDay(int index)
    {
        switch (index)
        {
            case 7: _labelDay.text = Localization.Get("lb_weekly_mission_long_sun"); break;
            case 1: _labelDay.text = Localization.Get("lb_weekly_mission_long_mon"); break;
            case 2: _labelDay.text = Localization.Get("lb_weekly_mission_long_tue"); break;
            case 3: _labelDay.text = Localization.Get("lb_weekly_mission_long_wed"); break;
            case 4: _labelDay.text = Localization.Get("lb_weekly_mission_long_thu"); break;
            case 5: _labelDay.text = Localization.Get("lb_weekly_mission_long_fri"); break;
            case 6: _labelDay.text = Localization.Get("lb_weekly_mission_long_sat"); break;
        }
    }
    
	   /// <summary>
	   /// Maps the device's day to the popup's 0-based index with Monday first. DayOfWeek counts
	   /// Sunday as 0, so Sunday is moved to 6 and every other day drops by one; for example
	   /// Wednesday (3) gives 2.
	   /// </summary>
	   public static int GetToday()
    {
        DateTime devnow = TimeManager.instance.GetLocalDateTime();
        DayOfWeek day = devnow.DayOfWeek;
        return (day == DayOfWeek.Sunday) ? 6 : (int)day - 1;
    }
    
    /// <summary>
    /// Rebuilds every day button and the final reward marker from _missionList and today's index.
    /// Today's mission is selected while the loop runs, which overwrites any day the user picked by
    /// hand.
    /// </summary>
    void UpdateMissionList()
    {
        if (_missionList == null || _missionList.Count == 0)
            return;
        
        int today = GetToday();
        int nIndex = 0;
        bool bComplete = true;
        bool bTodayComplete = false;
        foreach (RENVIVIAMissionInstance mission in _missionList)
        {
            // Missions beyond the number of buttons still advance nIndex but are otherwise
            // ignored.
            if (nIndex < _buttons.Length)
            {
                // Selects today's mission into the detail pane and records whether it is done,
                // which decides the countdown label below.
                if (today == nIndex)
                {
                    bTodayComplete = mission.isComplete;
                    SetMissionInfo(nIndex);
                }
                // bComplete stays true only if every mission from Monday through today, today
                // included, is complete; future days never count against it. For example, on
                // Wednesday (2) with Monday and Tuesday done but Wednesday open, it ends false.
                if (mission.isComplete == false && nIndex <= today)
                    bComplete = false;
                
                // The third argument is true only when lastLevel is above 35 and the day is today
                // or earlier; the fourth marks today; the last passes the day's completion.
                _buttons[nIndex].Set(mission.rewardTypeId, mission.rewardAmount, LPCommon.instance.lastLevel > 35 && today >= nIndex, (today == nIndex), mission.isComplete);
            }
            nIndex++;
        }
        
        // The final label starts hidden and is turned on only in the Sunday all-complete case
        // below.
        _finalLable.SetActive(false);
        // The countdown is shown only while today's mission is still open.
        if (bTodayComplete)
            _labelRemain.gameObject.SetActive(false);
        else
            _labelRemain.gameObject.SetActive(true);
        
        // Sunday (6) always shows the final reward marker. Its sprite changes only when all seven
        // days are complete, and the final label appears only then.
        if (today == 6)
        {
            _finalReward.gameObject.SetActive(false);
            if (bComplete)
            {
                _finalReward.gameObject.SetActive(true);
                _finalReward.spriteName = "chenggong";
                _finalLable.SetActive(true);
            }
            else
            {
                _finalReward.gameObject.SetActive(true);
                _finalLable.SetActive(false);
            }
        }
        else if (today > 0)
        {
            // Tuesday to Saturday: the marker appears with the "shibai" sprite as soon as any day
            // up to today is open, and is hidden otherwise.
            if (bComplete == false)
            {
                _finalReward.gameObject.SetActive(true);
                _finalReward.spriteName = "shibai";
            }
            else
            {
                _finalReward.gameObject.SetActive(false);
            }
        }
        else if (today == 0)
        {
            // Monday (0) never shows the final marker.
            _finalReward.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Keeps the countdown label up to date and refreshes the list when the day changes. The loop
    /// ends only when a day change finds the deadline already passed; otherwise it runs until the
    /// popup stops it.
    /// </summary>
    IEnumerator _UpdateTime(double endEventTime)
    {
        // Builds the deadline from the message's millisecond timestamp counted from 1970, shifted
        // by TimeUtils.gzHour hours, so it can be compared with TimeManager's local time below.
        DateTime endTimeUtc = new DateTime(1970, 1, 1, 0, 0, 0, 0)
            .AddHours(TimeUtils.gzHour).AddMilliseconds(endEventTime);
        DateTime devnow = TimeManager.instance.GetLocalDateTime();
        DayOfWeek cur = devnow.DayOfWeek;
        // The first wait lasts until the next whole minute; for example at 12:00:45 the delay is
        // 15 seconds. That same value is used for later waits until the last minutes set it to 1.
        float delay = Mathf.Clamp(60 - devnow.Second, 0, 60);
        
        while (true)
        {
            DateTime nowUtc = TimeManager.instance.GetLocalDateTime();
            TimeSpan timeDeltaUtc = endTimeUtc - nowUtc;
            
            // The deadline is checked only on a change of weekday: if time has run out the renewal
            // dialog is shown and the loop stops, otherwise the list is rebuilt so that the new
            // day becomes today.
            if (cur != nowUtc.DayOfWeek)
            {
                cur = nowUtc.DayOfWeek;
                
                if (timeDeltaUtc.TotalMilliseconds <= 0)
                {
                    LPCommonDialog.ShowOkay(Localization.Get("lb_weekly_mission_renewal"), () =>
                    {
                        PopupManager.instance.HidePopup<DayTaskPop>();
                    });
                    break;
                }
                else
                    UpdateMissionList();
            }
            
            // Hours, Minutes and Seconds are TimeSpan components within a day and ignore whole
            // days, so this is also true when exactly one or more full days remain.
            if (timeDeltaUtc.Seconds == 0 && timeDeltaUtc.Hours == 0 && timeDeltaUtc.Minutes == 0)
                UpdateMissionList();
            
            // During the last minute only seconds are shown and the label updates every second;
            // for example 0 h 0 m 42 s shows 42.
            if (timeDeltaUtc.Seconds != 0 && timeDeltaUtc.Hours == 0 && timeDeltaUtc.Minutes == 0)
            {
                delay = 1;
                _labelRemain.text = string.Format(Localization.Get("lb_weekly_mission_left_time2"), timeDeltaUtc.Seconds);
            }
            else
            {
                // Shows the hour and minute components only, so a span of 1 day 3 h 5 min is
                // formatted with 3 and 5.
                _labelRemain.text = string.Format(Localization.Get("lb_weekly_mission_left_time"), timeDeltaUtc.Hours, timeDeltaUtc.Minutes);
                // Below about four minutes left, the update speeds up to once a second.
                if (timeDeltaUtc.Hours == 0 && timeDeltaUtc.Minutes <= 3)
                {
                    delay = 1;
                }
            }
            
            // The delay stays at whatever it was last set to; once it becomes 1 it stays 1 for the
            // rest of the run.
            yield return new WaitForSeconds(delay);
        }
    }
#endregion // POPUP
    
#region Mission
    /// <summary>
    /// Builds the same condition text that SetMissionInfo puts in _labelCondition, from raw values
    /// and without any UI. A type or subtype with no case returns an empty string.
    /// </summary>
    public static string GetWeeklyMissionName(int type, int blockType, int hyperType, string targetLevelCondition, int missionLevelRangeBegin, int goal)
    {
        string text = string.Empty;
        
        // Which value fills the text depends on the type: RENEW_MEDAL uses goal, while the
        // conditional clears and RENEW_POINT use missionLevelRangeBegin.
        switch ((RENVIVIAMissionType)type)
        {
            case RENVIVIAMissionType.SPECIFIC_LEVEL_CLEAR:
                text = Localization.Get("lb_weekly_mission_help11");
                break;
            
            case RENVIVIAMissionType.BLOCK_DELETE:
                switch ((RENVIVIABlockType)blockType)
                {
                    case RENVIVIABlockType.SALLY:
                        text = Localization.Get("lb_weekly_mission_block_clear_001");
                        break;
                    case RENVIVIABlockType.BROWN:
                        text = Localization.Get("lb_weekly_mission_block_clear_002");
                        break;
                    case RENVIVIABlockType.LEONARD:
                        text = Localization.Get("lb_weekly_mission_block_clear_003");
                        break;
                    case RENVIVIABlockType.JESSICA:
                        text = Localization.Get("lb_weekly_mission_block_clear_004");
                        break;
                    case RENVIVIABlockType.MOON:
                        text = Localization.Get("lb_weekly_mission_block_clear_005");
                        break;
                    case RENVIVIABlockType.CONY:
                        text = Localization.Get("lb_weekly_mission_block_clear_006");
                        break;
                    case RENVIVIABlockType.STRIPE:
                        text = Localization.Get("lb_weekly_mission_block_clear_stripe");
                        break;
                    case RENVIVIABlockType.FLOWER:
                        text = Localization.Get("lb_weekly_mission_block_clear_flower");
                        break;
                    case RENVIVIABlockType.RAINBOW:
                        text = Localization.Get("lb_weekly_mission_block_clear_rainbow");
                        break;
                    case RENVIVIABlockType.RED_BALL:
                        text = Localization.Get("lb_weekly_mission_block_clear_007");
                        break;
                }
                break;
            
            case RENVIVIAMissionType.BLOCK_HYPER:
                switch ((RENVIVIACombinationBlockType)hyperType)
                {
                    case RENVIVIACombinationBlockType.STRIPExSTRIPE:
                        text = Localization.Get("lb_weekly_mission_hyper_combo_001");
                        break;
                    case RENVIVIACombinationBlockType.STRIPExFLOWER:
                        text = Localization.Get("lb_weekly_mission_hyper_combo_002");
                        break;
                    case RENVIVIACombinationBlockType.STRIPExRAINBOW:
                        text = Localization.Get("lb_weekly_mission_hyper_combo_003");
                        break;
                    case RENVIVIACombinationBlockType.FLOWERxFLOWER:
                        text = Localization.Get("lb_weekly_mission_hyper_combo_004");
                        break;
                    case RENVIVIACombinationBlockType.FLOWERxRAINBOW:
                        text = Localization.Get("lb_weekly_mission_hyper_combo_005");
                        break;
                    case RENVIVIACombinationBlockType.RAINBOWxRAINBOW:
                        text = Localization.Get("lb_weekly_mission_hyper_combo_006");
                        break;
                }
                break;
            
            case RENVIVIAMissionType.CODITIONAL_LEVEL_CLEAR:
                // Condition strings other than "dayletter", "ice" and "key" leave the text empty.
                switch (targetLevelCondition)
                {
                    case "dayletter":
                        // For "dayletter", the second argument here is the last digit of the day
                        // of the month, the same value that SetMissionInfo uses.
                        int today = TimeManager.instance.GetLocalDateTime().Day % 10;
                        text = string.Format(Localization.Get("lb_weekly_mission_level_clear_number"), missionLevelRangeBegin.ToString(), today.ToString());
                        break;
                    case "ice":
                        text = string.Format(Localization.Get("lb_weekly_mission_level_clear_ice"), missionLevelRangeBegin.ToString());
                        break;
                    case "key":
                        text = string.Format(Localization.Get("lb_weekly_mission_level_clear_key"), missionLevelRangeBegin.ToString());
                        break;
                }
                break;
            
            case RENVIVIAMissionType.POINT_GATHERING:
                text = Localization.Get("lb_weekly_mission_gather_score");
                break;
            
            case RENVIVIAMissionType.RENEW_MEDAL:
                text = string.Format(Localization.Get("lb_weekly_mission_overtake_medal"), goal.ToString());
                break;
            
            case RENVIVIAMissionType.RENEW_POINT:
                text = string.Format(Localization.Get("lb_weekly_mission_overtake_score"), missionLevelRangeBegin.ToString());
                break;
        }
        
        // Callers get string.Empty rather than null for unmatched inputs.
        return text;
    }
    
    /// <summary>
    /// Fills the detail pane for day index: label, selection, panel and picture, progress,
    /// condition text and help text. Every panel and picture is hidden first, then only the ones
    /// for this mission type are shown. Indexes outside _missionList are ignored.
    /// </summary>
    void SetMissionInfo(int index)
    {
        // Guards against button clicks or day numbers that have no mission, so _missionList[index]
        // below is always in range.
        if (index < 0 || index >= _missionList.Count)
            return;
        
        // _isToday is recomputed for every selection, so choosing another day turns off today-only
        // features such as the search button and UpdateLevels.
        _isToday = index == WeeklyMissionPopup.GetToday();
        bool bIsToday = false;
        int nIndex = 0;
        // Finds whether the selected mission is complete, but only records it when that mission is
        // today's; for other days bIsToday stays false.
        foreach (RENVIVIAMissionInstance mission in _missionList)
        {
            if (nIndex < _buttons.Length && index == nIndex)
            {
                if (_isToday)
                    bIsToday = mission.isComplete;
            }
            nIndex++;
        }
        
        // The countdown shows only when the selected day is today and today's mission is still
        // open.
        if (_isToday && !bIsToday)
            _labelRemain.gameObject.SetActive(true);
        else
            _labelRemain.gameObject.SetActive(false);
        
        // Converts the 0-based index to setLabelDay's 1-based day, so 0 shows Monday and 6 shows
        // Sunday.
        setLabelDay(index + 1);
        
        for (int i = 0; i < _buttons.Length; ++i)
        {
            _buttons[i].isSelected = i == index;
        }
        
        // Hiding every panel, every picture and the search button first means that a type with no
        // matching case below shows none of them.
        foreach (GameObject mission in _missions)
        {
            mission.SetActive(false);
        }
        foreach (GameObject missionImage in _missionImages)
        {
            missionImage.SetActive(false);
        }
        _buttonSearch.SetActive(false);
        
        // Stored before the level check, so UpdateLevels uses the selected mission even when its
        // details are hidden.
        _curMission = _missionList[index];
        // At lastLevel 35 or below only the panel at index 2 is shown, the title and info button
        // are hidden and _missionDesc keeps its previous value.
        if (LPCommon.instance.lastLevel > 35)
        {
            _title.SetActive(true);
            _buttonInfo.SetActive(true);
            
            switch ((RENVIVIAMissionType)(int)_curMission.missionType)
            {
                case RENVIVIAMissionType.SPECIFIC_LEVEL_CLEAR:
                {
                    _missions[0].SetActive(true);
                    // Lays out one to three target levels centred at y = -62: one at x 0, two at x
                    // -95 and 95, three at x -142, 0 and 142. Each is marked cleared when
                    // clearedLevels contains it; any other count leaves the widgets as they were.
                    switch (_curMission.targetLevels.Count)
                    {
                        case 1:
                            _levels[0].gameObject.SetActive(true);
                            _levels[1].gameObject.SetActive(false);
                            _levels[2].gameObject.SetActive(false);
                            _levels[0].transform.localPosition = new Vector3(0, -62, 0);
                            _levels[0].Set(_curMission.targetLevels[0], _curMission.clearedLevels.Contains(_curMission.targetLevels[0]));
                            break;
                        case 2:
                            _levels[0].gameObject.SetActive(true);
                            _levels[1].gameObject.SetActive(true);
                            _levels[2].gameObject.SetActive(false);
                            _levels[0].transform.localPosition = new Vector3(-95, -62, 0);
                            _levels[1].transform.localPosition = new Vector3(95, -62, 0);
                            _levels[0].Set(_curMission.targetLevels[0], _curMission.clearedLevels.Contains(_curMission.targetLevels[0]));
                            _levels[1].Set(_curMission.targetLevels[1], _curMission.clearedLevels.Contains(_curMission.targetLevels[1]));
                            break;
                        case 3:
                            _levels[0].gameObject.SetActive(true);
                            _levels[1].gameObject.SetActive(true);
                            _levels[2].gameObject.SetActive(true);
                            _levels[0].transform.localPosition = new Vector3(-142, -62, 0);
                            _levels[1].transform.localPosition = new Vector3(0, -62, 0);
                            _levels[2].transform.localPosition = new Vector3(142, -62, 0);
                            _levels[0].Set(_curMission.targetLevels[0], _curMission.clearedLevels.Contains(_curMission.targetLevels[0]));
                            _levels[1].Set(_curMission.targetLevels[1], _curMission.clearedLevels.Contains(_curMission.targetLevels[1]));
                            _levels[2].Set(_curMission.targetLevels[2], _curMission.clearedLevels.Contains(_curMission.targetLevels[2]));
                            break;
                    }
                    _missionDesc = Localization.Get("lb_weekly_mission_help11");
                    break;
                }
                
                // Every type except SPECIFIC_LEVEL_CLEAR uses the progress-bar panel; the inner
                // switch then picks the picture and texts.
                default:
                {
                    _missions[1].SetActive(true);
                    
                    // Progress is clamped to the range 0 to goal before it is drawn; for example
                    // progress 130 with goal 100 gives 100, a full bar and "100/100".
                    int gagePoint = Mathf.Clamp((int)_curMission.progress, 0, (int)_curMission.goal);
                    _progressbar.value = gagePoint / (float)_curMission.goal;
                    // The bar's foreground is shown only when there is some progress, so a value
                    // of 0 shows an empty bar.
                    _foreground.SetActive(_progressbar.value > 0);
                    _labelProgress.text = string.Format("{0}/{1}", gagePoint, _curMission.goal);
                    
                    switch ((RENVIVIAMissionType)(int)_curMission.missionType)
                    {
                        case RENVIVIAMissionType.BLOCK_DELETE:
                            // Plain colour blocks and the rainbow and red-ball items reuse the
                            // single-sprite picture 0 with a named sprite; stripe and flower have
                            // their own pictures at 2 and 3.
                            switch ((RENVIVIABlockType)(int)_curMission.blockType)
                            {
                                case RENVIVIABlockType.SALLY:
                                    _missionImages[0].SetActive(true);
                                    _spriteBlock[0].spriteName = "block_01";
                                    _spriteBlock[0].MakePixelPerfect();
                                    _labelCondition.text = Localization.Get("lb_weekly_mission_block_clear_001");
                                    _missionDesc = Localization.Get("lb_weekly_mission_help1");
                                    break;
                                    
                                case RENVIVIABlockType.BROWN:
                                    _missionImages[0].SetActive(true);
                                    _spriteBlock[0].spriteName = "block_02";
                                    _spriteBlock[0].MakePixelPerfect();
                                    _labelCondition.text = Localization.Get("lb_weekly_mission_block_clear_002");
                                    _missionDesc = Localization.Get("lb_weekly_mission_help1");
                                    break;
                                    
                                case RENVIVIABlockType.LEONARD:
                                    _missionImages[0].SetActive(true);
                                    _spriteBlock[0].spriteName = "block_03";
                                    _spriteBlock[0].MakePixelPerfect();
                                    _labelCondition.text = Localization.Get("lb_weekly_mission_block_clear_003");
                                    _missionDesc = Localization.Get("lb_weekly_mission_help1");
                                    break;
                                    
                                case RENVIVIABlockType.JESSICA:
                                    _missionImages[0].SetActive(true);
                                    _spriteBlock[0].spriteName = "block_04";
                                    _spriteBlock[0].MakePixelPerfect();
                                    _labelCondition.text = Localization.Get("lb_weekly_mission_block_clear_004");
                                    _missionDesc = Localization.Get("lb_weekly_mission_help1");
                                    break;
                                    
                                case RENVIVIABlockType.MOON:
                                    _missionImages[0].SetActive(true);
                                    _spriteBlock[0].spriteName = "block_05";
                                    _spriteBlock[0].MakePixelPerfect();
                                    _labelCondition.text = Localization.Get("lb_weekly_mission_block_clear_005");
                                    _missionDesc = Localization.Get("lb_weekly_mission_help1");
                                    break;
                                    
                                case RENVIVIABlockType.CONY:
                                    _missionImages[0].SetActive(true);
                                    _spriteBlock[0].spriteName = "block_06";
                                    _spriteBlock[0].MakePixelPerfect();
                                    _labelCondition.text = Localization.Get("lb_weekly_mission_block_clear_006");
                                    _missionDesc = Localization.Get("lb_weekly_mission_help1");
                                    break;
                                    
                                case RENVIVIABlockType.STRIPE:
                                    _missionImages[2].SetActive(true);
                                    _labelCondition.text = Localization.Get("lb_weekly_mission_block_clear_stripe");
                                    _missionDesc = Localization.Get("lb_weekly_mission_help2");
                                    break;
                                    
                                case RENVIVIABlockType.FLOWER:
                                    _missionImages[3].SetActive(true);
                                    _labelCondition.text = Localization.Get("lb_weekly_mission_block_clear_flower");
                                    _missionDesc = Localization.Get("lb_weekly_mission_help3");
                                    break;
                                    
                                case RENVIVIABlockType.RAINBOW:
                                    _missionImages[0].SetActive(true);
                                    _spriteBlock[0].spriteName = "block_item_rainbow";
                                    _spriteBlock[0].MakePixelPerfect();
                                    _labelCondition.text = Localization.Get("lb_weekly_mission_block_clear_rainbow");
                                    _missionDesc = Localization.Get("lb_weekly_mission_help4");
                                    break;
                                    
                                case RENVIVIABlockType.RED_BALL:
                                    _missionImages[0].SetActive(true);
                                    _spriteBlock[0].spriteName = "block_07";
                                    _spriteBlock[0].MakePixelPerfect();
                                    _labelCondition.text = Localization.Get("lb_weekly_mission_block_clear_007");
                                    _missionDesc = Localization.Get("lb_weekly_mission_help1");
                                    break;
                            }
                            break;
                        
                        // Combination missions use picture 1 with two sprites side by side, one
                        // for each block in the pair.
                        case RENVIVIAMissionType.BLOCK_HYPER:
                            switch ((RENVIVIACombinationBlockType)(int)_curMission.hyperType)
                            {
                                case RENVIVIACombinationBlockType.STRIPExSTRIPE:
                                    _missionImages[1].SetActive(true);
                                    _spriteBlock[1].spriteName = "block_stripes";
                                    _spriteBlock[2].spriteName = "block_stripes";
                                    _spriteBlock[1].MakePixelPerfect();
                                    _spriteBlock[2].MakePixelPerfect();
                                    _labelCondition.text = Localization.Get("lb_weekly_mission_hyper_combo_001");
                                    _missionDesc = Localization.Get("lb_weekly_mission_help5");
                                    break;
                                    
                                case RENVIVIACombinationBlockType.STRIPExFLOWER:
                                    _missionImages[1].SetActive(true);
                                    _spriteBlock[1].spriteName = "block_stripes";
                                    _spriteBlock[2].spriteName = "block_08_triangle";
                                    _spriteBlock[1].MakePixelPerfect();
                                    _spriteBlock[2].MakePixelPerfect();
                                    _labelCondition.text = Localization.Get("lb_weekly_mission_hyper_combo_002");
                                    _missionDesc = Localization.Get("lb_weekly_mission_help6");
                                    break;
                                    
                                case RENVIVIACombinationBlockType.STRIPExRAINBOW:
                                    _missionImages[1].SetActive(true);
                                    _spriteBlock[1].spriteName = "block_stripes";
                                    _spriteBlock[2].spriteName = "block_item_rainbow";
                                    _spriteBlock[1].MakePixelPerfect();
                                    // This one sprite gets fixed dimensions instead of
                                    // MakePixelPerfect, unlike the same sprite in the other pairs.
                                    _spriteBlock[2].SetDimensions(67, 66);
                                    _labelCondition.text = Localization.Get("lb_weekly_mission_hyper_combo_003");
                                    _missionDesc = Localization.Get("lb_weekly_mission_help5");
                                    break;
                                    
                                case RENVIVIACombinationBlockType.FLOWERxFLOWER:
                                    _missionImages[1].SetActive(true);
                                    _spriteBlock[1].spriteName = "block_08_triangle";
                                    _spriteBlock[2].spriteName = "block_flower";
                                    _spriteBlock[1].MakePixelPerfect();
                                    _spriteBlock[2].MakePixelPerfect();
                                    _labelCondition.text = Localization.Get("lb_weekly_mission_hyper_combo_004");
                                    _missionDesc = Localization.Get("lb_weekly_mission_help7");
                                    break;
                                    
                                case RENVIVIACombinationBlockType.FLOWERxRAINBOW:
                                    _missionImages[1].SetActive(true);
                                    _spriteBlock[1].spriteName = "block_08_triangle";
                                    _spriteBlock[2].spriteName = "block_item_rainbow";
                                    _spriteBlock[1].MakePixelPerfect();
                                    _spriteBlock[2].MakePixelPerfect();
                                    _labelCondition.text = Localization.Get("lb_weekly_mission_hyper_combo_005");
                                    _missionDesc = Localization.Get("lb_weekly_mission_help7");
                                    break;
                                    
                                case RENVIVIACombinationBlockType.RAINBOWxRAINBOW:
                                    _missionImages[1].SetActive(true);
                                    _spriteBlock[1].spriteName = "block_item_rainbow";
                                    _spriteBlock[2].spriteName = "block_item_rainbow";
                                    _spriteBlock[1].MakePixelPerfect();
                                    _spriteBlock[2].MakePixelPerfect();
                                    _labelCondition.text = Localization.Get("lb_weekly_mission_hyper_combo_006");
                                    _missionDesc = Localization.Get("lb_weekly_mission_help5");
                                    break;
                            }
                            break;
                        
                        case RENVIVIAMissionType.CODITIONAL_LEVEL_CLEAR:
                            switch (_curMission.targetLevelCondition)
                            {
                                // The day letter is the last digit of the day of the month, e.g.
                                // the 23rd gives 3. The same value goes to the big letter label
                                // and the condition text, matching GetWeeklyMissionName.
                                case "dayletter":
                                    _missionImages[5].SetActive(true);
                                    // For all three conditional clears the search button appears
                                    // only for today's mission.
                                    _buttonSearch.SetActive(_isToday);
                                    var devnow = TimeManager.instance.GetLocalDateTime();
                                    var todayletter = devnow.Day % 10;
                                    _labelDayLetter.text = todayletter.ToString();
                                    _labelCondition.text = string.Format(Localization.Get("lb_weekly_mission_level_clear_number"), _curMission.missionLevelRangeBegin.ToString(), todayletter.ToString());
                                    _missionDesc = Localization.Get("lb_weekly_mission_help12");
                                    break;
                                    
                                case "ice":
                                    _missionImages[4].SetActive(true);
                                    _buttonSearch.SetActive(_isToday);
                                    _labelCondition.text = string.Format(Localization.Get("lb_weekly_mission_level_clear_ice"), _curMission.missionLevelRangeBegin.ToString());
                                    _missionDesc = Localization.Get("lb_weekly_mission_help14");
                                    break;
                                    
                                case "key":
                                    _missionImages[6].SetActive(true);
                                    _buttonSearch.SetActive(_isToday);
                                    _labelCondition.text = string.Format(Localization.Get("lb_weekly_mission_level_clear_key"), _curMission.missionLevelRangeBegin.ToString());
                                    _missionDesc = Localization.Get("lb_weekly_mission_help13");
                                    break;
                            }
                            break;
                        
                        // Point gathering, medal renewal and point renewal each have their own
                        // picture, 7, 8 and 9.
                        case RENVIVIAMissionType.POINT_GATHERING:
                            _missionImages[7].SetActive(true);
                            _labelCondition.text = Localization.Get("lb_weekly_mission_gather_score");
                            _missionDesc = Localization.Get("lb_weekly_mission_help8");
                            break;
                        
                        case RENVIVIAMissionType.RENEW_MEDAL:
                            _missionImages[8].SetActive(true);
                            _labelCondition.text = string.Format(Localization.Get("lb_weekly_mission_overtake_medal"), _curMission.goal.ToString());
                            _missionDesc = Localization.Get("lb_weekly_mission_help10");
                            break;
                        
                        case RENVIVIAMissionType.RENEW_POINT:
                            _missionImages[9].SetActive(true);
                            _labelCondition.text = string.Format(Localization.Get("lb_weekly_mission_overtake_score"), _curMission.missionLevelRangeBegin.ToString());
                            _missionDesc = Localization.Get("lb_weekly_mission_help9");
                            break;
                    }
                    break;
                }
            }
        }
        else
        {
            // Hides the title and info button so no help can be opened while details are hidden.
            _title.SetActive(false);
            _buttonInfo.SetActive(false);
            _missions[2].SetActive(true);
        }
    }
    
    /// <summary>
    /// Click target for every day button, set up in Start; the index is the day, 0 being Monday.
    /// </summary>
    public void OnButtonClickMission(int index)
    {
        Logger.Log("WeeklyMissionPopup OnButtonClick : " + index);
        SetMissionInfo(index);
    }
    
    /// <summary>
    /// Opens the info popup with the help text of the most recently selected mission.
    /// </summary>
    public void OnButtonClickInfo()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        
        WeeklyMissionInfoPopup popup = PopupManager.instance.ShowPopup<WeeklyMissionInfoPopup>();
        popup.SetInfo(_missionDesc);
    }
    
    /// <summary>
    /// Pushes today's mission to the stage map, closes an open level start popup if there is one,
    /// and runs next. When that popup is open, next is passed to its delegate after the default UI
    /// is restored instead of being called here. On every path the DayTaskPop popup is hidden at
    /// the end.
    /// </summary>
    private void TraceLevels(Action next)
    {
        // Runs first so the stage map already shows today's mission levels before next scrolls or
        // unlocks input.
        UpdateLevels();
        
        if (HorizontalStageController.instance)
        {
            // Only checked when a stage controller exists; without one, next runs at once.
            if (PopupManager.instance.IsPopupShown<LevelStartPopup>())
            {
                LevelStartPopup levelStartPopup = PopupManager.instance.GetPopup<LevelStartPopup>();
                // The delegate restores the level start popup's default UI before running next;
                // the second argument is passed as false.
                levelStartPopup.SetDelegate(() =>
                {
                    // default UI
                    levelStartPopup.SetDefaultUI();
                    // trace
                    if (next != null)
                        next();
                }, false);
                // The popup is hidden after the delegate is set, so the delegate is in place
                // before the hide happens.
                PopupManager.instance.HidePopup(levelStartPopup);
            }
            else
            {
                if (next != null)
                    next();
            }
        }
        else
        {
            if (next != null)
                next();
        }
        
        // hide
        PopupManager.instance.HidePopup<DayTaskPop>();
    }

    /// <summary>
    /// Closes the popups and scrolls the stage map to the level number given by index.
    /// </summary>
    public void OnButtonClickLevel(int index)
    {
        Logger.Log("OnButtonClickLevel = " + index);
        
        TraceLevels(() =>
        {
            // This runs inside TraceLevels, which calls `next` even when no
            // HorizontalStageController exists. In that case there is nothing to scroll.
            if (!HorizontalStageController.instance)
                return;
            // The level number is turned into its stage first, because the scroll call takes both
            // the stage index and the level.
            int stageIndex = HorizontalStageController.instance.GetStageIndex(index);
            HorizontalStageController.instance.SetScrollPosition(stageIndex, index, 0);
        });
    }
    
    /// <summary>
    /// After the player confirms the dialog, lobby input is switched off while TraceLevels runs and
    /// switched back on in its next action.
    /// </summary>
    public void OnButtonClickHighlight()
    {
        LPCommonDialog.ShowOkay(Localization.Get("lb_mission_level_popup"), () =>
        {
            // Turned off inside the dialog callback, so input is only blocked once the player has
            // confirmed.
            LobbyUIControl.instance.SetInputEnabled(false);
            
            TraceLevels(() =>
            {
                LobbyUIControl.instance.SetInputEnabled(true);
            });
        });
    }
    
    /// <summary>
    /// Sends the selected mission to the stage map only when it is today's mission and a stage
    /// controller exists; otherwise nothing happens.
    /// </summary>
    public void UpdateLevels()
    {
        if (_isToday && _curMission != null && HorizontalStageController.instance)
        {
            HorizontalStageController.instance.UpdateWeeklyLevels(_curMission);
        }
    }
#endregion // Mission
}
