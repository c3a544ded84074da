/*
 * Drives a scrolling park map of levels. show builds the stage from the static stage data and
 * requests the level list. RequestAdvanceLevelListMsg stores the reply in the shared static msg,
 * then lays out the level buttons, the scroll position and the gift icons. returnFromStage repeats
 * that refresh one frame later. If the selected current level was completed, it plays a grade
 * effect and animates the player marker along the road to the next level before asking for the
 * list again. RefreshLevel, SetScrollPosition and RefreshGift all read msg, so a list must have
 * arrived first.
 */
using System;
using System.Collections;
using UnityEngine;

public sealed class BeerParkController : MonoBehaviour
{
	public GameObject beerParkBigGiftTemplete;

	public GameObject beerParkGiftTemplete;

	public GameObject TemplatePrefab;

	/// <summary>
	/// Set in Awake, so the most recently awakened controller is the one returned by instance.
	/// </summary>
	private static BeerParkController _instance;

	public static HorizontalStageData horizontalStageData;

	public BearParkScrollView scroll;

	private HorizontalStage stage;

	/// <summary>
	/// Static, so it is shared across controller instances and kept after one is destroyed. It is
	/// null until RequestAdvanceLevelListMsg runs, and several methods read it without a null
	/// check.
	/// </summary>
	private static RES_AdvanceLevelList msg;

	public int curSelectLevel = -1;

	public bool gotoNextLevel;

	private bool isFromStage;

	private const int ALLHEIGHT = 4200;

	private const int SCREENHEIGHT = 1136;

	private System.Collections.Generic.List<BeerParkGift> listBeerParkGift;

	private BeerParkBigGift beerParkBigGift;

	public Animator animator;

	private float curScale = 1f;

	public static BeerParkController instance => _instance;

	private void Awake()
	{
		_instance = this;
		float screenWidth = UITools.GetScreenWidth();
		// Scale relative to a 920-unit-wide layout; for example, a 1840-wide screen gives 2, and
		// Start then sets the map height to 8400.
		curScale = screenWidth / 920f;
	}

	private void Start()
	{
		// Same value as ALLHEIGHT, scaled so the scroll range matches the scaled stage.
		scroll.mHeight = 4200f * curScale;
		scroll.onDragFinished = OnDragFinished;
	}

	public void UpdateLevelInfo(RES_PlayAdvanceLevelResult resultMsg)
	{
		// Only successful results are applied, and a medal is only ever raised: stored 1 with
		// result 3 becomes 3, while result 0 leaves 1.
		if (resultMsg.resultCode != 0)
		{
			return;
		}
		for (int i = 0; i < msg.lstEnter.Count; i++)
		{
			if (msg.lstEnter[i].enterLevelID == resultMsg.levelID && msg.lstEnter[i].enterMedal < resultMsg.medal)
			{
				msg.lstEnter[i].enterMedal = resultMsg.medal;
			}
		}
	}

	public static int offsetX = -461;

	public static int offsetY = 3575;

	public void removeGiftTip()
	{
		if (listBeerParkGift != null)
		{
			foreach (BeerParkGift gift in listBeerParkGift)
			{
				gift.hideicon();
			}
		}
		if (beerParkBigGift != null)
		{
			beerParkBigGift.hideicon();
		}
	}

	public void OnDragFinished(bool isAutoScroll)
	{
		// The upper bound is 0 and the lower bound is -(mHeight - 1136) + 5. At scale 1, mHeight
		// is 4200, num2 is 3064, and the lowest allowed y is -3059; a drag past either bound
		// springs back to it.
		float num = 0f;
		float num2 = scroll.mHeight - 1136f;
		Vector3 localPosition = scroll.transform.localPosition;
		if (localPosition.y > num)
		{
			localPosition = new Vector3(localPosition.x, num, localPosition.z);
			scroll.DisableSpring();
			SpringPanel.Begin(scroll.gameObject, localPosition, 45f, delegate
			{
			});
		}
		else if (localPosition.y < 0f - num2 + 25f - 20f)
		{
			localPosition = new Vector3(localPosition.x, 0f - num2 + 25f - 20f, localPosition.z);
			scroll.DisableSpring();
			SpringPanel.Begin(scroll.gameObject, localPosition, 45f, delegate
			{
			});
		}
		// Gift tips are hidden after every drag, whether or not the position was clamped.
		removeGiftTip();
	}

