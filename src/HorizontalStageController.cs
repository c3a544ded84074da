using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

#if UNITY_IPHONE
using RENVIVIA;
#elif UNITY_ANDROID
using RENVIVIA;
#else
#endif

using MiniJSON;

/// <summary>
/// Horizontal stage controller.
/// </summary>
public class HorizontalStageController : MonoBehaviour 
{
    public static readonly int DEFAULT_HEIGHT_ONE = 6144;
    public static readonly int DEFAULT_HEIGHT_TWO = 4096;
    
    public static HorizontalStageController instance { get; private set; }

    public GameObject _stageListItem;
    public UIDraggablePanel _scroll;
	[HideInInspector]
    public List<HorizontalStageData> _listItems = new List<HorizontalStageData>();
	public Action _updateAction;
    public UIPanel _panel;
    public bool _isLevelView = true;
    public float curScale;

    [SerializeField]
    private SpringPanel _spring;
    private bool isStar = false;

    private List<HorizontalStageData> dataList = new List<HorizontalStageData>();
    private int maxLevel;
    private Dictionary<int,int> _dicLevel = new Dictionary<int, int>();

    private void Awake()
    {
        instance = this;

        float w = UITools.GetScreenWidth();
        curScale = w / 920;
    }

    private void Start()
    {
        _scroll.onDragFinished = OnDragFinished;
    }

    public void LerpPosition()
    {
        
    }

    public void OnDragFinished(bool isAutoScroll)
    {
        int curIndex = GetCurrentIndex();
        if (_listItems.Count < curIndex + 1)
            return;

        if (!isAutoScroll)
            Speaker.instance.Play(SoundTags.IG_FX_RIFFLE);

        UpdatePosition();

        if (_scroll.mList.Count == 0)
            return;

        // 길이 조정
        float highestY = 0;
        float lowestY = _scroll.getMinY() - highestY - 138 + 127; 
        Vector3 localPos = _scroll.transform.localPosition;

        if (localPos.y > highestY)
        {
            localPos = new Vector3(localPos.x, highestY, localPos.z);
            _scroll.DisableSpring();
            SpringPanel.Begin(_scroll.gameObject, localPos, 10.0f, delegate()
            {
                
            }, null);
        }
        else if (localPos.y < -lowestY + 25 )
        {
            localPos = new Vector3(localPos.x, -lowestY + 25, localPos.z);
            _scroll.DisableSpring();
            SpringPanel.Begin(_scroll.gameObject, localPos, 10.0f, delegate()
            {
                
            }, null);
        }
    }

    public int GetCount()
    {
        if (_listItems != null)
            return _listItems.Count;

        return 0;
    }

    public void UpdatePosition()
    {
        if (_updateAction != null)
            _updateAction();

        _scroll.UpdateCurrentPosition();
        UpdateStagePosition();
    }

    public void UpdateStagePosition()
    {
        foreach (HorizontalStage stage in _scroll.mList)
        {
            stage.OnUpdatePosition();
        }
    }

    public void InitButtonAnim()
    {
        foreach (HorizontalStage stage in _scroll.mList)
        {
            stage.InitButtonAnim();
        }
    }

    public int GetStageCount()
    {
        return _listItems.Count;
    }

    public int GetLevelCount()
    {
        if (_listItems.Count == 0)
            return 0;

        int count = 0;
        foreach (HorizontalStageData stageData in _listItems)
        {
            count += stageData.GetLevelCount();
        }

        return count;
    }

    /// <summary>
    /// 레벨에 맞는 index를 구한다.
    /// </summary>
    public int GetStageIndex(int level)
    {
        int index = -1;

        GameMode mode = LPCommon.instance.GetGameModeByLevel(level);

        if (mode == GameMode.Bonus)
        {
            index = level - 10001;
        }
        else if (mode == GameMode.Normal)
        {
            foreach (var item in _listItems)
            {
                if (level >= item.startLevel && level <= item.endLevel)
                {
                    index = item.index;
                    break;
                }
            }
        }

        return index;
    }

    public int GetCurrentIndex()
    {
        int curIndex = -1;

        curIndex = _scroll.getCurrentIndexByY(-_scroll.transform.localPosition.y + _scroll.CellHeight / 2);
        
        return curIndex;
    }

    public HorizontalStageData GetCurrentStageData()
    {
        int curIndex = GetCurrentIndex();
        if (_listItems.Count > 0 && curIndex != -1)
        {
            return _listItems[curIndex];
        }

        return null;
    }

    public HorizontalStageData GetCurrentStage()
    {
        int curIndex = GetCurrentIndex();
        return curIndex != -1 ? _listItems[curIndex] : null;
    }

    public HorizontalStageData GetStageData(int index)
    {
        if (index >= 0 && index < _listItems.Count)
            return _listItems[index];

        return null;
    }

    public void OnDestroy()
    {
        RemoveAll();
        instance = null;
        _stageListItem = null;
        _scroll = null;
        _updateAction = null;
        _panel = null;
        _spring = null;
        _listItems = null;
    }

    void UpdateLevelInfo()
    {
        maxLevel = 1;
        foreach (var item in _listItems)
        {
            for (int i = 0; i < item.levelCount; i++)
            {
                LevelData data = item.lstLevel[i];
                _dicLevel[data.level] = i;
                maxLevel = Mathf.Max(maxLevel, data.level);
            }

            if (item.bonus != null)
            {
                _dicLevel[item.bonus.level] = item.levelCount;
            }
        }
    }

    public void UpdateStageIndex()
    {
        for (int i = 0; i < _listItems.Count; i++)
        {
            _listItems[i].index = i;
        }
    }

