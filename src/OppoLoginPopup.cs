/*
 * Keeps the saved login accounts for this popup in two lists. The static listLoginUserInfo mirrors
 * the JSON stored in PlayerPrefs, and the instance _userList of RegionUserInfoBean drives the
 * label and the selection popup. InitUserList loads storage and falls back to asking the server
 * through ReqUserList when nothing usable is stored. UpdateAccount replaces both lists, persists
 * them, and then either enters the game once or shows this popup, depending on the server URL.
 * AddNewUser and DeleteUserInfo keep both lists, storage and an open OppoSelectPopup in step. The
 * account at index 0 is the one displayed, reported to the server and logged in by OppoEnterGame.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class OppoLoginPopup : LPCommonPopup 
{
	[SerializeField]
	private UILabel _account;

	/// <summary>
	/// All accounts are saved under this single PlayerPrefs key, so changing it leaves earlier
	/// saved lists unread by GetStoreUsers.
	/// </summary>
	private const string storeKey = "userStorekey13";

	/// <summary>
	/// Static, so it outlives popup instances: the automatic OppoEnterGame call in UpdateAccount
	/// happens at most once, since nothing here sets it back to false.
	/// </summary>
	static bool isPlay = false;

	private string test = "1234567892";
	private List<RegionUserInfoBean> _userList = new List<RegionUserInfoBean>();
	/// <summary>
	/// Static mirror of the persisted list, kept in the same order as _userList. It becomes null
	/// after InitUserList when storage is empty.
	/// </summary>
	public static List<LoginUserInfo> listLoginUserInfo = new List<LoginUserInfo>();//用来记住登陆的用户名和密码

	public override bool GetIsModal()
	{
		return false;
	}

	//用于记住输入的账号
	public static List<LoginUserInfo> GetStoreUsers()
	{
		// Returns null rather than an empty list when nothing is stored, so callers must check for
		// null.
		string value = PlayerPrefs.GetString( storeKey );
		if ( !string.IsNullOrEmpty( value ) ) {
			return JsonUtility.FromJson<Serialization<LoginUserInfo>>(value).ToList();
		}
		return null;
	}

	public static void SetStoreUsers(List<LoginUserInfo> obj)
	{
		// JsonUtility cannot serialize a bare List at the top level, so the list is wrapped in
		// Serialization<T>. GetStoreUsers unwraps it with ToList.
		string str = JsonUtility.ToJson(new Serialization<LoginUserInfo>(obj));
		PlayerPrefs.SetString( storeKey , str );
	}

	public override void Awake()
	{
		base.Awake();
	}

	public  void InitUserList()
	{
		listLoginUserInfo.Clear();
		// The stored list replaces the static one and may be null, which sends control to the
		// server request below.
		listLoginUserInfo = GetStoreUsers();
		if (listLoginUserInfo != null)
		{
			List<RegionUserInfoBean> lists = new List<RegionUserInfoBean>();
			for (int i = 0; i < listLoginUserInfo.Count; i++)
			{
				LoginUserInfo item = listLoginUserInfo[i];
				// Entries missing a username or password are dropped. Because UpdateAccount
				// rewrites storage from the filtered list, they are also removed from PlayerPrefs.
				if (string.IsNullOrEmpty(item.username) || string.IsNullOrEmpty(item.pwd))
				{
					continue;
				}

				RegionUserInfoBean bean = new RegionUserInfoBean();
				bean.game_uid = item.uid;
				bean.username = item.username;
				bean.userpwd = item.pwd;
				lists.Add(bean);
			}
			// When every stored entry was dropped, the server is asked for the list. The following
			// UpdateAccount call then returns at once because lists is empty.
			if (lists.Count <= 0)
			{
				ReqUserList();
			}

			UpdateAccount(lists);
		}
		else
		{
			ReqUserList();
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		_userList.Clear();
		_userList = null;
	}


	/// <summary>
	/// A null or empty list is ignored. Otherwise the list object itself becomes _userList: when
	/// OppoSelectPopup.ButtonClickSure passes its own list, both popups hold the same list
	/// afterwards.
	/// </summary>
	public void UpdateAccount(List<RegionUserInfoBean> list)
	{
		if (list == null || list.Count == 0)
		{
			return ;
		}
		_userList = list;

		UpdateView();

		//将登陆的用户名和密码保存
		if (listLoginUserInfo == null)
		{
			listLoginUserInfo = new List<LoginUserInfo>();
		}
		// Rebuilds the stored list in the same order as the given list, so storage and the display
		// agree on which account is first.
		listLoginUserInfo.Clear();
		foreach (var bean in list)
		{
			LoginUserInfo  item = new LoginUserInfo();
			item.uid = bean.game_uid;
			item.username = bean.username;
			item.pwd = bean.userpwd;
			listLoginUserInfo.Add(item);
		}
		SetStoreUsers(listLoginUserInfo);


		string  currUrl = NetworkController.instance.serverUrl;
		Debug.Log("UpdateAccount currUrl = " + currUrl + currUrl.Contains("tishen"));

		//用户选择过，直接进入游戏
		if (currUrl.Contains("tishen"))
		{
			if (!isPlay)
			{
				OppoEnterGame();
				isPlay = true;
			}
		}
		else//第一次进入游戏，需要选择
		{
			PopupManager.instance.ShowPopup<OppoLoginPopup>();
		}
	}


	public void UpdateView()
	{
		// Shows only the first account's username, or clears the label when there are no accounts.
		if (_userList != null && _userList.Count > 0)
		{
			_account.text = _userList[0].username;
		}
		else
		{
			_account.text = string.Empty;
		}
	}


	//删除登陆账号
	public void DeleteUserInfo(RegionUserInfoBean bean)
	{
		//选择框里卡片的数据会重置所以需要删除本地存储的卡片的数据
		if (bean == null || string.IsNullOrEmpty(bean.username))
		{
			return;
		}
		//删除用户列表里的当前账号信息
		int deleteIndex = -1;
		// Stored accounts are matched on username only, and only the first match is removed and
		// saved. The displayed list below is matched on both uid and username.
		if (listLoginUserInfo != null)
		{
			for (int i = 0; i < listLoginUserInfo.Count; i++)
			{
				if (listLoginUserInfo[i].username == bean.username)
				{
					deleteIndex = i;
					break;
				}
			}
			if (deleteIndex != -1)
			{
				listLoginUserInfo.RemoveAt(deleteIndex);
				SetStoreUsers(listLoginUserInfo);
			}
		}

		// With no displayed accounts there is nothing to remove, so only the label is refreshed.
		if (_userList == null || _userList.Count == 0)
		{
			UpdateView();
			return;
		}

		deleteIndex = -1;
		for (int i = 0; i < _userList.Count; i++)
		{
			if (_userList[i].game_uid == bean.game_uid && _userList[i].username == bean.username)
			{
				deleteIndex = i;
				break;
			}
		}
		if (deleteIndex != -1)
		{
			_userList.RemoveAt(deleteIndex);
			UpdateView();
			if (PopupManager.instance.IsPopupShown<OppoSelectPopup>())
			{
				PopupManager.instance.GetPopup<OppoSelectPopup>().UpdateView(_userList);
			}
		}
	}

	//新增用户 方法已经区分了是登陆还是绑定  传过来的参数uid 登录进来的uid  username  和 password 用来发送同步请求
	public void AddNewUser( string uid , string username, string password)
	{
		// All three values must be non-empty, otherwise nothing changes and no request is sent.
		if ( string.IsNullOrEmpty( uid ) || string.IsNullOrEmpty( username ) || string.IsNullOrEmpty( password ) ) {
			return;
		}

		RegionUserInfoBean bean = new RegionUserInfoBean();
		bean.game_uid = uid;
		bean.username = username;
		bean.userpwd = password;

		bool isNeedAdd = true;
		for (int i = 0; i < _userList.Count; i++)
		{
			// The same username with the same password counts as already present. The same
			// username with a new password updates the password in both lists and storage and
			// refreshes OppoSelectPopup, without reordering or sending a request.
			if (_userList[i].username == username && _userList[i].userpwd == password)
			{
				isNeedAdd = false;
				break;
			}
			else if (_userList[i].username == username && _userList[i].userpwd != password)
			{
				//密码不一样需要更新密码
				isNeedAdd = false;
				_userList[i].userpwd = password;
				foreach (var info in listLoginUserInfo)
				{
					if (info.username == username)
					{
						info.pwd = password;
					}
				}
				SetStoreUsers(listLoginUserInfo);
				PopupManager.instance.GetPopup<OppoSelectPopup>().UpdateView(_userList);
				break;
			}
		}
		if (!isNeedAdd)
		{
			return;
		}

		// A new account goes to the front, so it becomes the displayed account and the one
		// OppoEnterGame logs in with. The stored list is prepended the same way below.
		_userList.Insert(0, bean);

		UpdateView();
		if (PopupManager.instance.IsPopupShown<OppoSelectPopup>())
		{
			PopupManager.instance.GetPopup<OppoSelectPopup>().UpdateView(_userList);
		}


		//同步请求最后登录
		REQ_RegionUserInfoUp req = new REQ_RegionUserInfoUp();
		req.game_uid = uid;
		req.region_username = username;
		req.region_userpwd = password;
		NetworkController.instance.HttpAsyncCall(req);


		LoginUserInfo user = new LoginUserInfo();
		user.uid = bean.game_uid;
		user.username = bean.username;
		user.pwd = bean.userpwd;
		listLoginUserInfo.Insert(0, user);
		SetStoreUsers(listLoginUserInfo);
	}

	public void SendLoginUserInfo()
	{
		// Reports the first account as the last login; it does nothing when the list is empty.
		if (_userList.Count == 0)
		{
			return;
		}
		REQ_RegionUserInfoUp req = new REQ_RegionUserInfoUp();
		req.game_uid = _userList[0].game_uid;
		req.region_username = _userList[0].username;
		req.region_userpwd = _userList[0].userpwd;
		NetworkController.instance.HttpAsyncCall(req);
	}

	//支持记住密码
	public void OppoEnterGame()
	{
		// With no accounts, only the localized tip is shown. Otherwise the first account is
		// reported, copied into LoginPopup's static input fields, and passed to the login call.
		if (_userList.Count == 0)
		{
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_need_user_info_tip"));
			return;
		}

		SendLoginUserInfo();
		LoginPopup._UserCurrentInputName = _userList[0].username;
		LoginPopup._UserCurrentInputPassword = _userList[0].userpwd;
		TelbeRoSDKUtil.instance.PlatfromTelbeRoSDKJLoginNoView(_userList[0].username, _userList[0].userpwd, true);
	}

	public void ReqUserList()
	{
		// The list request is not sent directly: GetRegionUserInfoList runs as the callback of
		// REQApplyVersion.
		IOSApplyVersion.REQApplyVersion(new IOSApplyVersion.resCallBack(this.GetRegionUserInfoList));
	}

	//请求当前账号列表
	public void GetRegionUserInfoList()
	{
		REQ_RegionUserInfoList req = new REQ_RegionUserInfoList();
		// Asks for the account list belonging to LPCommon.ThirdDeviceFastLoginUID.
		req.game_uid = LPCommon.ThirdDeviceFastLoginUID;
		NetworkController.instance.HttpAsyncCall(req);
	}

	public void ButtonClickSelect()
	{
		// Each button plays the confirm sound first, then stops if CheckOfflineAndShowHint reports
		// the device is offline.
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		PopupManager.instance.ShowPopup<OppoSelectPopup>().InitView(_userList);
	}

	public void ButtonClickNick()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		LoginPopup.ShowLoginPopup(true);
	}

	public void ButtonClickFast()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		OppoEnterGame();
	}

	public void ButtonClickClose()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
	}

}
