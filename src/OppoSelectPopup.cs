/*
 * Shows the saved accounts in a scrolling panel and sends the chosen one back to OppoLoginPopup.
 * InitView rebuilds the panel items from the list through a per-index callback, and SetSelectIndex
 * records the chosen index. ButtonClickSure moves the chosen account to the front, hands the list
 * to OppoLoginPopup.UpdateAccount, reports it to the server, enters the game and closes the popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class OppoSelectPopup : LPCommonPopup
{
	[SerializeField]
	private UIDraggablePanel2 _dragPanel;

	[SerializeField]
	private GameObject _loadTip;

	private Vector3 _dragPanelPos;

	private List<RegionUserInfoBean> _userList = new List<RegionUserInfoBean>();

	private int _curIndex;

	public override void Awake()
	{
		base.Awake();

		// Remembers the panel's starting position so each InitView can scroll back to it.
		_dragPanelPos = _dragPanel.transform.localPosition;
	}

	public void InitView(List<RegionUserInfoBean> List)
	{
		// Registers a callback that shows the load tip and empties the panel.
		SetDelegate(()=>{
			_loadTip.SetActive(true);
			_dragPanel.RemoveAll();
		}, false);

		if (List.Count != 0)
		{
			List[0].sortIndex = 1;
			_loadTip.SetActive(true);
		}
		else
		{
			_loadTip.SetActive(false);
		}
		_curIndex = 0;
		// Holds the caller's list object rather than a copy, so changes OppoLoginPopup makes to
		// its _userList are seen here.
		_userList = List;
		_dragPanel.RemoveAll();
		// Resets clipping and position to the top and draws the panel one depth above this popup's
		// own panel.
		_dragPanel.panel.clipOffset = new Vector2(0f, 0f);
		_dragPanel.transform.localPosition = _dragPanelPos;
		_dragPanel.panel.depth = panel.depth + 1;


		_dragPanel.Init(_userList.Count, (item, index) =>
		{
			var selectItem = item as OppoSelectItem;
			// The delete flag is true only when more than one account exists, and the click flag
			// only for the item at index 0.
			bool isShowDel = _userList.Count > 1 ? true : false;
			bool isCanClick = index == 0 ? true : false;
			selectItem.SetUserInfo(_userList[index], isShowDel, isCanClick , index);
			selectItem.oppoSelectPopup = this;
		});

		_dragPanel.ResetPosition();
		_loadTip.SetActive(false);
		if (!_dragPanel.enabled)
		{
			_dragPanel.DisableSpring();
		}
	}

	//默认选择的位置
	public void UpdateView( List<RegionUserInfoBean> List)
	{
		// Swaps in the list and refreshes the item count while keeping the current scroll
		// position.
		_userList = List;
		_dragPanel.UpdateItem(_userList.Count, true);
		_dragPanel.UpdateCurrentPosition();
	}

	//设置选择的位置
	public void SetSelectIndex(int idx)
	{
		_curIndex = idx;
	}

	/// <summary>
	/// Orders by sortIndex, highest first, so an entry with sortIndex 1 comes before those with 0.
	/// List.Sort is not stable, so the relative order of the other entries may change.
	/// </summary>
	private int SortUserlist (RegionUserInfoBean a , RegionUserInfoBean b) {
		if (a.sortIndex > b.sortIndex) {
			return -1;
		} else if (a.sortIndex < b.sortIndex) {
			return 1;
		}
		return 0;
	}

	//创建账号 切换账号跳新的界面去登陆账号  传 false
	public void ButtonCreateAccount()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		LoginPopup.ShowLoginPopup(false);
	}


	public void ButtonClickSure()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		if (_userList == null || _userList.Count == 0)
		{
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_need_user_info_tip"));
			return;
		}

		// For example, with three accounts and _curIndex 2 the sortIndex values become 0, 0, 1,
		// and after sorting the chosen account is at index 0.
		for (int i = 0; i < _userList.Count; i++)
		{
			if (_curIndex == i)
			{
				_userList[i].sortIndex = 1;
			}
			else
			{
				_userList[i].sortIndex = 0;
			}
		}

		_userList.Sort(SortUserlist);
		//更新主界面的账号
		var popup = PopupManager.instance.GetPopup<OppoLoginPopup>();
		// Depending on the server URL and isPlay, UpdateAccount may itself enter the game or show
		// OppoLoginPopup before the steps below run.
		popup.UpdateAccount(_userList);

		//同步请求最后登录
		REQ_RegionUserInfoUp req = new REQ_RegionUserInfoUp();
		req.game_uid = _userList[0].game_uid;
		req.region_username = _userList[0].username;
		req.region_userpwd = _userList[0].userpwd;
		NetworkController.instance.HttpAsyncCall(req);
		popup.OppoEnterGame();
		OnClosePopupButtonClicked();
	}

	public void ButtonClickClose()
	{
		OnClosePopupButtonClicked();
	}
}