    /// <summary>
    /// 유져스테이지 로비 Info 설정
    /// </summary>
    public void SetUserStageLobbyInfo(RES_UserStageLobbyInfo_v244 msg)
    {
        LPCommon.instance.userStageLobbyInfo = msg;

        if (_listItems.Count == 0)
            return;

        CheckValidStage();
        UpdateLevelInfo();

        // NOTE : 이 시점보다 뒤에 Activity event 체크나 retention 보상 체크 등을 해주어야함
        if (LPCommon.instance.curLevel != msg.nCurrentLevel)
            LPCommon.instance.curLevelLast = LPCommon.instance.curLevel;

        LPCommon.instance.curLevel = msg.nCurrentLevel;

        if (LPCommon.instance.curLevel >= 8 && !LPCommon._activityFirst == true && LPCommon._activityInfoV236 != null && LPCommon._activityInfoV236.activityList != null && LPCommon._activityInfoV236.activityList.Count > 0)
        {
            LPCommon.instance.ActivityEvent =
            () =>
            {
                PopupManager.instance.ShowPopup<ActivityPopup>().SetInfo(LPCommon._activityInfoV236).ignoreEscape = true;
            };
        }
        LPCommon._activityFirst = true;

        int maxValue = 0;

        foreach (var item in msg.levelPlayInfo.Keys)
        {
            if (item > 10000)
            {
                continue;
            }
            maxValue = Mathf.Max(item, maxValue);
        }

        if (LPCommon.instance.isSelectedLevelCompleted && LPCommon.instance.lastLevel == maxValue)
            LPCommon.instance.lastUnlockLevel = maxValue + 1;
        else
        {
            LPCommon.instance.lastLevel = maxValue + 1;
            LPCommon.instance.lastUnlockLevel = -1;
        }

        LPCommon.instance.lastUnlockStage = msg.nLastUnlockStage <= _listItems.Count ? msg.nLastUnlockStage : _listItems.Count;

        // 이제 레벨 갱신을 해준다
        foreach (var item in _scroll.mList)
        {
            HorizontalStage stage = item as HorizontalStage;
            if (stage != null)
                stage.refreshLock(false);
        }

        if (!LPCommon._advanceProcessState)
        {
            if (_dicLevel.ContainsKey(LPCommon.instance.startGameInfo.mapID))
            {
                LPCommon.instance.selectedLevel = LPCommon.instance.startGameInfo.mapID;
            }
            else if (_dicLevel.ContainsKey(LPCommon.instance.lastLevel))
            {
                LPCommon.instance.selectedLevel = LPCommon.instance.lastLevel;
            }
            else
            {
                LPCommon.instance.selectedLevel = maxLevel;
            }
        }

        for (int i = 0; i < _listItems.Count; i++)
        {
            _listItems[i].SetUserStageLobbyInfo(msg);
        }

        NewLobbyControl.instance.chapterList.UpdateData();

        if (_listItems[_listItems.Count - 1].index == LPCommon.instance.lastUnlockStage)
        {
            _scroll.totalHeightIncrement = -1177;
        }
        else
        {
            _scroll.totalHeightIncrement = -677;
        }

        if (!FuncOpenHelper.instance.InitShownFunc())
        {
            FuncOpenHelper.instance.UpdateShownFunc();
        }

        if (!FuncOpenHelper.instance.InitOpenedFunc())
        {
            FuncOpenHelper.instance.UpdateNewOpenFunc();
        }
    }

    /// <summary>
    /// 스테이지 가격 갱신
    /// </summary>
    public void SetStageOpenPriceInfo(RES_StageOpenPriceInfo msg)
    {
        if (_listItems.Count == 0)
            return;

        STAGE_OPEN_PRICEINFO_LIST tmpData = null;
        for(int i  = 0; i < _listItems.Count; i++)
        {
            if(msg.mapStageOpenPrice.TryGetValue((ushort)(i + 1), out tmpData))
                _listItems[i].SetStageOpenPriceInfo(tmpData);
        }
    }

    public HorizontalStage getHorizontalStageItem(int index)
    {
        foreach (HorizontalStage item in _scroll.mList)
        {
            if(item._stageData.index == index)
                return item;
        }

        return null;
    }

    public void InitStageList()
    {
        _scroll.transform.localPosition = Vector3.zero;
        _scroll.panel.clipOffset = Vector2.zero;

        if (NewStageLevelTool.instance == null)
        {
            _scroll.Init(_listItems.Count, curScale, null, null);
            _scroll.mCallback = delegate(LPUIListItem item, int index)
            {
                if (index < _listItems.Count)
                {
                    HorizontalStage hStage = (HorizontalStage)item;

                    if (hStage._controller == null)
                        hStage._controller = this;

                    hStage.SetStageData(_listItems[index], index == _listItems.Count - 1, _isLevelView, false, index == _listItems.Count - 2);

                    if (LPCommon.instance.isSelectedLevelCompleted && !LPCommon._advanceProcessState)
                    {
                        hStage.CheckMoveLevel();
                    }
                }
            };

            if (LPCommon.instance.lastUnlockLevel == -1)
                SetScrollPosition(GetStageIndex(LPCommon.instance.selectedLevel), LPCommon.instance.selectedLevel, _listItems.Count);
            else
                SetScrollPosition(GetStageIndex(LPCommon.instance.lastLevel), LPCommon.instance.lastLevel, _listItems.Count);
        }
        else
        {
            _scroll.Init(_listItems.Count, curScale, delegate(LPUIListItem item, int index)
            {
                if (index < _listItems.Count)
                {
                    HorizontalStage hStage = (HorizontalStage)item;

                    if(hStage._controller == null)
                        hStage._controller = this;

                    hStage.SetStageData(_listItems[index], index == _listItems.Count - 1, _isLevelView, false, index == _listItems.Count - 2);

                    if (LPCommon.instance.isSelectedLevelCompleted && !LPCommon._advanceProcessState)
                    {
                        hStage.CheckMoveLevel();
                    }
                }
            },
            delegate(LPUIListItem item, int index)
            {
                // NOTE : Stage 관리 툴 일때만 저장을 해준다
                if (index < _listItems.Count)
                {
                    HorizontalStage hStage = (HorizontalStage)item;
                    hStage.SaveStageData();
                    if (LPCommon.instance.isSelectedLevelCompleted && !LPCommon._advanceProcessState)
                    {
                        hStage.CheckMoveLevel();
                    }
                }
            });
        }

        if( LPCommon._isShowEveryDayLevel )
        {
           LPCommon._isShowEveryDayLevel = false;
           NewLobbyControl.instance.OnEveryDayLevelClick();
        }
    }

    public void ShowTutorial817()
    {
        if (LPCommon.instance.isTutorial817Show)
        {
            LPCommon.instance.isTutorial817Show = false;
            TutorialManager.instance.StartTutorial(TutorialManager.TutorialStep.Outside_16, true);
        }
    }

    public void AddStage(HorizontalStageData stageData = null)
    {
        if (_listItems.Contains(stageData))
            return;

        if (stageData == null)
        {
            stageData = new HorizontalStageData();
            MapData map = new MapData();
            map.allHeight = _listItems.Count < 2 ? DEFAULT_HEIGHT_ONE : DEFAULT_HEIGHT_TWO;
            map.allWidth = 920;
            map.spriteName = _listItems.Count < 2 ? "map001" : "map002";
            stageData.lstMap.Add(map);
        }

        if(stageData.intro != string.Empty && NewStageLevelTool.instance != null)
        {
            stageData.introTexture = NewStageLevelTool.instance.GetIntroTexture(stageData.intro);
        }

        _listItems.Add(stageData);
        UpdateStageIndex();

        // 기존 데이터에도 추가
        if (stageData.lstMap.Count > 0)
            _scroll.mapHeightDic[stageData.index] = stageData.lstMap[0].allHeight * curScale;
        else
            _scroll.mapHeightDic[stageData.index] = DEFAULT_HEIGHT_ONE;

        UpdateStage();
        UpdatePosition();
    }

