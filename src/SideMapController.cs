/*
 * Drives a side panel that lists every stage, slides in, scrolls to the player's current stage and
 * slides back out. It opens through OnSideMapOpenClicked or a leftward drag that starts on the
 * open button. It closes through OnSideMapCloseClicked or a mostly horizontal rightward drag while
 * the panel is active. Opening disables lobby input until the slide and spring scroll finish, then
 * hides the horizontal stage contents; closing shows them again. The static _sPanel holds the
 * spring started on open, so close can cancel its finish callback. LateUpdate keeps the drag panel
 * position in step while the serialized spring is enabled.
 */
using UnityEngine;

public class SideMapController : MonoBehaviour {

	#region member variables

	public GameObject		_sideMapVeiw = null;
	public UIDraggablePanel2	_dragPanel = null;
	public GameObject		_inputBlocker = null;

	[SerializeField]
	private SpringPanel		_spring = null;

	/// <summary>
	/// Row height per stage: items are placed 220 apart, and the total scroll length is the stage
	/// count times 220.
	/// </summary>
	private const float		STAGE_HEIGHT = 220.0f;
	/// <summary>
	/// Static, so it is shared by all instances; it is set only when an open animation finishes,
	/// and OnSideMapCloseClicked dereferences it.
	/// </summary>
	private static SpringPanel  _sPanel = null;

	private UIButton		SideMapOpenBtn = null;
	private Camera _camera = null;
	private bool isSideMapOpenBtn = false;
	/// <summary>
	/// Stays true until a swipe fires during the current press and resets on release, so one press
	/// triggers at most one open or close.
	/// </summary>
	private bool isNoneMove = true;
	#endregion
	private bool chapterBtnClick = false;
	/// <summary>
	/// Screen position where the current press began.
	/// </summary>
	private Vector3 detalPos;
	#region Get/Set
	#endregion

	#region Unity lifecycle

	private void OnDestroy()
	{
		_sideMapVeiw = null;
		_dragPanel = null;
		_inputBlocker = null;

		_spring = null;
	}

	#endregion

	#region public functions

	public void InitSideMapInfo()
	{
		Logger.Log("chapter count = " + HorizontalStageController.instance.GetStageCount());

		_sideMapVeiw.SetActive(false);
		_dragPanel.panel.clipOffset = new Vector2(0.0f, 0.0f);

		int chapterTotal = HorizontalStageController.instance.GetStageCount();
		_dragPanel.Init(chapterTotal
			, (item, index) =>
			{
				SideMapListItem chapterIcon = (SideMapListItem)item;
				// Items stack upward from y -375 in reverse order. With 10 stages, index 0 sits at
				// y -375 and shows stage 9, and index 9 sits at y 1605 and shows stage 0.
				chapterIcon.transform.localPosition = new Vector3(0.0f, -375.0f + (index * STAGE_HEIGHT), 0.0f);
				chapterIcon.SetInfo(chapterTotal - index - 1);
			}
			, null, true);

		_dragPanel.ResetPosition();
	}

	#endregion

	void LateUpdate()
	{
		if (_spring.enabled)
		{
			_dragPanel.UpdateCurrentPosition();
		}
	}

	#region SideMap Open Close

