/*
 * Runs the in-game HUD and backdrop. Start runs once to rescale the backgrounds and adjust the
 * anchors on iPhone X. Initialize is called per game: it hides the boards, resets the counters,
 * turns on one background and one bear and decoration pair, and starts their idle Spine loops.
 * Update eases the turn counter toward the target set by SetTurn. The mission setters and position
 * queries route to whichever mission bar matches a MissionType. The bear animation methods decide
 * what may play by reading the name on track 0 and the shared _IsHyper flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;
using Spine.Unity;
using DG.Tweening;
/// <summary>
/// 背景脚本类。
/// 
/// 继承于 MonoBehaviour。
/// 主要实现游戏运行背景相关功能。
/// </summary>
public class Background : MonoBehaviour
{

	/// <summary>
	/// This and the following _HPT objects are only moved in z by HighlightForPartyTime;
	/// _HPTPMisBoard is also shown or hidden once by Update after Initialize.
	/// </summary>
	[SerializeField]
	GameObject _HPTGold;

	[SerializeField]
	GameObject _HPTSilver;

	[SerializeField]
	GameObject _HPTBronze;

	[SerializeField]
	GameObject _HPTPLight;

	[SerializeField]
	GameObject _HPTPEmpty;

	[SerializeField]
	GameObject _HPTPFill;

	[SerializeField]
	GameObject _HPTPBG;

	[SerializeField]
	GameObject _HPTPScore;

	[SerializeField]
	GameObject _HPTPMisBoard;

	// 任务板框体。
	[SerializeField]
	GameObject _missionBoard;

	// 回合板框体。
	[SerializeField]
	GameObject _turnBoard;

	// 分数板框体。
	[SerializeField]
	ScorePack _scorePack;

	// 集卡打包框体
	[SerializeField]
	CollectPack _collectPack;

	// 回合数量文本。
	[SerializeField]
	SpriteText _turn;

	// 回合高亮框体。
	[SerializeField]
	PackedSprite _hightLightForTurn;

	// 闪耀目标趋势头像。
	[SerializeField]
	PackedSprite _avatar;

	// 小怪兽。
	[SerializeField]
	PackedSprite _minimon;

	// 80001 mission_bar_score.
	[SerializeField]
	MissionScore _missionScore;

	// 80002 mission_bar_choco.
	[SerializeField]
	MissionChoco _missionChoco;

	// 80003 mission_bar_block.
	[SerializeField]
	MissionBlock _missionBlock;

	// 80007 mission_bar_thief.
	[SerializeField]
	MissionThief _missionThief;

	// 80010 mission_bar_boss.
	[SerializeField]
	MissionBoss _missionBoss;

	// 89xxx mission_bar_collect.
	[SerializeField]
	MissionCollect _missionCollect;

	// 如何过关。
	[SerializeField]
	EZUIButton _howToClearButton;

	// 任务条在高光下的显示位置参考位置，以GameWorld为锚点。
	[SerializeField]
	GameObject _missionAnchor;

	// 小怪兽动画
	[SerializeField]
	Animation _animMinimon;

	// 若活动开启，顶部活动标识的控件
	[SerializeField]
	UISprite _flagActivity;

	// 背景图片列表
	[SerializeField]
	List<GameObject> _BGList;

	// NOTICE: 以下控件（物体）需根据 IPhone X 调整
	[SerializeField]
	Transform _anchorForScore;

	/// <summary>
	/// Like _anchorForScore, on iPhone X Start scales its y and clamps it to the top of the screen;
	/// _bottomBar is clamped to the bottom.
	/// </summary>
	[SerializeField]
	Transform _anchorForMissionBushu;

	[SerializeField]
	Transform _bottomBar;

	/// <summary>
	/// Determines whether this instance is highlight mission.
	/// </summary>
	private bool _isHighlightMission = false;

	/// <summary>
	/// Indexed by bear type minus one in Initialize; that loop also indexes _zhuangshiList with the
	/// same i, so that list must be at least as long.
	/// </summary>
	[SerializeField]
	/// <summary>
	/// The bear animation.
	/// 熊动画列表。
	/// </summary>
	List<SkeletonAnimation> _bearList;

	/// <summary>
	/// Pairs with _bearList by index; the active entry plays the same clip names as the bear.
	/// </summary>
	[SerializeField]
	/// <summary>
	/// The bear animation.
	/// 装饰动画列表。
	/// </summary>
	List<SkeletonAnimation> _zhuangshiList;
	/// <summary>
	/// 当前激活的熊对象。
	/// </summary>
	private SkeletonAnimation _bearAnimation = null;

	/// <summary>
	/// 当前激活的装饰对象。
	/// </summary>
	private SkeletonAnimation _zhuangshiAnimation = null;

	/// <summary>
	/// 当时间
	/// </summary>
	private float _time;
	/// <summary>
	/// 设置周期时间
	/// </summary>
	private float _periodAnim = 10f;

	private Vector3 _positionAvatar = Vector3.zero;

	/// <summary>
	/// Last state accepted by SetAvatorState; a repeated state is ignored there.
	/// </summary>
	AvatorState _avatorState;

	/// <summary>
	/// Resting local position of _missionBoard: HideMissionBoard restores it, and ShowMissionBoard
	/// only plays while the board sits here.
	/// </summary>
	[SerializeField]
	Vector3 _initPosMission;

	/// <summary>
	/// Resting local position of _turnBoard, used the same way by HideTurnBoard and ShowTurnBoard.
	/// </summary>
	[SerializeField]
	Vector3 _initPosTurn;

	#region Private Fields

	// 回合目标数。
	private float _turnDest;

	// 回合当前数。
	private float _turnCur;

	// 回合计算数。
	private float _turnSum;

	// 金币目标数。
	private float _coinDest;

	// 金币当前数。
	private float _coinCur;

	// 金币计算数。
	private float _coinSum;
	#endregion Private Fields

	#region Public Properties

	/// <summary>
	/// Gets a value indicating whether this instance is how to clear active.
	/// </summary>
	/// <value><c>true</c> if this instance is how to clear active; otherwise, <c>false</c>.</value>
	public bool isHowToClearActive
	{
		get
		{
		    return _howToClearButton.controlIsEnabled;
		}
		set
		{
		    _howToClearButton.controlIsEnabled = value;
		}
	}

	public bool isHighlightMission
		{
		get
		{
			return _isHighlightMission;
		}
		set
		{
			// Setting the current value is a no-op. Otherwise only the anchor's z changes, to -300
			// when highlighted and to 0 when not; x and y are kept.
			if (_isHighlightMission == value)
                {
				return;
                }
			_isHighlightMission = value;

			Vector3 pos = _missionAnchor.transform.localPosition;
			pos.z = _isHighlightMission ? -300 : 0;
			_missionAnchor.transform.localPosition = pos;
		}
	}

	public Vector3 posMinimon
	{
		get
		{
			// World position of the minimon sprite, or the origin when none is assigned.
			return _minimon != null ? _minimon.transform.position : Vector3.zero;
		}
	}

	#endregion Public Properties

	#region MonoBehaviour methods

	/// <summary>
	/// One-shot flag: set by Initialize and consumed by the next Update.
	/// </summary>
	bool _bStart = false;
	void Start()
	{
		if(_avatar != null)
		{
			// Only recorded here.
			_positionAvatar = _avatar.gameObject.transform.localPosition;
		}

		//适配背景图片
		if (UITools.isIphoneX)
		{
			// 根据缩放线作响应的适配操作
			float scale = 1f / (1136f/UITools.GetNGUIRootManualHeight());
			// scale is the NGUI root manual height over 1136; for example, a height of 1280 gives
			// about 1.127. Each background's x and y are scaled by it, and z stays 1.
			int len = _BGList.Count;
			for (int i = 0; i < len; i++)
			{
				// 缩放背景图片比例
				_BGList[i].transform.localScale = new Vector3(scale, scale, 1);
			}

			// 微调物体位置
			Vector3 tmpPos;
			// Each anchor's y offset is multiplied by the same scale so it keeps its relative
			// place on the taller screen, then UITools clamps it to the top edge.
			tmpPos = _anchorForScore.localPosition;
			tmpPos.y = tmpPos.y * scale;
			_anchorForScore.localPosition = tmpPos;
			UITools.RestrictForIphoneXTop(_anchorForScore);

			tmpPos = _anchorForMissionBushu.localPosition;
			tmpPos.y = tmpPos.y * scale;
			_anchorForMissionBushu.localPosition = tmpPos;
			UITools.RestrictForIphoneXTop(_anchorForMissionBushu);

			// The bottom bar is scaled the same way but clamped to the bottom edge instead.
			tmpPos = _bottomBar.localPosition;
			tmpPos.y = tmpPos.y * scale;
			_bottomBar.localPosition = tmpPos;
			UITools.RestrictForIphoneXBottom(_bottomBar);
		}
    }

    void OnDestroy()
    {

		// Drops the serialized references when the component is destroyed; the _HPT objects, the
		// lists and _targetSprite are not touched.
		_missionBoard = null;
		_turnBoard = null;
		_scorePack = null;
		_collectPack= null;
		_turn = null;
		_avatar = null;
		_flagActivity = null;
		_minimon = null;
		_missionScore = null;
		_missionChoco = null;
		_missionBlock = null;
		_missionThief = null;
		_missionBoss = null;
		_missionCollect = null;
		_howToClearButton = null;
		_missionAnchor = null;
    }

	public void StartTargetSprite()
	{
		// No-op without a target sprite. Otherwise it shows the sprite, plays clip 0, and hides
		// the sprite again when the clip completes.
		if(_targetSprite == null)
		{
			return;
		}

		_targetSprite.gameObject.SetActive(true);
		_targetSprite.PlayAnim(0);

		_targetSprite.SetAnimCompleteDelegate((SpriteBase anim) =>
		{
			_targetSprite.gameObject.SetActive(false);
		});
	}

	#endregion MonoBehaviour methods

	#region Public Methods
	/// <summary>
	/// Initialize this instance.
	/// </summary>
	public void Initialize()
	{
		// The hide calls stop any running board animation and put the mission and turn boards back
		// at their init positions, which ShowMissionBoard and ShowTurnBoard require before they
		// will play.
		HideMissionBoard();
		HideTurnBoard();
		HideScorePak();
		HideCollectPack();
		// Lets the next Update show _HPTPMisBoard only when a MapInfoTool instance exists.
		_bStart = true;
        _flagActivity.gameObject.SetActive(LPCommon.instance.startGameInfo.showActivity);

        _scorePack.Initialize();
        _collectPack.Initialize();
		// All turn and coin counters go back to zero, so Update has nothing to ease until SetTurn
		// gives a new target.
		_turn.Text = 0.ToString();
		_turnDest = 0;
		_turnCur = 0;
		_turnSum = 0;
		_coinDest = 0;
		_coinCur = 0;
		_coinSum = 0;
		GameMode GM = MapInfoTool.instance != null ? MapInfoTool.instance.modeToggle : LPCommon.instance.GetGameMode();
		// backgroundId starts as the playing stage and is overridden by level mode: EveryDay
		// becomes -2 and BearPark becomes 2.
		int backgroundId = LPCommon.instance.playingStage;
		GameMode tGMode = LPCommon.instance.GetGameModeByLevel (LPCommon.instance.playingLevel);


		if (GameMode.EveryDay == tGMode)//每日挑战
			backgroundId = -2;
		else if (GameMode.BearPark == tGMode)//熊鸟园关卡，活动场景
			backgroundId = 2;									//默认是一张背景图

		// Mapping to a list index: -1 picks a random index in [0, Count-2) (for example, Count 4
		// gives 0 or 1). A positive id becomes id%2+1, so stage 1 gives 2, stage 2 gives 1 and
		// BearPark's 2 gives 1. -2 gives 3, and 0 stays 0.
		if (backgroundId == -1)
		{
			int tRandomValue = Random.Range(0, _BGList.Count-2);
			backgroundId = tRandomValue;

		} else
		if (backgroundId > 0)
		{
			backgroundId = backgroundId%2 + 1;

		} else if (backgroundId == -2)//每日挑战使用3号背景
		{
			backgroundId = 3;
		}
		// Exactly the one matching background stays active; an id outside the list turns all of
		// them off.
		for(int i =0; i<_BGList.Count;i ++)
		{
			_BGList[i].gameObject.SetActive(i == backgroundId);
		}

		// Bear type 0 means no bear, and EveryDay forces -1, which also matches no entry.
		int bearType = (int)LPCommon._actorRandomName;
		if (GameMode.EveryDay == tGMode)
			bearType = -1;

		//三种熊，0熊为默认不随机
		for (int i = 0; i < _bearList.Count; i++) {
			//激活随机到的熊
			if(_bearList[i] != null)
			{
				// Entry i is shown only for bearType i+1, so bearType 0 or -1 hides every bear and
				// decoration.
				_bearList[i].gameObject.SetActive(i == bearType - 1);
			}
			//与之对应的装饰物
			if(_zhuangshiList[i] != null)
			{
				_zhuangshiList[i].gameObject.SetActive(i == bearType - 1);
			}
		}

		//设置当前熊形象
		if(bearType > 0)
		{
			// bearType must not exceed the list counts here. Both skeletons are reset to the setup
			// pose and cleared before the looping idle starts, so they begin in step.
			_bearAnimation = _bearList[bearType - 1];
			_zhuangshiAnimation = _zhuangshiList[bearType - 1];
			_bearAnimation.skeleton.SetToSetupPose();
			_bearAnimation.state.ClearTracks();
			_bearAnimation.state.SetAnimation(0, "idle", true);
			
			_zhuangshiAnimation.skeleton.SetToSetupPose();
			_zhuangshiAnimation.state.ClearTracks();
			_zhuangshiAnimation.state.SetAnimation(0, "idle", true);
			//监听动画结束事件
			_bearAnimation.state.Complete += delegate( Spine.AnimationState state1, int trackIndex1, int loopCount1 ) {
				// Reads the clip on the completed track. After idle or happy completes, the
				// coroutine is started, but it only restores idle if track 0 is empty by the time
				// it runs.
				string animationName0 = _bearAnimation.state.GetCurrent(trackIndex1).Animation.Name;
				if("idle" == animationName0)
				{
					StartCoroutine(ResetAnimationIdle(0f));
				}

				else if("happy" == animationName0)
				{
					StartCoroutine(ResetAnimationIdle(0f));
				}
			};
		}
		else
		{
			_bearAnimation = null;
			_zhuangshiAnimation = null;
		}
	}

	/// <summary>
	/// Show the animation idle.
	/// </summary>

	public void ShowAnimationIdle()
	{
		// Only clears _IsHyper so the next ShowAnimationHappy can play again; the current clip is
		// not changed.
		_IsHyper = false;
	}

	/// <summary>
	/// Show the animation happy.
	/// </summary>
	public void ShowAnimationHappy()
	{
		// Happy plays once (non-looping), and only when track 0 is idle or empty and _IsHyper is
		// false. _IsHyper is then set whatever happened, so repeated calls play happy at most once
		// until ShowAnimationIdle clears it.
		if(_bearAnimation != null)
		{
			string curborning = string.Empty;
			if(_bearAnimation.state.GetCurrent(0) != null)
			{
				curborning = _bearAnimation.state.GetCurrent(0).Animation.Name;
			}
			//只在idle或者空闲的时播放happy
			if(curborning == "idle" || curborning == string.Empty){
				if(!_IsHyper)
				{
					_bearAnimation.skeleton.SetToSetupPose();
					_bearAnimation.state.ClearTracks();
					_bearAnimation.state.SetAnimation(0, "happy", false);
					
					if(_zhuangshiAnimation != null)
					{
						_zhuangshiAnimation.skeleton.SetToSetupPose();
						_zhuangshiAnimation.state.ClearTracks();
						_zhuangshiAnimation.state.SetAnimation(0, "happy", false);
					}
				}
			}
		}
		_IsHyper = true;
	}

	/// <summary>
	/// Show the animation win.
	/// 展示过关动画
	/// </summary>
	public void ShowAnimationWin()
	{
		// Win loops on bear and decoration unless win or fail is already current, so neither end
		// state replaces the other.
		if(_bearAnimation != null)
		{
			string curborning = string.Empty;
			if(_bearAnimation.state.GetCurrent(0) != null)
			{
				curborning = _bearAnimation.state.GetCurrent(0).Animation.Name;
			}
			//只在!!不在win和fail状态下才会显示win
			if(curborning != "win" && curborning != "fail")
			{
				_bearAnimation.skeleton.SetToSetupPose();
				_bearAnimation.state.ClearTracks();
				_bearAnimation.state.SetAnimation(0, "win", true);
				if(_zhuangshiAnimation != null)
				{
					_zhuangshiAnimation.skeleton.SetToSetupPose();
					_zhuangshiAnimation.state.ClearTracks();
					_zhuangshiAnimation.state.SetAnimation(0, "win", true);
				}
			}
		}
	}

	/// <summary>
	/// Show the animation fail.
	/// 展示过失败动画
	/// </summary>
	public void ShowAnimationFail()
	{
		// Same guard as ShowAnimationWin: once win or fail is current, fail is not started.
		if(_bearAnimation != null)
		{
			string curborning = string.Empty;
			if(_bearAnimation.state.GetCurrent(0) != null)
			{
				curborning = _bearAnimation.state.GetCurrent(0).Animation.Name;
			}
			//只在!!不在win和fail状态下才会显示fail
			if(curborning != "win" && curborning != "fail")
			{
				_bearAnimation.skeleton.SetToSetupPose();
				_bearAnimation.state.ClearTracks();
				_bearAnimation.state.SetAnimation(0, "fail", true);
				if(_zhuangshiAnimation != null)
				{
					_zhuangshiAnimation.skeleton.SetToSetupPose();
					_zhuangshiAnimation.state.ClearTracks();
					_zhuangshiAnimation.state.SetAnimation(0, "fail", true);
				}
			}
		}
	}

	//还原idle动画时间
	IEnumerator ResetAnimationIdle(float delay = 0f)
	{
		// Checks for a bear before waiting, then re-reads track 0 after the delay and restores
		// looping idle on both skeletons only when nothing is playing.
		if(_bearAnimation != null)
		{
			yield return new WaitForSeconds(delay);
				string curborning = string.Empty;
				if(_bearAnimation.state.GetCurrent(0) != null)
				{
					curborning = _bearAnimation.state.GetCurrent(0).Animation.Name;
				}
				//处于空闲状态下播放idle动画

				if(curborning == string.Empty)
				{
					_bearAnimation.skeleton.SetToSetupPose();
					_bearAnimation.state.ClearTracks();
					_bearAnimation.state.SetAnimation(0, "idle", true);
					if(_zhuangshiAnimation != null)
					{
						_zhuangshiAnimation.skeleton.SetToSetupPose();
						_zhuangshiAnimation.state.ClearTracks();
						_zhuangshiAnimation.state.SetAnimation(0, "idle", true);
					}

					
				}
		}
		yield return null;
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update()
	{
		//单数字表现（一个数字从起始值不断增加到目标值）
		if(_turnDest != _turnCur)
		{
			// Easing with the running sum: because _turnCur equals _turnSum*0.08, each frame moves
			// the value 8% of the remaining gap. From 0 toward 10 it goes 0.8, then 1.536, and so
			// on. It snaps once the gap is at most 0.2; a decrease gives a negative gap, so it
			// snaps in the same frame.
			float diff = _turnDest - _turnCur;
			_turnSum += diff;
			_turnCur = (_turnSum * 0.08f);
			if( diff <= 0.2f)
			{
				_turnCur = _turnDest;
			}
			// Adding 0.9 before truncating shows any fraction above 0.1 as the next integer; for
			// example, 1.536 shows 2.
			_turn.Text = ((int)(_turnCur + 0.9f)).ToString();
		}
		if(_bStart)
        {
			// Runs once after each Initialize because _bStart is cleared below.
			if (MapInfoTool.instance != null)
				_HPTPMisBoard.gameObject.SetActive(true);
			else
				_HPTPMisBoard.gameObject.SetActive(false);

			_bStart = false;
        }
    }
	#endregion Public Methods
	/// <summary>
	/// Shared by ShowAnimationHappy, which sets it, and ShowAnimationIdle, which clears it.
	/// </summary>
	public bool _IsHyper = false;
	/// <summary>
	/// Gets the turn position.
	/// </summary>
	/// <returns>The turn position.</returns>
	public Vector3 GetTurnPosition()
	{
		// World position of the turn counter text.
		return _turn.transform.position;
	}

	/// <summary>
	/// Highlights the turn.
	/// </summary>
	/// <param name="highlight">复位或者闪耀.</param>
	public void HighlightTurn(bool highlight)
	{
		//复位或者闪耀
        Vector3 turnPos = _turn.gameObject.transform.localPosition;
		// Only z changes: -200 to highlight and -3 to reset; x and y are kept.
		if(highlight)
		{
			turnPos.z = -200;
		}
		else
		{
			turnPos.z = -3;
		}
		_turn.gameObject.transform.localPosition = turnPos;
	}

	/// <summary>
	/// Highlights for part time.
	/// 对panty活动进行特殊处理
	/// </summary>
	/// <param name="highlight">复位或者闪亮.</param>
	public void HighlightForPartyTime(bool highlight)
	{
		//复位或者闪耀
		Vector3 turnPos = _turnBoard.gameObject.transform.localPosition;
		// Highlighting pushes the turn board to z -300 and each _HPT object 400 further than its
		// rest value: Gold, Silver and Bronze go from -4 to -404, Light -52 to -452, Fill and
		// Empty -53 to -453, BG -51 to -451, Score -60 to -460. MisBoard goes from -9 to -460.
		// Resetting writes these fixed rest values back, not any earlier z.
		if(highlight)
		{
			turnPos.z = -300;
		}
		else
		{
			turnPos.z = 0;
		}
		_turnBoard.gameObject.transform.localPosition = turnPos;
		Vector3 HPTGoldPos = _HPTGold.gameObject.transform.localPosition;
		if (highlight) 
		{
			HPTGoldPos.z = -404;
		} else {
			HPTGoldPos.z = -4;
		}
		_HPTGold.gameObject.transform.localPosition = HPTGoldPos;
		HPTGoldPos = _HPTSilver.gameObject.transform.localPosition;
		if (highlight) 
		{
			HPTGoldPos.z = -404;
		} else {
			HPTGoldPos.z = -4;
		}
		_HPTSilver.gameObject.transform.localPosition = HPTGoldPos;
		HPTGoldPos = _HPTBronze.gameObject.transform.localPosition;
		if (highlight) 
		{
			HPTGoldPos.z = -404;
		} else {
			HPTGoldPos.z = -4;
		}
		_HPTBronze.gameObject.transform.localPosition = HPTGoldPos;
		HPTGoldPos = _HPTPLight.gameObject.transform.localPosition;
		if (highlight) 
		{
			HPTGoldPos.z = -452;
		} else {
			HPTGoldPos.z = -52;
		}
		_HPTPLight.gameObject.transform.localPosition = HPTGoldPos;
		HPTGoldPos = _HPTPFill.gameObject.transform.localPosition;
		if (highlight) 
		{
			HPTGoldPos.z = -453;
		} else {
			HPTGoldPos.z = -53;
		}
		_HPTPFill.gameObject.transform.localPosition = HPTGoldPos;
		HPTGoldPos = _HPTPEmpty.gameObject.transform.localPosition;
		if (highlight) 
		{
			HPTGoldPos.z = -453;
		} else {
			HPTGoldPos.z = -53;
		}
		_HPTPEmpty.gameObject.transform.localPosition = HPTGoldPos;
		HPTGoldPos = _HPTPBG.gameObject.transform.localPosition;
		if (highlight) 
		{
			HPTGoldPos.z = -451;
		} else {
			HPTGoldPos.z = -51;
		}
		_HPTPBG.gameObject.transform.localPosition = HPTGoldPos;
		HPTGoldPos = _HPTPScore.gameObject.transform.localPosition;
		if (highlight) 
		{
			HPTGoldPos.z = -460;
		} else {
			HPTGoldPos.z = -60;
		}
		_HPTPScore.gameObject.transform.localPosition = HPTGoldPos;
		HPTGoldPos = _HPTPMisBoard.transform.localPosition;
		if (highlight) 
		{
			HPTGoldPos.z = -460;
		} else {
			HPTGoldPos.z = -9;
		}
		_HPTPMisBoard.transform.localPosition = HPTGoldPos;
	}

	/// <summary>
	/// Sets the avator state.
	/// </summary>
	/// <param name="state">State.</param>
	public void SetAvatorState(AvatorState state)
	{
		// Ignored with no avatar or when the state is unchanged. Start, Clear and Fail play sprite
		// clips 0, 1 and 2. Idle only resets _time to _periodAnim (10) and plays nothing here; any
		// other state is recorded with no effect.
		if(_avatar == null)
		{
			return;
		}
		if(_avatorState == state)
		{
			return;
		}

		_avatorState = state;

		switch(_avatorState)
		{
		case AvatorState.Start:
			_avatar.PlayAnim(0);
			break;
		case AvatorState.Clear:
			_avatar.PlayAnim(1);
			break;
		case AvatorState.Fail:
			_avatar.PlayAnim(2);
			break;
		case AvatorState.Idle:
			_time = _periodAnim;
			break;
		}

	}

	/// <summary>
	/// Sets the score.
	/// </summary>
	/// <param name="score">Score.</param>
	public void SetScore(int score)
	{
		if(_scorePack == null)
		{
            Logger.LogError("ScorePack is null.");
		}
		// Forwards to the score board; SetBonusScore and SetGrade follow the same pattern.
		_scorePack.SetScore(score);
	}

	/// <summary>
	/// Sets the bonus score.
	/// </summary>
	/// <param name="bonus">Bonus.</param>
	public void SetBonusScore(int bonus)
	{
		if(_scorePack == null)
		{
            Logger.LogError("ScorePack is null.");
		}
		_scorePack.SetBonusScore(bonus);
	}

	/// <summary>
	/// Sets the grade.
	/// </summary>
	/// <param name="gradeA">Grade a.</param>
	/// <param name="gradeB">Grade b.</param>
	/// <param name="gradeC">Grade c.</param>
	public void SetGrade(int gradeA, int gradeB, int gradeC)
	{
		if(_scorePack == null)
		{
            Logger.LogError("ScorePack is null.");
		}
		_scorePack.SetGrade(gradeA, gradeB, gradeC);
	}

	/// <summary>
	/// Sets the turn.
	/// </summary>
	/// <param name="turn">Turn.</param>
	/// <param name="immediately">If set to <c>true</c> immediately.</param>
	public void SetTurn(int turn, bool immediately)
	{
		// Without immediately, only the target changes and Update eases the display toward it.
		// With immediately, value and text jump at once.
		_turnDest = turn;
		//立即更新回合数。
		if(immediately)
		{
			_turnCur = _turnDest;
			_turn.Text = ((int)_turnCur).ToString();
		}
		//回合加速冲刺的特效。
		if(_turnCur > _turnDest && _turnDest <= 5 && _turnDest > 0)
		{
			_turn.GetComponent<Animation>().Play();
			_hightLightForTurn.gameObject.SetActive(true);
			_hightLightForTurn.PlayAnim(0);

			_hightLightForTurn.SetAnimCompleteDelegate((SpriteBase anim) =>
			{
				_hightLightForTurn.SetAnimCompleteDelegate(null);
				_hightLightForTurn.gameObject.SetActive(false);
			});
		}
	}

	/// <summary>
	/// Gets the turn.
	/// </summary>
	/// <returns>The turn.</returns>
	public float GetTurn()
	{
		// Eased value; it can be fractional while Update is still moving it.
		return _turnCur;
	}

	/// <summary>
	/// Sets the coin.
	/// </summary>
	/// <param name="coin">Coin.</param>
	public void SetCoin(int coin)
	{
		_coinDest = coin;
		if(_coinCur > _coinDest && _coinDest <= 3 && _coinDest > 0)
		{
		}
	}

	IEnumerator _playAlertSound()
	{
		// Plays the alert sound three times, at 0.2 s, 0.9 s and 1.6 s after the coroutine starts.
		yield return new WaitForSeconds(0.2f);
		Speaker.instance.Play(SoundTags.IG_FX_MOVE_ALERT);
		yield return new WaitForSeconds(0.7f);
		Speaker.instance.Play(SoundTags.IG_FX_MOVE_ALERT);
		yield return new WaitForSeconds(0.7f);
		Speaker.instance.Play(SoundTags.IG_FX_MOVE_ALERT);
	}

	/// <summary>
	/// Sets the type of the mission.
	/// </summary>
	/// <param name="type">Type.</param>
	public void SetMissionType(MissionType type)
	{
        // All six mission bars are hidden first so exactly one is visible afterwards. Any type
        // without its own case, such as EggClear or BlockClear, uses the block bar.
        _missionBlock.gameObject.SetActive(false);
		_missionScore.gameObject.SetActive(false);
		_missionChoco.gameObject.SetActive(false);
		_missionBoss.gameObject.SetActive(false);
		_missionThief.gameObject.SetActive(false);
		_missionCollect.gameObject.SetActive(false);

		switch(type)
		{
		case MissionType.GoalScore:
			_missionScore.gameObject.SetActive(true);
            break;
		case MissionType.JellyClear:
			_missionChoco.gameObject.SetActive(true);
			// JellyClear also forces background index 2. Initialize rewrites the backgrounds, so
			// this must be called after Initialize to take effect.
			for(int i =0; i<_BGList.Count;i ++){

				_BGList[i].gameObject.SetActive(i == 2);
			} 
			break;
		case MissionType.BossClear:
			_missionBoss.gameObject.SetActive(true);
			break;
		case MissionType.ThiefClear:
			_missionThief.gameObject.SetActive(true);
			break;
		case MissionType.Collect:
			_missionCollect.gameObject.SetActive(true);
			break;
		default:
            _missionBlock.gameObject.SetActive(true);
            break;
		}
	}

	/// <summary>
	/// Sets the mission block.
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="list">List.</param>
	public void SetMissionBlock(MissionType type, List<Mission.Objective> list)
	{
        // The setters below only forward to their bar and do not check which bar is active.
        _missionBlock.SetMissionBlock(type, list);
	}

	/// <summary>
	/// Sets the mission choco.
	/// </summary>
	/// <param name="count">Count.</param>
	public void SetMissionChoco(int count)
	{
        _missionChoco.SetMissionChoco(count);
	}

	/// <summary>
	/// Sets the mission score.
	/// </summary>
	/// <param name="score">Score.</param>
	/// <param name="destScore">Destinate score.</param>
	public void SetMissionScore(int score, int destScore)
	{
        _missionScore.SetMissionScore(score, destScore);
	}

	/// <summary>
	/// Sets the mission thief.
	/// </summary>
	/// <param name="list">List.</param>
	public void SetMissionThief(List<Mission.Objective> list)
	{
		_missionThief.SetMissionThief(list);
	}

	/// <summary>
	/// Sets the mission boss.
	/// </summary>
	/// <param name="category">Category.</param>
	/// <param name="cur">Current.</param>
	/// <param name="total">Total.</param>
	public void SetMissionBoss(BossCategory category, int cur, int total)
	{
		_missionBoss.SetMissionBoss(category, cur, total);
	}

	/// <summary>
	/// Sets the mission collect.
	/// </summary>
	/// <param name="list">List.</param>
	public void SetMissionCollect(List<Mission.Objective> list)
	{
		_missionCollect.SetMissionCollect(list);
		// Collect objectives feed both the mission bar and the collect pack.
		_collectPack.SetMissionCollect(list);
	}

	/// <summary>
	/// Shows the mission board.
	/// </summary>
	public void ShowMissionBoard()
	{
		// Plays only while the board sits at its init position (Unity's approximate Vector3
		// equality), so it runs again only after HideMissionBoard.
		if(_missionBoard.transform.localPosition != _initPosMission)
		{
			//not play show mission animation
			return;
		}
		StartCoroutine(_showMissionBoard());
	}

	/// <summary>
	/// Shows the mission board inner.
	/// </summary>
	IEnumerator _showMissionBoard()
	{
		// Plays the "Cookie" clip if an Animation component exists and waits out its length;
		// nothing follows the wait.
		Animation animation = (Animation) _missionBoard.GetComponent(typeof(Animation));
		if(animation){
			animation.Play("Cookie");
			yield return new WaitForSeconds(animation["Cookie"].length);
		}
	}

	/// <summary>
	/// Hides the mission board.
	/// </summary>
	void HideMissionBoard()
	{
		// Stopping and restoring the init position is what makes the board showable again.
		Animation animation = (Animation) _missionBoard.GetComponent(typeof(Animation));
		if(animation&&animation.isPlaying){
			animation.Stop();
		}
		_missionBoard.transform.localPosition = _initPosMission;
	}

	/// <summary>
	/// Shows the turn board.
	/// </summary>
	public void ShowTurnBoard()
	{
		// Same position gate as the mission board; plays the component's default clip.
		if(_turnBoard.transform.localPosition != _initPosTurn)
		{
			//not play show turn board animation
			return;
		}
		Animation animation = (Animation) _turnBoard.GetComponent(typeof(Animation));
		if(animation){
			animation.Play();
		}
	}

	/// <summary>
	/// Shows the score pak.
	/// </summary>
	public void ShowScorePak()
	{
		// Returns while already active so the show animation is not restarted.
		if(_scorePack.gameObject.activeSelf){
            return;
        }
		_scorePack.gameObject.SetActive(true);
		Animation animation = (Animation) _scorePack.GetComponent(typeof(Animation));
		if(animation){
			animation.Play();
		}
	}

	/// <summary>
	/// Hides the score pak.
	/// </summary>
	void HideScorePak()
	{
		// Stops any running show animation before deactivating.
		Animation animation = (Animation) _scorePack.GetComponent(typeof(Animation));
		if(animation&&animation.isPlaying){
			animation.Stop();
		}
		_scorePack.gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the collect pack.
	/// </summary>
	public void ShowCollectPack()
	{
		// Shown without animation, unlike the score pack.
		_collectPack.gameObject.SetActive(true);
	}

	/// <summary>
	/// Hides the collect pack.
	/// </summary>
	void HideCollectPack()
	{
		_collectPack.gameObject.SetActive(false);
	}
	public CollectPack GetCollectPack()
	{
		return _collectPack;
	}
	/// <summary>
	/// Hides the turn board.
	/// </summary>
	void HideTurnBoard()
	{
		Animation animation = (Animation) _turnBoard.GetComponent(typeof(Animation));
		if(animation&&animation.isPlaying){
			animation.Stop();
		}
		_turnBoard.transform.localPosition = _initPosTurn;
	}

	public void OnButtonClickedHowToClear()
	{
		// Ignored while a tutorial is running.
		if(TutorialManager.instance.isOnGoing)
		{
			return;
		}
		Logger.Log("HowToClear");

        // Sends a touch event tagged with the current map id before any further checks.
        NewbieDotController.Send("scene", "touch", "stage" + LPCommon.instance.startGameInfo.mapID.ToString(), "help");
		// The stage must allow this tutorial click. The tutorial then advances past Outside_3 and
		// the help popup opens, but only when it is not already shown.
		if (StageControl.instance._stage.CanClick(TutorialManager.TutorialStep.Outside_3, 1))
		{
			Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
			if (!PopupManager.instance.IsPopupShown<GameHelpPopup>())
			{
				TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_3);
				PopupManager.instance.ShowPopup<GameHelpPopup>(null).InitPop();
			}
		}
	}

	/// <summary>
	/// 获取mission中对应进度Icon的位置.
	/// </summary>
	/// <returns>The scale.</returns>
	/// <param name="type">Type.</param>
	public Vector3 GetGoalPosition(MissionType type, int index = 0)
	{
		// EggClear, BlockClear, HyperClear and CakeMove all resolve through the block bar; any
		// type not listed, such as GoalScore, returns Vector3.zero.
		Vector3 pos = Vector3.zero;
		switch(type)
		{
		case MissionType.BossClear:
			pos = _missionBoss.GetGoalPosition(type, index);
			break;
		case MissionType.EggClear:
			pos = _missionBlock.GetGoalPosition(type, index);
			break;
		case MissionType.ThiefClear:
			pos = _missionThief.GetGoalPosition(type, index);
			break;
		case MissionType.JellyClear:
			pos = _missionChoco.GetGoalPosition(type, index);
			break;
		case MissionType.BlockClear:
			pos = _missionBlock.GetGoalPosition(type, index);
			break;
		case MissionType.HyperClear:
			pos = _missionBlock.GetGoalPosition(type, index);
			break;
		case MissionType.CakeMove:
			pos = _missionBlock.GetGoalPosition(type, index);
			break;
		case MissionType.Collect:
			pos = _missionCollect.GetGoalPosition(type, index);
			break;
		}
		
		return pos;
	}

	/// <summary>
	/// 获取mission中对应进度Icon的位置.
	/// </summary>
	/// <returns>The scale.</returns>
	/// <param name="type">Type.</param>
	public Transform GetTransform(MissionType type, int index = 0)
	{
		// Same routing as GetGoalPosition; unlisted types return null.
		Transform trans = null;
		switch(type)
		{
		case MissionType.BossClear:
			trans = _missionBoss.GetTransform(type, index);
			break;
		case MissionType.EggClear:
			trans = _missionBlock.GetTransform(type, index);
			break;
		case MissionType.ThiefClear:
			trans = _missionThief.GetTransform(type, index);
			break;
		case MissionType.JellyClear:
			trans = _missionChoco.GetTransform(type, index);
			break;
		case MissionType.BlockClear:
			trans = _missionBlock.GetTransform(type, index);
			break;
		case MissionType.HyperClear:
			trans = _missionBlock.GetTransform(type, index);
			break;
		case MissionType.CakeMove:
			trans = _missionBlock.GetTransform(type, index);
			break;
		case MissionType.Collect:
			trans = _missionCollect.GetTransform(type, index);
			break;
		}
		
		return trans;
	}

	/// <summary>
	/// 获取mission中对应进度Icon的缩放比例.
	/// </summary>
	/// <returns>The scale.</returns>
	/// <param name="type">Type.</param>
	public float GetNormalScale(MissionType type, int index = 0)
	{
		// Only the block-bar types ask their bar for a scale; all others, Collect included, return
		// 1.
		switch(type)
		{
		case MissionType.BossClear:
			return 1;
		case MissionType.EggClear:
			return _missionBlock.GetItemNormalScale(type, index);
		case MissionType.ThiefClear:
			return 1;
		case MissionType.JellyClear:
			return 1;
		case MissionType.BlockClear:
			return _missionBlock.GetItemNormalScale(type, index);
		case MissionType.HyperClear:
			return _missionBlock.GetItemNormalScale(type, index);
		case MissionType.CakeMove:
			return _missionBlock.GetItemNormalScale(type, index);
		}
		return 1;
	}

	/// <summary>
	/// Assigned outside this class; StartTargetSprite does nothing while it is null.
	/// </summary>
	public PackedSprite _targetSprite;
}