    /// <summary>
    /// 오픈 후 스테이지 컴잉순을 앞에 넣어줌
    /// </summary>
    public void InsertStageBeforeComingSoon(HorizontalStageData stageData = null)
    {
        if (_listItems.Contains(stageData))
            return;

        if (stageData == null)
        {
            stageData = new HorizontalStageData();
            MapData map = new MapData();
            map.allHeight = _listItems.Count < 2 ? DEFAULT_HEIGHT_ONE : DEFAULT_HEIGHT_TWO;
            map.allWidth = 920;
            map.spriteName = _listItems.Count < 2 ? "map001" : "map002";
            stageData.lstMap.Add(map);
        }

        int insertIndex = Mathf.Max(_listItems.Count-1, 0);
        _listItems.Insert(insertIndex, stageData);
        UpdateStageIndex();
        UpdateStage();
        UpdatePosition();
    }

    public void RemoveStage(int index)
    {
        Logger.Log("RemoveStage index = " + index + ", Count = " + _listItems.Count);

        if (index < _listItems.Count)
        {
            _listItems.RemoveAt(index);

            Logger.Log("Removed");
        }

        UpdateStage();
        if (index > 0 && index >= _listItems.Count)
            GoToPosition(_listItems.Count - 1, 10.0f);

        UpdatePosition();
    }

    public void UpdateStage()
    {
        _scroll.UpdateItem(_listItems.Count, curScale, true);
    }

    public void UpdateStageByIndex(int index)
    {
        if (_listItems.Count <= index)
            return;

        _scroll.UpdateItemByIndex(index);
    }

    public void SaveStage()
    {
        _scroll.SaveItem();
    }

    public void RemoveAll()
    {
        _listItems.Clear();
    }

    public void MoveStageLeft(int index)
    {
        if (_listItems.Count < 2 || index == 0)
            return;

        int leftIndex = index - 1;

        HorizontalStageData leftStageData = _listItems[index];
        _listItems.RemoveAt(index);
        _listItems.Insert(leftIndex, leftStageData);
        UpdateStageIndex();

        _scroll.UpdateItem();
        UpdatePosition();
    }

    public void MoveStageRight(int index)
    {
        if (_listItems.Count < 2 || index >= _listItems.Count - 1)
            return;

        int rightIndex = index + 1;

        HorizontalStageData rightStageData = _listItems[index];
        _listItems.RemoveAt(index);
        _listItems.Insert(rightIndex, rightStageData);
        UpdateStageIndex();

        _scroll.UpdateItem();
        UpdatePosition();
    }

    float GetScrollPosByLevel(int curStage, int level)
    {
        float h = 0;
        for (int i = 0; i < curStage; ++i)
        {
            if (_scroll.mapHeightDic.ContainsKey(i))
                h += _scroll.mapHeightDic[i];
        }

        HorizontalStageData data = GetStageData(curStage);
        if (data.startLevel != level && (data.bonus == null || data.bonus.level != level))
        {
            Vector3 prevPos = Vector3.zero;
            Vector3 curPos = Vector3.zero;
            foreach (var lvlData in data.lstLevel)
            {
                if (data.startLevel == lvlData.level)
                    prevPos = lvlData.pos;
                if (level == lvlData.level)
                    curPos = lvlData.pos;
            }

            if (prevPos != Vector3.zero && curPos != Vector3.zero)
                h += Convert.ToInt32((curPos.y - prevPos.y) * curScale);

            // 해당 채프터의 스타트 위치를 위에서 보여준다.
            h -= 308;
            h -= 50;
        }
        else
        {
            if (data.startLevel != 1 || (data.bonus != null && data.bonus.level == level))
            {
                if (data.isLocked)
                {
                    h -= 713;
                }
                else if (data.bonus != null && data.bonus.level == level)
                {
                    h += _scroll.mapHeightDic[curStage];
                    h -= 713;
                }
                else
                {
                    h-= 353;
                }
            }
        }

        if (h < 0)
            h = 0;

        return -h;
    }

    public void SetScrollPosition(int curStage, int level, int maxStage = 0)
    {
        float h = GetScrollPosByLevel(curStage, level);
        _scroll.transform.localPosition = new Vector2(0, h);
        _scroll.panel.clipOffset = new Vector2(0, Mathf.Abs(h));

        UpdatePosition();
    }

    public void SelectView(bool isLevelView)
    {
        _isLevelView = isLevelView;

        UpdateStage();
        UpdateStagePosition();
    }

    public void CheckValidStage()
    {
        // 유효하지 않은 스테이지 삭제
        // -1은 마지막 TBD 스테이지를 체크하기 위함

        if (LPCommon.instance.maxOpenChapter != _listItems.Count - 1)
        {
            int diff = _listItems.Count - LPCommon.instance.maxOpenChapter - 1;
            if (diff > 0)
            {
                _listItems.RemoveRange(LPCommon.instance.maxOpenChapter, diff);
            }
            LPCommon.instance.maxOpenChapter = _listItems.Count - 1;
        }
        UpdateStageIndex();

        LPCommon.instance.stageInfo.lastMapID = _listItems[_listItems.Count - 2].endLevel; // 마지막에 컴잉순이 더 있으므로 len-2 인덱스에 있는 것을 가져온다.
    }