	public void returnFromStage()
	{
		// Restores the park's lobby state and hides the lobby panels before the deferred rebuild
		// runs.
		LPCommon._advanceProcessState = true;
		LPCommon._advancePanelIsShow = true;
		LobbyUIControl.instance.uiState = UIState.TopUI;
		hideAnimator();
		LobbyUIControl.instance._bottomPanel.gameObject.SetActive(false);
		LobbyUIControl.instance._leftBottomPanel.gameObject.SetActive(false);
		NewLobbyControl.instance._eventRoot.gameObject.SetActive(false);
		StartCoroutine("OnReturnFromStage");
	}

	public IEnumerator OnReturnFromStage()
	{
		// Waits one frame before rebuilding the stage and reading msg.
		yield return 0;
		initStage();
		RefreshLevel();
		SetScrollPosition();
		HorizontalLevel curLevel = null;
		// curLevel is the first level not yet entered; it stays null once every level has been
		// entered.
		if (msg.enterLevelCount < msg.lstLevel.Count)
		{
			curLevel = getLevel(msg.lstLevel[msg.enterLevelCount].level);
		}
		if (LPCommon.instance.isSelectedLevelCompleted)
		{
			// Proceeds when the completed selection is the current level, or when there is no
			// current level.
			if (curLevel == null || LPCommon.instance.beerSelectedLevel == curLevel.index)
			{
				int dest = -1;
				// dest is the level after the current one, or -1 when the current level is the
				// last.
				if (msg.enterLevelCount + 1 < msg.lstLevel.Count)
				{
					dest = msg.lstLevel[msg.enterLevelCount + 1].level;
				}
				if (curLevel != null)
				{
					// Input stays disabled through the one-second grade effect and is re-enabled
					// in both branches of the delayed callback.
					LobbyUIControl.instance.SetInputEnabled(value: false);
					curLevel.ShowGradeEffect();
					StartCoroutine(_delay(1f, delegate
					{
						if (dest == -1)
						{
							gotoNextLevel = false;
							LobbyUIControl.instance.SetInputEnabled(value: true);
							sendAdvanceLevelListMsg();
						}
						else
						{
							curLevel.SetPhoto(curLevel.index, isMyPos: false);
							// Moves the marker from the current level to dest over 0.45 s, then
							// re-requests the list so the reply refreshes the map.
							StartCoroutine(_move(curLevel.index, dest, 0.45f, 0f, canMyPhotoMove: true, delegate
							{
								isFromStage = true;
								LobbyUIControl.instance.SetInputEnabled(value: true);
								sendAdvanceLevelListMsg();
							}));
						}
					}));
				}
				else
				{
					sendAdvanceLevelListMsg();
					SetScrollPosition();
					gotoNextLevel = false;
				}
				// Cleared immediately, before the delayed callbacks have run.
				LPCommon.instance.isSelectedLevelCompleted = false;
			}
		}
		// Uses the msg already held, not the reply to the request sent above.
		RefreshGift();
		LPCommon.instance.isLevelGiftsReceived = false;
		LPCommon.instance.gotoNextLevel = false;
	}

	public IEnumerator _move(int start, int dest, float time, float delay, bool canMyPhotoMove, Action next = null)
	{
		// The duration is at least one 0.02 s step. The step count is time / 0.02 rounded, so 0.45
		// gives about 22 steps, and each step adds 1/steps of the distance between the two levels.
		time = Mathf.Max(0.02f, time);
		HorizontalLevel beginLevel = getLevel(start);
		HorizontalLevel endLevel = getLevel(dest);
		yield return new WaitForSeconds(delay);
		if (canMyPhotoMove)
		{
			stage._myPhotoBox.ShowMyPhoto(isShown: true);
		}
		// Unity's bool conversion fails for missing or destroyed levels; in that case no movement
		// happens, but next still runs.
		if ((bool)beginLevel && (bool)endLevel)
		{
			Transform beginTransform = beginLevel.transform;
			Transform endTransform = endLevel.transform;
			int num = Convert.ToInt32(time / 0.02f);
			float num2 = (endLevel.transform.localPosition.x - beginTransform.localPosition.x) / (float)num;
			float num3 = (endLevel.transform.localPosition.y - beginTransform.localPosition.y) / (float)num;
			Vector3 localPosition = beginTransform.localPosition;
			while (num > 0)
			{
				yield return new WaitForSeconds(0.02f);
				localPosition.x += num2;
				localPosition.y += num3;
				// Only the ignition point on the road moves; the level objects stay where they
				// are.
				stage.roadControl.changeIgnitionPosition(localPosition);
				num--;
			}
		}
		if (next != null)
		{
			next();
		}
		// Waits a frame after next before hiding the photo box.
		yield return null;
		if (canMyPhotoMove)
		{
			stage._myPhotoBox.ShowMyPhoto(isShown: false);
		}
	}

