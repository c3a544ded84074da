/*
 * Prepares and runs the popup shown before a level starts. InitPopup picks the background, sets
 * the game mode and lays out the title and heart area. SetInfo then stores the player's inventory,
 * builds the level's goal widgets from its mission data, restores booster selections and shows the
 * medal. Tapping a booster goes through SelectItem, which keeps the equipped types in _equipItems,
 * or asks for a shop list when none are owned. Outside the daily mode, the play button spends a
 * regular heart or a heart item, and after a delay sendPlayMsg sends the level start with those
 * boosters. curLevel, set by SetInfo, and the _isCanClick lock are shared by all these steps, so
 * SetInfo must run before the inventory, selection and start calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.Assertions;
using Spine.Unity;
/// <summary>
/// Derives from LPCommonPopup, whose panel, close flag, SetDelegate and base close handling are
/// used here. Most fields below are scene references set in the Unity inspector, and OnDestroy
/// releases them.
/// </summary>
public class LevelStartPopup : LPCommonPopup
{
    /// <summary>
    /// Sprite name shared by every L, T and X flag of a HyperClear goal. It is static, so a change
    /// applies to all instances.
    /// </summary>
    public static String ltx = "block_08_triangle";

    /// <summary>
    /// Shown instead of _heartContainer when the player has no hearts, time-based hearts are off
    /// and the bag holds at least one heart item (see RefreshStartBtn).
    /// </summary>
    [SerializeField]
    private GameObject _itemHeartContainer;
    [SerializeField]
    private GameObject _heartContainer;
    [SerializeField]
    private GameObject _heartPZD;
    /// <summary>
    /// Scaled in by ShowBottle. Its world position is also the end point of the heart-collect
    /// cartoon that OnPlayButtonClicked plays when a heart item is spent.
    /// </summary>
    [SerializeField]
    private GameObject _bottle;

    /// <summary>
    /// Activated when a regular heart is spent. Its Animation clip named playUseHeart sets how long
    /// sendPlayMsg waits, and InitPopup hides it again.
    /// </summary>
    public GameObject _useHeart;
    public GameObject _useHeartBg;

    public UILabel _level;
    /// <summary>
    /// Booster icons in slot order: 0 add-three-moves, 1 rainbow ball, 2 mix ball. The same index
    /// addresses every other per-slot array below. Each icon's parent carries the UIToggle that
    /// SetInfo resets on a level change.
    /// </summary>
    public UISprite[] _items;
    [SerializeField]
    private GameObject[] _itemEffects;
    /// <summary>
    /// Tag sprites per slot. UpdateEvent(bool) drives entries 1 and 2 only.
    /// </summary>
    public UISprite[] _events;
    public UIButton[] _itemButton;
    /// <summary>
    /// Read by SelectItem: a toggle that is on means equip, and off means unequip.
    /// </summary>
    public UIToggle[] _itemToggle;

    [SerializeField]
    private GameObject[] _itemDisable;

    /// <summary>
    /// Count labels shown on paid levels. The _freeCnt labels take their place on free stage
    /// levels.
    /// </summary>
    public UILabel[] _InventoryCnt;

    public UILabel[] _freeCnt;

    /// <summary>
    /// Up to four block goal sprites for a BlockClear mission, each with a child label named count.
    /// </summary>
    public UISprite[] _normalBlock;
    /// <summary>
    /// Friend slots for an EggClear mission, indexed by GetIndexByCategory, each with a child label
    /// named count.
    /// </summary>
    public UISprite[] _friends;

    /// <summary>
    /// Per-slot selection animation and light. SelectItem plays them on equip and stops them on
    /// unequip.
    /// </summary>
    public Animation[] _selectItemAni;
    public Animation[] _selectItemLight;

    public GameObject _rankingListItem;

    /// <summary>
    /// Shares this popup's UIPanel, which Awake assigns. It is hidden while the advance panel is
    /// shown.
    /// </summary>
    public LevelRankingPanel rankPanel;

    /// <summary>
    /// Holds all mission goal widgets. InitPopup parks it at x = 1000 so it stays off screen until
    /// SetClearLevelCondition fills it and moves it back to x = 0.
    /// </summary>
    public GameObject _conditions;
    /// <summary>
    /// One widget per mission type. SetClearLevelCondition hides them all, then shows only the one
    /// matching the level's condition.
    /// </summary>
    public UILabel _goalScore;
    public UILabel _clearJelly;
    public UILabel _moveCake;
    public UILabel _clearBlock;
    public UILabel _clearHyper;
    public UILabel _clearEgg;
    public UILabel _clearThief;
    public UILabel _clearBoss;
    public UILabel _collect;

    /// <summary>
    /// Actor objects in animation-id order. RandomActorIcon keeps only the one at index id - 1
    /// active.
    /// </summary>
    [SerializeField]
    private GameObject[] _actors;

    /// <summary>
    /// Tells the player either to pick boosters or at which level boosters open, depending on
    /// SetInfo's tutorial state.
    /// </summary>
    public UILabel _openInfo;

    /// <summary>
    /// Raised above the popup panel by ChangeDepth, as is _actorPanel.
    /// </summary>
    [SerializeField]
    private UIPanel _conditionPanel;

    [SerializeField]
    private UIPanel _actorPanel;

    /// <summary>
    /// Prefabs that SetClearLevelCondition clones under _clearHyper for HyperClear goals. _hyper
    /// has one sprite, _hyperCombi has two for a combination, and _hyper_threeBomb has three for a
    /// T category.
    /// </summary>
    public GameObject _hyper;
    public GameObject _hyperCombi;
    public GameObject _hyper_threeBomb;

    /// <summary>
    /// Index 0 is the full background and index 1 the smaller one. InitPopup activates exactly one
    /// of them and shows the ranking panel only together with the full one.
    /// </summary>
    [SerializeField]
    private GameObject[] _bgSpriteObj;

    /// <summary>
    /// Per-slot count backgrounds: 40 x 31 when the label reads 99+ or the level is free, and 30 x
    /// 31 for smaller counts.
    /// </summary>
    [SerializeField]
    private UISprite[] _countSprites;

    /// <summary>
    /// Played one after another by ShowAni, 0.02 seconds apart.
    /// </summary>
    public Animation[] _appearAni;

    public GameObject _numberTitle;

    /// <summary>
    /// Played on each accepted play press. playBtnLabel sits at x = -20 while the heart area is
    /// visible, and at the centre when RefreshStartBtn hides that area.
    /// </summary>
    public Animation playBtnAnim;
    public Transform playBtnLabel;

    /// <summary>
    /// medalRope and medal are picked by SetInfo from the level's medal count. medal and medalBg
    /// are also switched by the mode setter.
    /// </summary>
    public UISprite medalRope;

    public UISprite medal;

    public GameObject medalBg;

 

    /// <summary>
    /// Setting the mode also shows the medal and its background for Normal and BearPark, and hides
    /// them for every other mode. SetInfo toggles the medal too, so whichever of the two runs last
    /// decides whether it is visible.
    /// </summary>
    private GameMode _mode;
    public GameMode mode
    {
        set
        {
            this._mode = value;
            switch (value)
            {
                case GameMode.Normal:
                case GameMode.BearPark:
                    medal.gameObject.SetActive(true);
                    medalBg.gameObject.SetActive(true);
                   
                    break;
                default:
                    medal.gameObject.SetActive(false);
                    medalBg.gameObject.SetActive(false);
                    break;
            }
        }
        get
        {
            return _mode;
        }
    }

    /// <summary>
    /// Level the popup currently shows. It is zeroed in Awake and assigned only after SetInfo's
    /// reset checks, so those checks compare the new level with the previous one. Inventory, glow,
    /// selection and start requests read it as an int.
    /// </summary>
    private Calvirix.SecInt curLevel;

    /// <summary>
    /// Booster types the player has equipped. Contains checks keep duplicates out. The list is
    /// cleared when SetInfo gets a different level, and it is sent with the start request.
    /// </summary>
    private List<CommonRewardType> _equipItems;

    /// <summary>
    /// X offsets for BlockClear goal sprites, grouped by goal count: entry 0 for one goal, 1-2 for
    /// two, 3-5 for three and 6-9 for four. A group starts at 0, 1, 3 or 6, so three goals sit at
    /// -106, 0 and 106.
    /// </summary>
    private float[] _clearBlockPos = { 0, -60, 60, -106, 0, 106, -133, -45, 45, 133 };

    /// <summary>
    /// Same grouping as _clearBlockPos, used for cloned HyperClear goals. Two goals start at index
    /// 1 and sit at -60 and 60.
    /// </summary>
    private float[] _clearHyperPos = { 0, -60, 60, -106, 0, 106, -133, -45, 45, 133 };

    /// <summary>
    /// X positions for two and three EggClear friend slots, indexed by each entry's order in the
    /// mission list.
    /// </summary>
    private float[] _eggBlockPosX2 = { -55, 55 };

    private float[] _eggBlockPosX3 = { -117, 0, 117 };

    private int[] _anims = { 1, 2, 3, 3, 1, 3, 1, 2, 3 };

    private bool isLoadingFailed;

    /// <summary>
    /// Level from which booster glows may show. Below it, SetItemEffectStatus hides them.
    /// </summary>
    private int greenLevel = 17;

    /// <summary>
    /// Booster type of the last shop-list request made by RequestItemForStartUp.
    /// ShowLevelStartItemBuyPopup uses it to pick the shop entry.
    /// </summary>
    private CommonRewardType CurItemType;

    /// <summary>
    /// Creates the equip list at construction, so it exists before any SetInfo or selection call.
    /// OnDestroy sets it to null.
    /// </summary>
    public LevelStartPopup()
        : base()
    {
        _equipItems = new List<CommonRewardType>();
    }

    /// <summary>
    /// Zeroing curLevel makes the first SetInfo call for any level other than 0 count as a level
    /// change, which clears the equip list and toggles. The ranking panel is given this popup's
    /// panel here.
    /// </summary>
    public override void Awake() 
    {
        base.Awake();

        curLevel = 0;

        rankPanel._panel = this.panel;
    }

    /// <summary>
    /// Releases the lobby heart-display lock that OnPlayButtonClicked may set when a heart item is
    /// used offline, then drops the scene references. Afterwards _equipItems is null, so no method
    /// that reads it may run.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();

        if (LobbyUIControl.instance != null)
        {
            LobbyUIControl.instance.isLockHeartShow = false;
        }

        _itemHeartContainer = null;
        _heartContainer = null;
        _heartPZD = null;
        _bottle = null;
        _level = null;
        _goalScore = null;
        _clearJelly = null;
        _moveCake = null;
        _clearBlock = null;
        _clearHyper = null;
        _clearEgg = null;
        _clearThief = null;
        _clearBoss = null;
        _collect = null;
        _hyper = null;
        _hyperCombi = null;
        _hyper_threeBomb = null;
        _rankingListItem = null;
        _conditions = null;
        _openInfo = null;
        _numberTitle = null;
        for (var i = 0; i < _itemEffects.Length; i++)
        {
            _itemEffects[i] = null;
        }
        for (var i = 0; i < _items.Length; i++)
        {
            _items[i] = null;
        }
        for (var i = 0; i < _events.Length; i++)
        {
            _events[i] = null;
        }
        for (var i = 0; i < _InventoryCnt.Length; i++)
        {
            _InventoryCnt[i] = null;
        }
        for (var i = 0; i < _freeCnt.Length; i++)
        {
            _freeCnt[i] = null;
        }
        for (var i = 0; i < _normalBlock.Length; i++)
        {
            _normalBlock[i] = null;
        }
        for (var i = 0; i < _friends.Length; i++)
        {
            _friends[i] = null;
        }
        for (var i = 0; i < _selectItemAni.Length; i++)
        {
            _selectItemAni[i] = null;
        }
        for (var i = 0; i < _selectItemLight.Length; i++)
        {
            _selectItemLight[i] = null;
        }
        for (var i = 0; i < _appearAni.Length; i++)
        {
            _appearAni[i] = null;
        }
        for (var i = 0; i < _itemToggle.Length; i++)
        {
            _itemToggle[i] = null;
        }
        for (var i = 0; i < _itemButton.Length; i++)
        {
            _itemButton[i] = null;
        }
        for (var i = 0; i < _itemDisable.Length; i++)
        {
            _itemDisable[i] = null;
        }
        _equipItems.Clear();
        _equipItems = null;

        for (var i = 0; i < _actors.Length; i++)
        {
            _actors[i] = null;
        }
        for (var i = 0; i < _bgSpriteObj.Length; i++)
        {
            _bgSpriteObj[i] = null;
        }
    }

    /// <summary>
    /// Prepares the popup for a level while it is hidden. The GameObject is switched on for the
    /// refresh calls and off again at the end, so the popup stays inactive until it is shown.
    /// Assigning mode runs the setter, which switches the medal, before the title and start-button
    /// refresh read it. EveryDay is the only mode that passes true to RefreshStartBtn, which hides
    /// the heart area, and a mode not listed in the switch gets no title refresh.
    /// </summary>
    public void InitPopup(int level)
    {
           
        if (LPCommon._advancePanelIsShow) //通关预览出现时 用的小的背景图片
        {
            _bgSpriteObj[0].SetActive(false);
            _bgSpriteObj[1].SetActive(true);
            rankPanel.transform.gameObject.SetActive(false);
        }
        else                             // 正常背景图片
        {
            _bgSpriteObj[0].SetActive(true);
            _bgSpriteObj[1].SetActive(false);
            rankPanel.transform.gameObject.SetActive(true);
        }

        // Clears any click lock left over from an earlier start attempt.
        EnableStartButton();

        base.gameObject.SetActive(true);

        // Parks the goal widgets off screen; SetClearLevelCondition moves them back.
        Vector3 pos = _conditions.transform.localPosition;
        pos.x = 1000;
        _conditions.transform.localPosition = pos;

        mode = LPCommon.instance.GetGameModeByLevel(level); //根据关卡查询游戏模式

        switch (mode)
        {
            case GameMode.Normal:
                {
                    RefreshTitle(level);                   
                    RefreshStartBtn(false);
                }
                break;
            case GameMode.Bonus:
                {
                    RefreshTitle(level);
                    RefreshDescription();
                    RefreshStartBtn(false);
                }
                break;
            case GameMode.Event:
                {
                    RefreshTitle(level);
                    RefreshDescription();
                    RefreshStartBtn(false);
                }
                break;
            case GameMode.EveryDay:
                {
                    RefreshTitle(level);
                    RefreshDescription();
                    RefreshStartBtn(true);
                }
                break;
            case GameMode.BearPark:
                {
                    RefreshTitle(level);
                    RefreshStartBtn(false);
                }
                break;
        }

        base.gameObject.SetActive(false);

        _useHeart.SetActive(false);
    }

    /// <summary>
    /// Runs _showBottleScale as a coroutine, so the popup must be active when it is called.
    /// </summary>
    public void ShowBottle()
    {
        StartCoroutine(_showBottleScale());
    }

    /// <summary>
    /// Grows the bottle from scale 0 to 1.3 over 0.3 s with an overshooting ease, waits those 0.3
    /// s, then settles it to 1 over 0.1 s.
    /// </summary>
    IEnumerator _showBottleScale()
    {
        _bottle.transform.localScale = Vector3.zero;
        _bottle.SetActive(true);
        iTween.ScaleTo(_bottle, iTween.Hash("scale", new Vector3(1.3f, 1.3f, 1.3f), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(_bottle, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.1f, "easetype", iTween.EaseType.easeOutQuad));
    }

    /// <summary>
    /// Lays out the heart area under the play button. With true, the heart widgets are hidden and
    /// the label is centred. With false, the label moves left and one of two containers shows. The
    /// heart-item container shows when hearts are at or below zero, time-based hearts are off and
    /// the bag holds a heart item. Otherwise the regular heart container shows with its use
    /// background. The heart-item branch also hides the bottle and leaves _useHeartBg as it was.
    /// </summary>
    public void RefreshStartBtn(bool isShow)
    {
        if (isShow)
        {
            _itemHeartContainer.SetActive(false);
            _heartContainer.SetActive(false);
            _useHeartBg.SetActive(false);

            playBtnLabel.localPosition = Vector3.zero;
        }
        else
        {
            playBtnLabel.localPosition = new Vector3(-20, 0, 0);

            USER_ITEM item = LPCommon.instance.GetBagItem(CommonRewardType.CRT_HEART);

            if (LPCommon.instance.heartCount <= 0 && LPCommon.instance.isTimeBaseHeartEnabled == false && item.nRemainCount > 0)
            {
                _itemHeartContainer.SetActive(true);
                _heartContainer.SetActive(false);
                _bottle.SetActive(false);
            }
            else
            {
                _itemHeartContainer.SetActive(false);
                _heartContainer.SetActive(true);
                _useHeartBg.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Writes the lb_level_start text followed by a level number: beerClickedLevel while the
    /// advance process runs, otherwise index. The mode property then overrides it. Bonus and
    /// EveryDay use fixed localized titles, and BearPark always uses beerClickedLevel. Because it
    /// reads mode, mode must be assigned first, as InitPopup does. Example: Normal level 25 outside
    /// the advance process yields that text plus 25.
    /// </summary>
    public void RefreshTitle(int index)
    {
        if (LPCommon._advanceProcessState)
        {
            _level.text = (Localization.Get("lb_level_start")) + LPCommon.instance.beerClickedLevel;
        }
        else
        {
            _level.text = (Localization.Get("lb_level_start")) + index;
        }

        Vector3 pos = Vector3.zero;
        switch (mode)
        {
            case GameMode.Normal:
                {
                }
                break;
            case GameMode.Bonus:
                {
                    _level.text = Localization.Get("lb_stage_bounds");
                }
                break;
            case GameMode.Event:
                {
                }
                break;
            case GameMode.EveryDay:
                {
                    _level.text = Localization.Get("lb_everyday_level");
                }
                break;
            case GameMode.BearPark:
                {
                    _level.text = (Localization.Get("lb_level_start")) + LPCommon.instance.beerClickedLevel;
                }
                break;
        }
    }

    public void RefreshDescription()
    {

    }

    /// <summary>
    /// Converts the 1-based level to the 0-based index LPCommon expects; level 1 asks for index 0.
    /// </summary>
    public int GetTutorialIndex(int level)
    {
        return LPCommon.instance.GetTutorialIndex(level - 1);
    }
   
    /// <summary>
    /// Stacks the two sub-panels just above this popup. With a popup depth of 10, actors get 11 and
    /// goal widgets get 12, so goals draw over actors.
    /// </summary>
    public void ChangeDepth()
    {
        _actorPanel.depth = panel.depth + 1;
        _conditionPanel.depth = panel.depth + 2;
    }

    /// <summary>
    /// Fills the popup for a level from the player's inventory, and the order of steps matters. The
    /// reset checks compare against the previous curLevel, and the inventory dictionary is stored
    /// before SetInventory reads it. The goals are then built from the level's mission and curLevel
    /// is updated. Only after that are counts and selections re-applied, because they read
    /// curLevel.
    /// </summary>
    public void SetInfo(int level, Dictionary<CommonRewardType, USER_ITEM> lstUserItem)
    {
        // Reopening the same level keeps the equip list and toggles; a new level clears both.
        if (curLevel != level)
        {
            _equipItems.Clear();
        }

        GrowthyController.TrackPlayUIPop(level);

        // Boosters open at LPCommon.StartPanelItemOpenLevel. From that level on, tutorial is -1,
        // which enables the buttons and the active icons. Below it, tutorial is 1, which disables
        // the buttons and shows the inactive icons.
        var tutorial = -1;

        if (level >= LPCommon.StartPanelItemOpenLevel)
        {
            tutorial = -1;
        }
        else
        {
            tutorial = 1;
        }

        Logger.Log("tutorial = " + tutorial);

        for (int i = 0; i < _itemButton.Length; i++)
        {
            _itemButton[i].isEnabled = (tutorial == -1);
        }

        for (int i = 0; i < _items.Length; i++)
        {
            //保留用户选中的物品
            if (curLevel != level)
            {
                // The toggle sits on the icon's parent, not on the icon itself.
                _items[i].transform.parent.GetComponent<UIToggle>().value = false;
            }


        }

        if (tutorial == -1)
        {
            _items[0].spriteName = "move3";
            _items[1].spriteName = "rainbow";
            _items[2].spriteName = "mixball";
        }
        else
        {
            _items[0].spriteName = "move3_inactive";
            _items[1].spriteName = "rainbow_inactive";
            _items[2].spriteName = "mixball_inactive";
        }

        Logger.Log("lstUserItem.Keys count = " + lstUserItem.Keys.Count);

        foreach (var key in lstUserItem.Keys)
        {
            Logger.Log("SetInfo  lstUserItem item = " + key + " count = " + lstUserItem[key].nRemainCount);
        }

        // Stored as the shared inventory. SetInventory, SelectItem, UpdateInventory and the play
        // button read it from LPCommon afterwards.
        LPCommon.instance._dicInventory = lstUserItem;

        SetClearLevelCondition(level);

        if (tutorial == -1)
        {
            _openInfo.text = Localization.Get("lb_levelstart_select_booster");
        }
        else
        {
            // Below the open level, the hint names the level at which boosters unlock.
            _openInfo.text = String.Format(Localization.Get("lb_level_useitem_info"), LPCommon.StartPanelItemOpenLevel);
        }

        curLevel = level;

        // This local mode shadows the property and is looked up again from the level.
        GameMode mode = LPCommon.instance.GetGameModeByLevel(level);

        if (tutorial == 1 && LPCommon.instance.isFreeStageLevel((int)curLevel) == false
            && mode == GameMode.Normal && mode == GameMode.BearPark)
        {
            foreach (var item in _itemDisable)
            {
                item.SetActive(true);
            }

            foreach (var item in _itemToggle)
            {
                item.gameObject.SetActive(false);
            }
        }
        else
        {
            foreach (var item in _itemDisable)
            {
                item.SetActive(false);
            }

            foreach (var item in _itemToggle)
            {
                item.gameObject.SetActive(true);
            }
        }

        // With bInit true, SetInventory re-runs SelectItem for each booster in the inventory. A
        // toggle still on after a reopen restores its equip state, and one with no stock is
        // switched off silently.
        SetInventory(true);

        // The level number is cast straight to a tutorial step. Level 17 also starts the Outside_6
        // step, which UseCallback advances.
        TutorialManager.instance.StartTutorial((TutorialManager.TutorialStep)level,
            false, TutorialControl.TutorialType.LevelStart);

        if (level == 17)
        {
            TutorialManager.instance.StartTutorial(TutorialManager.TutorialStep.Outside_6,
                false, TutorialControl.TutorialType.None);
        }

        // Looks up this level's play record by short key; no record hides the medal and rope.
        // Counts of 3, 2 and 1 each pick their own sprite pair. Any other count leaves the
        // previous sprite names in place while still showing both.
        var levelInfo = LPCommon.instance.userStageLobbyInfo.levelPlayInfo;

        LEVEL_PLAYINFO playInfo;
        levelInfo.TryGetValue((short)level, out playInfo);

        if (playInfo != null)
        {
            medalRope.gameObject.SetActive(true);
            medal.gameObject.SetActive(true);
            if (playInfo.nMedals == 3)
            {
                medalRope.spriteName = "jinpailian";
                medal.spriteName = "jinpai";
            }
            else if (playInfo.nMedals == 2)
            {
                medalRope.spriteName = "yinpailian";
                medal.spriteName = "yinpai";
            }
            else if (playInfo.nMedals == 1)
            {
                medalRope.spriteName = "tongpailian";
                medal.spriteName = "tongpai";
            }
        }
        else
        {
            medalRope.gameObject.SetActive(false);
            medal.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Stores the chosen id in LPCommon._actorRandomName as an ActorName and shows the matching
    /// actor.
    /// </summary>
    void RandomActorIcon(MissionType mtype)
    {
        // _anims holds one entry for each of the nine missions a level has, GoalScore (1) to
        // Collect (9). Actor object i is shown when i + 1 equals the chosen animation id.
        int index = (int)mtype - 1;
        // Example: a mission type with value 4 gives index 3, and _anims[3] = 3, so actor object 2
        // is the only one active. A type value of 0 or above 9 would index outside _anims.
        int animID = _anims[index];

        LPCommon._actorRandomName = (ActorName)animID;

        for (int i = 0; i < _actors.Length; i++)
        {
            if (i + 1 == animID)
            {
                _actors[i].SetActive(true);
            }
            else
            {
                _actors[i].SetActive(false);
            }
        }
    }

    public void ShowAppearAni()
    {
    }

    /// <summary>
    /// Plays the appear animations 0.02 s apart, waiting even for null entries, then waits 0.2 s
    /// before re-enabling lobby input and checking for the next popup. Example: five animations
    /// take 0.1 s plus 0.2 s. The tutorial for the open panel starts one frame after that check.
    /// </summary>
    public IEnumerator ShowAni()
    {
        if (_appearAni != null)
        {
            for (int i = 0; i < _appearAni.Length; i++)
            {
                if (_appearAni[i] != null)
                {
                    _appearAni[i].Play();
                }

                yield return new WaitForSeconds(0.02f);
            }
        }

        yield return new WaitForSeconds(0.2f);

        LobbyUIControl.instance.SetInputEnabled(true, true);

        LPCommon.instance.CheckNextPopupOnLevelStart();

        yield return null;

        TutorialManager.instance.TutorialByOpenStartPanel(curLevel);
    }

    void DestroyItem()
    {

    }

    /// <summary>
    /// Returns during the advance process, leaving the panel as it is. Otherwise it shows the panel
    /// and hands over both lists, with false as the third argument.
    /// </summary>
    public void ShowLevelRanking(List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstFriendLevelScoreRanking, List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstServerLevelScoreRanking)
    {
        if (LPCommon._advanceProcessState)
        {
            return;
        }

        rankPanel.gameObject.SetActive(true);

        rankPanel.SetPanelData(lstFriendLevelScoreRanking, lstServerLevelScoreRanking, false);
    }

    public void HideLevelRanking()
    {
        rankPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Maps a friend category string to a _friends slot. An unknown string gives 0, just like
    /// SALLY, so two unknown entries share slot 0.
    /// </summary>
    public int GetIndexByCategory(string category)
    {
        int index = 0;
        if (category == "SALLY")
        {
            index = 0;
        }
        else if (category == "EDWARD")
        {
            index = 1;
        }
        else if (category == "LEONARD")
        {
            index = 2;
        }
        return index;
    }

    /// <summary>
    /// Builds the goal area from the mission LPCommon returns for index level - 1. The mission is a
    /// dictionary whose condition string names a MissionType, and whose entry under that same
    /// string holds the goal details. All goal widgets are hidden first, so only the current type
    /// shows. A null mission sets isLoadingFailed, which blocks the play button, and a found
    /// mission clears it. Cases that return early because their details are not a list leave the
    /// flag unchanged.
    /// </summary>
    void SetClearLevelCondition(int level)
    {
        Vector3 pos = _conditions.transform.localPosition;
        pos.x = 0;
        _conditions.transform.localPosition = pos;

        _goalScore.gameObject.SetActive(false);

        _clearJelly.gameObject.SetActive(false);

        _moveCake.gameObject.SetActive(false);

        _clearBlock.gameObject.SetActive(false);

        _clearHyper.gameObject.SetActive(false);

        _clearEgg.gameObject.SetActive(false);

        _clearThief.gameObject.SetActive(false);

        _clearBoss.gameObject.SetActive(false);

        _collect.gameObject.SetActive(false);

        Dictionary<string, object> mission = (Dictionary<string, object>)(LPCommon.instance.GetMission(level - 1));

        if (mission != null)
        {
            String condition = (String)mission["condition"];

            MissionType type = (MissionType)EnumHelper.Parse(typeof(MissionType), condition);

            Logger.Log("condition = " + type.ToString());

            // The actor is picked from the mission type alone, before any goal widget is drawn.
            RandomActorIcon(type);

            switch (type)
            {
                case MissionType.GoalScore:

                    // The goal shows only when the detail dictionary has a score key, but the
                    // number comes from the first element of the mission's scores list, read as a
                    // long. N0 adds group separators in the current culture, so 25000 prints as
                    // 25,000 under an English culture.
                    Dictionary<string, object> missionGoal = (Dictionary<string, object>)mission[condition];

                    if (missionGoal.ContainsKey("score"))
                    {
                        _goalScore.gameObject.SetActive(true);

                        _goalScore.text = Localization.Get("lobby_mission_goal_score");

                        _goalScore.AssumeNaturalSize();

                        List<object> scores = (List<object>)(mission["scores"]);
                        int score = (int)((long)scores[0]);

                        UILabel label = _goalScore.transform.Find("score_label").GetComponent<UILabel>();

                        label.text = score.ToString("N0");

                        label.AssumeNaturalSize();
                    }

                    break;

                case MissionType.CakeMove:

                    _moveCake.gameObject.SetActive(true);

                    _moveCake.text = (Localization.Get("lobby_mission_cupcake"));

                    _moveCake.AssumeNaturalSize();

                    break;

                case MissionType.BossClear:
                    // Only the first entry is used, because the loop breaks after one pass. The
                    // generic text and sprite are set first and then replaced per boss category.
                    // An empty list leaves the boss widget hidden.
                    List<object> missions = mission[condition] as List<object>;

                    if (missions == null)
                    {
                        return;
                    }

                    var sprite = _clearBoss.transform.Find("image").GetComponent<UISprite>();

                    foreach (object m in missions)
                    {
                        Dictionary<string, object> mdic = (Dictionary<string, object>)m;
                         String category = (String)mdic["category"];
                        BossCategory cat = (BossCategory)EnumHelper.Parse(typeof(BossCategory), category);

                        _clearBoss.gameObject.SetActive(true);

                        _clearBoss.text = Localization.Get("lobby_mission_event1");

                        sprite.spriteName = "Event05_Block00";

                        switch (cat)
                        {
                            case BossCategory.Sally:   // 萨莉
                                {
                                    _clearBoss.text = Localization.Get("lobby_mission_event1");
                                    sprite.spriteName = "MissionSticker_sally";
                                }
                                break;

                            case BossCategory.Brown:
                                {
                                    _clearBoss.text = Localization.Get("lobby_mission_event5");
                                    sprite.spriteName = "MissionSticker_brown";
                                }
                                break;

                            case BossCategory.Edward:
                                {
                                    _clearBoss.text = Localization.Get("lobby_mission_event2");
                                    sprite.spriteName = "MissionSticker_leonard";
                                }
                                break;

                            case BossCategory.Moon: // 月鲸鱼
                                {
                                    _clearBoss.text = Localization.Get("lobby_mission_event3");
                                    sprite.spriteName = "MissionSticker_moon";
                                }
                                break;

                            case BossCategory.Cony: // 库尼
                                {
                                    _clearBoss.text = Localization.Get("lobby_mission_event4");
                                    sprite.spriteName = "MissionSticker_cony";
                                }
                                break;

                            case BossCategory.Star:
                                {
                                    _clearBoss.text = Localization.Get("lobby_mission_event1");
                                    sprite.spriteName = "Event05_Block00";
                                }
                                break;

                            case BossCategory.Roboot:
                                {
                                    _clearBoss.text = Localization.Get("lobby_mission_event_boss");
                                    sprite.spriteName = "Misstion_boss_roboot_icon";
                                }
                                break;

                            case BossCategory.Ninja:  // 忍者
                                {
                                    _clearBoss.text = Localization.Get("lobby_mission_event_boss");
                                    sprite.spriteName = "Misstion_boss_icon";
                                }
                                break;

                              default:
                                {
                                    _clearBoss.text = Localization.Get("lobby_mission_event1");
                                    sprite.spriteName = "Block_firefly_eff_star01";
                                }
                                break;
                        }

                         break;
                    }

                    _clearBoss.AssumeNaturalSize();

                    break;

                case MissionType.EggClear:

                    List<object> egg = mission[condition] as List<object>;

                    if (egg == null)
                    {
                        return;
                    }

                    var count = egg.Count == 3 ? 3 : egg.Count == 2 ? 1 : 0;

                    _clearEgg.gameObject.SetActive(true);

                    _clearEgg.text = Localization.Get("lobby_mission_friend");

                    _clearEgg.AssumeNaturalSize();

                    // All friend slots are hidden, then one slot per entry is shown, chosen by
                    // category and placed by entry order. Example: entries EDWARD then LEONARD put
                    // slots 1 and 2 at x = -55 and 55. A single entry sits at x = 0, and with four
                    // or more entries each slot keeps its previous x.
                    for (int j = 0; j < _friends.Length; j++)
                    {
                        _friends[j].gameObject.SetActive(false);
                    }

                    for (int j = 0; j < egg.Count; j++)
                    {
                        var emss = (Dictionary<string, object>)egg[j];

                        String category = (String)emss["category"];

                        var index = GetIndexByCategory(category);

                        _friends[index].gameObject.SetActive(true);

                        UILabel _cnt = _friends[index].transform.Find("count").GetComponent<UILabel>();

                        _cnt.text = ((int)((long)emss["threshold"])).ToString();

                        Vector3 scale = _friends[index].transform.localPosition;

                        switch (egg.Count)
                        {
                            case 1:
                                {
                                    scale.x = 0;
                                }
                                break;
                            case 2:
                                {
                                    scale.x = _eggBlockPosX2[j];
                                }
                                break;
                            case 3:
                                {
                                    scale.x = _eggBlockPosX3[j];
                                }
                                break;
                        }

                        _friends[index].transform.localPosition = scale;
                    }

                    break;

                case MissionType.JellyClear:
                    _clearJelly.gameObject.SetActive(true);

                    _clearJelly.text = Localization.Get("lobby_mission_jelly");

                    _clearJelly.AssumeNaturalSize();

                    break;

                case MissionType.BlockClear:

                    List<object> block = mission[condition] as List<object>;

                    if (block == null)
                    {
                        return;
                    }

                    // clearBlockCnt is the first index into _clearBlockPos for this goal count: 6
                    // for four or more goals, 3 for three, 1 for two and 0 for one. Only the first
                    // four goals are drawn; the rest are skipped.
                    var clearBlockCnt = block.Count >= 4 ? 6 : block.Count == 3 ? 3 : block.Count == 2 ? 1 : 0;

                    _clearBlock.gameObject.SetActive(true);

                    _clearBlock.text = Localization.Get("lobby_mission_clear_block");

                    _clearBlock.AssumeNaturalSize();

                    for (int j = 0; j < _normalBlock.Length; j++)
                    {
                        _normalBlock[j].gameObject.SetActive(false);
                    }

                    var normalBlockCnt = 0;
                    foreach (object b in block)
                    {
                        if (normalBlockCnt > 3)
                            continue;

                        var _b = (Dictionary<string, object>)b;

                        var _block = _normalBlock[normalBlockCnt];

                        var _cntLabel = _block.transform.Find("count").GetComponent<UILabel>();

                        _cntLabel.text = ((int)((long)_b["threshold"])).ToString();

                        _block.gameObject.SetActive(true);

                        // The sprite name is block_0 followed by the Category enum value plus one,
                        // so a category with value 2 gives block_03.
                        _block.spriteName = "block_0" + (((int)(Category)EnumHelper.Parse(typeof(Category), (String)_b["category"])) + 1).ToString();

                        var scale = _block.transform.localPosition;
                        scale.x = _clearBlockPos[clearBlockCnt + normalBlockCnt];

                        _block.transform.localPosition = scale;

                        normalBlockCnt++;
                    }

                    break;

                case MissionType.HyperClear:

                    Logger.Log("Condition HyperClear!!!!!!!!!!!!!!!");

                    List<object> hyper = mission[condition] as List<object>;

                    if (hyper == null)
                    {
                        return;
                    }

                    // Removes goal clones left from an earlier call, keeping any child named like
                    // _clearHyper itself. Unity destroys them at the end of the frame, so they are
                    // still present while the new ones are added.
                    foreach (Transform child in _clearHyper.gameObject.transform)
                    {
                        if (_clearHyper.gameObject.name != child.name)
                        {
                            GameObject.Destroy(child.gameObject);
                        }
                    }

                    // Start index into _clearHyperPos, chosen exactly as for BlockClear. At most
                    // four goals are cloned, each at y = -35.
                    var clearHyperCnt = hyper.Count >= 4 ? 6 : hyper.Count == 3 ? 3 : hyper.Count == 2 ? 1 : 0;

                    _clearHyper.gameObject.SetActive(true);

                    var isAllOne = true;

                    var cTotCnt = 0;
                    var tTotCnt = 0;

                    var clearHyperCntA = 0;
                    foreach (object h in hyper)
                    {
                        if (clearHyperCntA > 3)
                            continue;

                        var _h = (Dictionary<string, object>)h;

                        var _category = (HyperCategory)EnumHelper.Parse(typeof(HyperCategory), (String)_h["category"]);

                        List<UISprite> _block = new List<UISprite>();

                        // A combination category (CombFF to CombII) uses the two-sprite
                        // combination prefab and counts toward tTotCnt. Otherwise a T category uses
                        // the three-sprite prefab, and anything else uses the single one. Both of
                        // those count toward cTotCnt.
                        if (_category >= HyperCategory.CombFF && _category <= HyperCategory.CombII)
                        {
                            var _total = NGUITools.AddChild(_clearHyper.gameObject, _hyperCombi);

                            var _tra1 = _total.transform.Find("hyper_01");
                            var _tra2 = _total.transform.Find("hyper_02");

                            if (_tra1)
                            {
                                _block.Add(_tra1.GetComponent<UISprite>());
                            }
                            if (_tra2)
                            {
                                _block.Add(_tra2.GetComponent<UISprite>());
                            }


                            var _cntLabel = _total.transform.Find("count").GetComponent<UILabel>();

                            _cntLabel.text = ((int)((long)_h["threshold"])).ToString();

                            _total.transform.localPosition = new Vector3(_clearHyperPos[clearHyperCnt + clearHyperCntA], -35, 0);

                            tTotCnt += 1;
                        }
                        else
                        {
                            if ((_category & HyperCategory.T) == HyperCategory.T)
                            {
                                var _total = NGUITools.AddChild(_clearHyper.gameObject, _hyper_threeBomb);

                                var _tra1 = _total.transform.Find("hyper_01");
                                var _tra2 = _total.transform.Find("hyper_02");
                                var _tra3 = _total.transform.Find("hyper_03");

                                if (_tra1)
                                {
                                    _block.Add(_tra1.GetComponent<UISprite>());
                                }
                                if (_tra2)
                                {
                                    _block.Add(_tra2.GetComponent<UISprite>());
                                }
                                if (_tra3)
                                {
                                    _block.Add(_tra3.GetComponent<UISprite>());
                                }

                                var _cntLabel = _total.transform.Find("count").GetComponent<UILabel>();

                                _cntLabel.text = ((int)((long)_h["threshold"])).ToString();

                                _total.transform.localPosition = new Vector3(_clearHyperPos[clearHyperCnt + clearHyperCntA], -35, 0);
                            }
                            else
                            {
                                var _total = NGUITools.AddChild(_clearHyper.gameObject, _hyper);

                                var _tra = _total.transform.Find("hyper");

                                if (_tra)
                                {
                                    _block.Add(_tra.GetComponent<UISprite>());
                                }

                                var _cntLabel = _total.transform.Find("count").GetComponent<UILabel>();

                                _cntLabel.text = ((int)((long)_h["threshold"])).ToString();

                                _total.transform.localPosition = new Vector3(_clearHyperPos[clearHyperCnt + clearHyperCntA], -35, 0);
                            }
                            isAllOne = false;

                            cTotCnt += 1;
                        }

                        // Each flag set on the category fills the next sprite of the clone in the
                        // order I, Four, L, T, X. A doubled combination such as CombII fills a
                        // second sprite, so each cloned prefab needs at least as many sprites as
                        // the flags it fills.
                        var _index = 0;
                        if ((_category & HyperCategory.I) == HyperCategory.I)
                        {
                            _block[_index].spriteName = "block_item_rainbow";
                            _index++;
                            if (_category == HyperCategory.CombII)
                            {
                                _block[_index].spriteName = "block_item_rainbow";
                                _index++;
                            }
                        }

                        if ((_category & HyperCategory.Four) == HyperCategory.Four)
                        {
                            _block[_index].spriteName = "block_stripes";
                            _index++;
                            if (_category == HyperCategory.CombFF)
                            {
                                _block[_index].spriteName = "block_stripes";
                                _index++;
                            }
                        }

                        if ((_category & HyperCategory.L) == HyperCategory.L)
                        {
                            _block[_index].spriteName = ltx;
                            _index++;
                            if (_category == HyperCategory.CombLL)
                            {
                                _block[_index].spriteName = ltx;
                                _index++;
                            }
                        }

                        if ((_category & HyperCategory.T) == HyperCategory.T)
                        {
                            _block[_index].spriteName = ltx;
                            _index++;
                            if (_category == HyperCategory.CombTT)
                            {
                                _block[_index].spriteName = ltx;
                                _index++;
                            }
                        }

                        if ((_category & HyperCategory.X) == HyperCategory.X)
                        {
                            _block[_index].spriteName = ltx;
                            _index++;
                            if (_category == HyperCategory.CombXX)
                            {
                                _block[_index].spriteName = ltx;
                                _index++;
                            }
                        }

                        clearHyperCntA++;
                    }

                    // Combination goals together with single ones give lobby_mission_two, and
                    // combinations alone give lobby_mission_cross. Single goals only, or an empty
                    // list, give lobby_mission_clear_block.
                    if (tTotCnt > 0 && cTotCnt > 0)
                    {
                        _clearHyper.text = Localization.Get("lobby_mission_two");
                    }
                    else if (tTotCnt > 0)
                    {
                        _clearHyper.text = Localization.Get("lobby_mission_cross");
                    }
                    else
                    {
                        _clearHyper.text = Localization.Get("lobby_mission_clear_block");
                    }

                    break;

                case MissionType.ThiefClear:

                    _clearThief.gameObject.SetActive(true);

                    _clearThief.text = Localization.Get("lobby_mission_sally") + " ";   //加空格是因为原位置编排文字偏左

                    _clearThief.AssumeNaturalSize();

                    var _tf = _clearThief.transform.Find("image");
                    var _icon = _tf.GetComponent<UISprite>();

                    // Centres the label and icon as one group with 10 units between them. Example:
                    // a label 200 wide and an icon 40 wide give logo_width 250. The label moves to
                    // x = 125 - 100 = 25 and the icon to x = -125 relative to it, at y = -14.
                    // Widths are ints, so odd halves are truncated.
                    var logo_width = _clearThief.width + _icon.width + 10;

                    _clearThief.transform.localPosition = new Vector2(logo_width / 2 - _clearThief.width / 2, -14);

                    _tf.localPosition = new Vector2(-logo_width / 2, 0);

                    break;

                case MissionType.Collect:
                    List<object> collect = mission[condition] as List<object>;

                    if (collect == null)
                    {
                        return;
                    }

                    _collect.gameObject.SetActive(true);

                    var _icn = _collect.transform.Find("icon").GetComponent<UISprite>();

                    // Only the first collect entry is read. Its CollectCategory value is appended
                    // to both the icon sprite name and the localization key, so value 3 yields
                    // Event05_Block03 and lobby_mission_collect_3.
                    Dictionary<string, object> _collectCnt = (Dictionary<string, object>)collect[0];

                    String collectCategory = (String)_collectCnt["category"];

                    CollectCategory _cat = (CollectCategory)EnumHelper.Parse(typeof(CollectCategory), collectCategory);

                    String _c = ((int)_cat).ToString();

                    _icn.spriteName = "Event05_Block0" + _c;

                    _collect.text = Localization.Get("lobby_mission_collect_" + _c);

                    break;
            }

            isLoadingFailed = false;
        }
        else
        {
            isLoadingFailed = true;
        }
    }

    /// <summary>
    /// Shows a slot's glow only when the count is above zero, the current level is at least
    /// greenLevel and isShow is true. Example: on level 12 with 5 boosters the glow stays off.
    /// SelectItem passes false on equip and true on unequip, so a glow marks a booster that is
    /// owned but not equipped.
    /// </summary>
    void SetItemEffectStatus(int index, int count = 0, bool isShow = false)
    {
        if (count > 0 && (int)curLevel >= greenLevel)
        {
            _itemEffects[index].SetActive(isShow);
        }
        else
        {
            _itemEffects[index].SetActive(false);
        }
    }

    /// <summary>
    /// Refreshes booster counts from LPCommon.instance._dicInventory. Free stage levels swap the
    /// count labels for the free labels and widen every background. Each booster found in the
    /// inventory then has its background resized again by its own count. Keys other than the three
    /// boosters are ignored. With bInit true, each booster found is re-selected through SelectItem
    /// without sound or analytics.
    /// </summary>
    public void SetInventory(bool bInit = false)
    {
        Logger.Log("SetInventory");

        if (LPCommon.instance.isFreeStageLevel((int)curLevel) == true)
        {
            for (int i = 0; i < _InventoryCnt.Length; i++)
            {
                _InventoryCnt[i].gameObject.SetActive(false);
                _freeCnt[i].gameObject.SetActive(true);

                _countSprites[i].SetDimensions(40,31);
            }
        }
        else
        {
            for (int i = 0; i < _InventoryCnt.Length; i++)
            {
                _InventoryCnt[i].gameObject.SetActive(true);
                _freeCnt[i].gameObject.SetActive(false);
            }
        }

        foreach (var _key in LPCommon.instance._dicInventory.Keys)
        {
            var _item = LPCommon.instance._dicInventory[_key];
            var _cntStr = string.Empty;
            switch (_key)
            {
                case CommonRewardType.CRT_ADDMOVE_THREE:
                    // Example: 150 add-move boosters show 99+ on a 40-wide background, and 7 show
                    // 7 on a 30-wide one.
                    if (_item.nRemainCount > 99)
                    {
                        _cntStr = "99+";

                        _countSprites[0].SetDimensions(40, 31);
                    }
                    else
                    {
                        _cntStr = _item.nRemainCount.ToString();

                        _countSprites[0].SetDimensions(30, 31);
                    }

                    SetItemEffectStatus(0, (int)_item.nRemainCount, true);

                    _InventoryCnt[0].text = _cntStr;

                    if (bInit)
                    {
                        SelectItem(CommonRewardType.CRT_ADDMOVE_THREE, true);

                    }
                    break;
                case CommonRewardType.CRT_RAINBOW_BALL:

                    if (_item.nRemainCount > 99)
                    {
                        _cntStr = "99+";

                        _countSprites[1].SetDimensions(40, 31);
                    }
                    else
                    {
                        _cntStr = _item.nRemainCount.ToString();

                        _countSprites[1].SetDimensions(30, 31);
                    }

                    SetItemEffectStatus(1, (int)_item.nRemainCount, true);

                    _InventoryCnt[1].text = _cntStr;

                    if (bInit)
                    {
                        SelectItem(CommonRewardType.CRT_RAINBOW_BALL, true);

                    }
                    break;
                case CommonRewardType.CRT_MIX_BALL:
                    if (_item.nRemainCount > 99)
                    {
                        _cntStr = "99+";

                        _countSprites[2].SetDimensions(40, 31);
                    }
                    else
                    {
                        _cntStr = _item.nRemainCount.ToString();

                        _countSprites[2].SetDimensions(30, 31);
                    }

                    SetItemEffectStatus(2, (int)_item.nRemainCount, true);

                    _InventoryCnt[2].text = _cntStr;
                    if (bInit)
                    {
                        SelectItem(CommonRewardType.CRT_MIX_BALL, true);

                    }
                    break;

            }
        }
    }

    public void SetDefaultUI()
    {

    }

    public void OnCloseButtonClicked()
    {
        OnClosePopupButtonClicked();
    }

    /// <summary>
    /// Ignored while clicks are locked. If the base close flag is already set, only the analytics
    /// event is sent. Otherwise it unlocks the heart display and lobby input, re-enables the start
    /// button and registers the callback below before the base close runs.
    /// </summary>
    public override void OnClosePopupButtonClicked()
    {
        if (_isCanClick == false)
        {
            return;
        }

        NewbieDotController.Send("popup", "touch", GetName(), "close");

        if (close == true)
        {
            return;
        }

        LobbyUIControl.instance.isLockHeartShow = false;

        LobbyUIControl.instance.SetInputEnabled(true, true);

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);

        EnableStartButton();

        // Outside the advance process, the callback calls the empty SetDefaultUI. For a daily
        // level, with the network reachable and a lobby present, it also calls NewLobbyControl's
        // OnEveryDayLevelClick.
        SetDelegate(() =>
            {
                if (!LPCommon._advanceProcessState)
                {
                    SetDefaultUI();

                    if (mode == GameMode.EveryDay && NetworkProxy.isNetWorkReachable() && NewLobbyControl.instance != null) //每日关卡 进行判断
                    {
                        NewLobbyControl.instance.OnEveryDayLevelClick();
                    }
                }
            }, false);

        base.OnClosePopupButtonClicked();
    }

    /// <summary>
    /// Advances the Outside_6 tutorial step started for level 17; the result argument is ignored.
    /// </summary>
    void UseCallback(int result)
    {
        TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_6, false);
    }

    /// <summary>
    /// Only slot 0 passes UseCallback, and SelectItem calls it only in the free stage branch, with
    /// -1.
    /// </summary>
    public void SelectItem01()
    {
        if (_isCanClick == false)
        {
            return;
        }

        SelectItem(CommonRewardType.CRT_ADDMOVE_THREE, false, UseCallback);
    }

    public void SelectItem02()
    {
        if (_isCanClick == false)
        {
            return;
        }

        SelectItem(CommonRewardType.CRT_RAINBOW_BALL);
    }

    public void SelectItem03()
    {
        if (_isCanClick == false)
        {
            return;
        }

        SelectItem(CommonRewardType.CRT_MIX_BALL);
    }

    /// <summary>
    /// Maps the type to slot 0, 1 or 2 (anything else falls to 0) and acts on the toggle's current
    /// value. When the toggle is on, a free stage level equips regardless of count and runs
    /// callback, and a positive count equips without it. A zero count switches the toggle off. A
    /// user tap then asks for the shop list, while during init the method calls itself again, takes
    /// the off branch and unequips quietly. When the toggle is off, the type is removed, the
    /// animations stop and the glow may show again. bInit suppresses sounds and the touch analytics
    /// event.
    /// </summary>
    void SelectItem(CommonRewardType type, bool bInit = false, Action<int> callback = null)
    {
        int index = 0;
        if (type == CommonRewardType.CRT_ADDMOVE_THREE)
        {
            index = 0;
        }
        else if (type == CommonRewardType.CRT_RAINBOW_BALL)
        {
            index = 1;
        }
        else if (type == CommonRewardType.CRT_MIX_BALL)
        {
            index = 2;
        }

        if (!bInit)
        {
            NewbieDotController.Send("popup", "touch", GetName(), "item");
        }

        if (_itemToggle[index].value == true)
        {
            if (LPCommon.instance._dicInventory.ContainsKey(type))
            {
                if (LPCommon.instance.isFreeStageLevel((int)curLevel) == true)
                {
                    if (!bInit)
                        {
                            Speaker.instance.Play(SoundTags.LB_FX_ITEM_EQUIP);
                        }

                        if (!_equipItems.Contains(type))
                        {
                            _equipItems.Add(type);
                        }

                        SetItemEffectStatus(index,
                            (int)LPCommon.instance._dicInventory[type].nRemainCount, false);

                        _selectItemAni[index].Play();

                        _selectItemLight[index].gameObject.SetActive(true);

                        _selectItemLight[index].Play();

                        if (callback != null)
                        {
                            callback(-1);
                        }
                }
                else if (LPCommon.instance._dicInventory[type].nRemainCount > 0)
                {


                    if (!bInit)
                    {
                        Speaker.instance.Play(SoundTags.LB_FX_ITEM_EQUIP);
                    }

                    if (!_equipItems.Contains(type))
                    {
                        _equipItems.Add(type);
                    }

                    SetItemEffectStatus(index,
                        (int)LPCommon.instance._dicInventory[type].nRemainCount, false);

                    _selectItemAni[index].Play();

                    _selectItemLight[index].gameObject.SetActive(true);

                    _selectItemLight[index].Play();
                }
                else
                {
                    _itemToggle[index].value = false;

                    if (!bInit)
                    {
                        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

                        RequestItemForStartUp(type);
                    }
                    else
                    {
                        SelectItem(type, true);
                    }
                }
            }
            else
            {
                // A booster missing from the inventory is only logged; the toggle stays on and
                // nothing is equipped.
                Logger.LogError("The key is not in inventory!!!!");
            }
        }
        else
        {
            if (_equipItems.Contains(type))
            {
                _equipItems.Remove(type);
            }

            Logger.Log("Un equip item = " + type);

            if (!bInit)
            {
                Speaker.instance.Play(SoundTags.LB_FX_ITEM_UNEQUIP);
            }

            SetItemEffectStatus(index,
                (int)LPCommon.instance._dicInventory[type].nRemainCount, true);

            _selectItemAni[index].Stop();

            _selectItemLight[index].gameObject.SetActive(false);

            _selectItemLight[index].Stop();
        }
    }

    public void OnPlayLevelPopStartButtonSound()
    {
        OnPlayButtonClicked();
    }


    /// <summary>
    /// Click lock shared by the handlers here. It is cleared on a start attempt and restored by
    /// EnableStartButton, which is also invoked by name two seconds later.
    /// </summary>
    bool _isCanClick = true;
    public void EnableStartButton()
    {
        Logger.Log("EnableButton");

        _isCanClick = true;
    }

    /// <summary>
    /// Returns at once when the network is reachable. Otherwise it sends a request through
    /// NetworkController to use one heart item.
    /// </summary>
    void OfflineUseHearItem()
    {
        if (NetworkProxy.isNetWorkReachable())
        {
            return;
        }

        REQ_UseInven msg = new REQ_UseInven();

        msg.rewardID = CommonRewardType.CRT_HEART;

        msg.num = 1;

        NetworkController.instance.HttpAsyncCall(msg, true);
    }

    /// <summary>
    /// Starts a level once its checks pass. Stage.FirstIn and Stage.FirstShowFreeItem are set on
    /// every accepted press, even when a later check returns. Daily mode has its own branch and
    /// returns before the heart logic. After that, the press is refused when offline while the
    /// advance panel shows, or when the mission failed to load.
    /// </summary>
    public void OnPlayButtonClicked()
    {
        if (_isCanClick == false)
        {
            return;
        }

        NewbieDotController.Send("popup", "touch", GetName(), "start");

        Speaker.instance.Play(SoundTags.LB_FX_PLAYBUTTON);

        playBtnAnim.Play();

        Stage.FirstIn = true;
        Stage.FirstShowFreeItem = true;

        // Daily level: with a pending reward, the challenge-times purchase goes through
        // EveryDayLevelPopup. Without one, the button locks for 2 s and the daily start request is
        // sent. When no more plays are allowed, a message shows instead.
        if (mode == GameMode.EveryDay)
        {
            if (LPCommon.instance._everyDayCanEnable)
            {
                if (LPCommon.instance._everyDayReward != null)
                {
                    PopupManager.instance.GetPopup<EveryDayLevelPopup>().BuyEveryDayChallengeTimes(LPCommon.instance._everyDayReward);
                }
                else
                {
                    _isCanClick = false;

                    Invoke("EnableStartButton", 2);

                    SendEveryDayPlayMsg();
                }
            }
            else
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_everyday_Max_times"));
            }

            return;
        }

        if (LPCommon._advancePanelIsShow && NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }

        if (isLoadingFailed)
        {
            Logger.Log("Loading map file is failed. : " + curLevel);
            return;
        }

        // No hearts and no time-based hearts, so a heart item is used instead. Online, the count
        // comes from the shared inventory, which must hold a heart key. Offline, it comes from
        // local storage, and a positive count locks the lobby heart display and sends the offline
        // use request.
        if (LPCommon.instance.heartCount <= 0 && LPCommon.instance.isTimeBaseHeartEnabled == false)
        {
            int itemCount = 0;
            if (NetworkProxy.isNetWorkReachable())
            {
                var heart = LPCommon.instance._dicInventory[CommonRewardType.CRT_HEART];
                itemCount = (int)heart.nRemainCount;
            }
            else
            {
                itemCount = NetworkProxy.instance.storage.getItemCount(CommonRewardType.CRT_HEART);
                if (itemCount > 0)
                {
                    LobbyUIControl.instance.isLockHeartShow = true;
                    OfflineUseHearItem();
                }
            }

            // With a heart item, clicks lock for 2 s, and the collect cartoon flies from the bag
            // button to the bottle. The sound plays at 0.5 s and the start request at 1.4 s.
            // Without one, offline play shows a message and online play opens the heart shop.
            if (itemCount > 0)
            {
                _isCanClick = false;

                Invoke("EnableStartButton", 2);

                PopupManager.instance.ShowPopup<HeartCollectCartoonPopup>(() =>
                {
                    PopupManager.instance.GetPopup<HeartCollectCartoonPopup>().PlayShowBag(NewLeftBottomPanel.instance.GetBagButtonPosition(),
                                                                                        _bottle.transform.position);
                });

                Invoke("playHeartSound", 0.5f);

                Invoke("sendPlayMsg", 1.4f);
            }
            else
            {
                if (!NetworkProxy.isNetWorkReachable())
                {
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lobby_not_enough_heart"));
                }
                else
                {
                    LobbyUIControl.instance.OnHeartShopButtonClicked();
                }
            }
        }
        else
        {
            // Reached with hearts left, or with time-based hearts on, even at zero hearts. Clicks
            // lock for 2 s, the heart timer stops and the count drops by one, clamped at 0. A
            // recovery time of 1800 applies only when exactly 5 hearts were held: 5 hearts give 4
            // and 1800, and 3 hearts give 2 and -1. SetHeart stores the result only while
            // time-based hearts are off.
            _isCanClick = false;

            Invoke("EnableStartButton", 2);

            LPCommon.instance.CancelHeartTimer();

            int nCnt = LPCommon.instance.heartCount - 1;

            if (nCnt < 0)
            {
                nCnt = 0;
            }

            long localRecoveryTime = -1;
            if (LPCommon.instance.heartCount == 5)
            {
                localRecoveryTime = 1800;
            }
            _useHeart.SetActive(true);

            Animation useHeartAni = _useHeart.GetComponent<Animation>();

            // With an Animation on _useHeart, lobby input is disabled, and the start request waits
            // for the length of the playUseHeart clip; sendPlayMsg turns input back on. Without
            // one, the request is sent at once.
            if (useHeartAni)
            {
                useHeartAni.Play();

                LobbyUIControl.instance.SetInputEnabled(false, true);

                Invoke("sendPlayMsg", useHeartAni["playUseHeart"].length);
                Invoke("playHeartSound", 0.5f);
            }
            else
            {
                sendPlayMsg();
            }

            if (!LPCommon.instance.isTimeBaseHeartEnabled)
            {
                LPCommon.instance.SetHeart(false, false, nCnt, localRecoveryTime, LobbyUIControl.instance.UpdateHeart);
            }
        }
    }

    /// <summary>
    /// Called by name through Invoke, as are sendPlayMsg and EnableStartButton, so renaming any of
    /// them breaks those string calls without a compile error.
    /// </summary>
    void playHeartSound()
    {
        Speaker.instance.Play(SoundTags.IG_FX_LEVEL_CLICK);
    }

    /// <summary>
    /// Re-enables lobby input, then sends up to three requests in order. A give-up goes first when
    /// called from the Stage scene with the selected level not completed. A shop list (type 1, show
    /// 2) follows when online, and the level start comes last. On free stage levels, the equipped
    /// boosters replace the contents of LPCommon.instance.FreeUseItem and stay out of the request.
    /// Otherwise they travel in equippedItemIdList.
    /// </summary>
    void sendPlayMsg()
    {
        LobbyUIControl.instance.SetInputEnabled(true, true);

        if (LPCommon._curScene == "Stage" && !LPCommon.instance.isSelectedLevelCompleted)
        {
            REQ_V200_GiveUp msgGiveUp = new REQ_V200_GiveUp();

            // txId is the milliseconds from 1970-01-01, shifted forward by TimeUtils.gzHour hours,
            // to the local time. One hour past that shifted epoch gives 3600000.
            DateTime dt1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddHours(TimeUtils.gzHour);

            msgGiveUp.txId = (long)((TimeManager.instance.GetLocalDateTime() - dt1970).TotalMilliseconds);
            msgGiveUp.reason = 1;
            msgGiveUp.levelNo = (short)LPCommon.instance.startGameInfo.mapID;
            msgGiveUp.inGameStat = StageControl.instance.GetGameStat();

            NetworkController.instance.HttpAsyncCall(msgGiveUp, true);
        }

        if (NetworkProxy.isNetWorkReachable())
        {
            REQ_ShopItemsList msg = new REQ_ShopItemsList();

            msg.userNo = LPCommon.instance.user._number;
            msg.stype = 1;
            msg.showType = 2;  
            NetworkController.instance.HttpAsyncCall(msg, true);
        }

        REQ_V180_LevelStart _levelStart = new REQ_V180_LevelStart();

        _levelStart.levelId = (short)curLevel;

        if (LPCommon.instance.isFreeStageLevel((int)curLevel) == true)
        {
            LPCommon.instance.FreeUseItem.Clear();
            for (int i = 0; i < _equipItems.Count; i++)
            {
                LPCommon.instance.FreeUseItem.Add((ushort)_equipItems[i]);
            }
        }
        else
        {
            _levelStart.equippedItemIdList = LPCommon.instance.GetCommonRewardTypeList(_equipItems);
        }

        NetworkController.instance.HttpAsyncCall(_levelStart, true);

        TutorialManager.instance.NextStepByClickPlay((int)curLevel);
    }
    /// <summary>
    /// Daily counterpart of sendPlayMsg with the same give-up rule, followed by a daily start
    /// request carrying the equipped boosters. It sets no level id, has no free stage handling and
    /// leaves lobby input alone.
    /// </summary>
    public void SendEveryDayPlayMsg()
    {
        if (LPCommon._curScene == "Stage" && !LPCommon.instance.isSelectedLevelCompleted)
        {
            REQ_V200_GiveUp msgGiveUp = new REQ_V200_GiveUp();

            DateTime dt1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddHours(TimeUtils.gzHour);

            msgGiveUp.txId = (long)((TimeManager.instance.GetLocalDateTime() - dt1970).TotalMilliseconds);
            msgGiveUp.reason = 1;
            msgGiveUp.levelNo = (short)LPCommon.instance.startGameInfo.mapID;
            msgGiveUp.inGameStat = StageControl.instance.GetGameStat();

            NetworkController.instance.HttpAsyncCall(msgGiveUp, true);
        }

        REQ_DailyLevelLevelStart _levelStart = new REQ_DailyLevelLevelStart();

        _levelStart.equippedItemIdList = LPCommon.instance.GetCommonRewardTypeList(_equipItems);

        NetworkController.instance.HttpAsyncCall(_levelStart, true);

    }


    /// <summary>
    /// Finds the first level-start shop entry whose reward type equals CurItemType. If none
    /// matches, data stays null and is passed on as is. The top UI is highlighted, and the buy
    /// popup is reset, filled, given its DestroyItem as delegate and shown. Its close button is
    /// re-anchored in the show callback.
    /// </summary>
    public void ShowLevelStartItemBuyPopup()
    {
        ShopItemData data = null;

        for (int i = 0; i < LPCommon.instance._levelStartItems.Count; i++)
        {
            ShopItemData temp = LPCommon.instance._levelStartItems[i];
            if (temp.rewardTypeId == CurItemType)
            {
                data = temp;
                break;
            }
        }

        LobbyUIControl.instance._topUI.SetHighLight(true, false);

        ShopItemBuyPopup popup = PopupManager.instance.GetPopup<ShopItemBuyPopup>();
        popup.FuckInit();

        popup.InitPopup(data);
        
        popup.SetDelegate(popup.DestroyItem,false);

        popup.ShowPopup(() => { popup.BlueCloseButtonChangeAnchor(); }, 0.1f);
    }

    /// <summary>
    /// Offline, it shows a hint and returns before CurItemType changes. Otherwise it records the
    /// type and requests the shop list with show type 3, unlike the show type 2 request sent on
    /// play.
    /// </summary>
    void RequestItemForStartUp(CommonRewardType type)
    {
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }

        CurItemType = type;

        REQ_ShopItemsList msg = new REQ_ShopItemsList();

        msg.userNo = LPCommon.instance.user._number;
        msg.stype = 1;
        msg.showType = 3;

        NetworkController.instance.HttpAsyncCall(msg, true);
    }

    /// <summary>
    /// The add-three-moves booster opens the friend coin oven instead of sending a request. Other
    /// types, when online, ask for the one-time goods list of that item type.
    /// </summary>
    void RequestPurchaseInfo(CommonRewardType type)
    {
        if (type == CommonRewardType.CRT_ADDMOVE_THREE)
        {
            LobbyUIControl.instance.ShowFriendCoinOven();
        }
        else
        {
            if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            {
                return;
            }

            REQ_V130_GetGameGoodsListByItemType msg = new REQ_V130_GetGameGoodsListByItemType();

            msg.nUserNo = LPCommon.instance.user._number;
            msg.itemType = type;
            msg.nGoodsType = (int)GameGoodsType.OneTime;

            NetworkController.instance.HttpAsyncCall(msg, true);
        }
    }

    /// <summary>
    /// Handles a purchase result for the rainbow and mix ball slots; other item types are ignored.
    /// Labels cap at 999+ here, not 99+ as in SetInventory, and the background is not resized. The
    /// toggle is switched on and SelectItem runs. SelectItem reads LPCommon.instance._dicInventory
    /// rather than msg, so it equips only when that dictionary already holds a positive count.
    /// </summary>
    public void CompleteBuyItem(RES_V130_BuyGameItemGoods msg)
    {

        if (msg.nItemType == CommonRewardType.CRT_RAINBOW_BALL)
        {
            var _cntStr = string.Empty;
            if (msg.nItemCount > 999)
            {
                _cntStr = "999+";
            }
            else
            {
                _cntStr = msg.nItemCount.ToString();
            }

            _InventoryCnt[1].text = _cntStr;

            _itemToggle[1].value = true;

            SelectItem(msg.nItemType);
        }
        else if (msg.nItemType == CommonRewardType.CRT_MIX_BALL)
        {
            var _cntStr = string.Empty;

            if (msg.nItemCount > 999)
            {
                _cntStr = "999+";
            }
            else
            {
                _cntStr = msg.nItemCount.ToString();
            }

            _InventoryCnt[2].text = _cntStr;

            _itemToggle[2].value = true;

            SelectItem(msg.nItemType);
        }
    }

    /// <summary>
    /// Rewrites the count labels of the boosters present in the shared inventory, capped at 999+.
    /// It changes neither backgrounds nor selections.
    /// </summary>
    public void UpdateInventory()
    {
        if (LPCommon.instance._dicInventory.ContainsKey(CommonRewardType.CRT_RAINBOW_BALL))
        {
            var _cntStr = string.Empty;

            if (LPCommon.instance._dicInventory[CommonRewardType.CRT_RAINBOW_BALL].nRemainCount > 999)
            {
                _cntStr = "999+";
            }
            else
            {
                _cntStr = LPCommon.instance._dicInventory[CommonRewardType.CRT_RAINBOW_BALL].nRemainCount.ToString();
            }

            _InventoryCnt[1].text = _cntStr;
        }

        if (LPCommon.instance._dicInventory.ContainsKey(CommonRewardType.CRT_MIX_BALL))
        {
            var _cntStr = string.Empty;

            if (LPCommon.instance._dicInventory[CommonRewardType.CRT_MIX_BALL].nRemainCount > 999)
            {
                _cntStr = "999+";
            }
            else
            {
                _cntStr = LPCommon.instance._dicInventory[CommonRewardType.CRT_MIX_BALL].nRemainCount.ToString();
            }

            _InventoryCnt[2].text = _cntStr;
        }

        if (LPCommon.instance._dicInventory.ContainsKey(CommonRewardType.CRT_ADDMOVE_THREE))
        {
            var _cntStr = string.Empty;

            if (LPCommon.instance._dicInventory[CommonRewardType.CRT_ADDMOVE_THREE].nRemainCount > 999)
            {
                _cntStr = "999+";
            }
            else
            {
                _cntStr = LPCommon.instance._dicInventory[CommonRewardType.CRT_ADDMOVE_THREE].nRemainCount.ToString();
            }

            _InventoryCnt[0].text = _cntStr;

            Logger.Log("UpdateInventory CRT_ADDMOVE_THREE = " + _InventoryCnt[0].text);
        }

    }

    /// <summary>
    /// The parameterless overload does nothing; the tutorial-aware overload below is private.
    /// </summary>
    public void UpdateEvent()
    {
    }

    /// <summary>
    /// Handles booster tags for slots 1 and 2. During a tutorial, every visible tag is hidden.
    /// Otherwise, for each ball type, AdjustGoodsEventByItemType gets the arguments 2 and 0 and
    /// four callbacks: show the tag as sale_tag, show it as event_tag, hide it, or do nothing. Slot
    /// 0 gets no tag handling.
    /// </summary>
    void UpdateEvent(bool isTutorial)
    {
        if (isTutorial == true)
        {
            foreach (var _event in _events)
            {
                if (_event.gameObject.activeSelf)
                {
                    _event.gameObject.SetActive(false);
                }
            }
        }
        else
        {

            LPCommon.instance.AdjustGoodsEventByItemType(CommonRewardType.CRT_RAINBOW_BALL, 
            2, 0, ()=> 
            {
                if (!_events[1].gameObject.activeSelf)
                {
                    _events[1].gameObject.SetActive(true);
                }

                _events[1].spriteName = "sale_tag";
            },()=> 
            {
                if (!_events[1].gameObject.activeSelf)
                {
                    _events[1].gameObject.SetActive(true);
                }

                _events[1].spriteName = "event_tag";
            },()=> 
            {
                if (_events[1].gameObject.activeSelf)
                {
                    _events[1].gameObject.SetActive(false);
                }
            },()=> 
            {
                ;
            });

            LPCommon.instance.AdjustGoodsEventByItemType(CommonRewardType.CRT_MIX_BALL, 
            2, 0, ()=> 
            {
                if (!_events[2].gameObject.activeSelf)
                {
                    _events[2].gameObject.SetActive(true);
                }

                _events[2].spriteName = "sale_tag";
            },()=> 
            {
                if (!_events[2].gameObject.activeSelf)
                {
                    _events[2].gameObject.SetActive(true);
                }

                _events[2].spriteName = "event_tag";
            },()=> 
            {
                if (_events[2].gameObject.activeSelf)
                {
                    _events[2].gameObject.SetActive(false);
                }
            },()=> 
            {
                ;
            }); 
        }
    }

    /// <summary>
    /// Advances the Outside_6 tutorial step, turns lobby input back on and opens the help popup.
    /// </summary>
    public void OnClickHelpButton()
    {
        if (_isCanClick == false)
        {
            return;
        }

        NewbieDotController.Send("popup", "touch", GetName(), "help");

        UseCallback(-1);

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        LobbyUIControl.instance.SetInputEnabled(true, true);

        PopupManager.instance.ShowPopup<LevelStartHelpPopup>(null);
    }

    /// <summary>
    /// The ranking tab buttons forward to the ranking panel only while clicks are not locked.
    /// </summary>
    public void OnServerBtnClick()
    {
        if (_isCanClick == false)
        {
            return;
        }

        rankPanel.OnServerBtnClick();
    }

    public void OnPartnerBtnClick()
    {

        if (_isCanClick == false)
        {
            return;
        }

        rankPanel.OnPartnerBtnClick();
    }
    public void OnRecoBtnClick()
    {
        if (_isCanClick == false)
        {
            return;
        }

        rankPanel.OnRecoBtnClick();
    }
}
