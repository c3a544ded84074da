/*
 * Drives one level button on the lobby map, turning a level number and medal count into number
 * labels, a grade sprite and timed effects. Init reads a LevelData, sets medal before index, and
 * then, unless the stage-level tool is present, enables the button according to lock state and
 * progress. SetEnable picks the bronze, silver or gold label pair and, on a return to the lobby,
 * runs either the grade effect or the light effect for the selected level. A click starts
 * OnPlayLevel, which stores the medal as prevGrade for that later comparison, and the effect
 * coroutines hold still while the app is paused.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class HorizontalLevel : HorizontalButton 
{
	
	[SerializeField] private UILabel _whiteLabel = null;
	[SerializeField] private UILabel _goldLabel = null;
	[SerializeField] private UILabel _silverLabel = null;
	[SerializeField] private UILabel _bronzeLabel = null;
	/// <summary>
	/// The labels ending in 1 are paired with the bronze, silver and gold labels; SetEnable assigns
	/// a pair together and both get the same text.
	/// </summary>
	[SerializeField] private UILabel _goldLabel1 = null;
	[SerializeField] private UILabel _silverLabel1 = null;
	[SerializeField] private UILabel _bronzeLabel1 = null;
    [SerializeField] private GameObject _currentStage = null;
	/// <summary>
	/// Must be assigned before currentLabel, because the currentLabel setter writes to it without
	/// checking for null.
	/// </summary>
	private UILabel _currentLabel1;
	// Holds the button animations while the game is paused.
	private bool m_bool_Suspended;
	/// <summary>
	/// Unity calls this on pause and resume; every coroutine here spins on the flag so that effects
	/// do not advance while the app is in the background.
	/// </summary>
	void OnApplicationPause(bool pause) { m_bool_Suspended = pause; }
	private UILabel _currentLabel;
    public UILabel currentLabel
    {
        get
        {
			return _currentLabel;
		}
		// Hides the previously chosen label, then lifts the new one two layers above the button
		// and writes the level number into it, its partner and the white label.
		set
		{
			if (_currentLabel != null)
            {
				_currentLabel.gameObject.SetActive(false);
            }

			_currentLabel = value;

			if (_currentLabel != null)
            {
				_currentLabel.depth = depth + 2;

				string str = string.Empty;
				// Event levels show a number relative to their first id, for example index 20030
				// gives 20030 - 20023 + 1 = 8; other modes show the index unchanged.
				if (_mode == GameMode.Event)
				{
					int level = (_index - 20023 + 1);
					str = level.ToString ();
				}
				else
				{
					str = _index.ToString();
				}

				setLabelText(currentLabel, str.ToString());
				_currentLabel.gameObject.SetActive(true);
				setLabelText(_currentLabel1, str.ToString());
                _currentLabel1.gameObject.SetActive(true);
				setLabelText(_whiteLabel, str.ToString());
				_whiteLabel.text = str;
			}
		}
    }
    /// <summary>
    /// Virtual so that subclasses can change how the number is written into a label.
    /// </summary>
    protected virtual void setLabelText(UILabel lb, string str)
    {
        lb.text = str;
	}

	#region ' index member variable and property  '
	protected int _index;
	public virtual int index
	{
		get { return _index; }
		set 
		{
			_index = value;
            // The game mode is derived from the level number, so setting index also decides how
            // the number is shown and what a click does.
            _mode = LPCommon.instance.GetGameModeByLevel(_index);
			string str = string.Empty;
            if (_mode == GameMode.Event)
            {
                int level = (_index - 20023 + 1);
                str = level.ToString();
                // Before SetEnable has chosen a medal label, currentLabel is null and only the
                // white label gets the number.
                if (currentLabel != null)
                {
                    currentLabel.text = str;
                    _currentLabel.gameObject.SetActive(true);
                    _currentLabel1.text = str;
                    _currentLabel1.gameObject.SetActive(true);
                }
                _whiteLabel.text = str;

            }
            else if (_mode == GameMode.Normal)
            {
                str = _index.ToString();
                if (currentLabel != null)
                {
                    currentLabel.text = str;
                    _currentLabel.gameObject.SetActive(true);
                    _currentLabel1.text = str;
                    _currentLabel1.gameObject.SetActive(true);
                }
                _whiteLabel.text = str;
            }
            else
            {
                // Modes other than Event and Normal hide the medal label and leave the white
                // label's text unchanged.
                if (_currentLabel != null)
                {
                    _currentLabel.gameObject.SetActive(false);
                }
            }
        }
	}
    /// <summary>
    /// A disabled button, or any button while the stage-level tool exists, shows the background
    /// sprite; an enabled lobby button hides that sprite and the white label so that the medal
    /// label takes over.
    /// </summary>
    public override void UpdateSpriteTexture()
    {
        if (!btn.isEnabled || NewStageLevelTool.instance != null)
        {
            SetSpriteTexture(getMedalGold());
        }
        else
        {
			sprite.enabled = false;
			_whiteLabel.gameObject.SetActive(false);
        }
    }
	#endregion

	private bool isDefault = false;

	//sprite switch different levelName
	public void OnBtnClickSwitchNameBg()
	{
		// The first click picks the second background, because isDefault starts false; each
		// further click toggles between the two.
		if (isDefault)
		{
			isDefault = false;
			spriteName = "medal_levelbg_1";
			sprite.spriteName = spriteName;
		}
		else
		{
			spriteName = "medal_levelbg_2";
			sprite.spriteName = spriteName;
			isDefault = true;
		}

		Debug.Log (" OnBtnClickSwitchNameBg nameBg " + spriteName);
	}
	/// <summary>
	/// Returns the current background sprite name; UpdateSpriteTexture passes it to
	/// SetSpriteTexture.
	/// </summary>
	public virtual string getMedalGold()
	{
		return spriteName;
	}
    public string grade
    {
        get
        {
			return _grade.spriteName;
		}
		set
		{
			// The same sprite name is applied to both grade sprites, and each is resized only when
			// its name actually changes.
			if (_grade.spriteName != value) 
			{
				_grade.spriteName = value;
				_grade.MakePixelPerfect ();
			}
            if (_gradSprite.spriteName != value)
            {
                _gradSprite.spriteName = value;
				_gradSprite.MakePixelPerfect ();
			}
		}
    }
	[SerializeField] public GameObject _gradEffect = null;
	[SerializeField] public UISprite _gradSprite = null;
	[SerializeField] public UISprite _grade = null;
	[SerializeField] public UISprite _shadow = null;
	[SerializeField] public UISprite _light = null;
    public UISprite light
    {
        get
        {
            return _light;
        }
    }
	/// <summary>
	/// Layering: the shadow sits at the button depth, the white label and grade one above it, and
	/// the light and medal label two above.
	/// </summary>
	public override int depth
	{
		get 
		{
			return base.depth;;
		}
		set
		{
			base.depth = value;
			_whiteLabel.depth = value + 1;
            _grade.depth = value + 1;
            _shadow.depth = value;
			_light.depth = value + 2;
            if (currentLabel != null)
			{
                currentLabel.depth = value + 2;
			}
		}
    }
	protected int _medal = 0;
	public virtual int medal
	{
		get { return _medal; }
		set 
		{
			_medal = value;
			// 1, 2 and 3 map to bronze, silver and gold; 0 or any other value leaves the previous
			// grade sprite in place.
			switch(_medal)
			{
			case 1:
				grade = "medal_bronze";
				break;
			case 2:
				grade = "medal_silver";
				break;
			case 3:
				grade = "medal_gold";
				break;
			default:
				break;
			}
		}
	}

    /// <summary>
    /// 当前等级
    /// </summary>
    /// <returns></returns>
    int getSelectedLevel()
    {
		if (isMainScene)
        {
			return LPCommon.instance.selectedLevel;
        }
		else
        {
			return LPCommon.instance.beerSelectedLevel;
        }
    }

    /// <summary>
    /// Runs UpdateSpriteTexture after the base call, so the sprite and white label always match the
    /// new enabled state.
    /// </summary>
    public override void SetEnable(bool enable)
    {
        base.SetEnable(enable);

		UpdateSpriteTexture();
		if (btn.isEnabled && medal > 0)
		{
			switch (medal)
			{
				case 1:
					{
					// _currentLabel1 is set first because the currentLabel setter writes to it.
					_currentLabel1 = _bronzeLabel1;
					currentLabel = _bronzeLabel;
					break;
					}
				case 2:
					{
						_currentLabel1 = _silverLabel1;
						currentLabel = _silverLabel;
						break;
					}
				case 3:
					{
						_currentLabel1 = _goldLabel1;
						currentLabel = _goldLabel;
						break;
					}
				default:
					{
						break;
					}
			}
			if (NewStageLevelTool.instance == null)
			{
				_light.gameObject.SetActive(false);

				// The grade animation runs only right after returning to the lobby, and only for
				// the level or event that was just played.
				if(LPCommon.instance.hasCameBackLobby)
				{
					if(getSelectedLevel() == index)
                    {
						if(medal == 3 && index == LPCommon.instance.lastLevel)
						{
							// The name passed to Invoke must match the ShowGoldFly method, or the
							// gold fly never starts.
							Invoke("ShowGoldFly",1.5f);
						}


						// A grade effect plays only when the medal went up; for example prevGrade
						// 1 and medal 3 shows the effect, while prevGrade 3 and medal 3 only plays
						// the light.
						if (LPCommon.instance.isSelectedLevelCompleted && LPCommon.instance.prevGrade < medal)
                        {
                            // The grade is hidden here because _showGradeEffect shows it again
                            // when its animation starts.
                            _grade.gameObject.SetActive(false);
                            setSpriteActive(true);

							ShowGradeEffect();
						}
						else
						{
							_grade.gameObject.SetActive(true);
							setSpriteActive(false);
							ShowLightEffect();
						}
					}
					else if (LPCommon.instance.selectEvent == index)
					{

						if (LPCommon.instance.isCompleteEvent && LPCommon.instance.prevEventGrade < medal)
						{
							_grade.gameObject.SetActive(false);
							setSpriteActive(true);

							ShowGradeEffect();
						}
						else
						{
							_grade.gameObject.SetActive(true);
							setSpriteActive(false);
							ShowLightEffect();
						}
					}
					else
					{
						_grade.gameObject.SetActive(true);
						setSpriteActive(false);
					}					
				}
				else
				{
					_grade.gameObject.SetActive(true);
					setSpriteActive(false);
				}
			}
			else
			{
				_grade.gameObject.SetActive(true);
			}
		}
		else
		{
			// Marks the current stage: with lastLevel 12 and lastMapId 10, indexes 12 and 10 both
			// qualify because 12 is not below 10; with lastLevel 8 and lastMapId 10, only index 8
			// qualifies.
			bool curStateFlag = index == getLastLevel() || (index == getLastMapId() && (!(getLastLevel() < getLastMapId())));
            if (curStateFlag)
            {
                showCurrentState();
            }
            setSpriteActive(true);
            _grade.gameObject.SetActive(false);
            _light.gameObject.SetActive(false);
		}
	}

	private void ShowGoldFly()
	{
		// The coin flight starts from the world position of the grade sprite.
		ChapterListGoldFly.instance.Play (_gradSprite.gameObject.transform.position);
	}

    /// <summary>
    /// 最高等级
    /// </summary>
    /// <returns></returns>
    public int getLastLevel()
    {
        // Outside the main scene the public lastLevel and lastMapId fields are used, so a caller
        // has to fill them in before Init.
        if (isMainScene)
        {
			return LPCommon.instance.lastLevel;
        }
        else
        {
			return lastLevel;
		}
    }
    /// <summary>
    /// 当地最高等级
    /// </summary>
    /// <returns></returns>
	public int getLastMapId()
    {
		if (isMainScene)
		{
			return LPCommon.instance.stageInfo.lastMapID;
        }
        else
        {
			return lastMapId;
		}
    }
	private void setSpriteActive(bool value)
	{
		sprite.gameObject.SetActive(value);
	}
	/// <summary>
	/// Shows the open effect.
	/// </summary>
	public override void ShowOpenEffect ()
	{
		StartCoroutine ("_showOpenEffect");
	}
	/// <summary>
	/// Borrows a pooled effect object, puts it under this button at the origin with unit scale,
	/// restarts its sprite animation and polls each frame until it stops, then returns it to the
	/// pool.
	/// </summary>
	IEnumerator _showOpenEffect ()
	{
		while (m_bool_Suspended) yield return null;

		yield return new WaitForSeconds (0.1f);

		Speaker.instance.Play(SoundTags.IG_FX_MEDAL);
		if (NewLobbyControl.instance != null && NewLobbyControl.instance.flyweights != null) 
		{
			GameObject goEffect;
			goEffect = (GameObject)NewLobbyControl.instance.flyweights.Acquire (10);

			if (goEffect != null) 
			{
				goEffect.transform.parent = transform;
				goEffect.transform.localPosition = Vector3.zero;
				goEffect.transform.localScale = Vector3.one;

				UISprite effectSprite = goEffect.GetComponent<UISprite>();
				// Lets the NGUI sprite pick up its new parent after being moved under this button.
				effectSprite.ParentHasChanged();

				UISpriteAnimation animation = goEffect.GetComponent<UISpriteAnimation> ();
				animation.Reset ();
				while (animation.isPlaying)
				{
					while (m_bool_Suspended) yield return null;
					yield return null;
				}
				animation.StopAnimation ();
			} 
			else 
			{
				Logger.Log ("HorizontalMedalEffect is null !!!!!!!!!!!!!!!!!!!!");
			}

			if (NewLobbyControl.instance.flyweights) 
			{
				NewLobbyControl.instance.flyweights.Release (goEffect);
			}
		}
	}
	/// <summary>
	/// Shows the grade effect.
	/// </summary>
	[SerializeField] GameObject _stageBase = null;
	public void ShowGradeEffect()
	{
		StartCoroutine ("_showGradeEffect");
	}
	/// <summary>
	/// Waits out any pause and until every level button is ready, then waits 1 second, shows the
	/// grade, plays the clear clip and hides the stage base.
	/// </summary>
	IEnumerator _showGradeEffect()
	{
		while (m_bool_Suspended) yield return null;

		// Wait until every level has ready
		while (!NewLobbyControl.instance.isAllReady) yield return null;
		yield return new WaitForSeconds (1.0f);

		_grade.gameObject.SetActive(true);
		_gradEffect.gameObject.SetActive (true);
		_stageBase.SetActive (false);

		Animation anim = _gradEffect.GetComponent<Animation>();
		if(anim)
		{
			anim.Play("Motion_map_stageclear");
		}
		yield return new WaitForSeconds (0.1f);

		// The open effect overlaps the clear clip; the remaining wait is the clip length minus 0.3
		// seconds, for example 1.2 seconds for a 1.5 second clip, after which the effect and
		// background sprite are hidden.
		ShowOpenEffect();
		yield return new WaitForSeconds (anim.GetClip("Motion_map_stageclear").length-0.3f);
		while (m_bool_Suspended) yield return null;

		_gradEffect.gameObject.SetActive (false);
		setSpriteActive(false);
	}
	public void ShowLightEffect()
	{
		StartCoroutine ("_showLightEffect");
	}
	/// <summary>
	/// Waits for all level buttons and then 2 seconds, plays the light once for its clip length and
	/// hides the light again.
	/// </summary>
	IEnumerator _showLightEffect()
	{
		// Wait until every level has ready
		while (!NewLobbyControl.instance.isAllReady) yield return null;

		yield return new WaitForSeconds (2f);

		_light.gameObject.SetActive (true);

		Animation anim = _light.GetComponent<Animation>();
		if(anim != null)
		{
			anim.Play("medal_light");
			yield return new WaitForSeconds (anim["medal_light"].length);
		}
		_light.gameObject.SetActive (false);
	}
	[SerializeField] private UILabel _bgLabel;
	[SerializeField] private UISprite _bgSprite;
    /// <summary>
    /// Drops the references to child objects once the base teardown has run.
    /// </summary>
    public override void OnDestroy()
	{
		base.OnDestroy();
        _currentStage = null;
		_grade = null;
		_currentLabel = null;
		_whiteLabel = null;
		_goldLabel = null;
		_silverLabel = null;
		_bronzeLabel = null;
		_light = null;
		_reward = null;
		_anchor = null;
		_friend = null;
		_weeklyMission = null;
	}
	protected GameMode _mode = GameMode.Normal;
    /// <summary>
    /// With null data, only the grade is hidden and the rest of the button state is left as it was.
    /// </summary>
    public override void Init(LobbyData data, Transform anchor, HorizontalStage stage = null)
    {
		base.Init (data, anchor, stage);
		if (data != null) 
		{
            // The current-stage marker is hidden first and shown again only when this level turns
            // out to be the current one.
            _currentStage.SetActive(false);
			LevelData ld = (LevelData)data;
			// Medal is set before index, so the grade sprite is ready before the labels are
			// filled.
			this.medal = ld.medal;
			this.index = ld.level;
			this._bgSprite.spriteName = ld.spriteName;
			this._bgLabel.text = ld.level.ToString();
			this._weeklyMission.SetActive(ld.isWeeklyMission);

			_lstFriends.Clear();
			if (NewStageLevelTool.instance == null)
			{
				// A locked stage gets a photo but stays disabled; otherwise a level is enabled
				// once lastLevel has reached it, for example level 7 with lastLevel 7.
				if (_stage.isLocked)
				{
					SetPhoto (index, isMyPos: false, isManScene: true);
					SetEnable (false);
				}
				else
				{
					bool curStateFlag = index == getLastLevel () || (index == getLastMapId() && (!(getLastLevel() < getLastMapId())));
					if (curStateFlag) 
					{
                        showCurrentState();
                    }
					SetPhoto(index, curStateFlag,true);

					SetEnable (getLastLevel () >= ld.level);
				}				
			}
			else
			{
				// Inside the stage-level tool every level is enabled, whatever the progress.
				SetEnable(true);
			}
		} 
		else 
		{
			_grade.gameObject.SetActive (false);
		}
	}
    
    /// <summary>
    /// Plays the start motion for its full length, then switches to the idle loop.
    /// </summary>
    public void showCurrentState()
    {
        _currentStage.SetActive(true);
        StartCoroutine("_showStageStartEffect");
    }
    IEnumerator _showStageStartEffect()
    {
        var anim = _currentStage.GetComponent<Animation>();
        anim.Play("Motion_map_stage_start");
        yield return new WaitForSeconds(anim["Motion_map_stage_start"].length);
        anim.Play("Motion_map_stage_idle");
    }
	[SerializeField] public GameObject _friend;
	[SerializeField] public GameObject _weeklyMission;
	[SerializeField] public Transform _anchor;
    public List<String> _lstFriends = new List<string>();
    public void showInviteButton(bool val)
    {
        setInviteBtn(val);
    }
    public void hideCurrentState()
    {
        _currentStage.SetActive(false);
    }
	public override LobbyData MakeNewData ()
	{
		LevelData ld = new LevelData();
		return ld;
	}
	public override LobbyData GetData ()
	{
		// Relies on the base returning the LevelData made by MakeNewData, and fills in the current
		// index.
		LevelData ld = (LevelData)base.GetData();
		ld.level = index;
		return ld;
	}
    public bool isMainScene = true;
	public int lastLevel=0;
	public int lastMapId;
	private HorizontalReward _reward = null;

	public override void RemoveAll ()
	{
		base.RemoveAll ();
		RemoveReward ();
	}
	
	/// <summary>
	/// Gives the pooled reward back when the pool is reachable, and clears the reference in either
	/// case so that the reward is not released twice.
	/// </summary>
	public void RemoveReward ()
	{
		if (_reward != null) 
		{
			if (NewLobbyControl.instance && NewLobbyControl.instance.flyweights) 
			{
				NewLobbyControl.instance.flyweights.Release (_reward);
			}
			_reward = null;
		}
	}
	public virtual void OnButtonClickedLevel()
	{
        Logger.Log("OnButtonClickedLevel");

        // The analytics event is sent before any scene check, so it is sent for every click.
        NewbieDotController.Send("scene", "touch", "lobby", ("level" + _index));

		if (LPCommon._curScene != "NewLobby" && NewStageLevelTool.instance == null)
		{
			return;
		}

		// In the lobby, Normal and BearPark levels start play and Event levels do nothing here;
		// inside the stage-level tool a click only switches the background.
		if (NewStageLevelTool.instance == null)
        {
            switch (_mode)
            {
                case GameMode.Normal:
                    StartCoroutine(OnPlayLevel());
                    break;
                case GameMode.Event:
                    break;
				case GameMode.BearPark:
					StartCoroutine(OnPlayLevel());
					break;
                default:
                    break;
            }
        }
        else
        {
			OnBtnClickSwitchNameBg ();
        }
		if (isMainScene)
		{
			// In the main scene the clicked level is recorded and the tutorial is given the chance
			// to advance.
			LPCommon.instance.clickedLevel = _index;

			TutorialManager.instance.NextStepByClickLevel(_index);

			if (TutorialManager.instance.isOnGoing && LPCommon.instance.clickedLevel == 1)
            {
			}

			if (LPCommon.instance.clickedLevel == 4 && LPCommon.instance.clickedLevel <= LPCommon.instance.lastLevel)
            {
			}
		}
	}
	IEnumerator OnPlayLevel()
	{
		Speaker.instance.Play(SoundTags.IG_FX_LEVEL_CLICK);
		while (m_bool_Suspended) yield return null;
		
		Animation animation = GetComponent<Animation> ();
		if (animation) 
		{
			// Input is turned off while the press animation starts and turned back on after the
			// yield.
			LobbyUIControl.instance.SetInputEnabled (false, byAnim: true);
			animation.Play ();
			yield return new WaitForSeconds (animation ["button_press"].length*0);
			LobbyUIControl.instance.SetInputEnabled (true, byAnim: true);
		}
		
		// Main-scene levels go through their stage; all others go through the popup controller.
		if (isMainScene && _stage != null)
		{
			_stage.RequestPlayLevelMain(this.index);
		}
		else
		{
			LPPopupController.instance.RequestPlayAdvanceLevelMain(this.index);
		}	
		// Storing the medal before the level is played lets SetEnable detect an improved grade on
		// return.
		LPCommon.instance.prevGrade = medal;

	}
	public override void OnMouseMove ()
	{
		base.OnMouseMove ();
	}
	public override void OnButtonDelete ()
	{

	}
	public void SetLevelReward (RENVIVIAFixedReward info, GameMode mod = GameMode.Normal, bool isLeft = false)
	{
		// The old reward is released first, so each button holds at most one pooled reward, placed
		// under the button at 1.5 times scale in x and y.
		RemoveReward();
		GameObject obj = (GameObject)NewLobbyControl.instance.flyweights.Acquire(12);
		obj.transform.parent = btn.gameObject.transform;
		obj.transform.localScale = new Vector3(1.5f,1.5f,1.0f);
		_reward = obj.GetComponent<HorizontalReward>();
		_reward.SetLevelReward((uint)info.type, (uint)info.amount, mod, isLeft);
	}
	public void SetLevelReward (LEVEL_CLEAR_REWARD_INFO info, GameMode mod = GameMode.Normal, bool isLeft = false)
	{
		// Same as the other overload, but takes its type and amount from the clear-reward info.
		RemoveReward();
		GameObject obj = (GameObject)NewLobbyControl.instance.flyweights.Acquire(12);
		obj.transform.parent = btn.gameObject.transform;
		obj .transform.localScale = new Vector3(1.5f,1.5f,1.0f);
		_reward = obj.GetComponent<HorizontalReward>();
		_reward.SetLevelReward(info.nCommonRewardType, info.nRewardAmount, mod, isLeft);
	}
}