	private IEnumerator _delay(float delay, Action next)
	{
		yield return new WaitForSeconds(delay);
		if (next != null)
		{
			next();
		}
	}

	public HorizontalLevel getLevel(int index)
	{
		foreach (HorizontalButton item in stage.lstButton)
		{
			// Matches on index, which RefreshLevel sets to the level id from msg; destroyed
			// buttons are skipped.
			if (item is HorizontalLevel horizontalLevel && (bool)horizontalLevel && horizontalLevel.index == index)
			{
				return horizontalLevel;
			}
		}
		return null;
	}

	public void show()
	{
		sendAdvanceLevelListMsg();
		initStage();
		animator.gameObject.SetActive(true);
		animator.Play("yun_out");
		// Hides the cloud animation after 2.5 seconds.
		Invoke("hideAnimator", 2.5f);
	}

	private void hideAnimator()
	{
		animator.gameObject.SetActive(false);
	}

	private void initStage()
	{
		// The stage is built only once; later calls only hide the chapter list and play music.
		// When the data or scroll is missing, the method returns before doing either.
		if (stage == null)
		{
			if (horizontalStageData == null || scroll == null)
			{
				return;
			}
			horizontalStageData.isLocked = false;
			horizontalStageData.index = 4000;
			GameObject gameObject = NGUITools.AddChild(scroll.gameObject, TemplatePrefab);
			gameObject.transform.localScale = new Vector3(curScale, curScale, 1f);
			// Shifts the scaled stage vertically by -1136 * (1 - scale) / 2; for example, scale
			// 0.8 gives -113.6, and scale 1 gives 0.
			gameObject.transform.localPosition = new Vector3(0f, (0f - 1136f) * (1f - curScale) / 2f, 0f);
			stage = (gameObject.GetComponent<LPUIListItem>() as HorizontalStage);
			stage.SetStageData(horizontalStageData, isComingsoon: false, isLevel: false, isBeer: true);
			scroll.RestrictWithinBounds(instant: true);
		}
		NewLobbyControl.instance.chapterList.gameObject.SetActive(value: false);
		Speaker.instance.PlayMusic(SoundTags.PARK_MUSIC);
	}

	private void sendAdvanceLevelListMsg()
	{
		REQ_AdvanceLevelList rEQ_AdvanceLevelList = new REQ_AdvanceLevelList();
		rEQ_AdvanceLevelList.userNo = LPCommon.instance.user._number;
		NetworkController.instance.HttpAsyncCall(rEQ_AdvanceLevelList);
	}

	public void RequestAdvanceLevelListMsg(RES_AdvanceLevelList _msg)
	{
		msg = _msg;
		RefreshLevel();
		// When gotoNextLevel is set, the current level is opened automatically once, and the flag
		// is then cleared.
		if (gotoNextLevel)
		{
			HorizontalLevel horizontalLevel = null;
			if (msg.enterLevelCount < msg.lstLevel.Count)
			{
				horizontalLevel = getLevel(msg.lstLevel[msg.enterLevelCount].level);
				horizontalLevel.OnButtonClickedLevel();
			}
			gotoNextLevel = false;
		}
		SetScrollPosition();
		isFromStage = false;
		RefreshGift();
	}

