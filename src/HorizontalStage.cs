/*
 * Builds and animates one stage panel of a horizontally scrolled lobby map from a
 * HorizontalStageData. SetStageData first clears the panel with RemoveAll. It then takes buttons,
 * decorations, maps, effects, animations, sprites and balloons from NewLobbyControl's flyweight
 * pool and parents them under the serialized container transforms. When a level result comes back,
 * CheckMoveLevel calls GotoNext, which waits for the lobby, tweens an ignition object along the
 * road with _move, and then calls Arrived. Arrived places the player photo, scrolls the controller
 * and may request the next level or open a gate. Input is switched off through LobbyUIControl
 * while these chains run and is switched back on in their callbacks. The Save* methods do the
 * reverse of SetStageData, rebuilding the data lists from the live child components.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HorizontalStage : LPUIListItem
{
	/// <summary>
	/// Fixed view height used in SetStageData to offset the collider. For a map allHeight of 2000
	/// the center is (2000 - 1136) / 2 = 432, so the 2000-high box spans from -568 to 1432 and its
	/// bottom always sits half a view below the origin.
	/// </summary>
	private const int CLIPHEIGHT = 1136;
	/// <summary>
	/// Stage list owner; Arrived and PlayNextLevel use it for the stage count, lock checks, gate
	/// opening and scrolling, and OnUpdatePosition reads its visible scroll items.
	/// </summary>
	public HorizontalStageController _controller;

	public HorizontalStageData _stageData;

	public BoxCollider boxColider;
	
	[SerializeField] private UITexture _introImage;
	[SerializeField] public GameObject _boardLevel;
	[SerializeField] public GameObject _boardIntro;
	[SerializeField] public HorizontalRoadController roadControl;
	[SerializeField] public HorizontalPhotoBox _myPhotoBox;
	
	[SerializeField] private UITexture _boundary;

	[SerializeField] public GameObject lockMap;
	[SerializeField] public Animator lockMapAnim;
	
	/// <summary>
	/// Containers under which SetStageData parents the pooled objects. The Remove* and Save*
	/// methods scan these same transforms, so anything placed under a different parent is neither
	/// released nor saved by them.
	/// </summary>
	[SerializeField] private Transform _buttonTrans;
	[SerializeField] private Transform _mapTrans;
	[SerializeField] private Transform _decoTrans;
	[SerializeField] private Transform _effectTrans;
	[SerializeField] private Transform _BGTrans;
	[SerializeField] private Transform _balloonTrans;
	[SerializeField] private Transform _aniTrans;
	[SerializeField] private Transform _spriteTrans;
	
	[SerializeField] private Transform _introDecoTrans;
	[SerializeField] private Transform _introBalloonTrans;
	[SerializeField] private Transform _introAniTrans;
	[SerializeField] private Transform _introSpriteTrans;

	/// <summary>
	/// Pooled objects acquired outside stage-level mode; RemoveAllObjects returns them to the pool.
	/// In stage-level mode this list stays empty and the containers are scanned instead.
	/// </summary>
	public List<GameObject> _lstObject = new List<GameObject>();
	/// <summary>
	/// Filled by SetStageData in this order: the gate (if any), then the bonus, then the levels.
	/// GetButton, getLevel and GetBonusButton all search it linearly.
	/// </summary>
	private List<HorizontalButton> _lstButton = new List<HorizontalButton>();
	private List<HorizontalButton> _lstLevelNum = new List<HorizontalButton>();

	public HorizontalStageData GetStageData()
	{
		return _stageData;
	}

	public UITexture boundary { get { return _boundary; } }
	
	public Transform buttonTrans { get { return _buttonTrans; } }
	public Transform mapTrans { get { return _mapTrans; } }
	public Transform decoTrans { get { return _decoTrans; } }
	public Transform effectTrans { get { return _effectTrans; } }
	public Transform BGTrans { get { return _BGTrans; } }
	public Transform balloonTrans { get { return _balloonTrans; } }
	public Transform aniTrans{ get { return _aniTrans; } }
	public Transform spriteTrans{ get { return _spriteTrans; } }
	
	public Transform introDecoTrans { get { return _introDecoTrans; } }
	public Transform introBalloonTrans { get { return _introBalloonTrans; } }
	public Transform introAniTrans{ get { return _introAniTrans; } }
	public Transform introSpriteTrans{ get { return _introSpriteTrans; } }
	
	public List<HorizontalButton> 	lstButton				{ get { return _lstButton; } }
	
	/// <summary>
	/// Returns the entry at list position idx, or null when idx is negative or past the end. This
	/// is a position, not a level number: when a gate exists it sits at position 0.
	/// </summary>
	public HorizontalButton GetItemAt(int idx)
	{
		if (_lstButton != null)
		{
			for (int i = 0; i < _lstButton.Count; i++)
			{
				if (i == idx)
					return _lstButton [i];
			}
		}

		return null;
	}


	/// <summary>
	/// Starts locked and is overwritten from the stage data in every SetStageData call.
	/// </summary>
	private bool _isLocked = true;

	public bool isLocked
	{
		get { return _isLocked; }
		set { _isLocked = value; }
	}

	private bool _isLevelView = false;

	public bool isLevelView
	{
		get { return _isLevelView; }
		// The two boards are toggled against each other, so exactly one of them is active after
		// each assignment.
		set
		{
			_isLevelView = value;

			_boardLevel.SetActive (_isLevelView);
			_boardIntro.SetActive (!_isLevelView);
		}
	}

	[SerializeField] private GameObject _contents;
	private bool _isContentsShown = true;

	public bool isContentsShown
	{
		get { return _isContentsShown; }
		set
		{
			// Skips the SetActive call when the value has not changed.
			if (_isContentsShown == value)
				return;

			_isContentsShown = value;
			_contents.SetActive(_isContentsShown);
		}
	}

	private bool _isButtonShown = false;
	public bool isButtonShown
	{
		get { return _isButtonShown; }
		set
		{
			// Only a repeated true is skipped. Assigning false always runs again, re-hiding the
			// gold effect and every button even when they are already hidden.
			if (value && _isButtonShown == value) 
				return;

			_isButtonShown = value;

			if (_allGoldEff != null)
			{
				_allGoldEff.ActivateAllGoldEff (_isButtonShown);
			}

			if (_lstButton == null)
				return;

			foreach (var button in _lstButton)
				button.ActivateButton(_isButtonShown);
		}
	}

	/// <summary>
	/// Set by Start; CheckStarted holds queued actions until then, so they never run before Unity's
	/// Start.
	/// </summary>
	private bool isStarted;
	void Start ()
	{
		isStarted = true;
	}

	/// <summary>
	/// Polls once per frame until Start has run, then invokes next if it was given.
	/// </summary>
	IEnumerator _checkStarted (System.Action next)
	{
		while (!isStarted)
			yield return null;

		if (next != null)
			next ();
	}

	/// <summary>
	/// Stops the name-started waiter before starting a new one, so only the latest action stays
	/// queued and an earlier pending action is dropped.
	/// </summary>
	void CheckStarted (System.Action next)
	{
		StopCoroutine ("_checkStarted");
		StartCoroutine ("_checkStarted", next);
	}

	public void InitButtonAnim()
	{
		foreach (var button in _lstButton)
			button.InitButtonAnim ();
	}

	private HorizontalStageAllGoldEff _allGoldEff;

	public void ShowAllGoldEff (bool show)
	{
	}

	public bool isAllGoldGrade {
		get {
			// False when no stage data has been assigned yet.
			return (_stageData != null) ? _stageData.isAllGoldGrade : false;
		}
	}
	
	/// <summary>
	/// Moves from level -1 to level 0. If either endpoint is not found, _move skips the tween but
	/// still runs the callback. Arrived then receives level 0, which GetButton resolves to the
	/// gate, and next runs half a second later.
	/// </summary>
	public void GotoGate (System.Action next)
	{
		int start = -1;
		int dest = 0;

		StartCoroutine (_move (start, dest, 1f, 0f, true, delegate {
			Arrived(0, 0, false, false);
			
			if (next != null)
			{
				StartCoroutine (_delay (0.5f, delegate {
					next();
				}));
			}
		}));
	}

	/// <summary>
	/// Opens the gate 0.5 s in, scrolls to startLevel and tweens from the gate to startLevel after
	/// the same delay. Arrived is passed gotoNextLevel true, so the chain ends by requesting play
	/// of the stage's first level. Its stage argument receives 0.
	/// </summary>
	public void GotoStart ()
	{
		Logger.Log ("GotoStart!!!!! ");
		int start = 0;
		int dest = _stageData.startLevel;

		LobbyUIControl.instance.SetInputEnabled (false, true);

		StartCoroutine (_delay (0.5f, delegate {
			HorizontalGate gate = GetButton(start) as HorizontalGate;
			if (gate)
			{
				gate.OpenGate();
				gate.SetPhoto(start, false);
			}
		}));
		
		HorizontalStageController.instance.GoToPosition (_stageData.index, _stageData.startLevel, 50f, null);

		StartCoroutine (_move (start, dest, 1f, 0.5f, true, delegate {
			Arrived(start, dest, true, false);
		}));
	}

	/// <summary>
	/// Called right after a level finishes. The two LPCommon flags are captured here because
	/// CheckMoveLevel resets them immediately after this call returns, before the delayed callbacks
	/// run.
	/// </summary>
	public void GotoNext ()
	{
		bool isLevelGiftsReceived = LPCommon.instance.isLevelGiftsReceived;
		bool gotoNextLevel = LPCommon.instance.gotoNextLevel;

		bool isBonusOpen = false;

		// Example: selectedLevel 7 in stage index 2 gives nextLevel 8 and nextStage 3, which are
		// later handed to Arrived.
		int nextLevel = LPCommon.instance.selectedLevel + 1;
		int nextStage = _stageData.index + 1;

		// lastUnlockLevel of -1 means nothing was newly unlocked, so no road animation plays.
		int start = LPCommon.instance.lastLevel;
		int dest = LPCommon.instance.lastUnlockLevel;

		LobbyUIControl.instance.SetInputEnabled (false, true);
		StartCoroutine (_checkLobby (delegate {
			StartCoroutine (_delay (1f, delegate {
				if (dest != -1)
				{	
					// The photo only travels when the target is within the last map the player may
					// see.
					bool canMyPhotoMove = (dest <= LPCommon.instance.stageInfo.lastMapID);

					// Progress is committed before animating: lastLevel becomes the target and the
					// unlock marker is reset, so a repeated call does not replay the move.
					LPCommon.instance.lastLevel = dest;
					LPCommon.instance.lastUnlockLevel = -1;
					
					// Without a source button the chain ends here and input is restored.
					HorizontalButton button = GetButton(start);
					if (button == null)
					{
						Logger.Log("Cant find level button by index : " + start);
						LobbyUIControl.instance.SetInputEnabled(true, true);
						return;
					}

					if (isBonusOpen)
					{
						if (canMyPhotoMove)
						{
							StartCoroutine (_delay (0.25f, delegate {
								button.SetPhoto(start, false);
							}));
						}

						StartCoroutine (_move (start, dest, 1f, 0f, canMyPhotoMove, delegate {
							ShowAllGoldEff(true);
							LobbyUIControl.instance.SetInputEnabled (true, true);
							Arrived(nextStage, nextLevel, gotoNextLevel, isLevelGiftsReceived);
							if (NetworkProxy.isNetWorkReachable())
								REQGetMapRewardInfo ();
						}));
					}
					else
					{
						if (canMyPhotoMove)
						{
							StartCoroutine (_delay (0.05f, delegate {
								button.SetPhoto(start, false);
							}));

							StartCoroutine (_move (start, dest, 1f, 0f, canMyPhotoMove, delegate {
								Arrived(nextStage, nextLevel, gotoNextLevel, isLevelGiftsReceived);
							}));
						}
						else
						{
							LobbyUIControl.instance.SetInputEnabled (true, true);
						}
					}
				}
				else if (isBonusOpen)
				{
					LobbyUIControl.instance.SetInputEnabled (true, true);
				}
				else
				{
					// Nothing new unlocked: either go straight into the next level or just give
					// input back.
					if (gotoNextLevel)
						PlayNextLevel (nextStage, nextLevel);
					else
						LobbyUIControl.instance.SetInputEnabled (true, true);
				}
			}));
		}));

	}

	/// <summary>
	/// Returns the gold effect to the pool when the pool exists and always drops the reference.
	/// </summary>
	public void RemoveAllGoldEff()
	{
		if (_allGoldEff != null)
		{
			if (NewLobbyControl.instance && NewLobbyControl.instance.flyweights)
				NewLobbyControl.instance.flyweights.Release(_allGoldEff);

			_allGoldEff = null;
		}
	}

	/// <summary>
	/// Polls once per frame until the lobby reports isAllReady.
	/// </summary>
	IEnumerator _checkLobby (System.Action next)
	{
		while(!NewLobbyControl.instance.isAllReady)
			yield return null;
		
		if (next != null)
			next();
	}

	IEnumerator _delay (float delay, System.Action next)
	{
		yield return new WaitForSeconds(delay);
		
		if (next != null)
			next();
	}
	
	/// <summary>
	/// Tween coroutine between two level buttons. A target beyond endLevel is looked up in the next
	/// stage's panel, which may not exist. In that case no tween runs, input is restored and next
	/// still runs.
	/// </summary>
	public IEnumerator _move (int start, int dest, float time, float delay, bool canMyPhotoMove, System.Action next = null)
	{
		LobbyUIControl.instance.SetInputEnabled (false, true);
		
		// Clamps the duration to at least 0.02 s, so zero or negative times still produce a short,
		// valid tween.
		time = Mathf.Max(0.02f, time);

		HorizontalLevel src = getLevel (start);
		HorizontalLevel dst = null;

		if (dest <= _stageData.endLevel)
		{
			dst = getLevel (dest);
		}
		else
		{
			HorizontalStage stage = HorizontalStageController.instance.getHorizontalStageItem(_stageData.index + 1);
			if (stage != null)
			{
				dst = stage.getLevel (dest);
			}
		}

		// The delay passes before the photo appears, which lets GotoStart start the tween only
		// after its gate-opening delay.
		yield return new WaitForSeconds(delay);

		if (canMyPhotoMove)
		{
			_myPhotoBox.ShowMyPhoto (true);
		}

		if (src != null && dst != null)
		{
			Transform srcTransform = src.transform;
			Transform dstTransform = dst.transform;

			// Places the ignition object on the source and moves it linearly to the destination;
			// the coroutine then waits the same time before restoring input.
			GameObject ignition = roadControl.GetIgnition ();
			ignition.transform.position = srcTransform.position;

			Vector3[] tempPath = new Vector3[]
			{
				srcTransform.position,
				dstTransform.position,
			};
			
			iTween.MoveTo (ignition, iTween.Hash ("position", dstTransform.position, "time:", time, "easetype", iTween.EaseType.linear));
			
			LobbyUIControl.instance.SetInputEnabled(false, true);
			
			yield return new WaitForSeconds(time);

			LobbyUIControl.instance.SetInputEnabled(true, true);
		}
		else
		{
			LobbyUIControl.instance.SetInputEnabled(true, true);
		}
		
		// next runs while the photo box is still shown; the photo is hidden one frame later.
		if (next != null)
			next ();

		yield return null;

		if (canMyPhotoMove)
		{
			_myPhotoBox.ShowMyPhoto(false);
		}
	}
	
	/// <summary>
	/// Matches only HorizontalLevel entries by index, so the gate and the bonus are skipped.
	/// Unity's bool check also skips destroyed components.
	/// </summary>
	public HorizontalLevel getLevel (int index)
	{
		foreach (var button in _lstButton)
		{
			HorizontalLevel level = button as HorizontalLevel;
			if (level && level.index == index)
				return level;
		}
		return null;
	}
	
	//完成攀登
	private int _arrivedStage = -1;
	/// <summary>
	/// Arguments of the last Arrived call, kept so LateCallArrived can replay it after a popup
	/// closes.
	/// </summary>
	private int _arrivedLevel = -1;
	private bool _arrivedGotoNextLevel = false;
	private bool _arrivedIsLevelGiftsReceived = false;

	void LateCallArrived()
	{
		Arrived (_arrivedStage, _arrivedLevel, _arrivedGotoNextLevel, _arrivedIsLevelGiftsReceived);
	}

	/// <summary>
	/// Finishes a road move. If the sign-in or welcome-stamp popup is up at its trigger level, the
	/// same call is deferred until that popup closes. Otherwise the destination is resolved in this
	/// stage, in the next stage's panel, or, when that panel is not loaded, at stage level through
	/// the controller.
	/// </summary>
	void Arrived (int stage, int level, bool gotoNextLevel, bool isLevelGiftsReceived) 
	{		
		LobbyUIControl.instance.SetInputEnabled (true, true);

		_arrivedStage = stage;
		_arrivedLevel = level;
		_arrivedGotoNextLevel = gotoNextLevel;
		_arrivedIsLevelGiftsReceived = isLevelGiftsReceived;

		if (level == (LPCommon.ShowSignInStageLevel + 1) && PopupManager.instance.IsPopupShown<SignInPopup> ())
		{
			// 签到奖励弹出框
			PopupManager.instance.GetPopup<SignInPopup> ().SetDelegate (LateCallArrived,false);
		}
		else if(level == (LPCommon.ShowEveryRewardStageLevel + 1) && PopupManager.instance.IsPopupShown<WelcomeStampPopup> ())
		{
			// 奖励弹出框
			PopupManager.instance.GetPopup<WelcomeStampPopup> ().SetDelegate (LateCallArrived,false);
        }
		else if(level <= _stageData.endLevel)
		{
			// Enables the destination button if needed and places the player photo on it.
			HorizontalButton dstButton = GetButton(level);
			if (dstButton != null)
			{
				if (!dstButton.IsEnabled)
					dstButton.SetEnable(true);

				dstButton.SetPhoto(level, true);
			}

			// Input is locked for half a second before the play request, giving the scroll time to
			// start.
			if (gotoNextLevel)
			{
				LobbyUIControl.instance.SetInputEnabled (false, true);
				StartCoroutine (_delay (0.5f, delegate {
					LobbyUIControl.instance.SetInputEnabled (true, true);
					RequestPlayLevelMain (level);
				}));
			}
			else if (level != 0)
			{
				LobbyUIControl.instance.SetInputEnabled(true, true);
			}
			
			// Scrolls this stage so the reached level is in view.
			HorizontalStageController.instance.GoToPosition (_stageData.index, level, 5f, null);
		}
		else if(level > _stageData.endLevel)
		{
			// Levels past endLevel belong to the following stage, so the same handling is applied
			// through that panel.
			HorizontalStage nextStageItem = HorizontalStageController.instance.getHorizontalStageItem(_stageData.index + 1);
			if (nextStageItem != null)
			{
				HorizontalButton dstButton = nextStageItem.GetButton(level);
				if (dstButton != null)
				{
					if (!dstButton.IsEnabled)
						dstButton.SetEnable(true);

					dstButton.SetPhoto(level, true);
				}

				if (gotoNextLevel)
				{
					LobbyUIControl.instance.SetInputEnabled(false, true);
					StartCoroutine (_delay (0.5f, delegate {
						LobbyUIControl.instance.SetInputEnabled (true, true);
						RequestPlayLevelMain (level);
					}));
				}
				else if (level != 0)
				{
					LobbyUIControl.instance.SetInputEnabled(true, true);
				}

				HorizontalStageController.instance.GoToPosition (_stageData.index + 1, level, 5f, null);
			}
			else if (stage < _controller.GetCount())
			{
				// check 
				if (level > LPCommon.instance.stageInfo.lastMapID)
				{
					// 还未到解锁等级
					_controller.GoToPosition(stage, 10f, null);
				}
				else if (_controller.IsLocked(stage) == false && gotoNextLevel) // 관문을 통과함
				{
					_controller.GoToPosition(stage, 10f, delegate {
						RequestPlayLevelMain (level);
					});
				}
				else
				{
					// For a locked stage, or one not being entered, the view scrolls and then the
					// gate opens, unless this is the final stage. Afterwards a gifts popup and/or
					// a map reward request follow, depending on the captured flags and
					// reachability.
					_controller.GoToPosition(stage, 10f, delegate {
						if(stage < _controller.GetCount() - 1)
							_controller.GotoGate(stage, delegate {
								if(gotoNextLevel)
								{
									if (isLevelGiftsReceived)
									{
										// The localized text takes the stage number as its format
										// argument.
										string message = string.Format (Localization.Get ("lb_result_got_gifts"), stage.ToString ());
										PopupManager.instance.ShowPopup<GotGiftPopup> (null).InitPopup (message, 
										delegate {
											if (NetworkProxy.isNetWorkReachable())
												REQGetMapRewardInfo ();
										}, false);
									}
									else if (NetworkProxy.isNetWorkReachable())
										REQGetMapRewardInfo ();
								}
								else
								{
									if (isLevelGiftsReceived)
									{
										string message = string.Format (Localization.Get ("lb_result_got_gifts"), stage.ToString ());
										PopupManager.instance.ShowPopup<GotGiftPopup> (null).InitPopup (message, null, false);
									}
								}
							});
					});
				}
			}
		}
	}
	
	/// <summary>
	/// Shows the gate's open effect now; after 1.5 s, refreshLockUseAnim and GotoStart run through
	/// Invoke, which finds them by name. Input stays off until GotoStart's chain restores it.
	/// </summary>
	public void ShowOpenLockEffect ()
	{		
		LobbyUIControl.instance.SetInputEnabled (false, true);
		
		HorizontalButton button = GetButton(0); // Stage zero
		if (button != null)
		{
			button.gameObject.SetActive(true);
			button.ShowOpenEffect ();
		}
		
		Invoke("refreshLockUseAnim", 1.5f);
		Invoke("GotoStart", 1.5f);
	}
	
	/// <summary>
	/// Starts the next level without a road move. A level beyond this stage only restores input.
	/// Otherwise, after 0.5 s, an advance-mode or normal play request is sent according to
	/// LPCommon._advanceProcessState.
	/// </summary>
	void PlayNextLevel (int stage, int level)
	{		
		if (level > _stageData.endLevel)
		{		
			LobbyUIControl.instance.SetInputEnabled (true, true);
		}
		else if (level <= _stageData.endLevel || LPCommon._advanceProcessState)
		{		
			LobbyUIControl.instance.SetInputEnabled (false, true);
		
			StartCoroutine (_delay (0.5f, delegate {
				LobbyUIControl.instance.SetInputEnabled (true, true);
				
				if(LPCommon._advanceProcessState)
					RequestPlayAdvanceLevelMain(level);
				else
					RequestPlayLevelMain (level);
			}));
		}
		else if (stage < _controller.GetCount())	// check
		{
			if (level > LPCommon.instance.stageInfo.lastMapID)
			{
			}
			else if (_controller.IsLocked(stage) == false)	// 관문을 통과
			{
				LobbyUIControl.instance.SetInputEnabled (false, true);
			
				_controller.GoToPosition (stage, 10f, delegate {
					LobbyUIControl.instance.SetInputEnabled (true, true);
					RequestPlayLevelMain (level);
				});
			}
			else
			{
				LobbyUIControl.instance.SetInputEnabled (false, true);
			
				_controller.GoToPosition (stage, 10f, delegate {
					if(stage < _controller.GetCount() - 1)
						_controller.GotoGate (stage, delegate {
							LobbyUIControl.instance.SetInputEnabled (true, true);
							_controller.ShowChapterPopupByIndex(stage);
						});
					else
						LobbyUIControl.instance.SetInputEnabled (true, true);
						
				});
			}
		}
		else
		{
			LobbyUIControl.instance.SetInputEnabled (true, true);
		}
	}

	/// <summary>
	/// Passes the button list to the lobby for its open animation; when that finishes, the bonus
	/// button's ConnectLine is called with 1f, then next runs.
	/// </summary>
	public void OpenBonusLevel(System.Action next)
	{
		NewLobbyControl.instance.ShowOpenBonusLevel(lstButton, delegate
		{
			HorizontalBonus bonus = GetBonusButton();
			if (bonus != null)
			{
				bonus.ConnectLine(1f, null);
			}

			if (next != null)
				next ();
		});
	}

	/// <summary>
	/// Drops references and empties the lists. It does not return pooled objects to the flyweight
	/// pool; RemoveAll does that.
	/// </summary>
	void OnDestroy()
	{
		_stageData = null;

		_introImage = null;
		_boardLevel = null;
		_boardIntro = null;
		roadControl = null;
		_myPhotoBox = null;

		_controller = null;
		
		_buttonTrans = null;
		_decoTrans = null;
		_balloonTrans = null;
		_aniTrans = null;
		_spriteTrans = null;
		
		_introDecoTrans = null;
		_introBalloonTrans = null;
		_introAniTrans = null;
		_introSpriteTrans = null;
		
		if (_lstButton != null)
		{
			_lstButton.Clear();
			_lstButton = null;
		}

		if (_lstLevelNum != null)
		{
			_lstLevelNum.Clear();
			_lstLevelNum = null;
		}

		if (_lstObject != null)
		{	
			_lstObject.Clear();
			_lstObject = null;
		}
	}
	
	/// <summary>
	/// Road fill value for a level. -1 gives 0, 0 gives the gate's value (or 0 without a gate), a
	/// listed level gives its own value, any level past endLevel gives 1, and anything else gives
	/// 0. Example: endLevel 20 and level 25 not listed gives 1, a fully drawn road.
	/// </summary>
	public float GetValue(int level)
	{
		if (_stageData == null) return 0f;

		if (level == -1)
			return 0f;
		
		if (level == 0)
			return _stageData.gate != null ? _stageData.gate.value : 0f;
		
		foreach (var data in _stageData.lstLevel)
		{
			if (data.level == level)
				return data.value;
		}

		if (level > _stageData.endLevel)
			return 1f;

		return 0f;
	}
	
	/// <summary>
	/// Adds a road arrow, then, once Start has run, shows the buttons only when this stage's index
	/// is among the scroll's current items.
	/// </summary>
	public void OnUpdatePosition()
	{
		roadControl.AddArrow();
		
		CheckStarted(delegate
		{
			if (_controller == null || _stageData == null || roadControl == null)
				return;
			
			bool isVisible = false;
			foreach (var _item in _controller._scroll.mList)
			{
				if (_item.Index == _stageData.index)
				{
					isVisible = true;
					break;
				}
			}
			
			if (isVisible)
			{
				isButtonShown = true;
			}
			else
			{
				isButtonShown = false;
			}
		});
	}

	/// <summary> 将按钮对象从复用池中释放 </summary>
	public void RemoveAllButtons()
	{
		// Nothing to release after OnDestroy has nulled the list.
		if (_lstButton == null)
			return;
		
		if (NewLobbyControl.instance && NewLobbyControl.instance.flyweights)
		{
			foreach (var button in _lstButton)
			{
				if (button)
					NewLobbyControl.instance.flyweights.Release(button.gameObject);
			}
		}

		// The list is cleared even when no pool exists, in which case the objects remain in the
		// scene but are no longer referenced here.
		_lstButton.Clear();
	}

	/// <summary> 将按钮对象从复用池中释放 </summary>
	public void RemoveAllLevelNums()
	{
		if (_lstLevelNum == null)
			return;
		
		if (NewLobbyControl.instance && NewLobbyControl.instance.flyweights)
		{
			foreach (var levelNum in _lstLevelNum)
			{
				if (levelNum)
					NewLobbyControl.instance.flyweights.Release(levelNum.gameObject);
			}
		}
		
		_lstLevelNum.Clear();
	}

	public void RemoveAllRoads()
	{
		roadControl.RemoveAll();
	}

	/// <summary>
	/// Stage-level mode keeps no object list, so decorations are found by scanning both the map and
	/// intro containers, inactive children included.
	/// </summary>
	public void RemoveAllDecos()
	{
		if (NewLobbyControl.instance == null)
			return;
		
		if (_decoTrans.childCount > 0)
		{
			HorizontalDeco[] _compArray = _decoTrans.GetComponentsInChildren<HorizontalDeco>(true);
			foreach (var _comp in _compArray)
				NewLobbyControl.instance.flyweights.Release(_comp.gameObject);
		}

		if (_introDecoTrans.childCount > 0)
		{
			HorizontalDeco[] _compArray = _introDecoTrans.GetComponentsInChildren<HorizontalDeco>(true);
			foreach (var _comp in _compArray)
				NewLobbyControl.instance.flyweights.Release(_comp.gameObject);
		}
	}
	
	public void RemoveAllBGs()
	{
		if (NewLobbyControl.instance == null)
			return;

		if (_BGTrans.childCount > 0)
		{
			HorizontalBG[] _compArray = _BGTrans.GetComponentsInChildren<HorizontalBG>(true);
			foreach (var _comp in _compArray)
				NewLobbyControl.instance.flyweights.Release(_comp.gameObject);
		}
	}
	
	public void RemoveAllMaps()
	{
		if (NewLobbyControl.instance == null)
			return;

		if (_mapTrans.childCount > 0)
		{
			HorizontalMap[] _compArray = _mapTrans.GetComponentsInChildren<HorizontalMap>(true);
			foreach (var _comp in _compArray)
				NewLobbyControl.instance.flyweights.Release(_comp.gameObject);
		}
	}
	
	public void RemoveAllEffects()
	{
		if (NewLobbyControl.instance == null)
			return;
		
		if (_effectTrans.childCount > 0)
		{
			HorizontalEffect[] _compArray = _effectTrans.GetComponentsInChildren<HorizontalEffect>(true);
			foreach (var _comp in _compArray)
			{
				// Effects are cleared before going back to the pool so a reused instance starts
				// empty.
				_comp.clearEffect();
				NewLobbyControl.instance.flyweights.Release(_comp.gameObject);
			}
		}
	}
	
	public void RemoveAllAnis()
	{
		if (NewLobbyControl.instance == null)
			return;
	
		if (_aniTrans.childCount > 0)
		{
			HorizontalAni[] _compArray = _aniTrans.GetComponentsInChildren<HorizontalAni>(true);
			foreach (var _comp in _compArray)
				NewLobbyControl.instance.flyweights.Release(_comp.gameObject);
		}

		if (_introAniTrans.childCount > 0)
		{
			HorizontalAni[] _compArray = _introAniTrans.GetComponentsInChildren<HorizontalAni>(true);
			foreach (var _comp in _compArray)
				NewLobbyControl.instance.flyweights.Release(_comp.gameObject);
		}
	}
	
	public void RemoveAllSprites()
	{
		if (NewLobbyControl.instance == null)
			return;
		
		if (_spriteTrans.childCount > 0)
		{
			HorizontalSprite[] _compArray = _spriteTrans.GetComponentsInChildren<HorizontalSprite>(true);
			foreach (var _comp in _compArray)
				NewLobbyControl.instance.flyweights.Release(_comp.gameObject);
		}

		if (_introSpriteTrans.childCount > 0)
		{
			HorizontalSprite[] _compArray = _introSpriteTrans.GetComponentsInChildren<HorizontalSprite>(true);
			foreach (var _comp in _compArray)
				NewLobbyControl.instance.flyweights.Release(_comp.gameObject);
		}
	}
	
	/// <summary>
	/// Only the intro container is scanned; SetStageData creates balloons only under it.
	/// </summary>
	public void RemoveAllBalloons()
	{
		if (NewLobbyControl.instance == null)
			return;

		if (_introBalloonTrans.childCount > 0)
		{	
			HorizontalBalloon[] _compArray = _introBalloonTrans.GetComponentsInChildren<HorizontalBalloon>(true);
			foreach (var _comp in _compArray)
				NewLobbyControl.instance.flyweights.Release(_comp.gameObject);
		}
	}
	
	/// <summary> 将列表中缓存的其他对象从复用池中释放 </summary>
	public void RemoveAllObjects()
	{
		if (_lstObject == null)
			return;

		if (NewLobbyControl.instance && NewLobbyControl.instance.flyweights)
		{
			foreach (var obj in _lstObject)
			{
				if (obj)
					NewLobbyControl.instance.flyweights.Release(obj);
			}
		}

		_lstObject.Clear();
	}

	/// <summary>
	/// Clears the photo box, roads and button lists. Outside stage-level mode it releases the
	/// tracked objects; the gold effect is one of them, so only its reference is dropped. In
	/// stage-level mode each container is scanned and released instead.
	/// </summary>
	public void RemoveAll ()
	{		
		_myPhotoBox.RemoveAll ();
		
		RemoveAllRoads();
		RemoveAllButtons();		
		RemoveAllLevelNums();
		
		if (NewStageLevelTool.instance == null)
		{
			RemoveAllObjects();
			_allGoldEff = null;
		}
		else
		{
			RemoveAllDecos();
			RemoveAllBGs();
			RemoveAllAnis();
			RemoveAllSprites();
			RemoveAllBalloons();
			RemoveAllGoldEff();

			RemoveAllMaps();
			RemoveAllEffects();
		}

		StopCoroutine("_moveLevel");
		StopCoroutine("_moveStage");
	}
	
	/// <summary>
	/// Plays the confirm sound, then shows the chapter popup only for a locked stage and returns
	/// null otherwise. When the popup closes, a tutorial starts if the player has reached the
	/// stage's start level.
	/// </summary>
	public ChapterPopup ShowChapterPopup(System.Action next)
	{
		Speaker.instance.Play (SoundTags.LB_FX_COMMON_OK);
			
		if (_stageData.isLocked)
		{
			ChapterPopup popup = PopupManager.instance.ShowPopup<ChapterPopup>(delegate {
				if (_stageData.startLevel <= LPCommon.instance.lastLevel)
					TutorialManager.instance.StartTutorial(TutorialManager.TutorialStep.Outside_18, true);
			});
			popup.InitPopup (_stageData, next);

			return popup;
		}
		
		return null;
	}

	/// <summary>
	/// A null argument returns at once and keeps the current data. Otherwise the panel is cleared
	/// and rebuilt; in the coming-soon case only the maps are built, followed by the intro content.
	/// </summary>
	public void SetStageData (HorizontalStageData stageData, bool isComingsoon, bool isLevel, bool isBeer = false, bool isLastStage = false)
	{
		if (stageData == null)
			return;
		
		_stageData = stageData;

		RemoveAll ();

		isLocked = _stageData.isLocked;

		// The collider takes the first map's full height; see CLIPHEIGHT for the offset.
		if (stageData.lstMap.Count > 0)
		{
			boxColider.size = new Vector3(920f, stageData.lstMap[0].allHeight, 0);
			boxColider.center = new Vector3(0, (int)((stageData.lstMap[0].allHeight - CLIPHEIGHT) / 2), 0);	
		}

		// A present NewStageLevelTool marks stage-level mode. In that mode the intro/level boards
		// are toggled and objects are not tracked in _lstObject.
		bool isStageLevel = (NewStageLevelTool.instance != null);

		if (isStageLevel)
			isLevelView = isLevel;

		if (isComingsoon)
		{
			foreach (var data in _stageData.lstMap)
			{
				GameObject go = NewLobbyControl.instance.flyweights.Acquire ((int)PoolType.STAGEMAP);
				if (go == null) continue;

				HorizontalMap component = go.GetComponent<HorizontalMap> ();
				component.Init (data, _mapTrans);
				
				if (!isStageLevel)
					_lstObject.Add (go);
			}

			if(!isStageLevel)
				_boardIntro.SetActive(false);
		}
		else
		{	
			if(!isStageLevel)
				_boardIntro.SetActive(false);

			foreach (var data in _stageData.lstRoad)
				roadControl.AddRoad (data);

			// Stage index 0 gets no gate button, so GetButton(0) returns null for the first stage.
			if (_stageData.gate != null && _stageData.index > 0)
			{
				GameObject go = NewLobbyControl.instance.flyweights.Acquire((int)PoolType.GATEBUTTON);
				if (go != null)
				{
					HorizontalGate component = go.GetComponent<HorizontalGate> ();
					component.Init (_stageData.gate, _buttonTrans, this);
					_lstButton.Add (component);
				}
			}
			
			if (_stageData.bonus != null)
			{
				GameObject go = NewLobbyControl.instance.flyweights.Acquire((int)PoolType.BONUSBUTTON);
				if (go != null)
				{
					HorizontalBonus component = go.GetComponent<HorizontalBonus> ();
					component.Init (_stageData.bonus, _buttonTrans, this);
					// Enabled only for an all-gold stage, unless the selected level (10000 or
					// below) was just completed with a previous grade other than 3. Example: all
					// gold, level 15 completed with prevGrade 2 gives disabled; with prevGrade 3
					// it gives enabled.
					component.SetEnable (isAllGoldGrade && !(LPCommon.instance.selectedLevel <= 10000 && LPCommon.instance.isSelectedLevelCompleted && LPCommon.instance.prevGrade != 3));

					_lstButton.Add (component);
				}
			}
			
			for (int i = 0; i < _stageData.lstLevel.Count; ++i)
			{
				LevelData data = _stageData.lstLevel [i];
				GameObject go = null;

				if (isBeer)
				{
					go = NewLobbyControl.instance.flyweights.Acquire ((int)PoolType.LEVELBUTTON_BEER);
				}
				else
				{
					go = NewLobbyControl.instance.flyweights.Acquire ((int)PoolType.LEVELBUTTON);
				}

				if (go == null)
					continue;

				HorizontalLevel component = go.GetComponent<HorizontalLevel> ();
				// The beer variant shows a 1-based position in the level list: the first entry (i
				// = 0) shows 1.
				if (isBeer)
				{
					(component as HorizontalLevelBeer).indexText = i + 1;
				}
				component.Init (data, _buttonTrans, this);
				
				#region 邀请新关卡相关函数处理

		        //邀请功能关闭时 不显示红点
                if (!LPCommon.instance.bShowInviteButton || !FuncOpenHelper.instance.IsFuncShown(FunctionType.INVITE))
                {
                    component.showInviteButton(false);
                }
                else if (LPCommon.instance.lastUnlockLevel == -1)
                {
                    //默认状态
                    int lastLevel = LPCommon.instance.lastLevel;

                    // Example for a stage spanning 11 to 20. lastLevel 15 marks level 16;
                    // lastLevel 20 marks level 19. On the last stage, lastLevel 21 also marks
                    // level 19.
                    if (isLastStage && lastLevel > _stageData.endLevel && data.level == _stageData.endLevel - 1)
                    {
                        component.showInviteButton(true);
                    }
                    else if (lastLevel >= _stageData.startLevel && lastLevel <= _stageData.endLevel)
                    {
                        if (lastLevel != _stageData.endLevel && data.level == (lastLevel + 1))
                        {
                            component.showInviteButton(true);
                        }
                        else if (lastLevel == _stageData.endLevel && data.level == (lastLevel - 1))
                        {
                            component.showInviteButton(true);
                        }
                        else 
                        {
                            component.showInviteButton(false);
                        }
                    }
                    else 
                    {
                        component.showInviteButton(false);
                    }
                }
                else
                {
                    //准备上一次/准备前往下一次/领取关门宝箱时
                    int lastUnlockLevel = LPCommon.instance.lastUnlockLevel;

                    if (isLastStage && lastUnlockLevel > _stageData.endLevel && data.level == _stageData.endLevel - 1)
                    {
                        component.showInviteButton(true);
                    }
                    else if (lastUnlockLevel >= _stageData.startLevel && lastUnlockLevel <= _stageData.endLevel)
                    {
                        if (lastUnlockLevel != _stageData.endLevel && data.level == (lastUnlockLevel + 1))
                        {
                            component.showInviteButton(true);
                        }
                        else if (lastUnlockLevel == _stageData.endLevel && data.level == (lastUnlockLevel - 1))
                        {
                            component.showInviteButton(true);
                        }
                        else 
                        {
                            component.showInviteButton(false);
                        }
                    }
                    else 
                    {
                        component.showInviteButton(false);
                    }
                }

                #endregion

				// A reward preview shows only on levels with no medal that have an entry in the
				// reward table. Levels with x above 130 show the preview on their left side.
				if (data.medal == 0 && LPCommon.instance._dicLevelRewardInfo.ContainsKey ((uint)data.level))
				{
					bool isShowRight = data.pos.x > 130;
					component.SetLevelReward(LPCommon.instance._dicLevelRewardInfo[(uint)data.level], isLeft: isShowRight);
				}

				// Levels are appended after the gate and the bonus, preserving the list order
				// other methods rely on.
				_lstButton.Add (component);
			}
			
			foreach (var data in _stageData.lstDeco)
			{
				GameObject go = NewLobbyControl.instance.flyweights.Acquire((int)PoolType.DECO);
				if (go == null) continue;

				HorizontalDeco component = go.GetComponent<HorizontalDeco> ();
				component.Init (data, _decoTrans);
				
				if (!isStageLevel)
					_lstObject.Add(go);
			}
			
			foreach (var data in _stageData.lstEffect)
			{
				GameObject go = NewLobbyControl.instance.flyweights.Acquire((int)PoolType.EFFECT);
				if (go == null) continue;

				// A pooled effect is cleared before Init so it carries nothing over from earlier
				// use.
				HorizontalEffect component = go.GetComponent<HorizontalEffect> ();
				component.clearEffect();
				component.Init (data, _effectTrans);

				if (!isStageLevel)
					_lstObject.Add(go);
			}
			
			foreach (var data in _stageData.lstBG)
			{
				GameObject go = NewLobbyControl.instance.flyweights.Acquire((int)PoolType.BG);
				if (go == null) continue;

				HorizontalBG component = go.GetComponent<HorizontalBG> ();
				component.Init (data, _BGTrans);
				
				if (!isStageLevel)
					_lstObject.Add (go);
			}
			
			foreach (var data in _stageData.lstMap)
			{
				GameObject go = NewLobbyControl.instance.flyweights.Acquire ((int)PoolType.STAGEMAP);
				if (go == null) continue;

				HorizontalMap component = go.GetComponent<HorizontalMap> ();
				component.Init (data, _mapTrans);
				
				if (!isStageLevel)
					_lstObject.Add (go);
			}
			
			// The plain boundary texture is shown only when the stage has no map art.
			_boundary.gameObject.SetActive (_stageData.lstMap.Count <= 0);
			
			foreach (var data in _stageData.lstAni)
			{
				GameObject go = NewLobbyControl.instance.flyweights.Acquire((int)PoolType.ANI);
				if (go == null) continue;

				HorizontalAni component = go.GetComponent<HorizontalAni>();
				component.Init (data, _aniTrans);
				
				if (!isStageLevel)
					_lstObject.Add (go);
			}
			
			foreach (var data in _stageData.lstSprite)
			{
				GameObject go = NewLobbyControl.instance.flyweights.Acquire((int)PoolType.SPRITE);
				if (go == null) continue;

				HorizontalSprite component = go.GetComponent<HorizontalSprite>();
				component.Init (data, _spriteTrans);
				
				if (!isStageLevel)
					_lstObject.Add (go);
			}

			// The all-gold effect is parented to the stage root at the origin with unit scale. It
			// is shown when the bonus condition above holds, that is, when the bonus button is
			// enabled.
			if (isAllGoldGrade)
			{
				GameObject go = NewLobbyControl.instance.flyweights.Acquire((int)PoolType.ALLGOLDREWARD);
				
				go.transform.parent = gameObject.transform;
				go.transform.localScale = Vector3.one;
				go.transform.localPosition = Vector3.zero;
				
				_allGoldEff = go.GetComponent<HorizontalStageAllGoldEff>();
				_allGoldEff.InitGoldEff ();
				
				if (isAllGoldGrade &&
					(LPCommon.instance.selectedLevel > 10000 || !LPCommon.instance.isSelectedLevelCompleted || LPCommon.instance.prevGrade == 3))
				{
					ShowAllGoldEff(true);
				}
				
				if (!isStageLevel)
					_lstObject.Add (go);
			}
		}

		// Intro content is built for coming-soon stages and always in stage-level mode, where the
		// intro texture is also assigned.
		if (isComingsoon || isStageLevel)
		{
			if (isStageLevel)
				_introImage.mainTexture = _stageData.introTexture;
			else if (isComingsoon && _stageData.intro != string.Empty)
			{
			}
			
			foreach (var data in _stageData.lstIntroDeco)
			{
				GameObject go = NewLobbyControl.instance.flyweights.Acquire((int)PoolType.DECO);
				if (go == null) continue;

				HorizontalDeco component = go.GetComponent<HorizontalDeco> ();
				component.Init (data, _introDecoTrans);
				
				if (!isStageLevel)
					_lstObject.Add (go);
			}
			
			foreach (var data in _stageData.lstIntroAni)
			{
				GameObject go = NewLobbyControl.instance.flyweights.Acquire((int)PoolType.ANI);
				if (go == null) continue;

				HorizontalAni component = go.GetComponent<HorizontalAni>();
				component.Init (data, _introAniTrans);
				
				if (!isStageLevel)
					_lstObject.Add (go);
			}
			
			foreach (var data in _stageData.lstIntroSprite)
			{
				GameObject go = NewLobbyControl.instance.flyweights.Acquire((int)PoolType.SPRITE);
				if (go == null) continue;

				HorizontalSprite component = go.GetComponent<HorizontalSprite>();
				component.Init (data, _introSpriteTrans);
				
				if (!isStageLevel)
					_lstObject.Add (go);
			}

			foreach (var data in _stageData.lstIntroBalloon)
			{	
				GameObject go = NewLobbyControl.instance.flyweights.Acquire((int)PoolType.BALLOON);
				if (go == null) continue;

				HorizontalBalloon component = go.GetComponent<HorizontalBalloon>();
				component.Init (data, _introBalloonTrans);

				// Outside stage-level mode, balloon sprites are shown right away.
				if (NewStageLevelTool.instance == null)
				{	
					component.isSpriteShown = true;
				}
				
				if (!isStageLevel)
					_lstObject.Add (go);
			}
		}
		
		refreshLock(false);
		
		// In stage-level mode the road is fully drawn. A locked stage containing lastLevel fills
		// only to the gate. Otherwise the fill comes from lastLevel; for example lastLevel 25 with
		// endLevel 20 gives 1.
		if (isStageLevel)
			roadControl.value = 1f;
		else if (isLocked && Index == _controller.GetStageIndex (LPCommon.instance.lastLevel))
			roadControl.value = GetValue(0) ;
		else
			roadControl.value = GetValue(LPCommon.instance.lastLevel);

		// Buttons start hidden; OnUpdatePosition shows them once the stage is among the scroll's
		// items.
		isButtonShown = false;
	}
	
	public void refreshLockUseAnim()
	{
		refreshLock(true);
	}
	
	/// <summary>
	/// Hides the lock overlay.
	/// </summary>
	public void refreshLock (bool useFadeAnim = false)
	{		
		lockMap.gameObject.SetActive(false);
	}

	/// <summary>
	/// Runs after returning to the lobby. It stops early for a pending beginner reward (level 4 or
	/// later), for the tutorial step on reaching 13 from 12, or for a newly opened function.
	/// Otherwise, outside stage-level mode, it moves on when the selected level lies in this stage.
	/// </summary>
	public void CheckMoveLevel()
	{
		if(LPCommon.instance.curLevel >= 4 && LPCommon.instance.HasBeginnerReward())
			return;

		if(LPCommon.instance.curLevel == 13 && LPCommon.instance.curLevelLast == 12 && TutorialManager.instance.StartTutorial(TutorialManager.TutorialStep.Outside_11, true))
			return;
		
		if(FuncOpenHelper.instance.HasNewFunc())
			return;

		if (NewStageLevelTool.instance == null && LPCommon.instance.selectedLevel >= _stageData.startLevel && LPCommon.instance.selectedLevel <= _stageData.endLevel)
		{
			GotoNext();
			// Safe to reset here because GotoNext has already captured both flags.
			LPCommon.instance.isLevelGiftsReceived = false;
			LPCommon.instance.gotoNextLevel = false;
		}
	}
	
	/// <summary>
	/// Index 0 returns the first gate in the list; any other index returns the level with that
	/// index. Unlike getLevel, index 0 never searches levels.
	/// </summary>
	public HorizontalButton GetButton(int index)
	{
		foreach (var button in _lstButton)
		{
			if (index == 0)
			{
				HorizontalGate g = button as HorizontalGate;
				
				if (g != null)
					return g;
			}
			else
			{
				HorizontalLevel l = button as HorizontalLevel;
				
				if (l != null)
				{
					if (l.index == index)
						return l;
				}
			}
		}

		return null;
	}
	
	/// <summary>
	/// Returns the first bonus entry, or null when the stage has none.
	/// </summary>
	public HorizontalBonus GetBonusButton()
	{
		foreach (var button in _lstButton)
		{
			HorizontalBonus component = (button as HorizontalBonus);

			if (component != null)
				return component;
		}

		return null;
	}
	
	/// <summary>
	/// Writes the live panel back into the stage data, one category at a time; each Save* method
	/// clears its list first, so repeated calls do not duplicate entries.
	/// </summary>
	public void SaveStageData ()
	{
		Logger.Log ("SaveStageData");

		SaveButtonData ();
		SaveRoadData ();
		SaveDecoData ();
		SaveBGData ();
		SaveAniData ();
		SaveSpriteData ();
		SaveIntroDecoData ();
		SaveIntroAniData ();
		SaveIntroSpriteData ();
		SaveIntroBalloonData ();
		SaveMapData ();
		SaveEffectData ();
	}
	
	public void SaveButtonData ()
	{
		_stageData.gate = null;
		_stageData.bonus = null;
		_stageData.lstLevel.Clear ();
		_stageData.lstLevelNum.Clear ();
		
		// Types are compared exactly, so data whose runtime type is a subclass of these is not
		// saved. With several gates or bonuses, the last one in the list wins.
		foreach (var button in _lstButton)
		{
			var data = button.GetData ();
			var type = data.GetType ();
			
			if (type == typeof(LevelData))
			{
				_stageData.lstLevel.Add (data as LevelData);
			}
			else if (type == typeof(GateData))
			{
				_stageData.gate = data as GateData;
			}
			else if (type == typeof(BonusData))
			{
				_stageData.bonus = data as BonusData;
			}
			else if (type == typeof(LevelNumData))
			{
				_stageData.lstLevelNum.Add (data as LevelNumData);
			}
		}
	}
	
	public void SaveRoadData ()
	{
		_stageData.lstRoad.Clear ();
		
		// Roads are read back by position, 0 to count - 1, keeping their order.
		int roadCount = roadControl.GetRoadCount ();
		
		if (roadCount == 0) return;
		
		for (int i = 0; i < roadCount; i++)
		{
			var data = roadControl.GetData (i);
			_stageData.lstRoad.Add(data);
		}
	}
	
	public void SaveDecoData ()
	{
		_stageData.lstDeco.Clear ();
		
		// Includes inactive children, in hierarchy order.
		HorizontalDeco[] decos = _decoTrans.GetComponentsInChildren<HorizontalDeco>(true);
		if (decos == null) return;
		
		foreach (var deco in decos)
		{
			DecoData data = (DecoData)deco.GetData();
			_stageData.lstDeco.Add(data);
		}
	}
	
	public void SaveEffectData ()
	{
		_stageData.lstEffect.Clear ();
		
		HorizontalEffect[] effects = _effectTrans.GetComponentsInChildren<HorizontalEffect>(true);
		if (effects == null) return;
		
		foreach (var effect in effects)
		{
			EffectData data = (EffectData)effect.GetData();
			_stageData.lstEffect.Add(data);
		}
	}
	
	public void SaveBGData ()
	{
		_stageData.lstBG.Clear ();
		
		// Backgrounds are stored as DecoData entries.
		HorizontalBG[] _decos = BGTrans.GetComponentsInChildren<HorizontalBG>(true);
		
		if (_decos == null)
			return;
		
		foreach (var _deco in _decos)
			_stageData.lstBG.Add ((DecoData)_deco.GetData ());
	}

	public void SaveIntroDecoData ()
	{
		_stageData.lstIntroDeco.Clear ();
		
		HorizontalDeco[] decos = _introDecoTrans.GetComponentsInChildren<HorizontalDeco>(true);
		
		if (decos == null) return;
		
		foreach (var deco in decos)
		{
			DecoData data = (DecoData)deco.GetData();
			_stageData.lstIntroDeco.Add(data);
		}
	}
	
	public void SaveAniData ()
	{
		_stageData.lstAni.Clear ();
		
		HorizontalAni[] _anis = aniTrans.GetComponentsInChildren<HorizontalAni>(true);
		
		if (_anis == null)
			return;
		
		foreach (var _ani in _anis)
		{
			AniData data = (AniData)_ani.GetData();
			_stageData.lstAni.Add(data);
		}
	}
	
	public void SaveIntroAniData ()
	{
		_stageData.lstIntroAni.Clear ();
		
		HorizontalAni[] _anis = introAniTrans.GetComponentsInChildren<HorizontalAni>(true);
		
		if (_anis == null)
			return;
		
		foreach (var _ani in _anis)
		{
			AniData data = (AniData)_ani.GetData();
			_stageData.lstIntroAni.Add(data);
		}
	}
	
	public void SaveSpriteData ()
	{
		_stageData.lstSprite.Clear ();
		
		HorizontalSprite[] _sprites = spriteTrans.GetComponentsInChildren<HorizontalSprite>(true);
		if (_sprites == null)
			return;
			
		foreach (var _sprite in _sprites)
		{
			SpriteData data = (SpriteData)_sprite.GetData();
			_stageData.lstSprite.Add(data);
		}
	}
	
	public void SaveIntroSpriteData ()
	{
		_stageData.lstIntroSprite.Clear ();
		
		HorizontalSprite[] _sprites = introSpriteTrans.GetComponentsInChildren<HorizontalSprite>(true);
		if (_sprites == null)
			return;
			
		foreach (var _sprite in _sprites)
		{
			SpriteData data = (SpriteData)_sprite.GetData();
			_stageData.lstIntroSprite.Add(data);
		}
	}
	
	public void SaveIntroBalloonData ()
	{
		_stageData.lstIntroBalloon.Clear ();
		
		HorizontalBalloon[] _balloons = introBalloonTrans.GetComponentsInChildren<HorizontalBalloon>(true);
		
		if (_balloons == null)
			return;
			
		foreach (var _balloon in _balloons)
		{
			BalloonData data = (BalloonData)_balloon.GetData();
			_stageData.lstIntroBalloon.Add(data);
		}
	}
	
	public void SaveMapData ()
	{
		_stageData.lstMap.Clear ();
		
		HorizontalMap[] _maps = mapTrans.GetComponentsInChildren<HorizontalMap>(true);
		
		if (_maps == null)
			return;
			
		foreach (var _map in _maps)
		{
			MapData data = (MapData)_map.GetData();
			_stageData.lstMap.Add(data);
		}
	}

	/// <summary>
	/// Clears isLastEvent and sends the play request with the level cast to ushort; the call is not
	/// silent.
	/// </summary>
	public void RequestPlayLevelMain(int level)
	{
		LPCommon.instance.isLastEvent = false;
		
		REQ_PlayLevelMain request = new REQ_PlayLevelMain ();
		request.nPlayLevel = (ushort)level;

		NetworkController.instance.HttpAsyncCall(request, silent: false);
	}
	
	public void RequestPlayBonusLevelMain(int bonusLevel)
	{
		LPCommon.instance.isLastEvent = false;
		
		REQ_V120_PlayBonusLevelMain request = new REQ_V120_PlayBonusLevelMain ();
		// This request field is a short, unlike the ushort used by the reward request.
		request.nPlayBonusLevel = (short)bonusLevel;

		NetworkController.instance.HttpAsyncCall(request, silent: false);
	}
	
	public void RequestPlayBonusLevelReward (int bonusLevel)
	{
		LPCommon.instance.isLastEvent = false;
		
		REQ_V120_PlayBonusLevelReward request = new REQ_V120_PlayBonusLevelReward ();
		request.nUserNo = LPCommon.instance.user._number;
		request.nPlayBonusLevel = (ushort)bonusLevel;

		NetworkController.instance.HttpAsyncCall(request, silent: false);
	}
	
	private void RequestPlayAdvanceLevelMain(int level)
	{
		REQ_PlayAdvanceLevelMain request = new REQ_PlayAdvanceLevelMain ();
		
		request.levelID = (short)level;

		NetworkController.instance.HttpAsyncCall(request, silent: false);
	}
	
	public void OpenBugPanel() {
		// Shows an offline hint and stops when there is no network.
		if(NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) return;
		PopupManager.instance.ShowPopup<BugPopup>().SetInfo();
	}
	
	public void OpenActivityPanel() {
		LobbyUIControl.instance.OnInfoButtonClicked();
	}
	
	/// <summary>
	/// Requires stage data with a bonus entry, whose level is sent as a short.
	/// </summary>
	public void REQGetMapRewardInfo()
	{
		REQ_GetMapRewardInfo request = new REQ_GetMapRewardInfo ();

		request.nUserNo = LPCommon.instance.user._number;
		request.nPlayLevel = (short)_stageData.bonus.level;

		NetworkController.instance.HttpAsyncCall(request, silent: false);
	}
}