	public void OnSideMapOpenClicked()
	{
		// Opening is ignored while a network response is pending or any popup is shown.
		if (NetworkController.isWaitingForResponse ||
			PopupManager.instance.enabledPopupsCount > 0)		
			return;

		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

		LobbyUIControl.instance._topUI.SetDepth(3);
		LobbyUIControl.instance.SetInputEnabled(false);

		_sideMapVeiw.SetActive(true);
		_inputBlocker.SetActive(true);

		var viewSize = _dragPanel.panel.GetViewSize();
		var halfViewSize = viewSize.y / 2;
		var scrollMaxY = 0.0f;		
		// The level used for positioning is capped at the stage info's last map id.
		var lastLevel = (LPCommon.instance.lastLevel >= LPCommon.instance.stageInfo.lastMapID) ? LPCommon.instance.stageInfo.lastMapID : LPCommon.instance.lastLevel;
		var myPosIndex = HorizontalStageController.instance.GetStageIndex(lastLevel) + 1;	

		var totalSize = HorizontalStageController.instance.GetStageCount() * STAGE_HEIGHT;
		var viewSize2 = _dragPanel.panel.GetViewSize();
		var maxSize = totalSize - viewSize2.y;
		// Scrolls so the player's stage lands near the middle of the view. With 10 stages,
		// myPosIndex 4 and a 600 high view: (10-4)*220 - 300 + 110 = 1130, clamped to
		// 0..(2200-600) gives 1130.
		scrollMaxY = Mathf.Clamp((HorizontalStageController.instance.GetStageCount() - myPosIndex) * STAGE_HEIGHT - halfViewSize + 110.0f, 0.0f, maxSize);
		
		Vector3 pos = _dragPanel.transform.localPosition;
		pos.y = scrollMaxY;

		// The panel slides left by 495 and then snaps to x -225, so its final place does not
		// depend on where the tween ended. Only then does the spring scroll start, and input comes
		// back when the spring finishes.
		AnimatePosition.Do(_sideMapVeiw, EZAnimation.ANIM_MODE.By, new Vector3(-495.0f, 0.0f, 0.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.25f, 0.0f, null, (e) =>
		{
			_sideMapVeiw.transform.localPosition = new Vector3(-225.0f, 0.0f, 0.0f);
			_sPanel = SpringPanel.Begin(_dragPanel.gameObject, pos, 5.0f, () => {
				_dragPanel.UpdateCurrentPosition();
				HorizontalStageController.instance.ShowContents(false);
				LobbyUIControl.instance.SetInputEnabled(true);
			});
		});
	}

	public void OnSideMapCloseClicked()
	{
		// Clears the open spring's callback so that a spring still running cannot hide the
		// contents or re-enable input after closing has begun.
		_sPanel.onFinished = null;
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);

		LobbyUIControl.instance.SetInputEnabled(false);

		HorizontalStageController.instance.ShowContents(true);

		AnimatePosition.Do(_sideMapVeiw, EZAnimation.ANIM_MODE.By, new Vector3(270.0f, 0.0f, 0.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.3f, 0.5f, null, (e) =>
		{
			// The tween moves the panel by 270 (from -225 to 45); this snap is what sets the final
			// x of 270.
			_sideMapVeiw.transform.localPosition = new Vector3(270.0f, 0.0f, 0.0f);
			_inputBlocker.SetActive(false);
			_sideMapVeiw.SetActive(false);

			LobbyUIControl.instance.SetInputEnabled(true);
		});
	}
	/// <summary>
	/// Closes at once with no animation; it leaves the panel active and does not touch lobby input
	/// or the spring callback.
	/// </summary>
	public void CloseSideMap()
	{
		Logger.Log("CloseSideMap:" + isNoneMove);
		_sideMapVeiw.transform.localPosition = new Vector3(270.0f, 0.0f, 0.0f);
		_inputBlocker.SetActive(false);
		HorizontalStageController.instance.ShowContents(true);


	}
	void Start () {
		// Both lookups throw if the named child or camera path is missing.
		SideMapOpenBtn = transform.Find("SideMapOpen_Btn").GetComponent<UIButton>();
		_camera = GameObject.Find("UI_Popup/Camera_UI").GetComponent<Camera>();
	}
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			detalPos = Input.mousePosition;
			// A press counts as starting on the open button only when the UI camera ray hits a
			// collider with that exact name.
			Ray ray = _camera.ScreenPointToRay(detalPos);
			RaycastHit hit;

			if (Physics.Raycast(ray, out hit))
			{
				if (hit.collider.gameObject.name == "SideMapOpen_Btn")
				{
					isSideMapOpenBtn = true;

				}
			}


		}

		if (Input.GetMouseButton(0))
		{
			if (isNoneMove == true)
			{
				// The delta is the start position minus the current one, so a positive deltaX
				// means leftward movement. Example: a press from x 300 to x 270 gives 30, which
				// opens the panel if the press started on the button.
				var deltaX = detalPos.x - Input.mousePosition.x;
				var deltaY = detalPos.y - Input.mousePosition.y;
				if (deltaX > 20f && isSideMapOpenBtn == true)
				{
					isNoneMove = false;
					isSideMapOpenBtn = false;
					OnSideMapOpenClicked();
				}

				else if (deltaX < -20f && _sideMapVeiw.gameObject.activeSelf == true && Mathf.Abs(deltaY) < Mathf.Abs(deltaX))
				{
					isNoneMove = false;
					OnSideMapCloseClicked();
				}

			}




		}




		if (Input.GetMouseButtonUp(0))
		{
			isSideMapOpenBtn = false;
			isNoneMove = true;
		}
	}

	#endregion
}