	private void RefreshGift()
	{
		// Gifts are created once, one per level in the first list. Later refreshes index them by
		// the current list's count, so that count must not grow.
		if (listBeerParkGift == null)
		{
			listBeerParkGift = new System.Collections.Generic.List<BeerParkGift>();
			for (int i = 0; i < msg.lstLevel.Count; i++)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(beerParkGiftTemplete);
				gameObject.transform.SetParent(stage.transform);
				gameObject.transform.localScale = Vector3.one;
				BeerParkGift component = gameObject.GetComponent<BeerParkGift>();
				component.beerParkController = this;
				listBeerParkGift.Add(component);
			}
		}
		for (int j = 0; j < msg.lstLevel.Count; j++)
		{
			refreshNormalGift(j);
		}
		// The big gift is created once, but its controller and data are reassigned on every
		// refresh.
		if (beerParkBigGift == null)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate(beerParkBigGiftTemplete);
			gameObject2.transform.SetParent(stage.transform);
			gameObject2.transform.localScale = Vector3.one;
			beerParkBigGift = gameObject2.GetComponent<BeerParkBigGift>();
		}
		beerParkBigGift.beerParkController = this;
		beerParkBigGift.setData(null, msg);
	}

	private void refreshNormalGift(int index)
	{
		listBeerParkGift[index].setData(msg.lstLevel[index], msg);
	}

	private void RefreshLevel()
	{
		// Buttons are mapped to levels by position, so the method does nothing without a list or
		// when the counts differ.
		if (msg == null || msg.lstLevel.Count != stage.lstButton.Count)
		{
			return;
		}
		for (int i = 0; i < stage.lstButton.Count; i++)
		{
			HorizontalLevel horizontalLevel = stage.lstButton[i] as HorizontalLevel;
			horizontalLevel.isMainScene = false;
			horizontalLevel.index = msg.lstLevel[i].level;
			// lastLevel is the current level id, or int.MaxValue when every level has been
			// entered.
			horizontalLevel.lastLevel = ((msg.enterLevelCount < msg.lstLevel.Count) ? msg.lstLevel[(int)msg.enterLevelCount].level : int.MaxValue);
			horizontalLevel.lastMapId = -1;
			// Entered levels take the medal from the first lstEnter entry with the same id and are
			// always enabled.
			if (i < msg.enterLevelCount)
			{
				for (int j = 0; j < msg.lstEnter.Count; j++)
				{
					if (msg.lstLevel[i].level == msg.lstEnter[j].enterLevelID)
					{
						horizontalLevel.medal = msg.lstEnter[j].enterMedal;
						break;
					}
				}
				stage.lstButton[i].SetEnable(enable: true);
			}
			else
			{
				// Of the levels not yet entered, only the one at enterLevelCount is enabled.
				stage.lstButton[i].SetEnable((i <= msg.enterLevelCount) ? true : false);
			}
			// Only the current level shows its current state and the player's own position photo.
			if (i == msg.enterLevelCount)
			{
				horizontalLevel.showCurrentState();
				horizontalLevel.SetPhoto((stage.lstButton[i] as HorizontalLevel).index, isMyPos: true);
			}
			else
			{
				horizontalLevel.hideCurrentState();
				horizontalLevel.SetPhoto((stage.lstButton[i] as HorizontalLevel).index, isMyPos: false);
			}
		}
		stage.isButtonShown = true;
	}

	private void Arrived(int stage, int level)
	{
	}

	public void SetScrollPosition()
	{
		// The scroll target is measured from the first button's y, or from 0 when there are no
		// buttons.
		float num = 0f;
		if (stage != null && stage.lstButton.Count > 0)
		{
			Vector3 localPosition = stage.lstButton[0].transform.localPosition;
			num = localPosition.y;
		}
		HorizontalLevel horizontalLevel = null;
		// Targets the current level, or the last level when all have been entered; any larger
		// count leaves the scroll unchanged.
		if (msg.enterLevelCount >= 0)
		{
			if (msg.enterLevelCount < msg.lstLevel.Count)
			{
				horizontalLevel = getLevel(msg.lstLevel[msg.enterLevelCount].level);
			}
			else if (msg.enterLevelCount == msg.lstLevel.Count)
			{
				horizontalLevel = getLevel(msg.lstLevel[msg.enterLevelCount - 1].level);
			}
		}
		if (!(horizontalLevel == null))
		{
			// For example, a current y of 900, a first y of 100 and scale 0.8 give 640, so the
			// panel moves to -640 with a clip offset of 640.
			float num2 = horizontalLevel.transform.localPosition.y - num;
			num2 *= curScale;
			scroll.transform.localPosition = new Vector2(0f, 0f - num2);
			scroll.panel.clipOffset = new Vector2(0f, num2);
		}
	}

	public void updateGiftState(int levelid, RES_GetAdvanceReward msgAd)
	{
		// A level id of -1 refers to the big gift.
		if (levelid == -1)
		{
			msg.isGetGiftBox = true;
			beerParkBigGift.setData(null, msg);
			Speaker.instance.Play(SoundTags.U_PARK_LASTREWARD);
			return;
		}
		Speaker.instance.Play(SoundTags.U_PARK_LEVELREWARD);
		// Only the first gift with a matching level id is updated; if it has no enterInfo, its
		// state is unchanged but the sound has still played.
		foreach (BeerParkGift gift in listBeerParkGift)
		{
			if (gift.levelInfo.level == levelid)
			{
				if (gift.enterInfo != null)
				{
					gift.enterInfo.isGetMedal = true;
					gift.refreshState();
				}
				break;
			}
		}
	}

	public void ShowDesc()
	{
		// Sends a touch event, then opens the description popup.
		NewbieDotController.Send("scene", "touch", "bearpark", "help");
		PopupManager.instance.ShowPopup<BeerParkDescPopup>();
	}

	public void Exit()
	{
		NewbieDotController.Send("scene", "touch", "bearpark", "exit");
		// Leaving is delegated to the lobby's bear park button handler.
		NewLobbyControl.instance.OnBearParkButtonClick();
	}
}