    public void Read()
    {
        Logger.Log("Read");

        TextAsset mapData = (TextAsset)LPDownload.instance.Load(LPDownload.eResourceType.MAPDATA, "UnifiedMapInfo");

        Dictionary<string, object> testDic = (Dictionary<string, object>)Json.Deserialize(mapData.text);

        object obj = null;
        List<object> levelList = null;

        if (testDic.TryGetValue("levels", out obj) == true)
        {
            levelList = (List<object>)obj;
        }

        Stream mStream = null;
        try
        {
            if (NewStageLevelTool.instance != null)
            {
                Byte[] bytes = File.ReadAllBytes("Assets/Resources/StageData/StageInfo.bytes");
                mStream = new MemoryStream(bytes);
            }
            else
            {
                TextAsset asset = LPDownload.instance.Load(LPDownload.eResourceType.MAPDATA, "StageInfo") as TextAsset;
                if (asset == null)
                    asset = Resources.Load("StageData/StageInfo") as TextAsset;

                mStream = new MemoryStream(asset.bytes);
            }
        }
        catch (IOException e)
        {
            Logger.Log(e.Message + "\n Cannot open file.");
            return;
        }
        BinaryReader br = new BinaryReader(mStream);
        try
        {
            RemoveAll();

            int stageCount = br.ReadInt32();
            int maxEndLevel = 0;
            for (int i = 0; i < stageCount; ++i)
            {
                HorizontalStageData data = new HorizontalStageData();
                data.chapter = br.ReadString();
                data.title = br.ReadString();
                data.titleColor.r = br.ReadByte();
                data.titleColor.g = br.ReadByte();
                data.titleColor.b = br.ReadByte();
                data.titleShadow.r = br.ReadByte();
                data.titleShadow.g = br.ReadByte();
                data.titleShadow.b = br.ReadByte();
                data.intro = br.ReadString();
                data.index = br.ReadInt32();

                bool hasGate = br.ReadBoolean();
                if (hasGate)
                {
                    GateData gate = new GateData();
                    gate.spriteName = br.ReadString();
                    gate.pos.x = br.ReadSingle();
                    gate.pos.y = br.ReadSingle();
                    gate.pos.z = br.ReadSingle();
                    gate.depth = br.ReadInt32();
                    gate.value = br.ReadSingle();
                    data.gate = gate;
                }

                bool hasBonus = br.ReadBoolean();
                if (hasBonus)
                {
                    BonusData bonus = new BonusData();
                    bonus.level = br.ReadInt32();
                    bonus.spriteName = br.ReadString();
                    bonus.pos.x = br.ReadSingle();
                    bonus.pos.y = br.ReadSingle();
                    bonus.pos.z = br.ReadSingle();
                    bonus.rotate.x = br.ReadSingle();
                    bonus.rotate.y = br.ReadSingle();
                    bonus.rotate.z = br.ReadSingle();
                    bonus.depth = br.ReadInt32();
                    bonus.flip = (UISprite.Flip)br.ReadInt32();
                    bonus.direction = (HorizontalBonus.RoadDirection)br.ReadInt32();
                    data.bonus = bonus;
                }

                int levelCount = br.ReadInt32();
                for (int j = 0; j < levelCount; ++j)
                {
                    LevelData level = new LevelData();
                    level.level = br.ReadInt32();

                    if (levelList != null && levelList.Count >= level.level)
                    {
                        try
                        {
                            Dictionary<string, object> levelDic = (Dictionary<string, object>)levelList[level.level - 1];
                            string levelType = (string)levelDic["condition"];
                            level.type = (MissionType)EnumHelper.Parse(typeof (MissionType), levelType);
                        }
                        catch (Exception)
                        {
                            Logger.Log("levelData.level = " + level.level + ", levelData.type = " + level.type);
                        }
                    }

                    level.spriteName = br.ReadString();
                    level.pos.x = br.ReadSingle();
                    level.pos.y = br.ReadSingle();
                    level.pos.z = br.ReadSingle();
                    level.depth = br.ReadInt32();
                    level.value = br.ReadSingle();
                    data.lstLevel.Add(level);
                }

                levelCount = br.ReadInt32();
                for (int j = 0; j < levelCount; ++j)
                {
                    RoadData road = new RoadData();
                    road.category = br.ReadInt32();
                    road.prefix = br.ReadString();
                    road.pos.x = br.ReadSingle();
                    road.pos.y = br.ReadSingle();
                    road.pos.z = br.ReadSingle();
                    road.width = br.ReadSingle();
                    data.lstRoad.Add(road);
                }

                levelCount = br.ReadInt32();
                for (int j = 0; j < levelCount; ++j)
                {
                    DecoData deco = new DecoData();
                    deco.spriteName = br.ReadString();
                    deco.pos.x = br.ReadSingle();
                    deco.pos.y = br.ReadSingle();
                    deco.pos.z = br.ReadSingle();
                    deco.scale.x = br.ReadSingle();
                    deco.scale.y = br.ReadSingle();
                    deco.scale.z = br.ReadSingle();
                    deco.rotate.x = br.ReadSingle();
                    deco.rotate.y = br.ReadSingle();
                    deco.rotate.z = br.ReadSingle();
                    deco.depth = br.ReadInt32();
                    deco.flip = (UISprite.Flip)br.ReadInt32();
                    data.lstDeco.Add(deco);
                }
                levelCount = br.ReadInt32();
                for (int j = 0; j < levelCount; ++j)
                {
                    DecoData deco = new DecoData();
                    deco.spriteName = br.ReadString();
                    deco.pos.x = br.ReadSingle();
                    deco.pos.y = br.ReadSingle();
                    deco.pos.z = br.ReadSingle();
                    deco.scale.x = br.ReadSingle();
                    deco.scale.y = br.ReadSingle();
                    deco.scale.z = br.ReadSingle();
                    deco.rotate.x = br.ReadSingle();
                    deco.rotate.y = br.ReadSingle();
                    deco.rotate.z = br.ReadSingle();
                    deco.depth = br.ReadInt32();
                    deco.flip = (UISprite.Flip)br.ReadInt32();
                    data.lstBG.Add(deco);
                }
                levelCount = br.ReadInt32();
                for (int j = 0; j < levelCount; ++j)
                {
                    DecoData deco = new DecoData();
                    deco.spriteName = br.ReadString();
                    deco.pos.x = br.ReadSingle();
                    deco.pos.y = br.ReadSingle();
                    deco.pos.z = br.ReadSingle();
                    deco.scale.x = br.ReadSingle();
                    deco.scale.y = br.ReadSingle();
                    deco.scale.z = br.ReadSingle();
                    deco.rotate.x = br.ReadSingle();
                    deco.rotate.y = br.ReadSingle();
                    deco.rotate.z = br.ReadSingle();
                    deco.depth = br.ReadInt32();
                    deco.flip = (UISprite.Flip)br.ReadInt32();
                    data.lstIntroDeco.Add(deco);
                }
                levelCount = br.ReadInt32();
                for (int j = 0; j < levelCount; ++j)
                {
                    AniData ani = new AniData();
                    ani.spriteName = br.ReadString();
                    ani.pos.x = br.ReadSingle();
                    ani.pos.y = br.ReadSingle();
                    ani.pos.z = br.ReadSingle();
                    ani.scale.x = br.ReadSingle();
                    ani.scale.y = br.ReadSingle();
                    ani.scale.z = br.ReadSingle();
                    ani.rotate.x = br.ReadSingle();
                    ani.rotate.y = br.ReadSingle();
                    ani.rotate.z = br.ReadSingle();
                    ani.depth = br.ReadInt32();
                    ani.flip = (UISprite.Flip)br.ReadInt32();
                    ani.aniState = br.ReadString();
                    ani.pivot = (UIWidget.Pivot)br.ReadInt32();
                    ani.speed = br.ReadSingle();
                    data.lstAni.Add(ani);
                }
                levelCount = br.ReadInt32();
                for (int j = 0; j < levelCount; ++j)
                {
                    AniData ani = new AniData();
                    ani.spriteName = br.ReadString();
                    ani.pos.x = br.ReadSingle();
                    ani.pos.y = br.ReadSingle();
                    ani.pos.z = br.ReadSingle();
                    ani.scale.x = br.ReadSingle();
                    ani.scale.y = br.ReadSingle();
                    ani.scale.z = br.ReadSingle();
                    ani.rotate.x = br.ReadSingle();
                    ani.rotate.y = br.ReadSingle();
                    ani.rotate.z = br.ReadSingle();
                    ani.depth = br.ReadInt32();
                    ani.flip = (UISprite.Flip)br.ReadInt32();
                    ani.aniState = br.ReadString();
                    ani.pivot = (UIWidget.Pivot)br.ReadInt32();
                    ani.speed = br.ReadSingle();
                    data.lstIntroAni.Add(ani);
                }
                levelCount = br.ReadInt32();
                for (int j = 0; j < levelCount; ++j)
                {
                    SpriteData sprite = new SpriteData();
                    sprite.spriteName = br.ReadString();
                    sprite.pos.x = br.ReadSingle();
                    sprite.pos.y = br.ReadSingle();
                    sprite.pos.z = br.ReadSingle();
                    sprite.scale.x = br.ReadSingle();
                    sprite.scale.y = br.ReadSingle();
                    sprite.scale.z = br.ReadSingle();
                    sprite.rotate.x = br.ReadSingle();
                    sprite.rotate.y = br.ReadSingle();
                    sprite.rotate.z = br.ReadSingle();
                    sprite.depth = br.ReadInt32();
                    sprite.flip = (UISprite.Flip)br.ReadInt32();
                    sprite.fps = br.ReadInt32();
                    data.lstSprite.Add(sprite);
                }
                levelCount = br.ReadInt32();
                for (int j = 0; j < levelCount; ++j)
                {
                    SpriteData sprite = new SpriteData();
                    sprite.spriteName = br.ReadString();
                    sprite.pos.x = br.ReadSingle();
                    sprite.pos.y = br.ReadSingle();
                    sprite.pos.z = br.ReadSingle();
                    sprite.scale.x = br.ReadSingle();
                    sprite.scale.y = br.ReadSingle();
                    sprite.scale.z = br.ReadSingle();
                    sprite.rotate.x = br.ReadSingle();
                    sprite.rotate.y = br.ReadSingle();
                    sprite.rotate.z = br.ReadSingle();
                    sprite.depth = br.ReadInt32();
                    sprite.flip = (UISprite.Flip)br.ReadInt32();
                    sprite.fps = br.ReadInt32();
                    data.lstIntroSprite.Add(sprite);
                }
                levelCount = br.ReadInt32();
                for (int j = 0; j < levelCount; ++j)
                {
                    BalloonData balloon = new BalloonData();
                    balloon.spriteName = br.ReadString();
                    balloon.pos.x = br.ReadSingle();
                    balloon.pos.y = br.ReadSingle();
                    balloon.pos.z = br.ReadSingle();
                    balloon.scale.x = br.ReadSingle();
                    balloon.scale.y = br.ReadSingle();
                    balloon.scale.z = br.ReadSingle();
                    balloon.rotate.x = br.ReadSingle();
                    balloon.rotate.y = br.ReadSingle();
                    balloon.rotate.z = br.ReadSingle();
                    balloon.depth = br.ReadInt32();
                    balloon.flip = (UISprite.Flip)br.ReadInt32();
                    balloon.width = br.ReadInt32();
                    balloon.height = br.ReadInt32();
                    balloon.text = br.ReadString();
                    balloon.size = br.ReadInt32();
                    data.lstBalloon.Add(balloon);
                }
                levelCount = br.ReadInt32();
                for (int j = 0; j < levelCount; ++j)
                {
                    BalloonData balloon = new BalloonData();
                    balloon.spriteName = br.ReadString();
                    balloon.pos.x = br.ReadSingle();
                    balloon.pos.y = br.ReadSingle();
                    balloon.pos.z = br.ReadSingle();
                    balloon.scale.x = br.ReadSingle();
                    balloon.scale.y = br.ReadSingle();
                    balloon.scale.z = br.ReadSingle();
                    balloon.rotate.x = br.ReadSingle();
                    balloon.rotate.y = br.ReadSingle();
                    balloon.rotate.z = br.ReadSingle();
                    balloon.depth = br.ReadInt32();
                    balloon.flip = (UISprite.Flip)br.ReadInt32();
                    balloon.width = br.ReadInt32();
                    balloon.height = br.ReadInt32();
                    balloon.text = br.ReadString();
                    balloon.size = br.ReadInt32();
                    data.lstIntroBalloon.Add(balloon);
                }
                levelCount = br.ReadInt32();
                for (int j = 0; j < levelCount; ++j)
                {
                    MapData map = new MapData();
                    map.spriteName = br.ReadString();
                    map.pos.x = br.ReadSingle();
                    map.pos.y = br.ReadSingle();
                    map.pos.z = br.ReadSingle();
                    map.scale.x = br.ReadSingle();
                    map.scale.y = br.ReadSingle();
                    map.scale.z = br.ReadSingle();
                    map.rotate.x = br.ReadSingle();
                    map.rotate.y = br.ReadSingle();
                    map.rotate.z = br.ReadSingle();
                    map.depth = br.ReadInt32();
                    map.allHeight = br.ReadInt32();
                    map.allWidth = br.ReadInt32();
                    map.flip = (UISprite.Flip)br.ReadInt32();
                    data.lstMap.Add(map);
                }
                levelCount = br.ReadInt32();

                for (int j = 0; j < levelCount; ++j)
                {
                    EffectData effect = new EffectData();
                    effect._effectName = br.ReadString();
                    effect.pos.x = br.ReadSingle();
                    effect.pos.y = br.ReadSingle();
                    effect.pos.z = br.ReadSingle();
                    effect.scale.x = br.ReadSingle();
                    effect.scale.y = br.ReadSingle();
                    effect.scale.z = br.ReadSingle();
                    effect.rotate.x = br.ReadSingle();
                    effect.rotate.y = br.ReadSingle();
                    effect.rotate.z = br.ReadSingle();
                    effect.depth = br.ReadInt32();
                    effect.flip = (UISprite.Flip)br.ReadInt32();
                    data.lstEffect.Add(effect);
                }

                data.startLevel = br.ReadInt32();
                data.endLevel = br.ReadInt32();

                if (NewStageLevelTool.instance == null && data.chapter.ToString() == "4000")
                {
                    BeerParkController.horizontalStageData = data;
                    continue;
                }

                AddStage(data);

                // Min, Max 체크
                maxEndLevel = Mathf.Max(maxEndLevel, data.endLevel);
            }
            UpdateStageIndex();

            LPCommon.instance.stageInfo.lastMapID = maxEndLevel;

            if (NewStageLevelTool.instance)
                NewStageLevelTool.instance.history = "Load is succeeded.";
        }
        catch (IOException e)
        {
            if (NewStageLevelTool.instance)
                NewStageLevelTool.instance.history = "[FF0000]Load is failed.";

            Logger.Log(e.Message + "\n Cannot read from file.");
            return;
        }

        br.Close();
        Logger.Log("Read Done");
    }

