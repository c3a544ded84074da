/*
 * Drives an event-stage lobby screen: it switches between a league panel and a ranking panel,
 * builds level buttons and fixed road segments from server replies, animates road progress after
 * an event level is cleared, and sends join and play requests. Server replies arrive through
 * OnEventStageInfo, which sets the event id and league list, and OnEventStageLobbyInfo, which
 * rebuilds button data and rankings and then calls SetEventLobby. SetEventLobby takes pooled
 * buttons and, when an event was just completed, runs GotoNext to animate from
 * LPCommon.instance.lastEvent to lastUnlockEvent. Progress state is shared through
 * LPCommon.instance fields, which are read and reset across these methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// Stage
/// 1. 현재 레벨에 맞는 스테이지 배경 세팅
/// 2. 스테이지 안에 들어가있는 레벨 정보 세팅
/// </summary>
public class HorizontalEventStage : MonoBehaviour
{

	public HorizontalStageController _controller;
	
	// 122215 : 한달에 한번씩 바뀌는 이벤트 설정
	[SerializeField] private GameObject _ranking;
	[SerializeField] private GameObject _league;
	private bool _isLeagueShown = false;
	
	/// <summary>
	/// Setting this always leaves exactly one of the ranking and league objects active, the
	/// opposite of each other.
	/// </summary>
	public bool isLeagueShown
	{
		get {return _isLeagueShown;}
		set
		{
			_isLeagueShown = value;
			_ranking.SetActive(!_isLeagueShown);
			_league.SetActive(_isLeagueShown);
		}
	}
	
	private List<LeagueInfo> _lstLeague = new List<LeagueInfo>();
	private List<RankInfo> _lstRank = new List<RankInfo>();

	/// <summary>
	/// Rebuilt on every SetRoads call; its entries are also pushed into roadControl.
	/// </summary>
	[SerializeField] public List<RoadData> lstRoad = new List<RoadData>();
	[SerializeField] public HorizontalRoadController roadControl;

	public UIDraggablePanel2 _rankScroll;
	public UIDraggablePanel2 _leagueScroll;

	[SerializeField] private Transform _buttonTrans;
	public Transform buttonTrans
	{
		get {return _buttonTrans;}
	}

	private List<LevelData> _lstButtonData = new List<LevelData>();
	private List<HorizontalButton> _lstButton = new List<HorizontalButton>();

	/// <summary>
	/// Indexed by level minus _startEvent in SetEventButton, so it needs at least _endEvent -
	/// _startEvent + 1 entries.
	/// </summary>
	[SerializeField] private List<Vector3> _lstButtonPos = new List<Vector3>();
	/// <summary>
	/// Replaced wholesale by the map from each lobby-info reply.
	/// </summary>
	private Dictionary<uint, RENVIVIAFixedReward> _levelClearRewardMap = new Dictionary<uint, RENVIVIAFixedReward>();

	[SerializeField] private UILabel _title, _description;
	[SerializeField] private UILabel _leagueTitle, _myLeague, _myRank, _myScore;

	public int myLeague
	{
		// The label shows a 1-based league and the property is 0-based, floored at 0; for example,
		// label "3" reads as 2, and setting 2 writes "3".
		get {return Mathf.Max(Convert.ToInt32(_myLeague.text) - 1, 0);}
		set {_myLeague.text = (value + 1).ToString();}
	}

	/// <summary>
	/// _startEvent and _endEvent bound the inclusive level range of this stage; GetValue,
	/// SetEventButton and the range checks all use them.
	/// </summary>
	[SerializeField] private int _startEvent;
	[SerializeField] private int _endEvent;
	public int endEvent
	{
		get {return _endEvent;}
		set {_endEvent = value;}
	}

	/// <summary>
	/// Width of one league item, used by SetLeaguePosition to turn a league index into a scroll
	/// offset.
	/// </summary>
	private const int LEAGUE_SIZE = 209;
	/// <summary>
	/// Set by OnEventStageInfo and sent by RequestEventStageJoin, so the info reply has to come
	/// first.
	/// </summary>
	private uint _eventID;

	// 레벨 클리어 이벤트 -----------------------------------------------
	// 버튼 클릭 -> 전체 맵 연결에 따른 애니메이션 진행 -> 포톨 이동
	// => 다시 Stage 화면으로 돌아오면 그전에 풀려있던 스테이지에 맵이 풀려있고
	// 새로운 스테이지도 풀려있는 상태
	// 레벨 클리어 이벤트 끝 -------------------------------------------
	
	public void GotoNext()
	{
		// These values are captured now because SetEventLobby resets the LPCommon flags right
		// after GotoNext returns, before the 3-second delayed callback runs.
		bool isEventGiftsReceived = LPCommon.instance.isEventGiftsReceived;

		// nextEvent : case of user want to play nextEvent,
		// start : case of user execute low graph event, and want to see high graph event
		int nextEvent = LPCommon.instance.selectEvent + 1;
		int start = LPCommon.instance.lastEvent;
		int dest = LPCommon.instance.lastUnlockEvent;

		LobbyUIControl.instance.SetInputEnabled(false);

		// The next level is only played when it is still inside the event range and the game asked
		// for it.
		bool gotoNextEvent = ((nextEvent <= _endEvent) && LPCommon.instance.gotoNextEvent);
		StartCoroutine(_delay(3.0f, delegate()
		{
			// A dest of -1 means no unlock is pending, as set by OnEventStageLobbyInfo.
			if(dest != -1)
			{
				// When dest is past _endEvent, the road still animates to 1 because GetValue
				// returns 1, but the photo stays put.
				bool canMyPhotoMove = dest <= _endEvent;
				// The unlock is committed here so that a later lobby refresh does not replay it.
				LPCommon.instance.lastEvent = dest;
				LPCommon.instance.lastUnlockEvent = -1;

				HorizontalButton button = GetButton(start);
				// Input was disabled above, so every early exit has to turn it back on.
				if(button == null)
				{
					Logger.Log("Cant find level button by index : " + start);
					LobbyUIControl.instance.SetInputEnabled(true);
					return;
				}
				
				if(canMyPhotoMove)
				{
					// The delay matches the 0.65-second road movement, so the photo leaves the
					// start button as the road reaches the destination.
					StartCoroutine(_delay(0.65f, delegate()
					{
						button.SetPhoto(start, false, true);
					}));
				}

				StartCoroutine(_move(start, dest, 0.65f, 0f, canMyPhotoMove, delegate()
				{
					Arrived(0, dest, gotoNextEvent, isEventGiftsReceived);
				}));
			}
			else if(gotoNextEvent)
			{
				PlayNextEvent(nextEvent);
			}
			else
			{
				// 스테이지 해금 할게 없을 때도 인풋을 돌려 준다.
				LobbyUIControl.instance.SetInputEnabled(true);
			}
		}));
	}
	
	IEnumerator _delay(float delay, Action next)
	{
		yield return new WaitForSeconds(delay);
		
		if(next != null)
			next.Invoke();
	}
	
	public IEnumerator _move(int start, int dest, float time, float delay, bool canMyPhotoMove, Action next = null)
	{
		// The floor keeps the per-tick step finite, since the step is divided by time.
		time = Mathf.Max(0.02f, time);
		
		float cur = GetValue(start);

		// 120813 춤 -> 점프 로직이 추가 되면서 value를 맞추는 것이 필요(스테이지)
		float dest_value = GetValue(dest);
		// The step per 0.02-second tick spreads the distance over time/0.02 ticks; with start 1
		// and end 11, moving 3→4 is 0.2→0.3, giving 0.1*0.02/0.65 ≈ 0.0031 per tick, about 33
		// ticks.
		float dif = (dest_value - cur) * 0.02f / time;

		yield return new WaitForSeconds(delay);

		// The loop only advances forward; if the target is not above the current value it exits at
		// once and the value snaps.
		while(roadControl.value < dest_value)
		{
			roadControl.value += dif;
			
			yield return new WaitForSeconds(0.02f);
		}
		// This snap removes any overshoot from the last step.
		roadControl.value = dest_value;
		
		if(next != null)
			next.Invoke();
	}

	private void Arrived(int stage, int level, bool gotoNextEvent, bool isEventGiftsReceived)
	{
		// A level past the range has no button, so only input is restored.
		if(level <= _endEvent)
		{
			HorizontalButton button = GetButton(level);
			if(button != null)
			{
				if(!button.IsEnabled)
					button.SetEnable(true);
				
				// The open effect and photo are shown on every arrival, even when the button was
				// already enabled.
				button.ShowOpenEffect();
				
				button.SetPhoto(level, true, true);
			}
				
			// 공통 처리 - PlayNextEvent 공통 함수.
			if(gotoNextEvent)
			{
				StartCoroutine(_delay(0.5f, delegate()
				{
					RequestPlayEventMain(level);
				}));
			}
			else
			{
				if (level != 0)	// 처음 시작시 레벨이 0, 이 세팅이 다른 곳에 있을 수 있음.
					LobbyUIControl.instance.SetInputEnabled(true);
			}
		}
		else
		{
			LobbyUIControl.instance.SetInputEnabled(true);
		}
	}
	
	private void PlayNextEvent(int level)
	{
		// Levels outside the inclusive range are ignored silently, and input stays as it was.
		if(level < _startEvent || level > _endEvent)
			return;
		
		StartCoroutine(_delay(0.5f, delegate()
		{
			RequestPlayEventMain(level);
		}));
	}

	private void OnDestroy()
	{
		// This must run first: it uses the lists and roadControl and releases pooled buttons
		// before the references below are dropped.
		RemoveAll();

		_lstLeague = null;
		_lstRank = null;

		lstRoad.Clear();
		lstRoad = null;

		_lstButtonData.Clear();
		_lstButtonData = null;

		_lstButtonPos.Clear();
		_lstButtonPos = null;

		_levelClearRewardMap.Clear();
		_levelClearRewardMap = null;

		_controller = null;

		_ranking = null;
		_league = null;

		_rankScroll = null;
		_leagueScroll = null;

		_lstButton = null;
		_buttonTrans = null;

		_title = null;
		_leagueTitle = null;
		_myLeague = null;
		_description = null;
		_myRank = null;
		_myScore = null;
	}

	public void RemoveAll()
	{
		RemoveLeagueInfo();
		RemoveRankingInfo();
		RemoveLobbyInfo();
	}

	public void RemoveLeagueInfo()
	{
		_lstLeague.Clear();
	}

	public void RemoveRankingInfo()
	{
		_lstRank.Clear();
	}

	/// <summary>
	/// Pooled buttons go back to the pool and the roads are cleared, so SetEventLobby can rebuild
	/// without duplicates.
	/// </summary>
	public void RemoveLobbyInfo()
	{
		RemoveAllPhotos();

		RemoveAllRoads();
		RemoveAllButtons();

		StopCoroutine("_moveLevel");
		StopCoroutine("_moveStage");
	}

	public void RemoveAllPhotos()
	{
		// 이벤트 - 필요없음.
	}

	public void RemoveAllRoads()
	{
		roadControl.RemoveAll();
	}

	public void RemoveAllButtons()
	{
		if(_lstButton == null)
			return;

		// Buttons are only returned when the pool exists; the list is cleared either way, and
		// destroyed buttons fail the Unity bool check and are skipped.
		if(NewLobbyControl.instance && NewLobbyControl.instance.flyweights)
		{
			foreach(HorizontalButton button in _lstButton)
			{
				if(button)
					NewLobbyControl.instance.flyweights.Release(button.gameObject);
			}
		}

		_lstButton.Clear();
	}

	/// <summary>
	/// Maps a level to a 0–1 road position. With start 1 and end 11, level 6 gives 5/10 = 0.5.
	/// Levels at or below start give 0 and levels above end give 1, which also avoids dividing by
	/// zero when start equals end.
	/// </summary>
	public float GetValue(int level)
	{
		if(level <= _startEvent)
			return 0f;

		if(level > _endEvent)
			return 1f;

		float ret = Mathf.Clamp01((float)(level - _startEvent) / (float)(_endEvent - _startEvent));

		return ret;
	}

	public void SetTitleText(string title)
	{
		_title.text = title;
	}

	public void SetDescriptionText(string desc)
	{
		// The argument is a localization key, unlike SetTitleText, which shows raw text.
		_description.text = Localization.Get(desc);
	}

	/// <summary>
	/// Builds six fixed road segments at one height, with angles alternating between -36 and 36
	/// degrees, then replaces whatever roadControl held.
	/// </summary>
	public void SetRoads()
	{
		lstRoad.Clear();

		RoadData data = new RoadData();
		data.category = 0;	// solid
		data.pos = new Vector3(-202, 88, 0);
		data.angle = new Vector3(0, 0, -36);
		data.prefix = "Event05_road";
		data.width = 170;
		lstRoad.Add(data);

		data = new RoadData();
		data.category = 0;	// solid
		data.pos = new Vector3(-133, 88, 0);
		data.angle = new Vector3(0, 0, 36);
		data.prefix = "Event05_road";
		data.width = 170;
		lstRoad.Add(data);

		data = new RoadData();
		data.category = 0;	// solid
		data.pos = new Vector3(-36, 88, 0);
		data.angle = new Vector3(0, 0, -36);
		data.prefix = "Event05_road";
		data.width = 170;
		lstRoad.Add(data);

		data = new RoadData();
		data.category = 0;	// solid
		data.pos = new Vector3(34, 88, 0);
		data.angle = new Vector3(0, 0, 36);
		data.prefix = "Event05_road";
		data.width = 170;
		lstRoad.Add(data);

		data = new RoadData();
		data.category = 0;	// solid
		data.pos = new Vector3(128, 88, 0);
		data.angle = new Vector3(0, 0, -36);
		data.prefix = "Event05_road";
		data.width = 170;
		lstRoad.Add(data);

		data = new RoadData();
		data.category = 0;	// solid
		data.pos = new Vector3(198, 88, 0);
		data.angle = new Vector3(0, 0, 36);
		data.prefix = "Event05_road";
		data.width = 170;
		lstRoad.Add(data);

		// Old roads are cleared before adding, so repeated calls do not stack segments.
		roadControl.RemoveAll();
		foreach(RoadData road in lstRoad)
		{
			roadControl.AddRoad(road);
		}
	}

	public void OnPlayButtonSound()
	{ 
        Logger.Log("OnPlayButtonSound");
        Speaker.instance.Play(SoundTags.LB_FX_PLAYBUTTON); 
    }	

	public void OnButtonJoin()
	{
        // When offline, a hint is shown and nothing is sent.
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) return;

        // Agreeing joins with the real profile; disagreeing opens a second dialog where entering
        // joins with a virtual profile and cancelling does nothing.
        LPCommonDialog.ShowYesNo(Localization.Get("lb_event_comment"), delegate()
		{
			RequestEventStageJoin(false);
		}, delegate()
		{		
			LPCommonDialog.ShowYesNo(Localization.Get("lb_event_virtualname"), delegate()
			{
				RequestEventStageJoin(true);
			}, null, "msg_btn_enter", "lobby_cancel");
		}, "msg_btn_agree", "msg_btn_disagree");
	}

	private void RequestEventStageJoin(bool useVirtualProfile)
	{
		REQ_V170_EventStageJoin req = new REQ_V170_EventStageJoin();

		req.eventStageSeq = _eventID;
		req.useVirtualProfile = useVirtualProfile;
		req.profileImageURL = LPCommon.instance.user._profile._photo;
		req.nickname = LPCommon.instance.user._profile._nick;

		NetworkController.instance.HttpAsyncCall(req, true);
	}

	public void OnEventStageJoin(RES_V170_EventStageJoin msg)
	{
		// On success the lobby info is requested again to show the event map; failures are not
		// handled here.
		if (msg.resultCode == (uint)ErrorCodes.Success)
		{
			// 성공시 이벤트 맵으로 셋.
			if(NewLobbyControl.instance)
			{
				NewLobbyControl.instance.RequestEventStageLobbyInfo();
			}
		}
		else
		{
		}
	}
	
	public void OnEventStageInfo(RES_V170_EventStageInfo msg)
	{
		_eventID = msg.eventStageSeq;

		// Server timestamps are milliseconds since an epoch shifted by TimeUtils.gzHour hours.
		DateTime offset = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddHours(TimeUtils.gzHour);

		// The league view appears only for events with divisions that the user has not yet joined.
		isLeagueShown = msg.hasDivision && !msg.isJoined;
		if(isLeagueShown) // joined를 받지 않거나 false면
		{
			SetLeagueInfo(msg.rankingDivisionMap);
			
			// 121726 : 한달에 한번씩 바뀌는 이벤트 설정
			DateTime beginDate = offset.AddMilliseconds(msg.beginDateTime);
			DateTime endDate = offset.AddMilliseconds(msg.endDateTime);
	
			// The resulting label looks like "period : 3.1~3.31", giving month and day only.
			_leagueTitle.text = Localization.Get("lb_event_period") + " : " +
				beginDate.Month + "." +
				beginDate.Day + "~" +
				endDate.Month + "." +
				endDate.Day;

			// 리그 정보를 다 받았을때 바로 셋팅해둬야 한다.
			// 출력은 OnLobbyInfo 에서해도 되니까
			InitLeagueList();
		}
	}

	public void OnEventStageLobbyInfo(RES_V170_EventStageLobbyInfo msg)
	{
		// 122215 : 한달에 한번씩 바뀌는 이벤트 설정
		isLeagueShown = false;

		RemoveLobbyInfo();

		// DEBUG
		Logger.Log("***********levelClearRewardMap.Count = " + msg.levelClearRewardMap.Count);
		foreach (uint key in msg.levelClearRewardMap.Keys)
		{
			Logger.Log("Key = " + key + ", reward = " + msg.levelClearRewardMap[key].type);
		}

		_levelClearRewardMap = msg.levelClearRewardMap;

		// TOP 정보
		_myRank.text = string.Format("{0}", msg.myRanking.ToString("n0"));
		_myScore.text = string.Format("{0}", msg.myPoint.ToString("n0"));
		// The server id is 1-based; the myLeague setter adds 1 back, so the label shows the server
		// id.
		myLeague = (int)msg.myDivisionId - 1;	// 0 base에 맞춰서 -1

		// 버튼 정보
		int myMax = 20022;

		if(msg.levelPlayInfo != null)
		{
			foreach(uint key in msg.levelPlayInfo.Keys)
			{
				if(msg.levelPlayInfo[key] > 0)
				{
					myMax = Mathf.Max(myMax, (int)key);
				}
			}
		}

		// When an event was just completed and lastEvent is the highest cleared level, the next
		// level is queued for GotoNext's animation. For example, myMax 5 with lastEvent 5 gives
		// lastUnlockEvent 6. Otherwise lastEvent jumps straight to myMax+1 with nothing pending.
		if(LPCommon.instance.isCompleteEvent && LPCommon.instance.lastEvent == myMax)
		{
			LPCommon.instance.lastUnlockEvent = myMax + 1;
		}
		else
		{
			LPCommon.instance.lastEvent = myMax + 1;
			LPCommon.instance.lastUnlockEvent = -1;
		}
        
		// The selected level comes first from the started game's map, then from lastEvent, and
		// falls back to _endEvent.
		if (LPCommon.instance.startGameInfo.mapID >= _startEvent && LPCommon.instance.startGameInfo.mapID <= _endEvent)
		{
			LPCommon.instance.selectEvent = LPCommon.instance.startGameInfo.mapID;
		}
		else if (LPCommon.instance.lastEvent >= _startEvent && LPCommon.instance.lastEvent <= _endEvent)
		{
			LPCommon.instance.selectEvent = LPCommon.instance.lastEvent;
		}
		else // 모든 이벤트를 열었을 때 처리.
		{
			LPCommon.instance.selectEvent = _endEvent;
		}
        
        // Event Level Data
		SetEventButton(msg.levelPlayInfo);

		// RankingInfo
		SetRankingInfo(msg.lstLevelScoreRanking);

		// List 최신화.
		InitRankList();

		// 바뀐 레벨정보로 복구----------------------------
		SetEventLobby();

		if(NewLobbyControl.instance && NewLobbyControl.instance.isAllReady)
		{
			LobbyUIControl.instance.ShowEventStageInfoPopup();
		}
	}
	
	/// <summary>
	/// This must run before SetEventLobby, which makes buttons from _lstButtonData.
	/// </summary>
	private void SetEventButton(Dictionary<uint, uint> levelPlayInfo)
	{
		_lstButtonData.Clear();

		for(int i = _startEvent; i <= _endEvent; ++i)
		{
			LevelData data = new LevelData();
			
			float value = GetValue(i);

			// The lookup throws if _lstButtonPos is shorter than the level range.
			data.pos = _lstButtonPos[i-_startEvent];
			data.level = i;
			data.spriteName = "map_ch01_num_bg_unlock_brown";
			data.depth = 8;
			data.value = value;
			
			bool isPlayed = false;
			if(levelPlayInfo != null && levelPlayInfo.ContainsKey((uint)i))
			{
				// The stored value is read as the star count; levels missing from the map keep
				// LevelData's defaults.
				int star = (int)levelPlayInfo[(uint)i];
				isPlayed = star > 0;
				data.SetInfo(i, star);
			}

			// Button data is only added here. The list is emptied at the start of this call.
			_lstButtonData.Add(data);
		}
	}
	
	public void SetEventLobby()
	{
		// 리그 보여지는 화면 초기화 
    	_leagueScroll.RemoveAll();

		SetRoads();

		foreach(LevelData data in _lstButtonData)
		{
			// A null from the pool skips that level, so GetButton may later find no button for it.
			GameObject go= (GameObject)NewLobbyControl.instance.flyweights.Acquire((int)NewLobbyControl.indexer.HorizontalLevel);

			if(go == null)
				continue;

			HorizontalLevel button = go.GetComponent<HorizontalLevel>();
			
			bool isPlayed = (data.medal > 0);
			button.Init((LobbyData)data, _buttonTrans);

			if(_levelClearRewardMap.ContainsKey((uint)data.level))
			{
                Logger.Log("NewLobbyControl.instance.eventRemainTime = " +  NewLobbyControl.instance.eventRemainTime);
                // The reward badge is shown only on uncleared levels while event time remains.
                if (data.medal == 0 && NewLobbyControl.instance.eventRemainTime > 0)
				    button.SetLevelReward(_levelClearRewardMap[(uint)data.level], GameMode.Event, false);
			}

			_lstButton.Add(button);
		}

		// 레벨 클리어 이벤트 시작 -------------------------------		
		// 게임 플레이 => 아이템 획득 => lobby 도착 => 전체 맵 움직이는 에피소드 => 스테이지 도착 => 레벨 도착(클리어 처리) => 플레이버튼(OnClickThis) => portol 오브젝어 이동(밝아짐) => 레벨 스타트
	
		if(LPCommon.instance.isCompleteEvent)
		{
			// GotoNext reads lastEvent as its start before changing it in a delayed callback, so
			// the road value set at the end of this method is the start position, and _move
			// animates from there.
			GotoNext();
			
			// 마지막 스테이지 체크가 종료되면 해제를 시켜줘야지 다시 로모 됐을 때 처리가 된다.
			LPCommon.instance.isCompleteEvent = false;
			LPCommon.instance.isEventGiftsReceived = false;
			LPCommon.instance.gotoNextEvent = false;
		}
		// 레벨 클리어 이벤트 끝 --------------------------------

		roadControl.value = GetValue(LPCommon.instance.lastEvent);
	}

	public void SetLeagueInfo(Dictionary<uint, RENVIVIARangedValue> rankingDivisionMap)
	{
		RemoveLeagueInfo();
		
		foreach(uint divisionId in rankingDivisionMap.Keys)
		{
			RENVIVIARangedValue level = rankingDivisionMap[divisionId];
			// Divisions with a null range are skipped.
			if(level == null)
				continue;

			LeagueInfo info = new LeagueInfo();

			info._league = divisionId;
			info._minLevel = level.lower;
			info._maxLevel = level.upper;

			_lstLeague.Add(info);
		}
		
		// This gives ascending order by _maxLevel.
		_lstLeague.Sort(CompareFunc);
    }

	// List의 정렬규칙으로 사용하는 함수.
	// return 값에 따라 오름차순, 내림차순이 결정된다.
	public static int CompareFunc(LeagueInfo a, LeagueInfo b)
	{
		// The same reference, or a null on either side, compares as equal.
		if(a != b)
		{
			if(a != null && b != null)
			{
				if(a._maxLevel < b._maxLevel)
				{
					return -1;
				}
				else if(a._maxLevel > b._maxLevel)
				{
					return 1;
				}
			}
		}

		return 0;
	}

	public void InitLeagueList()
	{
		// 앞 pading
		_leagueScroll.transform.localPosition = new Vector3(0, 0, 0);
		_leagueScroll.panel.clipOffset = Vector2.zero;

		// The scroll calls back with an index per item; the first and last flags let the item
		// style its ends.
		_leagueScroll.Init(_lstLeague.Count, delegate(LPUIListItem item, int index) 
		{
			if(index < _lstLeague.Count)
			{
				HorizontalLeagueListItem leagueItem = (HorizontalLeagueListItem)item;
				
                leagueItem.SetLeagueInfo(_lstLeague[index], index == 0, index == (_lstLeague.Count - 1));
			}
		});
		// The offset is zeroed again after ResetPosition so the list starts at its padded origin.
		_leagueScroll.ResetPosition();												
		
		// 앞 pading
		_leagueScroll.transform.localPosition = new Vector2(0, 0);
		_leagueScroll.panel.clipOffset = new Vector2(0, 0);
		
		_leagueScroll.UpdateCurrentPosition();
	}
	
	public void SetRankingInfo(List<EVENT_LEVEL_SCORE_RANKING_PROFILE> lstEventScoreRanking)
	{
		RemoveRankingInfo();

		// There are always at least 10 rows; with 3 entries, rows 4 to 10 are placeholders
		// carrying only their rank number.
		int count = lstEventScoreRanking.Count > 10 ? lstEventScoreRanking.Count : 10;
		for(int i = 0; i < count; ++i)
		{
			RankInfo eventRankInfo = null;

			if(i < lstEventScoreRanking.Count)
			{
				eventRankInfo = new RankInfo(lstEventScoreRanking[i]);
			}
			else
			{
				eventRankInfo = new RankInfo(i + 1);
			}

			_lstRank.Add(eventRankInfo);
		}
	}
	
	public void InitRankList()
	{
		// 앞 pading
		_rankScroll.transform.localPosition = new Vector3(18, 0, 0);
		_rankScroll.panel.clipOffset = Vector2.zero;

		_rankScroll.Init(_lstRank.Count, delegate(LPUIListItem item, int index) 
		{
			if(index < _lstRank.Count)
			{
				HorizontalRankListItem rankItem = (HorizontalRankListItem)item;
				rankItem.SetEventRankInfo(_lstRank[index]);
			}
		});
		_rankScroll.ResetPosition();												
		
		// 앞 pading
		_rankScroll.transform.localPosition = new Vector2(18, 0);
		_rankScroll.panel.clipOffset = new Vector2(0, 0);
		
		_rankScroll.UpdateCurrentPosition();
	}

	public void SetLeaguePosition()
	{
		if(!isLeagueShown)
			return;
		
		int count = _lstLeague.Count;
		int myLeague = -1;
		int lastLeague = 0;
		
		foreach(LeagueInfo info in _lstLeague)
		{
			// lastLeague tracks the highest 0-based id seen so far and is the fallback when no
			// range contains lastLevel.
			lastLeague = Mathf.Max(lastLeague, (int)info._league - 1);

			if( info._minLevel <= LPCommon.instance.lastLevel && info._maxLevel >= LPCommon.instance.lastLevel )
			{
				myLeague = (int)info._league - 1;
				break;
			}
		}
		
		if(myLeague == -1)
			myLeague = lastLeague;

		// viewSize의 중간에 위치하는 오프셋으로 옮겨야 중앙에 보이는데
		// myleague * size 는 그냥 위치이므로 origin으로 이동되어 표시됨.
		Vector2 viewSize = _leagueScroll.panel.GetViewSize();
		float viewCenter = viewSize.x / 2;

		float pos = (myLeague * LEAGUE_SIZE) - viewCenter + 104; // pading

		// Centres the user's league and clamps it to the scroll range. For example, league 3 with
		// a 400-wide view gives 627-200+104 = 531; with 5 leagues the maximum is 1045-400 = 645,
		// so it stays at 531.
		pos = Mathf.Clamp((myLeague * LEAGUE_SIZE) - viewCenter + 104, 0, (count * LEAGUE_SIZE) - viewSize.x);

		// The panel moves opposite to the clip offset so the clipped window stays in place.
		_leagueScroll.transform.localPosition = new Vector2(-pos, 0);
		_leagueScroll.panel.clipOffset = new Vector2(pos, 0);
		_leagueScroll.UpdateCurrentPosition();
	}

	public HorizontalButton GetButton(int index)
	{
		// Only HorizontalLevel buttons are compared by index; the first match is returned, and
		// null is returned if none match.
		foreach(HorizontalButton baseButton in _lstButton)
		{
			HorizontalLevel button = baseButton as HorizontalLevel;
			
			if(button == null)
				continue;

			if(button.index == index)
				return button;
		}
		
		return null;
	}	
	
	public void RequestPlayEventMain(int eventLevel)
	{
		Logger.Log("RequestPlayEventMain " + eventLevel);
		// The last-event flag is set before the request so later handling can tell the final level
		// apart.
		LPCommon.instance.isLastEvent = eventLevel == _endEvent;
		LPCommon.instance.isLastLevel = false;
		
		REQ_V140_EventPlayLevelMain req = new REQ_V140_EventPlayLevelMain();

		req.nUserNo = LPCommon.instance.user._number;
		// The level is narrowed to ushort for the request.
		req.nPlayLevel = (ushort)eventLevel;

		NetworkController.instance.HttpAsyncCall(req, true);
	}

	public void OnCloseBtnClick()
	{
        LobbyUIControl.instance.OnBackButtonClicked(); // 로비 메인으로 이동
	}
}
