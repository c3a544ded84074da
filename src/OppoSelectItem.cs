/*
 * Shows one list row for a regional account in the account picker, with a delete button and a
 * selection mark. Selecting the row reports its index to oppoSelectPopup. Deleting asks for
 * confirmation, then sends a server delete request. It also drops the stored login entry and
 * removes the user from OppoLoginPopup.
 */
using UnityEngine;

public class OppoSelectItem : LPUIListItem
{
	[SerializeField]
	private UILabel _label;

	[SerializeField]
	private GameObject _button;

	[SerializeField]
	private GameObject _select;

	private RegionUserInfoBean _userInfo = null;

	private int _userIndex = 0;

	public OppoSelectPopup oppoSelectPopup = null;

	public void OnDestroy()
	{
		_label = null;
		_button = null;
		_userInfo = null;
	}

	public void SetUserInfo(RegionUserInfoBean bean, bool isButtonShow = true, bool isSelect = false, int idx = 0)
	{
		// The row builds its own bean from game_uid, username and userpwd. It does not keep the
		// passed object.
		_userInfo = new RegionUserInfoBean();
		_userInfo.game_uid = bean.game_uid;
		_userInfo.username = bean.username;
		_userInfo.userpwd = bean.userpwd;
		_label.text = _userInfo.username;
		_button.SetActive(isButtonShow);
		_select.SetActive(isSelect);
		_userIndex = idx;
	}

	public void SetCurrentIndex()
	{
		// oppoSelectPopup must be assigned before this runs, or it throws a null reference.
		oppoSelectPopup.SetSelectIndex(_userIndex);
	}

	public void ButtonClickDelete()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (!NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			string message = string.Format(Localization.Get("lb_user_delete_tip"), _userInfo.username);
			// The deletion runs in the second callback of the yes/no dialog. The first callback is
			// null.
			LPCommonDialog.ShowYesNo(message, null, delegate
			{
				REQ_RegionUserInfoDl rEQ_RegionUserInfoDl = new REQ_RegionUserInfoDl();
				rEQ_RegionUserInfoDl.game_uid = _userInfo.game_uid;
				rEQ_RegionUserInfoDl.region_username = _userInfo.username;
				NetworkController.instance.HttpAsyncCall(rEQ_RegionUserInfoDl);
				LoginUserInfo loginUserInfo = null;
				// Only the first stored entry whose username matches is removed. The trimmed list
				// is then saved back through SetStoreUsers.
				foreach (LoginUserInfo item in OppoLoginPopup.listLoginUserInfo)
				{
					if (item.username == _userInfo.username)
					{
						loginUserInfo = item;
						break;
					}
				}
				if (loginUserInfo != null)
				{
					OppoLoginPopup.listLoginUserInfo.Remove(loginUserInfo);
					OppoLoginPopup.SetStoreUsers(OppoLoginPopup.listLoginUserInfo);
				}
				PopupManager.instance.GetPopup<OppoLoginPopup>().DeleteUserInfo(_userInfo);
			}, Localization.Get("lobby_cancel"), Localization.Get("lobby_ok"), 1);
		}
	}

	public void OnToggleValueChange()
	{
		if (UIToggle.current.value)
		{
			_select.SetActive(true);
			SetCurrentIndex();
		}
		else
		{
			_select.SetActive(false);
		}
	}
}