    public void Write()
    {
        Logger.Log("Write");

        BinaryWriter bw;
        try
        {
            bw = new BinaryWriter(new FileStream("Assets/Resources/StageData/StageInfo.bytes", FileMode.Create));
        }
        catch (IOException e)
        {
            Logger.Log(e.Message + "\n Cannot create file.");
            return;
        }

        try
        {
            int stageCount = GetStageCount();
            bw.Write(stageCount);

            // star
            dataList.Clear();
            if (isStar)
            {
                for (int i = 1; i < 4; i++)
                {
                    dataList.Add(GetStageData(i));
                }
            }

            for (int i = 0; i < stageCount; ++i)
            {
                HorizontalStageData data = GetStageData(i);

                // start
                if (isStar && i > 3 && !data.chapter.Equals("4000") && !data.chapter.Equals("100"))
                {
                    HorizontalStageData cloneData;

                    if (i <= 11)
                    {
                        cloneData = dataList[(i - 1) % 3];
                    }
                    else
                    {
                        cloneData = dataList[(i - 2) % 3];
                    }

                    cloneData.chapter = data.chapter;

                    Debug.Log("data.bonus.level = " + data.bonus.level);

                    cloneData.bonus.level = data.bonus.level;
                    cloneData.endLevel = data.endLevel;
                    cloneData.startLevel = data.startLevel;
                    cloneData.coinCost = data.coinCost;

                    for (int j = 0; j < data.lstLevel.Count; j++)
                    {
                        cloneData.lstLevel[j].level = data.lstLevel[j].level;
                    }

                    cloneData.title = data.title;
                    cloneData.index = data.index;
                    cloneData.intro = data.intro;

                    cloneData.lstIntroAni = data.lstIntroAni;
                    cloneData.lstIntroBalloon = data.lstIntroBalloon;
                    cloneData.lstIntroDeco = data.lstIntroDeco;
                    cloneData.lstIntroSprite = data.lstIntroSprite;

                    data = cloneData;
                }

                if (data != null)
                {
                    bw.Write(data.chapter);
                    bw.Write(data.title);
                    bw.Write(data.titleColor.r);
                    bw.Write(data.titleColor.g);
                    bw.Write(data.titleColor.b);
                    bw.Write(data.titleShadow.r);
                    bw.Write(data.titleShadow.g);
                    bw.Write(data.titleShadow.b);
                    bw.Write(data.intro);
                    bw.Write(data.index);

                    bool hasGate = data.gate != null;
                    bw.Write(hasGate);
                    if (hasGate)
                    {
                        GateData gate = data.gate;
                        bw.Write(gate.spriteName);
                        bw.Write(gate.pos.x);
                        bw.Write(gate.pos.y);
                        bw.Write(gate.pos.z);
                        bw.Write(gate.depth);
                        bw.Write(gate.value);
                    }

                    bool hasBonus = data.bonus != null;
                    bw.Write(hasBonus);
                    if (hasBonus)
                    {
                        BonusData bonus = data.bonus;
                        int level = 10000 + int.Parse(data.chapter);

                        bw.Write(level);
                        bw.Write(bonus.spriteName);
                        bw.Write(bonus.pos.x);
                        bw.Write(bonus.pos.y);
                        bw.Write(bonus.pos.z);
                        bw.Write(bonus.rotate.x);
                        bw.Write(bonus.rotate.y);
                        bw.Write(bonus.rotate.z);
                        bw.Write(bonus.depth);
                        bw.Write((int)bonus.flip);
                        bw.Write((int)bonus.direction);
                    }

                    bw.Write(data.lstLevel.Count);
                    for (int j = 0; j < data.lstLevel.Count; ++j)
                    {
                        LevelData level = data.lstLevel[j];
                        bw.Write(level.level);
                        bw.Write(level.spriteName);
                        bw.Write(level.pos.x);
                        bw.Write(level.pos.y);
                        bw.Write(level.pos.z);
                        bw.Write(level.depth);
                        bw.Write(level.value);
                    }
                    bw.Write(data.lstRoad.Count);
                    for (int j = 0; j < data.lstRoad.Count; ++j)
                    {
                        RoadData road = data.lstRoad[j];
                        bw.Write(road.category);
                        bw.Write(road.prefix);
                        bw.Write(road.pos.x);
                        bw.Write(road.pos.y);
                        bw.Write(road.pos.z);
                        bw.Write(road.width);
                    }
                    bw.Write(data.lstDeco.Count);
                    for (int j = 0; j < data.lstDeco.Count; ++j)
                    {
                        DecoData deco = data.lstDeco[j];
                        bw.Write(deco.spriteName);
                        bw.Write(deco.pos.x);
                        bw.Write(deco.pos.y);
                        bw.Write(deco.pos.z);
                        bw.Write(deco.scale.x);
                        bw.Write(deco.scale.y);
                        bw.Write(deco.scale.z);
                        bw.Write(deco.rotate.x);
                        bw.Write(deco.rotate.y);
                        bw.Write(deco.rotate.z);
                        bw.Write(deco.depth);
                        bw.Write((int)deco.flip);
                    }
                    bw.Write(data.lstBG.Count);
                    for (int j = 0; j < data.lstBG.Count; ++j)
                    {
                        DecoData deco = data.lstBG[j];
                        bw.Write(deco.spriteName);
                        bw.Write(deco.pos.x);
                        bw.Write(deco.pos.y);
                        bw.Write(deco.pos.z);
                        bw.Write(deco.scale.x);
                        bw.Write(deco.scale.y);
                        bw.Write(deco.scale.z);
                        bw.Write(deco.rotate.x);
                        bw.Write(deco.rotate.y);
                        bw.Write(deco.rotate.z);
                        bw.Write(deco.depth);
                        bw.Write((int)deco.flip);
                    }
                    bw.Write(data.lstIntroDeco.Count);
                    for (int j = 0; j < data.lstIntroDeco.Count; ++j)
                    {
                        DecoData deco = data.lstIntroDeco[j];
                        bw.Write(deco.spriteName);
                        bw.Write(deco.pos.x);
                        bw.Write(deco.pos.y);
                        bw.Write(deco.pos.z);
                        bw.Write(deco.scale.x);
                        bw.Write(deco.scale.y);
                        bw.Write(deco.scale.z);
                        bw.Write(deco.rotate.x);
                        bw.Write(deco.rotate.y);
                        bw.Write(deco.rotate.z);
                        bw.Write(deco.depth);
                        bw.Write((int)deco.flip);
                    }
                    bw.Write(data.lstAni.Count);
                    for (int j = 0; j < data.lstAni.Count; ++j)
                    {
                        AniData ani = data.lstAni[j];
                        bw.Write(ani.spriteName);
                        bw.Write(ani.pos.x);
                        bw.Write(ani.pos.y);
                        bw.Write(ani.pos.z);
                        bw.Write(ani.scale.x);
                        bw.Write(ani.scale.y);
                        bw.Write(ani.scale.z);
                        bw.Write(ani.rotate.x);
                        bw.Write(ani.rotate.y);
                        bw.Write(ani.rotate.z);
                        bw.Write(ani.depth);
                        bw.Write((int)ani.flip);
                        bw.Write(ani.aniState);
                        bw.Write((int)ani.pivot);
                        bw.Write(ani.speed);
                    }
                    bw.Write(data.lstIntroAni.Count);
                    for (int j = 0; j < data.lstIntroAni.Count; ++j)
                    {
                        AniData ani = data.lstIntroAni[j];
                        bw.Write(ani.spriteName);
                        bw.Write(ani.pos.x);
                        bw.Write(ani.pos.y);
                        bw.Write(ani.pos.z);
                        bw.Write(ani.scale.x);
                        bw.Write(ani.scale.y);
                        bw.Write(ani.scale.z);
                        bw.Write(ani.rotate.x);
                        bw.Write(ani.rotate.y);
                        bw.Write(ani.rotate.z);
                        bw.Write(ani.depth);
                        bw.Write((int)ani.flip);
                        bw.Write(ani.aniState);
                        bw.Write((int)ani.pivot);
                        bw.Write(ani.speed);
                    }
                    bw.Write(data.lstSprite.Count);
                    for (int j = 0; j < data.lstSprite.Count; ++j)
                    {
                        SpriteData sprite = data.lstSprite[j];
                        bw.Write(sprite.spriteName);
                        bw.Write(sprite.pos.x);
                        bw.Write(sprite.pos.y);
                        bw.Write(sprite.pos.z);
                        bw.Write(sprite.scale.x);
                        bw.Write(sprite.scale.y);
                        bw.Write(sprite.scale.z);
                        bw.Write(sprite.rotate.x);
                        bw.Write(sprite.rotate.y);
                        bw.Write(sprite.rotate.z);
                        bw.Write(sprite.depth);
                        bw.Write((int)sprite.flip);
                        bw.Write(sprite.fps);
                    }
                    bw.Write(data.lstIntroSprite.Count);
                    for (int j = 0; j < data.lstIntroSprite.Count; ++j)
                    {
                        SpriteData sprite = data.lstIntroSprite[j];
                        bw.Write(sprite.spriteName);
                        bw.Write(sprite.pos.x);
                        bw.Write(sprite.pos.y);
                        bw.Write(sprite.pos.z);
                        bw.Write(sprite.scale.x);
                        bw.Write(sprite.scale.y);
                        bw.Write(sprite.scale.z);
                        bw.Write(sprite.rotate.x);
                        bw.Write(sprite.rotate.y);
                        bw.Write(sprite.rotate.z);
                        bw.Write(sprite.depth);
                        bw.Write((int)sprite.flip);
                        bw.Write(sprite.fps);
                    }
                    bw.Write(data.lstBalloon.Count);
                    for (int j = 0; j < data.lstBalloon.Count; ++j)
                    {
                        BalloonData balloon = data.lstBalloon[j];
                        bw.Write(balloon.spriteName);
                        bw.Write(balloon.pos.x);
                        bw.Write(balloon.pos.y);
                        bw.Write(balloon.pos.z);
                        bw.Write(balloon.scale.x);
                        bw.Write(balloon.scale.y);
                        bw.Write(balloon.scale.z);
                        bw.Write(balloon.rotate.x);
                        bw.Write(balloon.rotate.y);
                        bw.Write(balloon.rotate.z);
                        bw.Write(balloon.depth);
                        bw.Write((int)balloon.flip);
                        bw.Write(balloon.width);
                        bw.Write(balloon.height);
                        bw.Write(balloon.text);
                        bw.Write(balloon.size);
                    }
                    bw.Write(data.lstIntroBalloon.Count);
                    for (int j = 0; j < data.lstIntroBalloon.Count; ++j)
                    {
                        BalloonData balloon = data.lstIntroBalloon[j];
                        bw.Write(balloon.spriteName);
                        bw.Write(balloon.pos.x);
                        bw.Write(balloon.pos.y);
                        bw.Write(balloon.pos.z);
                        bw.Write(balloon.scale.x);
                        bw.Write(balloon.scale.y);
                        bw.Write(balloon.scale.z);
                        bw.Write(balloon.rotate.x);
                        bw.Write(balloon.rotate.y);
                        bw.Write(balloon.rotate.z);
                        bw.Write(balloon.depth);
                        bw.Write((int)balloon.flip);
                        bw.Write(balloon.width);
                        bw.Write(balloon.height);
                        bw.Write(balloon.text);
                        bw.Write(balloon.size);
                    }
                    bw.Write(data.lstMap.Count);
                    for (int j = 0; j < data.lstMap.Count; ++j)
                    {
                        MapData map = data.lstMap[j];
                        bw.Write(map.spriteName);
                        bw.Write(map.pos.x);
                        bw.Write(map.pos.y);
                        bw.Write(map.pos.z);
                        bw.Write(map.scale.x);
                        bw.Write(map.scale.y);
                        bw.Write(map.scale.z);
                        bw.Write(map.rotate.x);
                        bw.Write(map.rotate.y);
                        bw.Write(map.rotate.z);
                        bw.Write(map.depth);
                        bw.Write((i == 0 ? DEFAULT_HEIGHT_ONE : map.allHeight));
                        bw.Write(map.allWidth);
                        bw.Write((int)map.flip);
                    }

                    bw.Write(data.lstEffect.Count);

                    for (int j = 0; j < data.lstEffect.Count; ++j)
                    {
                        EffectData effect = data.lstEffect[j];
                        bw.Write(effect._effectName);
                        bw.Write(effect.pos.x);
                        bw.Write(effect.pos.y);
                        bw.Write(effect.pos.z);
                        bw.Write(effect.scale.x);
                        bw.Write(effect.scale.y);
                        bw.Write(effect.scale.z);
                        bw.Write(effect.rotate.x);
                        bw.Write(effect.rotate.y);
                        bw.Write(effect.rotate.z);
                        bw.Write(effect.depth);
                        bw.Write((int)effect.flip);
                    }

                    bw.Write(data.startLevel);
                    bw.Write(data.endLevel);
                }
                else
                {
                    bw.Write(0);
                    bw.Write(0);
                    bw.Write(0);
                    bw.Write(0);
                }
            }

            if (NewStageLevelTool.instance)
                NewStageLevelTool.instance.history = "Save is succeeded.";

            Logger.Log("Succeeded in saving files!!!!!");
        }
        catch (IOException e)
        {
            if (NewStageLevelTool.instance)
                NewStageLevelTool.instance.history = "[FF0000]Save is failed.";

            Logger.Log(e.Message + "\n Cannot write to file.");
            return;
        }

        bw.Close();

        WriteUnifiedLobbyInfo();
    }

