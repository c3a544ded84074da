/*
 * Drives one level button on the advance-level map. Init copies an AdvanceLevelData into the
 * medal, index, unlock and reward state, then sets the gift icon, the photo and the enabled look.
 * The medal value chooses both the grade sprite and the current medal label. SetEnable decides
 * whether the grade shows at once or is revealed by a delayed coroutine after a better result.
 * Clicking the level plays a press animation, asks the owning stage to start the level and stores
 * the medal in LPCommon.prevGrade, which that later comparison reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdvanceLevel : HorizontalButton
{
	/// <summary>
	/// Only one medal label is meant to be current; the setter hides the previous one before
	/// replacing it.
	/// </summary>
	private UILabel _currentLabel;
	[SerializeField]
	private UILabel _brownLabel;
	[SerializeField]
	private UILabel _whiteLabel;
	[SerializeField]
	private UILabel _goldLabel;
	[SerializeField]
	private UILabel _silverLabel;
	[SerializeField]
	private UILabel _bronzeLabel;

	private GameMode _mode;
	private int _index;
	[SerializeField]
	public UISprite _grade;
	private int _medal;

	[SerializeField]
	public UISprite _light;
	public Transform _anchor;
	public GameObject _friend;
	public GameObject _weeklyMission;
	public UISprite _giftBoxUI;
	private BoxCollider _giftBoxCollider;

	private int _giftCount;
	private int _giftType;
	private bool isRewarded;
	private bool isUnLocked;

	public UILabel currentLabel
	{
		get
		{
			return _currentLabel;
		}
		set
		{
			// Deactivates the old label but does not activate the new one.
			if (_currentLabel != null)
			{
				_currentLabel.gameObject.SetActive(false);
			}
			_currentLabel = value;
		}
	}

	public int index
	{
		get
		{
			return _index;
		}
		set
		{
			_index = value;
			// The game mode is re-resolved from LPCommon each time the index changes, so _mode
			// always follows the last assigned level.
			_mode = LPCommon.instance.GetGameModeByLevel(_index);
		}
	}

	public string grade
	{
		get
		{
			return _grade.spriteName;
		}
		set
		{
			// Skips the assignment when the sprite name is unchanged.
			if (_grade.spriteName == value)
			{
				return;
			}
			_grade.spriteName = value;
		}
	}

	public int medal
	{
		get
		{
			return _medal;
		}
		set
		{
			_medal = value;
			// The mapping is reversed: 1 uses the medal3 sprite and 3 uses medal1, matching bronze
			// for 1 and gold for 3 in SetEnable. Any other value, including 0, leaves the sprite
			// unchanged.
			switch (_medal)
			{
			case 1:
				grade = "map_num_bg_medal3";
				break;
			case 2:
				grade = "map_num_bg_medal2";
				break;
			case 3:
				grade = "map_num_bg_medal1";
				break;
			default:
				break;
			}
		}
	}

	public UISprite light
	{
		get
		{
			return _light;
		}
	}

	public override void Start()
	{
		// Until this runs the collider is null, and SetGiftSprite leaves the collider's enabled
		// state untouched.
		_giftBoxCollider = _giftBoxUI.GetComponent<BoxCollider>();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		_grade = null;
		_currentLabel = null;
		_brownLabel = null;
		_whiteLabel = null;
		_goldLabel = null;
		_silverLabel = null;
		_bronzeLabel = null;
		_light = null;
		_anchor = null;
		_friend = null;
		_weeklyMission = null;
	}

	public override void Init(LobbyData data, Transform anchor, HorizontalStage stage = null)
	{
		AdvanceLevelData ald = (AdvanceLevelData)data;
		base.Init(ald, anchor, stage);
		if (ald != null)
		{
			// medal is set before SetGiftSprite and SetEnable because both read it, and index is
			// needed by SetPhoto and SetEnable.
			medal = ald.medal;
			index = ald.level;
			isUnLocked = ald.isUnLocked;
			isRewarded = ald.isRewarded;
			_weeklyMission.SetActive(ald.levelData.isWeeklyMission);
			SetGiftSprite(isRewarded);
			SetPhoto(index, ald.isMyPhoto, true);
			SetEnable(isUnLocked);
		}
	}

	public override void SetEnable(bool enable)
	{
		base.SetEnable(enable);

		// Example: an unlocked level with medal 2 picks the silver label. A locked level, or one
		// with medal 0, falls to the else branch and shows only the base sprite.
		if (btn.isEnabled && medal > 0)
		{
			switch (medal)
			{
			case 1:
				currentLabel = _bronzeLabel;
				break;
			case 2:
				currentLabel = _silverLabel;
				break;
			case 3:
				currentLabel = _goldLabel;
				break;
			default:
				break;
			}


			if (NewStageLevelTool.instance == null)
			{
				_light.gameObject.SetActive(false);
				if (LPCommon.instance.hasCameBackLobby)
				{
					if (LPCommon.instance.selectedLevel == index)
					{
						// The reveal runs only for the level just played, when it was completed
						// and beat the grade stored at click time. For example, prevGrade 1 and
						// medal 3 gives 1 < 3, so the grade stays hidden until the effect shows
						// it.
						if (LPCommon.instance.isSelectedLevelCompleted && LPCommon.instance.prevGrade < medal)
						{
							_grade.gameObject.SetActive(false);
							sprite.gameObject.SetActive(true);
							ShowGradeEffect();
						}
						else
						{
							_grade.gameObject.SetActive(true);
							sprite.gameObject.SetActive(false);
						}
					}
					else if (LPCommon.instance.selectEvent == index)
					{
						if (LPCommon.instance.isCompleteEvent && LPCommon.instance.prevEventGrade < medal)
						{
							_grade.gameObject.SetActive(false);
							sprite.gameObject.SetActive(true);
							ShowGradeEffect();
						}
						else
						{
							_grade.gameObject.SetActive(true);
							sprite.gameObject.SetActive(false);
						}
					}
					else
					{
						_grade.gameObject.SetActive(true);
						sprite.gameObject.SetActive(false);
					}
				}
				else
				{
					_grade.gameObject.SetActive(true);
					sprite.gameObject.SetActive(false);
				}
			}
			else
			{
				_grade.gameObject.SetActive(true);
			}
		}
		else
		{
			sprite.gameObject.SetActive(true);
			_grade.gameObject.SetActive(false);
			_light.gameObject.SetActive(false);
		}

		// The scale is applied on every path, locked or not.
		sprite.transform.localScale = new Vector3(0.57f, 0.57f, 1.0f);
	}

	public void ShowGradeEffect()
	{
		StartCoroutine("_showGradeEffect");
	}

	private IEnumerator _showGradeEffect()
	{
		// Waits for the lobby to finish loading, then a further two seconds, so the reveal is
		// visible.
		while (!NewLobbyControl.instance.isAllReady)
		{
			yield return null;
		}

		yield return new WaitForSeconds(2.0f);

		_grade.gameObject.SetActive(true);
		Animation an = _grade.GetComponent<Animation>();
		if (an)
		{
			an.Play("medal");
		}
		yield return new WaitForSeconds(0.3f);

		ShowOpenEffect();

		// The base sprite is hidden only after the grade animation has started and the open effect
		// has run.
		sprite.gameObject.SetActive(false);
		yield break;
	}

	public void ShowLightEffect()
	{
		// Coroutines cannot start on an inactive GameObject, so an inactive button skips the
		// effect.
		if (gameObject.activeSelf)
		{
			StartCoroutine("_showLightEffect");
		}
	}

	private IEnumerator _showLightEffect()
	{
		while (!NewLobbyControl.instance.isAllReady)
		{
			yield return null;
		}

		yield return new WaitForSeconds(2.0f);

		_light.gameObject.SetActive(true);
		Animation an = _light.GetComponent<Animation>();
		if (an != null)
		{
			an.Play("medal_light");
			// Keeps the light visible for the full clip length. Without an Animation component it
			// is hidden immediately.
			yield return new WaitForSeconds(an["medal_light"].length);
		}

		_light.gameObject.SetActive(false);
		yield break;
	}

	public void SetGiftSprite(bool isReward)
	{
		if (isReward)
		{
			_giftBoxUI.spriteName = "icon_01";
			if (_giftBoxCollider)
			{
				_giftBoxCollider.enabled = false;
			}
		}
		else
		{
			_giftBoxUI.spriteName = "icon_02";
			// When no reward has been taken, the box becomes clickable only once a medal exists.
			// With medal 0 the collider keeps its previous state.
			if (medal > 0 && _giftBoxCollider)
			{
				_giftBoxCollider.enabled = true;
			}
		}
	}

	public void PlayAnimGiftBox()
	{
		// Marks the box as claimed, which also disables its collider.
		SetGiftSprite(true);
		_giftBoxUI.spriteName = "icon_01";
	}

	public void OnClickBtn_Level()
	{
		_mode = LPCommon.instance.GetGameModeByLevel(index);
		LPCommon.instance.clickedLevel = index;
		if (NewStageLevelTool.instance == null)
		{
			// Levels are playable only when no NewStageLevelTool instance exists. Event mode is
			// only logged.
			switch (_mode)
			{
			case GameMode.Normal:
				StartCoroutine(OnPlayLevel());
				break;
			case GameMode.Event:
				Logger.LogError("not find GameMode.Event type");
				break;
			default:
				break;
			}
		}
	}

	private IEnumerator OnPlayLevel()
	{
		Speaker.instance.Play(SoundTags.IG_FX_LEVEL_CLICK);
		Animation an = btn.GetComponent<Animation>();
		if (an)
		{
			// Input is blocked for the length of the press animation so the level cannot be
			// clicked again during it.
			LobbyUIControl.instance.SetInputEnabled(false);
			an.CrossFade("button_press");

			yield return new WaitForSeconds(an["button_press"].length);

			LobbyUIControl.instance.SetInputEnabled(true);
		}

		if (_stage != null)
		{
			_stage.RequestPlayLevelMain(index);

			// Stored so that SetEnable, after the player returns, can tell whether the medal
			// improved.
			LPCommon.instance.prevGrade = medal;
		}
		if (AdvancePopup.instance != null)
			Req_Server();
		yield break;
	}

	public void Req_Server()
	{
		REQ_PlayAdvanceLevelMain req = new REQ_PlayAdvanceLevelMain();
		// The level id is sent as a short.
		req.levelID = (short)index;

		NetworkController.instance.HttpAsyncCall(req, true, false);
	}

	public void OnPressBtn_GiftBox()
	{
	}

	public void OnClickBtn_GiftBox()
	{
		// A level without a medal has nothing to claim, so no request is sent.
		if (medal <= 0)
		{
			return;
		}

		// The clicked level id is kept in a static LPCommon field before the reward request is
		// made.
		LPCommon._clickAdvanceGiftBoxLevelId = index;
		REQ_GetAdvanceReward req = new REQ_GetAdvanceReward();
		req.userNo = LPCommon.instance.user._number;
		req.levelID = (short)index;
		NetworkController.instance.HttpAsyncCall(req, true, false);
	}
}
