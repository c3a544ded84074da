/*
 * Runs the in-game stage editor: it loads the stages of one game mode from numbered JSON files
 * under MapData into _lstGameMap, shows them in a recycled scroll list, and moves one selected
 * stage at a time between that list, the StageControl board and the option and mission input
 * fields. Switching the mode through modeToggle reloads everything with Read(). Play mode hands
 * the edited board to the running game and then reloads the stored copy. Write() keeps a fixed
 * order: it refreshes gameinfo.csv, copies the board back into the list, writes changed stage
 * files, deletes leftover higher-numbered files, then writes the version index and the unified
 * level summary.
 */
using UnityEngine;
using System.IO;
using MiniJSON;
using System.Collections.Generic;
using System;
using System.Text;

public class MapInfoTool : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake to the last MapInfoTool that woke up.
	/// </summary>
	public static MapInfoTool instance { get; private set; }
	
	public StageControl _controls;
	public UILabel _titleLabel;
	public UILabel _villageLabel;
	public UILabel _selectMapIndex;
	public UILabel _selectMapTurn;
	public UILabel _playLabel;
	
	public UILabel _modeLabel;
	public UILabel _backgroundLabel;
	public UILabel _firstDescLabel;
	public UILabel _secondDescLabel;
	public UILabel _systemDescLabel;
	
	/// <summary>
	/// Zero-based position in _lstGameMap of the stage shown on the board; -1 means no stage is
	/// selected, and Write and PlayGame refuse to act on that value.
	/// </summary>
	int _curMapIndex = -1;
	
	public GameObject _gameMapItem;
	public GameObject _backgroundItem;
	public GameObject _toolTipItem;
	
	public UIScrollView _scrollForStage;
	public UIScrollView _scrollForBackground;
	public UIScrollView _scrollForTooltip;
	public UIScrollView _scrollForMission;
	
	public UIDraggablePanel2 _dragPanelForStage;
	public UIGrid _dragPanelForBackground;
	public UIGrid _dragPanelForTooltip;
	public UIGrid _dragPanelForMission;
	
	public GameObject _village;
	public GameObject _viewSelectStage;
	public GameObject _viewSetOption;
	public GameObject _viewSetMissions;
	public GameObject _viewShowToolTip;
	public GameObject _viewSelectBackground;
	public GameObject _viewSetGameProperties;
	public GameObject _itemBlocks;
	public GameObject _itemCupcakes;
	public GameObject _itemEggs;
	public GameObject _itemHyperBlocks;
	public GameObject _itemScores;
	public GameObject _itemBoss;
	
	float _heightBlocks = 0f;
	float _heightCupcakes = 0f;
	float _heightScores = 0f;
	const float _heightMission = 80f;
	
	/// <summary>
	/// Upper bound for each block-clear goal in OnSubmitGoalBlock; the lower bound there is 0.
	/// </summary>
	[SerializeField]
	int _maxBlockCount = 200;
	/// <summary>
	/// Upper bound for each boss goal in both OnSubmitBossClear overloads, which clamp to 0 through
	/// this value.
	/// </summary>
	[SerializeField]
	int _maxBossHP = 9999;
	/// <summary>
	/// Upper bound for each cupcake goal in OnSubmitGoalCupcake.
	/// </summary>
	[SerializeField]
	int _maxCupCakeCount = 200;
	/// <summary>
	/// Upper bound for each hyper-block goal in OnSubmitGoalHyperBlock.
	/// </summary>
	[SerializeField]
	int _maxHyperCount = 200;
	/// <summary>
	/// Read through maxBombTimer in OnSubmitBombTimer as the highest value the max bomb timer input
	/// may keep.
	/// </summary>
	public int _maxBombTimer = 100;
	public UIInput _inputMaxCategory; // 카테고리 최대 수
	public UIInput _inputMisteryLevel; //미스터리 젤리 레벨
	public UIInput _inputPlayTurn; // 총 진행 가능 횟수

	public int maxBlockCount {
		get { return _maxBlockCount; }
		set { _maxBlockCount = value; }
	}
	public int maxCupCakeCount {
		get { return _maxCupCakeCount; }
		set { _maxCupCakeCount = value; }
	}
	public int maxHyperCount {
		get { return _maxHyperCount; }
		set { _maxHyperCount = value; }
	}
	public int maxBombTimer {
		get { return _maxBombTimer;	}
		set { _maxBombTimer = value; }
	}
	
	/////PLAY TOGGLE
	bool _playToggle = false; // 스테이지 시작 중단
	/// <summary>
	/// Besides relabelling the button, the setter turns the stage's preView off while playing and
	/// hides save, load and mode buttons, so those actions are only reachable while stopped.
	/// </summary>
	public bool playToggle { 
		get { return _playToggle; }
		set {
			_playToggle = value;
			if(_playToggle) {
				_playLabel.text = "STOP";
			} else {
				_playLabel.text = "PLAY";
			}			
			_controls._stage.preView = !_playToggle;
			
			_saveButton.SetActive(!_playToggle);
			_loadButton.SetActive(!_playToggle);
			_modeButton.SetActive(!_playToggle);
		}
	}
	
	GameMode _modeToggle = GameMode.Normal;
	/// <summary>
	/// Setting a mode relabels the button and calls Read(), which clears the selection and replaces
	/// the whole stage list with that mode's files. A mode outside the five cases keeps the old
	/// label but still reloads.
	/// </summary>
	public GameMode modeToggle {
		get { return _modeToggle; }
		set {
			_modeToggle = value;
			switch(_modeToggle)
			{
			case GameMode.Normal:
				_modeLabel.text = "Normal";
				break;
			case GameMode.Bonus:
				_modeLabel.text = "Bonus";
				break;
			case GameMode.Event:
				_modeLabel.text = "Event";
				break;
			case GameMode.EveryDay:
				_modeLabel.text = "EveryDay";
				break;
			case GameMode.BearPark:
				_modeLabel.text = "BearPark";
				break;
			}
			Read();
		}
	}

	/////VIEW LEVEL	
	List<GameMapInfo> _lstGameMap = new List<GameMapInfo>();
	/// <summary>
	/// Rebuilt from the prefab folder each time the background picker opens;
	/// ShowViewtoSelectBackground destroys the old entries first.
	/// </summary>
	List<BackgroundListItem> _lstBackground = new List<BackgroundListItem>();
	/// <summary>
	/// Filled once by ReadToolTipInfo; it stays filled until RemoveToolTip empties it.
	/// </summary>
	List<ToolTipListItem> _lstToolTip = new List<ToolTipListItem>();
	
	/////VIEW OPTION
	public UIInput _inputMaxBombTimer;
	public UIInput _inputMinBombTimer;
	public UIInput _inputBombRatio;
	public UIInput _inputWindmillRatio;
	public UIInput _inputMisteryRatio;
	public UIInput _inputChameleonRatio;
	public UIInput _inputCupCakeRatio;
	public UIInput _inputCupCakeTurn;
	public UIInput _inputBujangTurn;
	public UIInput _inputCBRatio;
	public UIInput _inputCWRatio;
	public UIInput _inputCCRatio;
	public UIInput _inputTutorialIndex;	
	///// mission
	BossCategory _bossCategory = BossCategory.Ninja;
	/// <summary>
	/// Start subscribes to every element of these arrays, so each slot must hold an input; the
	/// position of an input decides which goal it edits.
	/// </summary>
	public UIInput[] _inputScore = new UIInput[3];
	public UIInput[] _inputCupcake = new UIInput[3];
	public UIInput[] _inputEgg = new UIInput[3];
	/// <summary>
	/// Slot k is submitted as the Category with numeric value k; RefreshBlock fills slots 0 to 6
	/// from Yellow, Brown, Green, Blue, White, Pink and Red.
	/// </summary>
	public UIInput[] _inputBlock = new UIInput[7];
	/// <summary>
	/// Slots 0 to 8 map to Four, I, T, CombFF, CombFI, CombFT, CombII, CombLI and CombLX in both
	/// the submit and refresh code.
	/// </summary>
	public UIInput[] _inputHyperBlock = new UIInput[9];
	/// <summary>
	/// Start wires elements 0 through 7 by position, so the array needs at least eight inputs; slot
	/// 7 stands for Ninja or Roboot depending on _bossCategory.
	/// </summary>
	public UIInput[] _inputBoss;
	/// <summary>
	/// Toggle k stands for the CollectCategory with numeric value k, and RefreshCollect uses the
	/// stored category as an index back into this array.
	/// </summary>
	public UIToggle[] _inputCollect;
	/////
	
	public GameObject _saveButton;
	public GameObject _loadButton;
	public GameObject _modeButton;

	/// <summary>
	/// LPCommon._mapEditor is raised here, before any Start runs, so code that checks it during its
	/// own Start already sees editor mode.
	/// </summary>
	void Awake() 
	{
		instance = this;
		//game should found mapdata
		LPCommon._mapEditor = true;
	}
	
	/// <summary>
	/// Writes a fixed every-day stage id and transaction id into LPCommon's start info and clears
	/// its item log; nothing shown here calls it.
	/// </summary>
	void TestEveryDayMode()
	{
		LPCommon.StartGameInfo startGameInfo = LPCommon.instance.startGameInfo;
		
		startGameInfo.mapID = 31006;
		startGameInfo.nTxId = 1506596617;
		startGameInfo.showActivity = false;
		// levelStartTime is the local time divided by 1000 and truncated to int.
		startGameInfo.levelStartTime = (int)(TimeManager.instance.getLocalTime() / 1000);
		startGameInfo.itemUseLog.Clear();
		
		LPCommon.instance.startGameInfo = startGameInfo;
	}

	// Use this for initialization
	void Start () 
	{
		// Opens on the stage list with only the score goals visible; the other mission panels are
		// shown later by ArrageMissions.
		_viewSelectStage.SetActive(true);
		_viewSetOption.SetActive(false);
		_viewSetMissions.SetActive(false);
		_viewShowToolTip.SetActive(false);
		
		_heightCupcakes = 85.0f;
		_heightBlocks = 180.0f;

		_itemScores.SetActive(true);
		_itemCupcakes.SetActive(false);
		_itemEggs.SetActive(false);
		_itemBlocks.SetActive(false);
		_itemHyperBlocks.SetActive(false);

		// EventDelegate.Set replaces any existing submit callback, so each field ends up with
		// exactly the handler listed here.
		EventDelegate.Set(_inputMaxCategory.onSubmit, OnSubmitMaxCategory);
		EventDelegate.Set(_inputMisteryLevel.onSubmit, OnSubmitMisteryLevel);
		EventDelegate.Set(_inputPlayTurn.onSubmit, OnSubmitPlayTurn);
		// Both bomb timer fields share one handler because the minimum is clamped against the
		// maximum and must be re-evaluated when either changes.
		EventDelegate.Set(_inputMaxBombTimer.onSubmit, OnSubmitBombTimer);
		EventDelegate.Set(_inputMinBombTimer.onSubmit, OnSubmitBombTimer);
		EventDelegate.Set(_inputBombRatio.onSubmit, OnSubmitBombRatio);
		EventDelegate.Set(_inputWindmillRatio.onSubmit, OnSubmitWindmillRatio);
		EventDelegate.Set(_inputMisteryRatio.onSubmit, OnSubmitMisteryRatio);
		EventDelegate.Set(_inputChameleonRatio.onSubmit, OnSubmitChameleonRatio);
		EventDelegate.Set(_inputCupCakeRatio.onSubmit, OnSubmitCupCakeRatio);
		EventDelegate.Set(_inputCupCakeTurn.onSubmit, OnSubmitCupCakeTurn);
		EventDelegate.Set(_inputBujangTurn.onSubmit, OnSubmitBujangTurn);
		// All three conveyor ratio fields share one handler, which compares each value against the
		// controls separately.
		EventDelegate.Set(_inputCBRatio.onSubmit, OnSubmitConveyorRatio);
		EventDelegate.Set(_inputCWRatio.onSubmit, OnSubmitConveyorRatio);
		EventDelegate.Set(_inputCCRatio.onSubmit, OnSubmitConveyorRatio);
		EventDelegate.Set(_inputTutorialIndex.onSubmit, OnSubmitTutorialIndex);
		foreach(UIInput input in _inputScore)
			EventDelegate.Set(input.onSubmit, OnSubmitGoalScore);
		foreach(UIInput input in _inputCupcake)
			EventDelegate.Set(input.onSubmit, OnSubmitGoalCupcake);
		foreach(UIInput input in _inputEgg)
			EventDelegate.Set(input.onSubmit, OnSubmitGoalEggClear);
		foreach(UIInput input in _inputBlock)
			EventDelegate.Set(input.onSubmit, OnSubmitGoalBlock);
		foreach(UIInput input in _inputHyperBlock)
			EventDelegate.Set(input.onSubmit, OnSubmitGoalHyperBlock);
		// Each boss field gets its own wrapper so OnSubmitBossClear(int) knows which single slot
		// was edited.
		EventDelegate.Set(_inputBoss[0].onSubmit, OnSubmitBossClearA);
		EventDelegate.Set(_inputBoss[1].onSubmit, OnSubmitBossClearB);
		EventDelegate.Set(_inputBoss[2].onSubmit, OnSubmitBossClearC);
		EventDelegate.Set(_inputBoss[3].onSubmit, OnSubmitBossClearD);
		EventDelegate.Set(_inputBoss[4].onSubmit, OnSubmitBossClearE);
		EventDelegate.Set(_inputBoss[5].onSubmit, OnSubmitBossClearF);
		EventDelegate.Set(_inputBoss[6].onSubmit, OnSubmitBossClearG);
		EventDelegate.Set(_inputBoss[7].onSubmit, OnSubmitBossClearH);
		// Collect goals react to every toggle change instead of a submit, since a toggle has no
		// text to confirm.
		foreach(UIToggle toggle in _inputCollect)
			EventDelegate.Set(toggle.onChange, OnChangeCollect);
	}
	
	/// <summary>
	/// The category picked here decides whether boss slot 7 is submitted as Ninja or Roboot.
	/// </summary>
	public void SetBossCategory(BossCategory bc) {
		_bossCategory = bc;
	}
	
	/// <summary>
	/// Renumbers the list first so each entry's mapIndex matches its position, then resets the
	/// scroll panel to its starting position and rebuilds it for the current count.
	/// </summary>
	public void InitMapList()
	{
		Logger.Log("InitMapList()");
		SyncListToScrollItem();
		
		_dragPanelForStage.transform.localPosition = new Vector3(0, -37f, 0f);
		_dragPanelForStage.panel.clipOffset = Vector2.zero;
		// The callback fills whichever recycled row is shown for a list position; positions
		// outside the list are ignored, so rows past the end keep their old text.
		_dragPanelForStage.Init(_lstGameMap.Count, (item, index) =>{
			if (index >= 0 && index < _lstGameMap.Count)
			{
			    GameMapListItem mapListItem = (GameMapListItem) item;
				mapListItem.index = _lstGameMap[index].mapIndex;
				mapListItem.nickName = _lstGameMap[index].nickName;
			}
		});
	}
	
	/// <summary>
	/// Renumbers and redraws the visible rows without changing how many rows the panel holds; used
	/// after reorders that keep the count.
	/// </summary>
	public void UpdateMapList()
	{
		SyncListToScrollItem();
		_dragPanelForStage.UpdateItem();
	}
	
	/// <summary>
	/// Renumbers and redraws with a new row count; used after adding or removing a stage.
	/// </summary>
	public void UpdateMapList(int count)
	{
		SyncListToScrollItem();
		_dragPanelForStage.UpdateItem(count);
	}
	
	/// <summary>
	/// Destroys every row object under the stage panel and then asks Unity to release assets no
	/// longer referenced.
	/// </summary>
	void DestroyMapList()
	{
		foreach (Transform child in _dragPanelForStage.gameObject.transform)
     	{
         	Destroy(child.gameObject);
     	}
		Resources.UnloadUnusedAssets();
	}

	public void SetDescLabel(string first, string second)
	{
		_firstDescLabel.text = first;
		_secondDescLabel.text = second;
	}
	
	public void SetSystemLabel(string text)
	{
		 _systemDescLabel.text = text;
	}
	
	/// <summary>
	/// Pushes every option field, mission goal and collect toggle into the controls and the current
	/// mission, as if each had been submitted by hand, then refreshes the mission UI. PlayGame and
	/// SaveGameMapInfo call it so unsubmitted edits are not lost.
	/// </summary>
	void SubmitAll()
	{
		Logger.Log("MapToolInfo : SubmitAll");
		OnSubmitMaxCategory();
		OnSubmitMisteryLevel();
		OnSubmitPlayTurn();
		OnSubmitGoalScore();
		OnSubmitGoalCupcake();
		OnSubmitGoalEggClear();
		OnSubmitGoalBlock();
		OnSubmitGoalHyperBlock();
		OnSubmitBossClear();
		OnSubmitBombTimer();
		OnSubmitBombRatio();
		OnSubmitWindmillRatio();
		OnSubmitMisteryRatio();
		OnSubmitChameleonRatio();
		OnSubmitCupCakeRatio();
		OnSubmitCupCakeTurn();
		OnSubmitBujangTurn();
		OnSubmitConveyorRatio();
		OnSubmitTutorialIndex();
		OnChangeCollect();
		// Runs after all goals are in place so the mission panel reflects the final values.
		Scoreboard.instance.mission.UpdateUI();
	}
	
	/// <summary>
	/// Rewrites mapIndex as the zero-based list position; after a removal or move this keeps labels
	/// and saved "index" values consistent with list order.
	/// </summary>
	void SyncListToScrollItem()
	{
		for(int i = 0; i < _lstGameMap.Count; i++)
		{
			_lstGameMap[i].mapIndex = i;
		}
	}
	
	/// <summary>
	/// The selection is cleared before removing, because every position after index shifts down by
	/// one and _curMapIndex would point at a different stage.
	/// </summary>
	public void RemoveGameMap(int index)
	{
		Logger.Log("MapToolInfo : map_" + (index + 1) + " is removed : " + _lstGameMap[index].nickName);
		InitGameMap();
		_lstGameMap.RemoveAt(index);
		SyncListToScrollItem();
		UpdateMapList(_lstGameMap.Count);
		_villageLabel.text = "Total Map : " + _lstGameMap.Count;
	}
	
	/// <summary>
	/// Marks the stage changed only when the name really differs, so a later Write re-saves just
	/// that file; an index past the end is ignored, a negative one is not checked.
	/// </summary>
	public void ChangeNickName(int index, string nickName)
	{
		if(_lstGameMap == null || index >= _lstGameMap.Count)
			return;
		
		if(_lstGameMap[index].nickName == nickName)
			return;
		Logger.Log("MapToolInfo : ChangeNickName");
		_lstGameMap[index].nickName = nickName;
		_lstGameMap[index].isChanged = true;
	}
	
	/// <summary>
	/// Moves one stage to a new position; equal or out-of-range positions leave the list untouched.
	/// </summary>
	public void SubmitIndex(int index, int dest)
	{
		if(index == dest)
			return;
		if(index < 0 || index >= _lstGameMap.Count)
			return;
		if(dest < 0 || dest >= _lstGameMap.Count)
			return;
		
		Logger.Log("MapToolInfo : Index of map_" + (index + 1) + " is changed from " + index + " to " + dest);
		// Clears the board and selection first, since the selected position may now hold another
		// stage.
		InitGameMap();
		
		Logger.Log("MapToolInfo : index = " + index + " dest = " + dest);
		
		GameMapInfo map = _lstGameMap[index];
		
		_lstGameMap.RemoveAt(index);
		
		// Inserting at dest in the shortened list leaves the stage exactly at dest. For example,
		// index 1 and dest 4 in a list of six remove the item and insert it at 4.
		_lstGameMap.Insert(dest, map);
		
		// UpdateMapList renumbers mapIndex, so the moved stage and every stage between the two
		// positions get their new indexes.
		UpdateMapList();
	}
	
	/// <summary>
	/// Gives today's local date as six digits, two each for year, month and day; Write stores it as
	/// each changed stage's version and WriteMapInfo later persists those numbers.
	/// </summary>
	public string GetVersion()
	{
		string version;
		DateTime time = DateTime.Now;
		version = time.ToString("yyMMdd");
		return version;
	}
	
	/// <summary>
	/// Resets the board through the controls, copies the reset values into all input fields, and
	/// leaves nothing selected.
	/// </summary>
	public void InitGameMap()
	{
		_controls.Initialize();
		
		RefreshAll();
		
		_titleLabel.text = "Map is not selected.";
		_curMapIndex = -1;
		_selectMapIndex.text = "Index : " + _curMapIndex;
		_selectMapTurn.text = "Turn  :0";
	}
	
	/// <summary>
	/// Appends an empty stage named "NewStage" at the end; the first stage ever added also builds
	/// the scroll panel, later ones only grow its row count.
	/// </summary>
	void AddGameMap()
	{
		InitGameMap();
		
		GameMapInfo map = new GameMapInfo();
		int count = _lstGameMap.Count;
		map.mapIndex = count;
		map.nickName = "NewStage";
		
		_lstGameMap.Add(map);
		count = _lstGameMap.Count;
		_villageLabel.text = "Total Map : " + count;
		
		// The panel must be initialised once before UpdateMapList(count) can resize it, which
		// happens when the mode had no index file at load time.
		if(!_dragPanelForStage.isInitialized)
		{
			InitMapList();
		}
		UpdateMapList(count);
		
		Logger.Log("MapToolInfo : map_" + count + " is added");
	}
	
	/// <summary>
	/// Ignored until the stage reports started, and when the stage is already selected; otherwise
	/// it loads the stored data and forces play mode off.
	/// </summary>
	public void SelectGameMap(int mapindex)
	{
		if(!_controls._stage.started)
			return;
		
		if(mapindex == _curMapIndex)
		{
			Logger.Log("MapToolInfo : This map is already selected.");
			return;
		}
		
		LoadMapData(mapindex);
		RefreshAll();
		// Assigning through the property also restores preview mode and shows the save, load and
		// mode buttons again.
		playToggle = false;
	}
	
	/// <summary>
	/// Swaps stage mapindex with the one above it by exchanging their names and their map data,
	/// while the entries stay at their list positions. Position 0 has nothing above it and is left
	/// alone.
	/// </summary>
	public void ChangeWithUpperItem(int mapindex)
	{
		if(mapindex > 0)
		{
			InitGameMap();
			
			Logger.Log("MapToolInfo : Index of map_" + (mapindex + 1) + " is changed from " + (mapindex + 1) + " to " + (mapindex));
			
			string t = _lstGameMap[mapindex - 1].nickName;
			// Names are swapped through ChangeNickName so both entries get marked changed; if both
			// names are equal it returns early and neither is marked.
			ChangeNickName(mapindex - 1, _lstGameMap[mapindex].nickName);
			ChangeNickName(mapindex, t);
			
			// Both GetMapData results are fetched before either SetMapData call, so the swap does
			// not read data it has just overwritten.
			Dictionary<string, object> map = _lstGameMap[mapindex - 1].GetMapData();
			
			_lstGameMap[mapindex - 1].SetMapData(_lstGameMap[mapindex].GetMapData());
			_lstGameMap[mapindex].SetMapData(map);
			
			UpdateMapList();
		}
	}
	
	/// <summary>
	/// Mirror of ChangeWithUpperItem with the stage below; the last stage has nothing below it and
	/// is left alone.
	/// </summary>
	public void ChangeWithLowerItem(int mapindex)
	{
		if(mapindex < _lstGameMap.Count - 1)
		{
			InitGameMap();
			
			Logger.Log("MapToolInfo : Index of map_" + (mapindex + 1) + " is changed from " + (mapindex + 1) + " to " + (mapindex + 2));
			
			string t = _lstGameMap[mapindex + 1].nickName;
			ChangeNickName(mapindex + 1, _lstGameMap[mapindex].nickName);
			ChangeNickName(mapindex, t);
			
			Dictionary<string, object> map = _lstGameMap[mapindex].GetMapData();
			
			_lstGameMap[mapindex].SetMapData(_lstGameMap[mapindex + 1].GetMapData());
			_lstGameMap[mapindex + 1].SetMapData(map);
			
			UpdateMapList();
		}
	}
	
	/// <summary>
	/// Loads the stored data of one stage onto the board, updates the labels and takes the boss
	/// category from the board's boss if one exists. The index is not range-checked here.
	/// </summary>
	public void LoadMapData(int mapindex)
	{
		_curMapIndex = mapindex;
		
		_controls.LoadMapData(_lstGameMap[_curMapIndex].GetMapData());
		
		_titleLabel.text = _lstGameMap[_curMapIndex].nickName;
		
		// The label shows a one-based index, so list position 0 reads "Index : 1".
		_selectMapIndex.text = "Index : " + (_curMapIndex + 1);
		_selectMapTurn.text = "Turn : " + _controls.turnInitializer;
		
		// Keeps _bossCategory in step with the loaded board so boss slot 7 is submitted with the
		// right boss.
		if(_controls._stage.boss)
		{
			_bossCategory = _controls._stage.boss.category;
		}
	}
	
	void OnBackButtonClicked()
	{
		_village.SetActive(true);
	}
	
	/// <summary>
	/// Reads the stage files of any mode straight from disk without touching _lstGameMap, for the
	/// CSV summary. Files are read as number 1, 2, 3 and so on, and reading stops at the first
	/// missing or unreadable file or one without a "stage" key, so only a gap-free run from 1 is
	/// returned.
	/// </summary>
	List<GameMapInfo> ReadMapInfo(GameMode mode)
	{
		List<GameMapInfo> list = new List<GameMapInfo>();
		
		//읽으면서 가변 리스트안에넣기
		int count = 0;
		while(true)
		{
			Dictionary<string, object> data = null;
			string fileName = string.Empty;
			string path = string.Empty;
														
			switch(mode)
			{
			case GameMode.Normal:
				fileName = "mapdata_" + (count + 1) + ".txt";
				break;
			case GameMode.Bonus:
				fileName = "mapdata_bonus_" + (count + 1) + ".txt";
				break;
			case GameMode.Event:
				fileName = "mapdata_event_" + (count + 1) + ".txt";
				break;
			case GameMode.EveryDay:
				fileName = "mapdata_everyDay_" + (count + 1) + ".txt";
				break;
			case GameMode.BearPark:
				fileName = "mapdata_bearPark_" + (count + 1) + ".txt";
				break;
			}
			
			// A mode outside the five named cases gets no file name, so its list comes back empty.
			if(fileName == string.Empty)
				break;
			
			path = "MapData/" + fileName;

			// Paths are relative to the process working directory, not to the Unity asset folder.
			if(!System.IO.File.Exists(path))
			{
				Logger.Log("MapToolInfo : Cant find " + path);
				break;
			}
						
			string contents = System.IO.File.ReadAllText(path);
			
			if(contents == null)
			{
				Logger.Log("MapToolInfo : Cant read " + path);
				break;
			}
			
			data = Json.Deserialize(contents) as Dictionary<string, object>;
			GameMapInfo map = new GameMapInfo();
			
			object obj;
			// The map is added to the list as soon as its "stage" part is set; "index", "version"
			// and "nick" are optional and are filled in afterwards.
			if(data.TryGetValue("stage", out obj))
			{
				Dictionary<string, object> stage = (Dictionary<string, object>) obj;
				map.SetMapData(stage);
				list.Add(map);
			}
			else
			{
				// A file without "stage" ends the scan, so stages numbered after it are not read
				// either.
				break;
			}
			
			if(data.TryGetValue("index", out obj))
			{
				// MiniJSON returns integer numbers as long, hence the unboxing to long before
				// narrowing to int.
				int index = (int)(long)obj;
				map.mapIndex = index;
			}			
			
			if(data.TryGetValue("version", out obj))
			{
				// Write stores the version as a string, so it is converted from text here rather
				// than unboxed.
				int index = Convert.ToInt32((string)obj);
				map.version = index;
			}
			if(data.TryGetValue("nick", out obj))
			{
				map.nickName = (string)obj;
			}
			
			count++;
		}
		return list;
	}
	
	/// <summary>
	/// Loads the stage file for one zero-based index in the current mode and appends it to
	/// _lstGameMap. Returns false when the file is missing, unreadable or has no "stage" key, which
	/// is what ends Read's loop.
	/// </summary>
	bool ReadMapInfo(int index, int version)
	{
		Dictionary<string, object> data = null;
		string fileName = string.Empty;
		string path = string.Empty;

		switch(_modeToggle)
		{
		case GameMode.Normal:
			fileName = "mapdata_" + (index + 1) + ".txt";
			break;
		case GameMode.Bonus:
			fileName = "mapdata_bonus_" + (index + 1) + ".txt";
			break;
		case GameMode.Event:
			fileName = "mapdata_event_" + (index + 1) + ".txt";
			break;
		case GameMode.EveryDay:
			fileName = "mapdata_everyDay_" + (index + 1) + ".txt";
			break;
		case GameMode.BearPark:
			fileName = "mapdata_bearPark_" + (index + 1) + ".txt";
			break;
		}
		path = "MapData/" + fileName;

		if(!System.IO.File.Exists(path))
		{
			Logger.Log("MapToolInfo : Cant find " + path);
			return false;
		}
										
		string contents = System.IO.File.ReadAllText(path);
		if(contents == null)
		{
			Logger.Log("MapToolInfo : Cant read " + path);
			return false;
		}
		
		data = Json.Deserialize(contents) as Dictionary<string, object>;
		GameMapInfo map = new GameMapInfo();
		
		object obj;
		if(data.TryGetValue("stage", out obj))
		{
			Dictionary<string, object> stage = (Dictionary<string, object>) obj;
			map.SetMapData(stage);
			// The stage is appended before the optional keys are read, so list order follows file
			// number.
			_lstGameMap.Add(map);
		}
		else
		{
			return false;
		}
		
		if(data.TryGetValue("index", out obj))
		{
			int i = (int)(long)obj;
			map.mapIndex = i;
		}			
		
		if(data.TryGetValue("version", out obj))
		{
			int v = Convert.ToInt32((string)obj);
			map.version = v;
			// A version equal to the one listed in the index file clears isChanged; on a mismatch
			// or a missing version the flag is left as the new GameMapInfo has it.
			if(version == v)
			{
				map.isChanged = false;
			}
		}
		if(data.TryGetValue("nick", out obj))
		{
			map.nickName = (string)obj;
		}
		
		return true;
	}
	
	/// <summary>
	/// Reloads the current mode: clears the board and list, reads the binary index of per-stage
	/// versions, then loads stage files one by one through ReadMapInfo(int, int). A missing index
	/// file still builds an empty scroll list.
	/// </summary>
	public void Read()
	{
		InitGameMap();
		// RemoveGameMapInfo also resets _curMapIndex, so no stale selection survives the reload.
		RemoveGameMapInfo();
		
		BinaryReader reader = null;
		Stream stream = null;
		
		string fileName = string.Empty;
		switch(_modeToggle)
		{
		case GameMode.Normal:
			fileName = "MapData/MapInfo.bytes";
			break;
		case GameMode.Bonus:
			fileName = "MapData/BonusInfo.bytes";
			break;
		case GameMode.Event:
			fileName = "MapData/EventInfo.bytes";
			break;
		case GameMode.EveryDay:
			fileName = "MapData/EveryDayInfo.bytes";
			break;
		case GameMode.BearPark:
			fileName = "MapData/BearParkInfo.bytes";
			break;
		}
		
		// Without the index file no stage files are read at all, even if they exist.
		FileInfo fi = new FileInfo(fileName);
		if(!fi.Exists) {
			Logger.Log("MapToolInfo : Cant find MapInfo.bytes");	
			InitMapList();
			return;
		}
		
		try
		{
			byte[] _xmls = File.ReadAllBytes(fileName);
			stream = new MemoryStream(_xmls);
			reader = new BinaryReader(stream);
		}
		catch(IOException e)
		{
			Logger.Log(e.Message + "\n Cannot open file.");
			return;
		}
		try
		{
			// Layout written by WriteMapInfo: an Int32 stage count followed by one Int32 version
			// per stage, in list order.
			int count = reader.ReadInt32();
			int n = 0;
			int v = reader.ReadInt32();
			// For example, a count of 3 feeds the versions of stages 1 to 3; the loop then keeps
			// going with version -1 as long as further numbered files exist, so extra files on
			// disk are still loaded.
			while(ReadMapInfo(n, v))
			{
				n++;
				if(n < count)
				{
					v = reader.ReadInt32();
					
				}
				else
				{
					// -1 does not match any six-digit version, so stages beyond the stored count
					// keep isChanged as set by GameMapInfo.
					v = -1;
				}
			}
			
		}
		catch(IOException e)
		{
			Logger.Log(e.Message + "\n Cannot read from file.");
			return;
		}
		
		reader.Close();
		_villageLabel.text = "Total Map : " + _lstGameMap.Count;
		InitMapList();
	}
	
	/// <summary>
	/// Overwrites the mode's binary index with the stage count and each stage's version in list
	/// order, the layout Read expects; the version numbers are the ones Write has just assigned.
	/// </summary>
	public void WriteMapInfo()
	{
		BinaryWriter writer = null;
		
		string fileName = string.Empty;
		switch(_modeToggle)
		{
		case GameMode.Normal:
			fileName = "MapData/MapInfo.bytes";
			break;
		case GameMode.Bonus:
			fileName = "MapData/BonusInfo.bytes";
			break;
		case GameMode.Event:
			fileName = "MapData/EventInfo.bytes";
			break;
		case GameMode.EveryDay:
			fileName = "MapData/EveryDayInfo.bytes";
			break;
		case GameMode.BearPark:
			fileName = "MapData/BearParkInfo.bytes";
			break;
		}
		
		try
		{
			writer = new BinaryWriter(new FileStream(fileName, FileMode.Create));
		}
		catch (IOException e)
		{
			SetSystemLabel("[FF0000]" + e.Message);
			Logger.Log(e.Message + "\n Cannot create file.");
			return;
		}
		
		if (writer != null)
		{
			try
			{
				// BinaryWriter writes the count and versions as 4-byte Int32 values, matching
				// Read's ReadInt32 calls.
				writer.Write(_lstGameMap.Count);
				for(int i = 0; i < _lstGameMap.Count; i++) {
					writer.Write(_lstGameMap[i].version);
				}
			}
			catch (IOException e)
			{
				SetSystemLabel("[FF0000]" + e.Message);
				Logger.Log(e.Message + "\n Cannot write to file.");
				return;
			}
			writer.Close();
		}
	}
	
	/// <summary>
	/// Write this instance.
	/// </summary>
	void Write()
	{
		// Clearing the status label first means only this save's outcome is shown afterwards.
		Logger.Log("Write");
		SetSystemLabel(string.Empty);
		
		if(!Directory.Exists("MapData"))
		{
			Directory.CreateDirectory("MapData");
		}
		
		// The cross-mode CSV is rebuilt from files on disk before any check, so it is refreshed
		// even when the save below is then refused.
		if(!WriteUnifiedMapInfoCSV())
		{
			Logger.Log("MapToolInfo : Save is failed.");
			return;
		}
		
		// Saving needs a selected stage because the board content is copied back into that list
		// entry before files are written.
		if(_curMapIndex == -1)
		{
			SetSystemLabel("[FF0000]Please select map files to save.");
			Logger.Log("MapToolInfo : Save is failed.");
			return;
		}
		
		// A running game has changed the board, so saving is only allowed from the stopped editor
		// view.
		if(!_controls._stage.started || playToggle)
		{
			SetSystemLabel("[FF0000]Please stop playing to save files.");
			Logger.Log("MapToolInfo : Save is failed.");
			return;
		}
		
		// SaveGameMapInfo runs SubmitAll and stores the board into the selected entry; it fails
		// only when the index is outside the list.
		if(!SaveGameMapInfo(_curMapIndex))
		{
			SetSystemLabel("[FF0000]Index is wrong. : " + _curMapIndex);
			Logger.Log("MapToolInfo : Save is failed.");
			return;
		}
		
		// Every stage written in this call gets the same version number.
		string version = GetVersion();
		
		try
		{
			string fileName = string.Empty;
			string path = string.Empty;
			
			for(int i = 0; i < _lstGameMap.Count; i++)
			{
				GameMapInfo map = _lstGameMap[i];
				
				// Only entries flagged as changed are written, so untouched stage files keep their
				// old version and content.
				if(!map.isChanged)
					continue;
				
				map.isChanged = false;
					
				Dictionary<string, object> data = new Dictionary<string, object>();
				Dictionary<string, object> stage = map.GetMapData();
				
				// The version is recorded on the entry so WriteMapInfo can store it in the index
				// file next to the stage.
				map.version = Convert.ToInt32(version);
				
				// The file carries the stage's mapIndex, nickname, version string and board data;
				// Read and ReadMapInfo read these same four keys back.
				data["index"] = map.mapIndex;
				data["nick"] = map.nickName;
				data["version"] = version;
				data["stage"] = stage;
				string s = MiniJSON.Json.Serialize(data);
				
				// Files are numbered by list position plus one, so position 0 becomes file 1
				// whatever mapIndex holds.
				switch(_modeToggle)
				{
				case GameMode.Normal:
					fileName = "mapdata_" + (i + 1) + ".txt";
					break;
				case GameMode.Bonus:
					fileName = "mapdata_bonus_" + (i + 1) + ".txt";
					break;
				case GameMode.Event:
					fileName = "mapdata_event_" + (i + 1) + ".txt";
					break;
				case GameMode.EveryDay:
					fileName = "mapdata_everyDay_" + (i + 1) + ".txt";
					break;
				case GameMode.BearPark:
					fileName = "mapdata_bearPark_" + (i + 1) + ".txt";
					break;
				}
		
				path = "MapData/" + fileName;
				
				StreamWriter sr = File.CreateText(path);
				sr.Write(s);
				sr.Close();
			}
			
			// Numbering continues after the last written position to remove files left over from a
			// longer list, stopping at the first number with no file. For example, five stages
			// after there were seven deletes files 6 and 7.
			int fillIndex = _lstGameMap.Count;
			
			while(true)
			{
				switch(_modeToggle)
				{
				case GameMode.Normal:
					path = "MapData/mapdata_" + (fillIndex + 1) + ".txt";
					break;
				case GameMode.Bonus:
					path = "MapData/mapdata_bonus_" + (fillIndex + 1) + ".txt";
					break;
				case GameMode.Event:
					path = "MapData/mapdata_event_" + (fillIndex + 1) + ".txt";
					break;
				case GameMode.EveryDay:
					path = "MapData/mapdata_everyDay_" + (fillIndex + 1) + ".txt";
					break;
				case GameMode.BearPark:
					path = "MapData/mapdata_bearPark_" + (fillIndex + 1) + ".txt";
					break;
				}		
				
				FileInfo fi = new FileInfo(path);
				if(fi.Exists) {
					File.Delete(path); 
					// File.Delete does not throw when the file does not exist, so stages without a
					// .meta companion are removed the same way.
					File.Delete(path + ".meta");
					fillIndex++;
				}
				else
				{
					break;
				}
			}
		}
		catch(IOException e)
		{
			SetSystemLabel("[FF0000]" + e.Message);
			Logger.Log(e.Message + "\n Cannot write to file.");
			return;
		}
		
		// The index and the summary are written only after all stage files succeeded; an
		// IOException above returns before them.
		WriteMapInfo();
		WriteUnifiedMapInfo();
		
		SetSystemLabel("[00FF00]Save is completed");
		Logger.Log("MapToolInfo : Save is completed.");
	}
	
	/// <summary>
	/// Builds MapData/gameinfo.csv with one row per stage number and, for each mode from Normal to
	/// Bossbox, the turn count, three grade scores and tutorial index of that stage. Returns false
	/// only if writing the file fails, after showing the error in the status label.
	/// </summary>
	bool WriteUnifiedMapInfoCSV()
	{
		List<string> outputs = new List<string>();
		
		string path = "MapData/gameinfo.csv";
		
		//Write header
		outputs.Add("Index");
		
		// Walks the GameMode values by number, so any value between Normal and Bossbox that has no
		// file pattern in ReadMapInfo contributes a header but no stage cells.
		for(int i = (int)GameMode.Normal; i <= (int)GameMode.Bossbox; i++)
		{
			string mode = Enum.GetName(typeof(GameMode), i);
			// Each mode's header is its name followed by four empty cells, one per field written
			// into the data rows.
			outputs[0] += "," + mode + ",,,,";
			List<GameMapInfo> maps = ReadMapInfo((GameMode)i);
			
			// The row count grows to the longest mode seen so far, so rows added by earlier modes
			// still get a cell appended for every later mode.
			int rows = Mathf.Max(maps.Count, outputs.Count - 1);
			for(int j = 0; j < rows; j++)
			{
				string text = string.Empty;
				
				if(maps.Count > j)
				{
					GameMapInfo map = maps[j];
					
					Dictionary<string, object> data = map.GetMapData();
					if(data != null)
					{
						object obj;
						if(data.TryGetValue("clearCondition", out obj))
						{
							Dictionary<string, object> clearCondition = (Dictionary<string, object>)obj;
							List<object> scores = (List<object>)clearCondition["scores"];
							// The three scores come from the clear condition's "scores" list, and
							// turn and tutorialIndex are read from the stage data itself.
							text = data["turn"] + "," + scores[0] + "," + scores[1] + "," + scores[2] + "," + data["tutorialIndex"];
						}
						else
						{
							// A stage without a clear condition is reported with its turn count,
							// 5000 for each score and tutorial index -1.
							text = data["turn"] + ",5000,5000,5000,-1";
						}
					}
					else
					{
						text = "50,5000,5000,5000,-1";
					}
				}
				else
				{
					text = string.Empty;
				}
				
				// Row j + 1 exists when an earlier mode already had a stage j; otherwise a new row
				// is started with its one-based number.
				if(outputs.Count > j + 1)
				{
					outputs[j + 1] += "," + text;
				}
				else
				{
					outputs.Add((j + 1) + "," + text);
				}
			}
		}
		
		StringBuilder sb = new StringBuilder();
		for(int i = 0; i < outputs.Count; i++)
		{
			sb.AppendLine(outputs[i]);
		}
		Logger.Log(sb);
		
		try
		{
			File.WriteAllText(path, sb.ToString());
		}
		catch(System.Exception e)
		{
			SetSystemLabel("[FF0000]" + e.Message);
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Appends one CSV row describing the last play: time, stage title, whether the goal was
	/// achieved, score, clear turn and the counts from the stage history.
	/// </summary>
	public void WritePlayInfo()
	{
		List<string> outputs = new List<string>();
		
		string path = "MapData/playinfo.csv";
		
		// The header is added only when the file does not exist yet, so repeated calls keep one
		// header at the top.
		if(!File.Exists(path))
		{
			outputs.Add("Time,Level,Complete,Score,RemainTurn, Yellow,Brown,Green,Blue,White,Pink,Red,Stripe,Flower,Rainbow,StripeXStripe,FlowerXFlower,RainbowXRainbow,StripeXFlower,StripeXRainbow,FlowerXRainbow");
		}
		
		string append = DateTime.Now.ToString("yyyy.MM.dd HH:mm") + "," +
			_titleLabel.text + "," +
				Scoreboard.instance.IsAchieved() + "," + 
				Scoreboard.instance.score + "," + 
				Scoreboard.instance.clearTurn + "," + 
			StageControl.instance._stage._history.yellow + "," + 
			StageControl.instance._stage._history.brown + "," + 
			StageControl.instance._stage._history.green + "," + 
			StageControl.instance._stage._history.blue + "," + 
			StageControl.instance._stage._history.white + "," + 
			StageControl.instance._stage._history.pink + "," + 
			StageControl.instance._stage._history.red + "," + 
			StageControl.instance._stage._history.stripe + "," + 
			StageControl.instance._stage._history.flower + "," + 
			StageControl.instance._stage._history.rainbow + "," + 
			StageControl.instance._stage._history.stripexstripe + "," + 
			StageControl.instance._stage._history.flowerxflower + "," + 
			StageControl.instance._stage._history.rainbowxrainbow + "," + 
			StageControl.instance._stage._history.stripexflower + "," + 
			StageControl.instance._stage._history.stripexrainbow + "," + 
			StageControl.instance._stage._history.flowerxrainbow;
		outputs.Add(append);
		
		StringBuilder sb = new StringBuilder();
		for(int i = 0; i < outputs.Count; i++)
		{
			sb.AppendLine(outputs[i]);
		}
		Logger.Log(sb);
		
		// AppendAllText creates the file when missing and otherwise adds to its end.
		File.AppendAllText(path, sb.ToString());
	}
	
	/// <summary>
	/// Writes the mode's summary JSON: version, mode, a numeric "start" value per mode and, per
	/// stage, its clear condition, level number, turn count and maximum category.
	/// </summary>
	void WriteUnifiedMapInfo()
	{
		string version = GetVersion();
		
		try
		{
			string fileName = string.Empty;
			string path = string.Empty;
		
			Dictionary<string, object> rootData = new Dictionary<string, object>();
			rootData["version"] = version;
			rootData["mode"] = modeToggle;
			// Modes outside the five named cases use start 1 and then get no file name below, so
			// their path is just "MapData/".
			switch(_modeToggle)
			{
			case GameMode.Normal:
				rootData["start"] = 1;
				break;
			case GameMode.Bonus:
				rootData["start"] = 10001;
				break;
			case GameMode.Event:
				rootData["start"] = 20023;		
				break;
			case GameMode.EveryDay:
				rootData["start"] = 31001;
				break;
			case GameMode.BearPark:
				rootData["start"] = 32001;
				break;
			default:
				rootData["start"] = 1;
				break;
			}
		
			List<object> levels = new List<object>();
			for(int i = 0; i < _lstGameMap.Count; i++)
			{
				GameMapInfo map = _lstGameMap[i];
					
				Dictionary<string, object> level = new Dictionary<string, object>();
		
				Dictionary<string, object> stage = map.GetMapData();
				if(stage != null)
				{
					object obj;
					if(stage.TryGetValue("clearCondition", out obj))
					{
						Dictionary<string, object> clearCondition = (Dictionary<string, object>)obj;
						level["condition"] = clearCondition["condition"];
					}
					else
					{
						level["condition"] = "GoalScore";
					}
					// level takes mapIndex, which the list keeps equal to the zero-based position;
					// the fallback below uses i + 1 instead.
					level["level"] = map.mapIndex;
					level["turn"] = stage["turn"];
					level["maxCategory"] = stage["maxCategory"];
				}
				else
				{
					// A stage without map data is written with defaults: GoalScore, 50 turns and 6
					// categories.
					level["condition"] = "GoalScore";
					level["level"] = i + 1;
					level["turn"] = 50;
					level["maxCategory"] = 6;
				}
				
				levels.Add(level);
			}
			
			rootData["levels"] = levels;

			switch(_modeToggle)
			{
			case GameMode.Normal:
				fileName = "UnifiedMapInfo.txt";
				break;
			case GameMode.Bonus:
				fileName = "UnifiedBonusMapInfo.txt";
				break;
			case GameMode.Event:
				fileName = "UnifiedEventMapInfo.txt"; 
				break;
			case GameMode.EveryDay:
				fileName = "UnifiedEveryDayMapInfo.txt";
				break;
			case GameMode.BearPark:
				fileName = "UnifiedBearParkMapInfo.txt";
				break;
			}
		
			path = "MapData/" + fileName;
				
			string json = MiniJSON.Json.Serialize(rootData);
			StreamWriter sr = File.CreateText(path);
			sr.Write(json);
			sr.Close();
		}
		catch(IOException e)
		{
			SetSystemLabel("[FF0000]" + e.Message);
			Logger.Log(e.Message + "\n Cannot write to file.");
			return;
		}

		Logger.Log("MapToolInfo : WriteTurnInfo is completed.");
	}
	
	/// <summary>
	/// Rebuilds the background picker from the prefab files found on disk, one list item per file.
	/// </summary>
	void ShowViewtoSelectBackground()
	{
		//기존 리스트 없애고
		foreach(BackgroundListItem item in _lstBackground)
		{
			Destroy(item.gameObject);
		}
		_lstBackground.Clear();
		
		//리소스 폴더의 배경 화면 prefab파일 읽고
		DirectoryInfo info = new DirectoryInfo("Assets/Resources/Prefabs/Background/");

		// The path is relative to the working directory, so this finds prefabs only when run from
		// the project folder.
		FileInfo[] files = info.GetFiles("*.prefab");
		foreach(FileInfo fi in files)
		{
			GameObject go = NGUITools.AddChild(_dragPanelForBackground.gameObject, _backgroundItem);
			go.name = "BackgroundListItem";
			BackgroundListItem backgroundListItem = go.GetComponent<BackgroundListItem>();
			// Everything from the first dot is cut, so "Bg_2.prefab" becomes "Bg_2", the form
			// SelectBackground prefixes with the resource folder.
			backgroundListItem.fileName = fi.Name.Remove(fi.Name.IndexOf("."));
			_lstBackground.Add(backgroundListItem);
		}
		
		// Asks the grid to lay out the new children on its next update.
		_dragPanelForBackground.repositionNow = true;
		
	}
	
	/// <summary>
	/// Runs SubmitAll so every field reaches the controls, then replaces the list entry's data with
	/// the board as the controls serialise it. The caller must pass a valid position; -1 or a value
	/// past the end returns false.
	/// </summary>
	bool SaveGameMapInfo(int index)
	{
		if(index != -1 && _lstGameMap.Count > index)
		{
			SubmitAll();
			Dictionary<string, object> mapData = _controls.Write();
			_lstGameMap[index].SetMapData(mapData);
			Logger.Log("MapToolInfo : map_" + index + " is saved");
			return true;
		}
		
		Logger.Log("MapToolInfo : map index is wrong");
		
		return false;
	}
	
	/// <summary>
	/// Lets each entry release its map data before the list is emptied, and resets the selection.
	/// </summary>
	void RemoveGameMapInfo()
	{
		foreach(GameMapInfo map in _lstGameMap)
		{
			map.RemoveMapData();
		}
		
		_lstGameMap.Clear();
		
		_curMapIndex = -1;

	}
	
	/// <summary>
	/// Starts or stops play on the selected stage; does nothing until the stage has started or
	/// while no stage is selected.
	/// </summary>
	void PlayGame(bool value)
	{
		if(!_controls._stage.started)
			return;

		if(_curMapIndex == -1)
			return;
		
		// Stopping is refused while the running stage still has an event pending.
		if(playToggle && _controls._stage.HasEvent())
			return;
				
		if(value)
		{
			// Starting resets Jewel.readyCount, pushes all fields into the board, then prepares
			// stage objects and equipment before the game UI starts.
			Jewel.readyCount = 0;
			SubmitAll();
			_controls._stage.makeHoneyTurn = true;
			_controls._stage.InitStageObjects();
			
			_controls._stage.SetEquipItem();
			_controls.StartGameUI();
		}
		else
		{
			// Stopping reloads the stored copy of the stage, which drops every change made during
			// play, and re-selects the mission toggle if the mission view is open.
			LoadMapData(_curMapIndex);
			RefreshAll();
			if(_viewSetMissions.activeSelf)
			{
				SelectMissionToggle(Scoreboard.instance.missionType);
			}
		}
		
		playToggle = value;
	}
	
	/// <summary>
	/// Flips play state; PlayGame may refuse, and then playToggle keeps its value.
	/// </summary>
	void OnPlayButtonClicked()
	{
		PlayGame(!playToggle);
	}
	
	/// <summary>
	/// Cycles Normal, Bonus, Event, EveryDay, BearPark and back to Normal; each step reloads that
	/// mode's stages through the modeToggle setter. Ignored while playing.
	/// </summary>
	void OnToggleButtonClicked()
	{
		if(playToggle)
			return;
		
		switch(_modeToggle)
		{
		case GameMode.Normal:
			modeToggle = GameMode.Bonus;
			break;
		case GameMode.Bonus:
			modeToggle = GameMode.Event;
			break;
		case GameMode.Event:
			modeToggle = GameMode.EveryDay;
			break;
		case GameMode.EveryDay:
			modeToggle = GameMode.BearPark;
			break;
		case GameMode.BearPark:
			modeToggle = GameMode.Normal;
			break;
		default:
			modeToggle = GameMode.Normal;
			break;
		}
	}
	
	/// <summary>
	/// Each tab handler activates its own view and deactivates the others; the stage tab hides the
	/// game properties panel as well.
	/// </summary>
	void OnSelectStageTapClicked()
	{
		Logger.Log("MapToolInfo : OnSelectStageTapClicked");
		_viewSelectStage.SetActive(true);
		_viewSetOption.SetActive(false);
		_viewSetMissions.SetActive(false);
		_viewShowToolTip.SetActive(false);
		_viewSelectBackground.SetActive(false);
		_viewSetGameProperties.SetActive(false);
	}
	
	void OnSetOptionTapClicked()
	{
		Logger.Log("MapToolInfo : OnSetOptionTapClicked");
		_viewSelectStage.SetActive(false);
		_viewSetOption.SetActive(true);
		_viewSetMissions.SetActive(false);
		_viewShowToolTip.SetActive(false);
		_viewSelectBackground.SetActive(false);
		_viewSetGameProperties.SetActive(true);
		
		// The view is activated before the toggles are set, because the chameleon and cupcake
		// change handlers ignore changes while the option view is hidden.
		SelectChameleonToggle (_controls.canChangeToAllCategories);
		SelectCupCakeToggle (_controls.cupCakeCategory);
	}

	void OnSetMissionTapClicked()
	{
		Logger.Log("MapToolInfo : OnSetMissionTapClicked");
		_viewSelectStage.SetActive(false);
		_viewSetOption.SetActive(false);
		_viewSetMissions.SetActive(true);
		_viewShowToolTip.SetActive(false);
		_viewSelectBackground.SetActive(false);
		_viewSetGameProperties.SetActive(false);
		
		SelectMissionToggle(Scoreboard.instance.missionType);
	}
	
	/// <summary>
	/// Copies the board's options and the current mission's goals into the input fields.
	/// </summary>
	void RefreshAll()
	{
		RefreshOptions();
		RefreshMissions();
	}
	
	/// <summary>
	/// Fills every field with fixed defaults instead of reading the board.
	/// </summary>
	void Initialize()
	{
		InitOptions();
		InitMissions();
	}

	/// <summary>
	/// Default option values; the background path follows the same "Prefabs/Background/" form
	/// SelectBackground builds.
	/// </summary>
	void InitOptions()
	{	
		_inputMaxCategory.value = "7";
		_inputMisteryLevel.value = "1";
		_inputPlayTurn.value = "50";
		_backgroundLabel.text = "Prefabs/Background/Bg_2";
		
		_inputMaxBombTimer.value = "10";
		_inputMinBombTimer.value = "9";
		
		_inputBombRatio.value = "0";
		_inputWindmillRatio.value = "0";
		_inputMisteryRatio.value = "0";
		_inputChameleonRatio.value = "0";
		_inputCupCakeRatio.value = "0";
		_inputCupCakeTurn.value = "0";
		_inputBujangTurn.value = "0";
		
		_inputCBRatio.value = "0";
		_inputCWRatio.value = "0";
		_inputCCRatio.value = "0";
		
		_inputTutorialIndex.value = "-1";
	}
	
	/// <summary>
	/// Mirrors each option on the controls into its input field so the fields show what will be
	/// saved.
	/// </summary>
	void RefreshOptions()
	{
		_inputMaxCategory.value = _controls.maxCategory.ToString();
		_inputMisteryLevel.value = _controls.misteryGrade.ToString();
		_inputPlayTurn.value = _controls.turnInitializer.ToString();
		
		_backgroundLabel.text = _controls.backgroundPath;
		
		_inputMaxBombTimer.value = _controls.maxBombTimer.ToString();
		_inputMinBombTimer.value = _controls.minBombTimer.ToString();
		_inputBombRatio.value = _controls.bombRatio.ToString();
		_inputWindmillRatio.value = _controls.windmillRatio.ToString();
		_inputMisteryRatio.value = _controls.misteryRatio.ToString();
		_inputChameleonRatio.value = _controls.chameleonRatio.ToString();
		_inputCupCakeRatio.value = _controls.cupCakeRatio.ToString();
		_inputCupCakeTurn.value = _controls.cupCakeTurn.ToString();
		_inputBujangTurn.value = _controls.bujangTurn.ToString();
		_inputCBRatio.value = _controls.conveyorBombRatio.ToString();
		_inputCWRatio.value = _controls.conveyorWindmillRatio.ToString();
		_inputCCRatio.value = _controls.conveyorChamleonRatio.ToString();
		_inputTutorialIndex.value = _controls.tutorialIndex.ToString();
	}
	
	/// <summary>
	/// Sets every mission goal field, boss fields included, to "0".
	/// </summary>
	void InitMissions()
	{
		string defaultValue = "0";
		foreach(UIInput input in _inputScore)
			input.value = defaultValue;
		foreach(UIInput input in _inputCupcake)
			input.value = defaultValue;
		foreach(UIInput input in _inputEgg)
			input.value = defaultValue;
		foreach(UIInput input in _inputBlock)
			input.value = defaultValue;
		foreach(UIInput input in _inputHyperBlock)
			input.value = defaultValue;
		foreach(UIInput input in _inputBoss)
			input.value = defaultValue;
	}
	
	/// <summary>
	/// Takes the mission type from the scoreboard, so the fields match the mission of the loaded
	/// stage.
	/// </summary>
	void RefreshMissions()
	{
		SetMissions(Scoreboard.instance.missionType);
	}
	
	/// <summary>
	/// Turns on the toggle in group 3 whose object name ends in "All" or "Two"; only the first
	/// match is used.
	/// </summary>
	void SelectChameleonToggle(bool canChangeToAllCategories)
	{
		string name = canChangeToAllCategories ? "All" : "Two";
		foreach(UIToggle toggle in UIToggle.list)
		{
			if(toggle.group == 3 && toggle.gameObject.name.EndsWith(name))
			{
				toggle.value = true;
				break;
			}
		}
	}
	
	/// <summary>
	/// Turns on the first group-2 toggle whose object name ends with the category's enum name.
	/// </summary>
	void SelectCupCakeToggle(CupCakeCategory category)
	{
		string name = Enum.GetName(typeof(CupCakeCategory), category);
		if(name == string.Empty)
		{
			Logger.LogError("Category is wrong. : " + category);
			return;
		}
		foreach(UIToggle toggle in UIToggle.list)
		{
			if(toggle.group == 2 && toggle.gameObject.name.EndsWith(name))
			{
				toggle.value = true;
				break;
			}
		}
	}
	
	/// <summary>
	/// Turns on the group-1 toggle named after the mission type and lays out the matching goal
	/// panel.
	/// </summary>
	void SelectMissionToggle(MissionType type)
	{
		Logger.Log("MapToolInfo : SelectMissionToggle = " + type);
		string name = Enum.GetName(typeof(MissionType), type);
		if(name == string.Empty)
		{
			Logger.LogError("Condition is wrong. : " + type);
			return;
		}
		foreach(UIToggle toggle in UIToggle.list)
		{
			if(toggle.group == 1 && toggle.gameObject.name.EndsWith(name))
			{
				// The flag is raised only when the toggle is really switched on here, so the
				// change event this causes is swallowed by OnChangeMissionType instead of
				// re-creating the mission.
				if(!toggle.value)
				{
					preventChangeMissionTypeEvent = true;
					toggle.value = true;
				}
				ArrageMissions(type);
				break;
			}
		}
	}
	
	/// <summary>
	/// Score goals are refreshed for every mission type; other goal fields are refreshed only for
	/// the type that uses them.
	/// </summary>
	void SetMissions(MissionType type)
	{
		Logger.Log("MapToolInfo : SetMissions = " + type);
		RefreshScore();
		switch(type)
		{
		case MissionType.CakeMove:
			RefreshCupcake();
			break;
		case MissionType.EggClear:
			RefreshEgg();
			break;
		case MissionType.BlockClear:
			RefreshBlock();
			break;
		case MissionType.HyperClear:
			RefreshHyperBlock();
			break;
		case MissionType.BossClear:
			RefreshBoss();
			break;
		case MissionType.Collect:
			RefreshCollect();
			break;
		}
	}	
	
	/// <summary>
	/// 액션과 표시 항목을 입력함에 따라 표시 될 항목을 위치시킴. grid 사용
	/// </summary>
	void ArrageMissions(MissionType type)
	{
		// GoalScore and JellyClear hide all five extra goal panels; any type not listed leaves the
		// panels as they were.
		switch(type)
		{
		case MissionType.GoalScore:
			_itemCupcakes.SetActive(false);
			_itemEggs.SetActive(false);
			_itemBlocks.SetActive(false);
			_itemHyperBlocks.SetActive(false);
			_itemBoss.SetActive(false);
			break;
		case MissionType.CakeMove:
			_itemCupcakes.SetActive(true);
			_itemEggs.SetActive(false);
			_itemBlocks.SetActive(false);
			_itemHyperBlocks.SetActive(false);
			_itemBoss.SetActive(false);
			break;
		case MissionType.EggClear:
			_itemCupcakes.SetActive(false);
			_itemEggs.SetActive(true);
			_itemBlocks.SetActive(false);
			_itemHyperBlocks.SetActive(false);
			_itemBoss.SetActive(false);
			break;
		case MissionType.JellyClear:
			_itemCupcakes.SetActive(false);
			_itemEggs.SetActive(false);
			_itemBlocks.SetActive(false);
			_itemHyperBlocks.SetActive(false);
			_itemBoss.SetActive(false);
			break;
		case MissionType.BlockClear:
			_itemCupcakes.SetActive(false);
			_itemEggs.SetActive(false);
			_itemBlocks.SetActive(true);
			_itemHyperBlocks.SetActive(false);
			_itemBoss.SetActive(false);
			break;
		case MissionType.HyperClear:
			_itemCupcakes.SetActive(false);
			_itemEggs.SetActive(false);
			_itemBlocks.SetActive(false);
			_itemHyperBlocks.SetActive(true);
			_itemBoss.SetActive(false);
			break;
		case MissionType.BossClear:
			_itemCupcakes.SetActive(false);
			_itemEggs.SetActive(false);
			_itemBlocks.SetActive(false);
			_itemHyperBlocks.SetActive(false);
			_itemBoss.SetActive(true);
			break;
		}
		
		// The grid is repositioned after panels change so hidden panels leave no gaps, and the
		// scroll view is then dragged back to its start.
		_dragPanelForMission.Reposition();
		_scrollForMission.SetDragAmount(0f, 0f, false);
		_scrollForMission.SetDragAmount(0f, 0f, true);
	}
	
	/// <summary>
	/// Copies the three grade point thresholds from the scoreboard into the score fields.
	/// </summary>
	void RefreshScore()
	{
		Logger.Log("MapToolInfo" + Scoreboard.instance.gradePointOne + " " + Scoreboard.instance.gradePointTwo + " " + Scoreboard.instance.gradePointThree);
		_inputScore[0].value = Scoreboard.instance.gradePointOne.ToString();
		_inputScore[1].value = Scoreboard.instance.gradePointTwo.ToString();
		_inputScore[2].value = Scoreboard.instance.gradePointThree.ToString();
	}
	
	/// <summary>
	/// Does nothing unless the current mission is a CakeMove; otherwise all cupcake fields are
	/// zeroed and then filled from the mission's goals, so unused cupcakes show 0.
	/// </summary>
	void RefreshCupcake()
	{
		CakeMove cake = Scoreboard.instance.mission as CakeMove;
		if(cake == null)
			return;
		
		List<object> lst = cake.Write() as List<object>;
		if(lst == null)
			return;
		
		// Zeroing first means a cupcake missing from the mission's list shows 0 rather than a
		// value from the previous stage.
		foreach(UIInput input in _inputCupcake)
		{
			input.value = "0";
		}
		
		foreach(object obj in lst)
		{
			Dictionary<string, object> data = (Dictionary<string, object>)obj;
			Equipment category = (Equipment)data["category"];
			int threshold = (int)data["threshold"];
			Logger.Log("MapToolInfo : RefreshCupcake category = " + category + " threshold = " + threshold);
			switch(category)
			{
			case Equipment.CupCake1:
				_inputCupcake[0].value = threshold.ToString();
				break;
			case Equipment.CupCake2:
				_inputCupcake[1].value = threshold.ToString();
				break;
			case Equipment.CupCake3:
				_inputCupcake[2].value = threshold.ToString();
				break;
			}
		}
	}
	
	/// <summary>
	/// Same pattern for eggs: zero all three fields, then fill Sally, Edward and Leonard from the
	/// mission's goals.
	/// </summary>
	void RefreshEgg()
	{
		EggClear ec = Scoreboard.instance.mission as EggClear;
		if(ec == null)
		{
			Logger.Log("ec is null");
			return;
		}
		List<object> lst = ec.Write() as List<object>;
		if(lst == null)
		{
			return;
		}
		
		foreach(UIInput input in _inputEgg)
		{
			input.value = "0";
		}
		
		foreach(object obj in lst)
		{
			Dictionary<string, object> data = (Dictionary<string, object>)obj;
			Egg.EGG_CATEGORY category = (Egg.EGG_CATEGORY)data["category"];
			int threshold = (int)data["threshold"];
			Logger.Log("MapToolInfo : RefreshEgg category = " + category + " threshold = " + threshold);
			switch(category)
			{
			case Egg.EGG_CATEGORY.SALLY:
				_inputEgg[0].value = threshold.ToString();
				break;
			case Egg.EGG_CATEGORY.EDWARD:
				_inputEgg[1].value = threshold.ToString();
				break;
			case Egg.EGG_CATEGORY.LEONARD:
				_inputEgg[2].value = threshold.ToString();
				break;
			}
		}
	}
	
	/// <summary>
	/// Same pattern for block goals, matching each goal's category to its field by name.
	/// </summary>
	void RefreshBlock()
	{
		BlockClear pct = Scoreboard.instance.mission as BlockClear;
		if(pct == null)
			return;
		
		List<object> lst = pct.Write() as List<object>;
		if(lst == null)
			return;
			
		foreach(UIInput input in _inputBlock)
		{
			input.value = "0";
		}
		
		foreach(object obj in lst)
		{
			Dictionary<string, object> data = (Dictionary<string, object>)obj;
			Category category = (Category)data["category"];
			int threshold = (int)data["threshold"];
			switch(category)
			{
			case Category.Yellow:
				_inputBlock[0].value = threshold.ToString();
				break;
			case Category.Brown:
				_inputBlock[1].value = threshold.ToString();
				break;
			case Category.Green:
				_inputBlock[2].value = threshold.ToString();
				break;
			case Category.Blue:
				_inputBlock[3].value = threshold.ToString();
				break;
			case Category.White:
				_inputBlock[4].value = threshold.ToString();
				break;
			case Category.Pink:
				_inputBlock[5].value = threshold.ToString();
				break;
			case Category.Red:
				_inputBlock[6].value = threshold.ToString();
				break;
			}
		}
	}
	
	/// <summary>
	/// Same pattern for hyper-block goals across all nine fields.
	/// </summary>
	void RefreshHyperBlock()
	{
		HyperClear hc = Scoreboard.instance.mission as HyperClear;
		if(hc == null)
			return;
		
		List<object> lst = hc.Write() as List<object>;
		if(lst == null)
			return;
			
		foreach(UIInput input in _inputHyperBlock)
		{
			input.value = "0";
		}
		
		foreach(object obj in lst)
		{
			Dictionary<string, object> data = (Dictionary<string, object>)obj;
			HyperCategory category = (HyperCategory)data["category"];
			int threshold = (int)data["threshold"];
			switch(category)
			{
			case HyperCategory.Four:
				_inputHyperBlock[0].value = threshold.ToString();
				break;
			case HyperCategory.I:
				_inputHyperBlock[1].value = threshold.ToString();
				break;
			case HyperCategory.T:
				_inputHyperBlock[2].value = threshold.ToString();
				break;
			case HyperCategory.CombFF:
				_inputHyperBlock[3].value = threshold.ToString();
				break;
			case HyperCategory.CombFI:
				_inputHyperBlock[4].value = threshold.ToString();
				break;
			case HyperCategory.CombFT:
				_inputHyperBlock[5].value = threshold.ToString();
				break;
			case HyperCategory.CombII:
				_inputHyperBlock[6].value = threshold.ToString();
				break;
			case HyperCategory.CombLI:
				_inputHyperBlock[7].value = threshold.ToString();
				break;
			case HyperCategory.CombLX:
				_inputHyperBlock[8].value = threshold.ToString();
				break;
			}
		}
	}
	
	/// <summary>
	/// Same pattern for boss goals; Ninja and Roboot share the last field, so whichever appears
	/// later in the list wins.
	/// </summary>
	void RefreshBoss()
	{
		BossClear bc = Scoreboard.instance.mission as BossClear;
		if(bc == null)
			return;
		
		List<object> lst = bc.Write() as List<object>;
		if(lst == null)
			return;
			
		foreach(UIInput input in _inputBoss)
		{
			input.value = "0";
		}
		
		foreach(object obj in lst)
		{
			Dictionary<string, object> data = (Dictionary<string, object>)obj;
			BossCategory category = (BossCategory)data["category"];
			int threshold = (int)data["threshold"];
			switch(category)
			{
			case BossCategory.Oni:
				_inputBoss[0].value = threshold.ToString();
				break;
			case BossCategory.Sally:
				_inputBoss[1].value = threshold.ToString();
				break;
			case BossCategory.Brown:
				_inputBoss[2].value = threshold.ToString();
				break;
			case BossCategory.Edward:
				_inputBoss[3].value = threshold.ToString();
				break;
			case BossCategory.Moon:
				_inputBoss[4].value = threshold.ToString();
				break;
			case BossCategory.Cony:
				_inputBoss[5].value = threshold.ToString();
				break;
			case BossCategory.Star:
				_inputBoss[6].value = threshold.ToString();
				break;
			case BossCategory.Ninja:
			case BossCategory.Roboot:
				_inputBoss[7].value = threshold.ToString();
				break;
			}
		}
	}
	
	/// <summary>
	/// Clears all collect toggles, then turns on the one whose position equals each goal's category
	/// number.
	/// </summary>
	void RefreshCollect()
	{
		Collect collect = Scoreboard.instance.mission as Collect;
		if(collect == null)
			return;
		
		List<object> lst = collect.Write() as List<object>;
		if(lst == null)
			return;
		
		foreach(UIToggle toggle in _inputCollect)
		{
			toggle.value = false;
		}
		
		foreach(object obj in lst)
		{
			Dictionary<string, object> data = (Dictionary<string, object>)obj;
			int index = (int)data["category"];
			_inputCollect[index].value = true;
		}
	}
	
	/// <summary>
	/// Opens the tooltip view; the tooltip list is loaded from disk only the first time.
	/// </summary>
	void OnShowToolTipTapClicked()
	{
		Logger.Log("MapToolInfo : OnShowToolTipTapClicked");
		_viewSelectStage.SetActive(false);
		_viewSetOption.SetActive(false);
		_viewSetMissions.SetActive(false);
		_viewShowToolTip.SetActive(true);
		_viewSelectBackground.SetActive(false);
		_viewSetGameProperties.SetActive(false);
		ReadToolTipInfo();
	}
	
	/// <summary>
	/// Builds one tooltip row per entry of the "tooltip" array in ./tooltipdata.txt, using each
	/// entry's image, desc and key strings.
	/// </summary>
	void ReadToolTipInfo()
	{
		// An already filled list is kept, so the file is read at most once until RemoveToolTip
		// empties the list.
		if(_lstToolTip.Count > 0)
			return;
		
		Dictionary<string, object> data = null;
		string path = "./tooltipdata.txt";
		string contents = System.IO.File.ReadAllText(path);
		
		data = Json.Deserialize(contents) as Dictionary<string, object>;
		object obj;
		
		if(data.TryGetValue("tooltip", out obj))
		{
			List<object> glists = (List<object>) obj;
			for(int i = 0; i < glists.Count; i++)
			{
				Dictionary<string, object> tooltip = (Dictionary<string, object>)glists[i];
				string image = (string)tooltip["image"];
				string desc = (string)tooltip["desc"];
				string key = (string)tooltip["key"];
				GameObject go = NGUITools.AddChild(_dragPanelForTooltip.gameObject, _toolTipItem);
				go.name = "ToolTipListItem";
				ToolTipListItem toolTipListItem = go.GetComponent<ToolTipListItem>();
				toolTipListItem.SetToolTip(image, desc, key);
				_lstToolTip.Add(toolTipListItem);
			}		
			_dragPanelForTooltip.repositionNow = true;
		}
	}
	
	/// <summary>
	/// Destroys the tooltip rows and empties the list so the next ReadToolTipInfo reloads the file.
	/// </summary>
	void RemoveToolTip()
	{
		if(_lstToolTip == null)
			return;
		
		foreach(ToolTipListItem listItem in _lstToolTip)
		{
			Destroy(listItem.gameObject);
		}
		_lstToolTip.Clear();
	}
	
	/// <summary>
	/// Swaps the game properties panel for the background picker and refills the picker.
	/// </summary>
	void OnSelectBackgroundButtonClicked()
	{
		_viewSelectBackground.SetActive(true);
		_viewSetGameProperties.SetActive(false);
		ShowViewtoSelectBackground();
	}
	
	/// <summary>
	/// Called with a name produced by ShowViewtoSelectBackground; it closes the picker and shows
	/// the resulting path.
	/// </summary>
	public void SelectBackground(string back)
	{
		Logger.Log("MapToolInfo : SelectBackground = " + back);
		_viewSelectBackground.SetActive(false);
		_viewSetGameProperties.SetActive(true);
		// The stored path is built under "Prefabs/Background/".
		_controls.backgroundPath = "Prefabs/Background/" + back;
		_backgroundLabel.text = _controls.backgroundPath;
	}
	
	/// <summary>
	/// Each single-field handler below ignores an empty field, parses the text with
	/// Convert.ToInt32, which throws on non-numeric text, stores it on the controls and writes the
	/// stored value back, so the field shows what the controls kept.
	/// </summary>
	public void OnSubmitMaxCategory()
	{
		Logger.Log("MapToolInfo : OnSubmitMaxCategory");
		string text = _inputMaxCategory.value;
		if(text != string.Empty)
		{
			_controls.maxCategory = System.Convert.ToInt32(text);
			_inputMaxCategory.value = _controls.maxCategory.ToString();
		}
	}
	
	void OnSubmitMisteryLevel()
	{
		Logger.Log("MapToolInfo : OnSubmitMisteryLevel");
		string text = _inputMisteryLevel.value;
		if(text != string.Empty)
		{
			_controls.misteryGrade = System.Convert.ToInt32(text);
			_inputMisteryLevel.value = _controls.misteryGrade.ToString();
		}
	}
	
	void OnSubmitPlayTurn()
	{
		Logger.Log("MapToolInfo : OnSubmitPlayTurn Start");
		string text = _inputPlayTurn.value;
		if(text != string.Empty)
		{
			// The current turn is reset together with the initial turn, so the board starts from
			// the new count immediately.
			_controls.turnInitializer = System.Convert.ToInt32(text);
			_controls.turn = _controls.turnInitializer;
			_inputPlayTurn.value = _controls.turnInitializer.ToString();
			_selectMapTurn.text = "Turn : " + _controls.turnInitializer.ToString();
		}
		else
		{
			Logger.Log("text is empty");
		}
		Logger.Log("MapToolInfo : OnSubmitPlayTurn End");
	}
	
	/// <summary>
	/// Clamps the maximum to maxBombTimer and the minimum to the new maximum. For example, with a
	/// cap of 100, entering 150 and 120 stores 100 and 100, and entering 10 and 20 stores 10 and
	/// 10.
	/// </summary>
	void OnSubmitBombTimer()
	{
		Logger.Log("MapToolInfo : OnSubmitMaxBombTimer");
		string maxText = _inputMaxBombTimer.value;
		string minText = _inputMinBombTimer.value;
		if(maxText != string.Empty && minText != string.Empty)
		{
			int maxi = System.Convert.ToInt32(maxText);
			int mini = System.Convert.ToInt32(minText);
			// The minimum has no lower bound here; a negative entry is kept as typed.
			maxi = Mathf.Min(maxBombTimer, maxi);
			mini = Mathf.Min(maxi, mini);
			_controls.maxBombTimer = maxi;
			_controls.minBombTimer = mini;
			_inputMaxBombTimer.value = maxi.ToString();
			_inputMinBombTimer.value = mini.ToString();
		}
	}
	
	void OnSubmitBombRatio()
	{
		Logger.Log("MapToolInfo : OnSubmitBombRatio");
		string text = _inputBombRatio.value;
		if(text != string.Empty)
		{
			_controls.bombRatio = System.Convert.ToInt32(text);
			_inputBombRatio.value = _controls.bombRatio.ToString();
		}
	}
	
	void OnSubmitWindmillRatio()
	{
		Logger.Log("MapToolInfo : OnSubmitWindmillRatio");
		string text = _inputWindmillRatio.value;
		if(text != string.Empty)
		{
			_controls.windmillRatio = System.Convert.ToInt32(text);
			_inputWindmillRatio.value = _controls.windmillRatio.ToString();
		}
	}
	
	void OnSubmitMisteryRatio()
	{
		Logger.Log("MapToolInfo : OnSubmitMisteryRatio");
		string text = _inputMisteryRatio.value;
		if(text != string.Empty)
		{
			_controls.misteryRatio = System.Convert.ToInt32(text);
			_inputMisteryRatio.value = _controls.misteryRatio.ToString();
		}
	}
	
	void OnSubmitChameleonRatio()
	{
		Logger.Log("MapToolInfo : OnSubmitChameleonRatio");
		string text = _inputChameleonRatio.value;
		if(text != string.Empty)
		{
			_controls.chameleonRatio = System.Convert.ToInt32(text);
			_inputChameleonRatio.value = _controls.chameleonRatio.ToString();
		}
	}
	
	void OnSubmitCupCakeRatio()
	{
		Logger.Log("MapToolInfo : OnSubmitCupCakeRatio");
		string text = _inputCupCakeRatio.value;
		if(text != string.Empty)
		{
			_controls.cupCakeRatio = System.Convert.ToInt32(text);
			_inputCupCakeRatio.value = _controls.cupCakeRatio.ToString();
		}
	}
	
	void OnSubmitCupCakeTurn()
	{
		Logger.Log("MapToolInfo : OnSubmitCupCakeTurn");
		string text = _inputCupCakeTurn.value;
		if(text != string.Empty)
		{
			_controls.cupCakeTurn = System.Convert.ToInt32(text);
			_inputCupCakeTurn.value = _controls.cupCakeTurn.ToString();
		}
	}
	
	void OnSubmitBujangTurn()
	{
		Logger.Log("MapToolInfo : OnSubmitBujangTurn");
		string text = _inputBujangTurn.value;
		if(text != string.Empty)
		{
			_controls.bujangTurn = System.Convert.ToInt32(text);
			_inputBujangTurn.value = _controls.bujangTurn.ToString();
		}
	}
	
	void OnSubmitTutorialIndex()
	{
		Logger.Log("MapToolInfo : OnSubmittutorialIndex");
		string text = _inputTutorialIndex.value;
		if(text != string.Empty)
		{
			_controls.tutorialIndex = System.Convert.ToInt32(text);
			_inputTutorialIndex.value = _controls.tutorialIndex.ToString();
		}
	}
	
	/// <summary>
	/// Each conveyor ratio is written back only when it differs from the value already in the
	/// controls; an empty input keeps the controls' value, as the other ratio inputs do.
	/// </summary>
	void OnSubmitConveyorRatio()
	{
		Logger.Log("MapToolInfo : OnSubmitConveyorRatio");
		
		int cbRatio = _inputCBRatio.value != string.Empty ? System.Convert.ToInt32(_inputCBRatio.value) : _controls.conveyorBombRatio;
		int cwRatio = _inputCWRatio.value != string.Empty ? System.Convert.ToInt32(_inputCWRatio.value) : _controls.conveyorWindmillRatio;
		int ccRatio = _inputCCRatio.value != string.Empty ? System.Convert.ToInt32(_inputCCRatio.value) : _controls.conveyorChamleonRatio;
		
		if(cbRatio != _controls.conveyorBombRatio)
		{
			_controls.conveyorBombRatio = cbRatio;
			_inputCBRatio.value = _controls.conveyorBombRatio.ToString();
		}
		
		if(cwRatio != _controls.conveyorWindmillRatio)
		{
			_controls.conveyorWindmillRatio = cwRatio;
			_inputCWRatio.value = _controls.conveyorWindmillRatio.ToString();
		}
		
		if(ccRatio != _controls.conveyorChamleonRatio)
		{
			_controls.conveyorChamleonRatio = ccRatio;
			_inputCCRatio.value = _controls.conveyorChamleonRatio.ToString();
		}
	}
	
	/// <summary>
	/// All three scores must be filled; SetGradePoint receives them by reference, and the values it
	/// leaves behind are shown in the fields.
	/// </summary>
	void OnSubmitGoalScore()
	{
		Logger.Log("MapToolInfo : OnSubmitGoalScore");
		string one = _inputScore[0].value;
		string two = _inputScore[1].value;
		string three = _inputScore[2].value;
		
		if(one != string.Empty && two != string.Empty && three != string.Empty)
		{
			int gradePointOne = System.Convert.ToInt32(one);
			int gradePointTwo = System.Convert.ToInt32(two);
			int gradePointThree = System.Convert.ToInt32(three);
			Scoreboard.instance.SetGradePoint(ref gradePointOne, ref gradePointTwo, ref gradePointThree);
			_inputScore[0].value = gradePointOne.ToString();
			_inputScore[1].value = gradePointTwo.ToString();
			_inputScore[2].value = gradePointThree.ToString();
		}
	}

	/// <summary>
	/// Builds one goal per cupcake field with a positive value; the field's position picks the
	/// cupcake kind starting at Equipment.CupCake1.
	/// </summary>
	void OnSubmitGoalCupcake()
	{
		Logger.Log("MapToolInfo : OnSubmitGoalCupcake");
		List<object> lst = new List<object>();
		
		// 1->2->3
		int cat = (int)Equipment.CupCake1;
		// Position k is sent as the Equipment value CupCake1 + k, so the three cupcake values are
		// expected to be consecutive.
		foreach(UIInput input in _inputCupcake)
		{
			string s = input.value;
			if(s != string.Empty)
			{
				int threshold = System.Convert.ToInt32(s);
				threshold = Mathf.Max(threshold, 0);
				threshold = Mathf.Min(threshold, _maxCupCakeCount);
				input.value = threshold.ToString();
				// Zero goals are left out; when all three are zero the list stays empty and the
				// mission keeps its previous goals.
				if(threshold > 0)
				{
					Dictionary<string, object> data = new Dictionary<string, object>();
					// Thresholds are stored as long, the same type MiniJSON produces for integers
					// read from a file.
					data["threshold"] = (long)threshold;
					data["category"] = Enum.GetName(typeof(Equipment), cat);
					lst.Add(data);
				}
			}
			cat++;
		}
		
		if(lst.Count > 0)
		{
			CakeMove cake = Scoreboard.instance.mission as CakeMove;
			if(cake != null)
				cake.Read(lst);
		}
	}
	
	/// <summary>
	/// Same pattern for eggs, with each value clamped to 0 through 50 and position k sent as
	/// EGG_CATEGORY value k.
	/// </summary>
	void OnSubmitGoalEggClear()
	{
		Logger.Log("MapToolInfo : OnSubmitGoalEggClear");
		List<object> lst = new List<object>();
		
		int index = 0;
		foreach(UIInput input in _inputEgg)
		{
			string s = input.value;
			Logger.Log("text = " + s);
			if(s != string.Empty)
			{
				int threshold = System.Convert.ToInt32(s);
				threshold = Mathf.Clamp(threshold, 0, 50);
				input.value = threshold.ToString();
				
				if(threshold > 0)
				{
					Dictionary<string, object> data = new Dictionary<string, object>();
					data["threshold"] = (long)threshold;
					data["category"] = Enum.GetName(typeof(Egg.EGG_CATEGORY), (Egg.EGG_CATEGORY)index);
					lst.Add(data);
				}
			}
			index++;
		}
		
		Logger.Log("Count = " + lst.Count);
		
		if(lst.Count > 0)
		{
			EggClear ec = Scoreboard.instance.mission as EggClear;
			if(ec != null)
				ec.Read(lst);
		}
	}
	
	/// <summary>
	/// Same pattern for blocks, clamped to 0 through _maxBlockCount and sent with the category name
	/// of numeric value k.
	/// </summary>
	void OnSubmitGoalBlock()
	{
		Logger.Log("MapToolInfo : OnSubmitGoalBlock");
		List<object> lst = new List<object>();
		
		int index = 0;
		foreach(UIInput input in _inputBlock)
		{
			string s = input.value;
			if(s != string.Empty)
			{
				int threshold = System.Convert.ToInt32(s);
				threshold = Mathf.Max(threshold, 0);
				threshold = Mathf.Min(threshold, _maxBlockCount);
				input.value = threshold.ToString();
				
				if(threshold > 0)
				{
					Dictionary<string, object> data = new Dictionary<string, object>();
					data["threshold"] = (long)threshold;
					data["category"] = Enum.GetName(typeof(Category), (Category)index);
					lst.Add(data);
				}
			}
			index++;
		}

		if(lst.Count > 0)
		{
			BlockClear col = Scoreboard.instance.mission as BlockClear;
			if(col != null)
				col.Read(lst);
		}
	}
	
	/// <summary>
	/// Same pattern for hyper blocks, clamped to 0 through _maxHyperCount; the switch gives each of
	/// the nine positions its category name.
	/// </summary>
	void OnSubmitGoalHyperBlock()
	{
		Logger.Log("MapToolInfo : OnSubmitGoalHyperBlock");
		List<object> lst = new List<object>();
		
		int index = 0;
		foreach(UIInput input in _inputHyperBlock)
		{
			string s = input.value;
			if(s != string.Empty)
			{
				int threshold = System.Convert.ToInt32(s);
				threshold = Mathf.Max(threshold, 0);
				threshold = Mathf.Min(threshold, _maxHyperCount);

				input.value = threshold.ToString();
				
				if(threshold > 0)
				{
					Dictionary<string, object> data = new Dictionary<string, object>();
					data["threshold"] = (long)threshold;
					switch(index)
					{
						case 0:
							data["category"] = Enum.GetName(typeof(HyperCategory), (HyperCategory)HyperCategory.Four);
							break;
						case 1:
							data["category"] = Enum.GetName(typeof(HyperCategory), (HyperCategory)HyperCategory.I);
							break;
						case 2:
							data["category"] = Enum.GetName(typeof(HyperCategory), (HyperCategory)HyperCategory.T);
							break;
						case 3:
							data["category"] = Enum.GetName(typeof(HyperCategory), (HyperCategory)HyperCategory.CombFF);
							break;
						case 4:
							data["category"] = Enum.GetName(typeof(HyperCategory), (HyperCategory)HyperCategory.CombFI);
							break;
						case 5:
							data["category"] = Enum.GetName(typeof(HyperCategory), (HyperCategory)HyperCategory.CombFT);
							break;
						case 6:
							data["category"] = Enum.GetName(typeof(HyperCategory), (HyperCategory)HyperCategory.CombII);
							break;
						case 7:
							data["category"] = Enum.GetName(typeof(HyperCategory), (HyperCategory)HyperCategory.CombLI);
							break;
						case 8:
							data["category"] = Enum.GetName(typeof(HyperCategory), (HyperCategory)HyperCategory.CombLX);
							break;
						default:
							Logger.LogError("HyperCategory is wrong");
							break;
					}
					lst.Add(data);
				}
			}
			index++;
		}
		
		if(lst.Count > 0)
		{
			HyperClear hvg = Scoreboard.instance.mission as HyperClear;
			if(hvg != null)
				hvg.Read(lst);
		}
	}
	
	/// <summary>
	/// The eight wrappers pass the position of the edited boss field to OnSubmitBossClear(int).
	/// </summary>
	void OnSubmitBossClearA()
	{
		OnSubmitBossClear(0);
	}
	
	void OnSubmitBossClearB()
	{
		OnSubmitBossClear(1);
	}
	
	void OnSubmitBossClearC()
	{
		OnSubmitBossClear(2);
	}
	
	void OnSubmitBossClearD()
	{
		OnSubmitBossClear(3);
	}
	
	void OnSubmitBossClearE()
	{
		OnSubmitBossClear(4);
	}
	
	void OnSubmitBossClearF()
	{
		OnSubmitBossClear(5);
	}
	
	void OnSubmitBossClearG()
	{
		OnSubmitBossClear(6);
	}
	
	/// <summary>
	/// Slot 7 submits as index 7 for Ninja and as index 8 for Roboot; for any other _bossCategory
	/// the submit does nothing.
	/// </summary>
	void OnSubmitBossClearH()
	{
		if(_bossCategory == BossCategory.Ninja)
		{
			OnSubmitBossClear(7);
		}
		else if(_bossCategory == BossCategory.Roboot)
		{
			OnSubmitBossClear(8);
		}
	}
	
	/// <summary>
	/// Keeps a single boss goal: only the field at index, or field 7 when index is 8, is parsed and
	/// clamped to 0 through _maxBossHP, and every other non-empty field is reset to "0". For
	/// example, submitting field 2 with 300 sends one Brown goal of 300 and zeroes the rest.
	/// </summary>
	void OnSubmitBossClear(int index)
	{
		Logger.Log("MapToolInfo : OnSubmitBossClear");
		List<object> lst = new List<object>();
		
		int i = 0;
		foreach(UIInput input in _inputBoss)
		{
			string s = input.value;
			if(s != string.Empty)
			{
				// Index 8 has no field of its own; it reads field 7 and labels the goal Roboot.
				if(index == i || (index == 8 && i == 7))
				{
					int threshold = System.Convert.ToInt32(s);
					threshold = Mathf.Clamp(threshold, 0, _maxBossHP);
					input.value = threshold.ToString();
				
					if(threshold > 0)
					{
						Dictionary<string, object> data = new Dictionary<string, object>();
						data["threshold"] = (long)threshold;
						switch(index)
						{
							case 0:
								data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Oni);
								break;
							case 1:
								data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Sally);
								break;
							case 2:
								data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Brown);
								break;
							case 3:
								data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Edward);
								break;
							case 4:
								data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Moon);
								break;
							case 5:
								data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Cony);
								break;
							case 6:
								data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Star);
								break;
							case 7:
								data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Ninja);
								break;
							case 8:							
								data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Roboot);
								break;
							default:
								Logger.LogError("BossCategory is wrong");
								data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Sally);
								break;
						}
						lst.Add(data);
					}
				}
				else
				{
					// Resetting the other fields makes the panel show the same single boss the
					// mission receives.
					input.value = "0";
				}
			}
			i++;
		}
		
		if(lst.Count > 0)
		{
			BossClear boss = Scoreboard.instance.mission as BossClear;
			if(boss != null)
				boss.Read(lst);
		}
	}
	
	/// <summary>
	/// Used by SubmitAll: sends every non-zero boss field at once instead of just the edited one,
	/// each clamped to 0 through _maxBossHP.
	/// </summary>
	void OnSubmitBossClear()
	{
		Logger.Log("MapToolInfo : OnSubmitBossClear");
		List<object> lst = new List<object>();
		
		int i = 0;
		foreach(UIInput input in _inputBoss)
		{
			string s = input.value;
			if(s != string.Empty)
			{
				int threshold = System.Convert.ToInt32(s);
				threshold = Mathf.Clamp(threshold, 0, _maxBossHP);
				input.value = threshold.ToString();
			
				if(threshold > 0)
				{
					Dictionary<string, object> data = new Dictionary<string, object>();
					data["threshold"] = (long)threshold;
					switch(i)
					{
						case 0:
							data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Oni);
							break;
						case 1:
							data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Sally);
							break;
						case 2:
							data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Brown);
							break;
						case 3:
							data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Edward);
							break;
						case 4:
							data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Moon);
							break;
						case 5:
							data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Cony);
							break;
						case 6:
							data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Star);
							break;
						// Field 7 takes its category from _bossCategory; for a category other than
						// Ninja or Roboot the goal is added without a "category" key.
						case 7:
							if(_bossCategory == BossCategory.Ninja) {
								data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Ninja);
							} else if(_bossCategory == BossCategory.Roboot) {
								data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Roboot);
							}
							break;
						default:
							Logger.LogError("BossCategory is wrong");
							data["category"] = Enum.GetName(typeof(BossCategory), (BossCategory)BossCategory.Sally);
							break;
					}
					lst.Add(data);
				}
			}
			i++;
		}
		
		if(lst.Count > 0)
		{
			BossClear boss = Scoreboard.instance.mission as BossClear;
			if(boss != null)
				boss.Read(lst);
		}
	}
	
	/// <summary>
	/// Sends one goal with threshold 0 per checked toggle, the toggle's position giving the
	/// CollectCategory number; with nothing checked the mission keeps its previous goals.
	/// </summary>
	public void OnChangeCollect()
	{
		List<object> lst = new List<object>();
		int i = 0;
		foreach(UIToggle toggle in _inputCollect)
		{
			if(toggle.value)
			{
				Dictionary<string, object> data = new Dictionary<string, object>();
				data["threshold"] = 0L;
				data["category"] = Enum.GetName(typeof(CollectCategory), (CollectCategory)i);
				lst.Add(data);
			}
			i++;
		}
		
		if(lst.Count > 0)
		{
			Collect collect = Scoreboard.instance.mission as Collect;
			if(collect != null)
				collect.Read(lst);
		}
	}
	
	/// <summary>
	/// Returns the part of the active toggle's object name after "For", such as "CakeMove" from a
	/// name ending in "ForCakeMove". If the name has no "For", IndexOf gives -1 and only the first
	/// two characters are dropped.
	/// </summary>
	string GetSeletedToggleName(int group)
	{
		UIToggle toggle = UIToggle.GetActiveToggle(group);
		if(toggle == null)
		{
			Logger.Log("MapToolInfo : Selected toggle is none.");
			return string.Empty;
		}
		
		string name = toggle.gameObject.name;
		int pos = name.IndexOf("For");
		name = name.Substring(pos + 3);
		
		return name;
	}
	
	/// <summary>
	/// Raised by SelectMissionToggle before it switches a toggle on in code, and cleared by the
	/// next OnChangeMissionType call that gets past its name checks.
	/// </summary>
	bool preventChangeMissionTypeEvent = false;
	
	/// <summary>
	/// Mission type이 바뀜에 따라 뷰를 바꿔주는. 
	/// </summary>
	public void OnChangeMissionType()
	{
		// Reacts to the mission-type toggle group: builds a new mission of the selected type on
		// the scoreboard, fills its fields and shows its panel.
		Logger.Log("MapToolInfo : OnChangeMissionType");
		string name = GetSeletedToggleName(1);
		if(name == string.Empty)
		{
			Logger.Log("MapToolInfo : name is none");
			return;
		}
		
		MissionType type = (MissionType)EnumHelper.Parse(typeof(MissionType), name);
		if(type == MissionType.None)
		{
			Logger.LogError("Selected toggle name is wrong.");
			return;
		}
		
		// The flag is checked after the name has been parsed, so a call that fails on an empty or
		// unknown name leaves the flag raised for the next one.
		if(preventChangeMissionTypeEvent)
		{
			preventChangeMissionTypeEvent = false;
			Logger.Log("MapToolInfo : Prevent from calling OnChangeMissionType");
			return;
		}
		
		// AddMission comes before SetMissions, because the refresh methods read their goals from
		// Scoreboard.instance.mission.
		Scoreboard.instance.AddMission(type);
		SetMissions(type);
		ArrageMissions(type);
		Scoreboard.instance.mission.SetUI();
	}	
	
	/// <summary>
	/// Stores the cupcake category picked in toggle group 2, but only while the option view is
	/// open, so toggles changed while it is hidden leave the controls alone.
	/// </summary>
	public void OnChangeCupCakeCategory()
	{
		if(!_viewSetOption.activeSelf)
		{
			Logger.Log("MapToolInfo : When option view is disabled, can't change cupcake category.");
			return;
		}
		
		string name = GetSeletedToggleName(2);
		if(name == string.Empty)
		{
			Logger.Log("MapToolInfo : name is none");
			return;
		}
		
		CupCakeCategory category = (CupCakeCategory)EnumHelper.Parse(typeof(CupCakeCategory), name);
		if(category == CupCakeCategory.None)
		{
			Logger.LogError("Selected toggle name is wrong.");
			return;
		}
		
		_controls.cupCakeCategory = category;
	}
	
	/// <summary>
	/// Reads toggle group 3 while the option view is open: a name ending in "All" allows all
	/// categories, one ending in "Two" does not, and anything else only logs.
	/// </summary>
	public void OnChangeChameleonType()
	{
		if(!_viewSetOption.activeSelf)
		{
			Logger.Log("MapToolInfo : When option view is disabled, can't change chameleon type.");
			return;
		}
		
		string name = GetSeletedToggleName(3);
		if(name == string.Empty)
		{
			Logger.Log("MapToolInfo : name is none");
			return;
		}
		
		if(name.EndsWith("All"))
		{
			_controls.canChangeToAllCategories = true;
		}
		else if(name.EndsWith("Two"))
		{
			_controls.canChangeToAllCategories = false;
		}
		else
		{
			Logger.Log("MapToolInfo : name is wrong : " + name);
		}
	}	
}