    public string GetVersion()
    {
        DateTime dt = DateTime.Now;

        string currentVersion = dt.ToString("yyMMdd");

        return currentVersion;
    }

    void WriteUnifiedLobbyInfo()
    {
        string version = GetVersion();

        try
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["version"] = version;
			int stageCount = Mathf.Max(GetStageCount() - 1, 0); // 마지막 챕터는 Coming Soon 이므로 넣지 않는다.
            List<object> chapterList = new List<object>();
            for (int i = 0; i < stageCount; ++i)
            {
                HorizontalStageData data = GetStageData(i);
                var temp = new Dictionary<string, object>();
                temp["chapter"] = data.index+1;
                temp["start"] = data.startLevel;
                temp["end"] = data.endLevel;
                temp["bonus"] = data.bonus != null ? data.bonus.level : 0;
                chapterList.Add(temp);
            }
            dic["chapters"] = chapterList;

            string fileName = "UnifiedLobbyInfo.txt";

            string path = "Assets/Resources/StageData/" + fileName;

            string jsonData = Json.Serialize(dic);

            StreamWriter sw = File.CreateText(path);
            sw.Write(jsonData);
            sw.Close();
        }
        catch (IOException e)
        {
            Logger.Log(e.Message + "\n Cannot write to file.");
        }
    }

    public void OnPlayArrowSound()
    {
		Logger.Log ("OnPlayArrowSound");

		Speaker.instance.Play (SoundTags.LB_FX_COMMON_OK);
    }

    public bool IsLocked(int index)
    {
        if (_listItems.Count <= index)
            return false;

        return _listItems[index].isLocked;
    }

    public void GoToPosition(int index, float strength, Action next = null)
    {
        index = Mathf.Clamp(index, 0, _listItems.Count - 1);
        Vector3 p = _scroll.transform.localPosition;
        float y = 0;
        for (int i = 0; i < index; i++)
        {
            if (_scroll.mapHeightDic.ContainsKey(i))
                y += _scroll.mapHeightDic[i];
        }
        y -= 713;
        p.y = -y;
        p.x = Mathf.Round(p.x);
        p.y = Mathf.Round(p.y);

        if (LobbyUIControl.instance != null)
            LobbyUIControl.instance.SetInputEnabled(false, true);

        SpringPanel.Begin(_scroll.gameObject, p, strength, delegate()
        {
            if (LobbyUIControl.instance != null)
                LobbyUIControl.instance.SetInputEnabled(true, true);

            UpdatePosition();
            if (next != null)
                next();
            next = null;
        }, null);
    }

    public void GoToPosition(int stage, int level, float strength, Action next = null)
    {
        float h = GetScrollPosByLevel(stage, level);
        Vector3 p = _scroll.transform.localPosition;
        p.y = h;
        SpringPanel.Begin(_scroll.gameObject, p, strength, delegate()
        {
            UpdatePosition();
            if (next != null)
                next();
            next = null;
        }, null);
    }

    public void GotoGate(int index, Action next)
    {
        foreach (HorizontalStage target in _scroll.mList)
        {
            if (target.GetStageData().index == index)
            {
                target.GotoGate(next);
            }
        }
    }
    
    void LateUpdate()
    {
        if (_spring.enabled)
        {
            _scroll.UpdateCurrentPosition();
        }
    }

    public void OpenStage(int index)
    {
        if (index <= 0 || index > _listItems.Count)
        {
            return;
        }

        _listItems[index - 1].isLocked = false;
        LPCommon.instance.lastUnlockStage = index;

        foreach (HorizontalStage target in _scroll.mList)
        {
            if (target.GetStageData().index == index - 1)
            {
                PopupManager.instance.HidePopup<ChapterPopup>(false);
                target.isLocked = false;
                target.ShowOpenLockEffect();
            }
            else
            {
                target.refreshLock(false);
            }
        }
    }

    public ChapterPopup ShowChapterPopupByIndex(int stageIndex, Action next = null)
    {
        for (int i = 0; i < _scroll.mList.Count; i++)
        {
            HorizontalStage stage = (HorizontalStage)_scroll.mList[i];
            if (stage.GetStageData().index == stageIndex)
            {
                return stage.ShowChapterPopup(next);
            }
        }
        return null;
    }

    public void ShowAllGoldEffect(bool show)
    {
        foreach (HorizontalStage stage in _scroll.mList)
        {
            if (stage !=null) stage.ShowAllGoldEff(show);
        }
    }

    public void ShowContents(bool isShown)
    {
        foreach (HorizontalStage stage in _scroll.mList)
        {
            stage.isContentsShown = isShown;
        }
    }

    public void AdjustRoadOffset()
    {
        if (_listItems == null || _listItems.Count < 3)
            return;

        int currentI = GetCurrentIndex();
        if (currentI == 0 || currentI >= _listItems.Count - 1)
            return;

        HorizontalStageData prevData = _listItems[currentI - 1];
        HorizontalStageData currentData = _listItems[currentI];

        if (currentData == null || prevData == null || currentData.lstRoad == null || prevData.lstRoad == null ||
            currentData.lstRoad.Count == 0 || prevData.lstRoad.Count == 0)
            return;

        // find offset
        float spriteOffset = prevData.lstRoad[prevData.lstRoad.Count - 1].pos.y - currentData.lstRoad[0].pos.y;
        if (currentData.bonus != null) currentData.bonus.pos.y += spriteOffset;

        foreach (RoadData bData in currentData.lstRoad)
        {
            bData.pos.y += spriteOffset;
        }

        UpdateStage();
    }

    public void UpdateWeeklyLevels(RENVIVIAMissionInstance mission)
    {
        for (int i = 0; i < _listItems.Count; i++)
        {
            if (_listItems[i].lstLevel != null && _listItems[i].lstLevel.Count > 0)
            {
                foreach (LevelData currentData in _listItems[i].lstLevel)
                {
                    currentData.SetWeeklyMission(mission);
                }
            }
        }

        UpdateStagePosition();
    }

    public void RequestUnlockChapter(byte type, ushort cost, ushort unlockStage)
    {
        REQ_StageOpen rStageOpenMsg = new REQ_StageOpen();
        
        rStageOpenMsg.nUserNo = LPCommon.instance.user._number;
        rStageOpenMsg.nOpenMoneyType = type;
        rStageOpenMsg.nUnlockStage = unlockStage;
        
        NetworkController.instance.HttpAsyncCall(rStageOpenMsg, true, false, -1, "rest/");
    }
}
