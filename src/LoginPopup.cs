/*
 * A login and registration popup built on LPCommonPopup. ShowLoginPopup hides the settings popup
 * and shows this one with either the login panel or the registration panel. Both submit handlers
 * require a non-empty name, and registration also requires the two passwords to match. They then
 * copy the name and password into static fields, show the loading panel and call the SDK's no-view
 * login, passing true for login and false for registration. The loading panel and the tip hide
 * themselves through delayed Invoke calls.
 */
using UnityEngine;

using XLua;

[Hotfix]
public class LoginPopup : LPCommonPopup {
	[SerializeField]
	UIInput _nameREInput;
	[SerializeField]
	UIInput _firstPasswordREInput;
	[SerializeField]
	UIInput _secondPasswordREInput;
	[SerializeField]
	UIInput _nameLGInput;
	[SerializeField]
	UIInput _passwordLGInput;
	[SerializeField]
	GameObject _loginPanel;
	[SerializeField]
	GameObject _reginPanel;
	[SerializeField]
	UILabel _nameRELabel;
	[SerializeField]
	UILabel _firstPasswordRELabel;
	[SerializeField]
	UILabel _secondPasswordRELabel;
	[SerializeField]
	UILabel _nameLGLabel;
	[SerializeField]
	UILabel _passwordLGLabel;
	[SerializeField]
	UILabel _tipsLabel;
	[SerializeField]
	GameObject _tipsGo;
	[SerializeField]
	GameObject _loadingPanel;

	/// <summary>
	/// Static, so the last submitted credentials stay readable without a reference to the popup.
	/// </summary>
	public static string _UserCurrentInputName;
	public static string _UserCurrentInputPassword;
	float _tipsHideTime = 0;

	public static void ShowLoginPopup(bool isLoagin) {
		PopupManager.instance.HidePopup<SettingPopup>();
		LoginPopup p = PopupManager.instance.ShowPopup<LoginPopup>();
		// true shows the login panel, false shows the registration panel.
		p._loginPanel.SetActive(isLoagin);
		p._reginPanel.SetActive(!isLoagin);
		p.gameObject.SetActive(true);
	}

	public void OnCloseClick() {
		// Restores the placeholder texts before the popup closes.
		_nameRELabel.text = Localization.Get("lb_aos_nick_tips");
		_firstPasswordRELabel.text = Localization.Get("lb_aos_password_tips");
		_secondPasswordRELabel.text = Localization.Get("lb_aos_con_password_tips");
		_nameLGLabel.text = Localization.Get("lb_aos_nick_tips");
		_passwordLGLabel.text = Localization.Get("lb_aos_password_tips");

		OnClosePopupButtonClicked();
	}

	public void OnLoginClick() {
		// Only the name is checked; an empty password is passed through.
		if (string.IsNullOrEmpty(_nameLGInput.value)) {
			SetTipsInfo(Localization.Get("lb_aos_nick_tips"));
			return;
		}
		_UserCurrentInputName = _nameLGInput.value;
		_UserCurrentInputPassword = _passwordLGInput.value;

		ShowOrHideLoading(true);
		TelbeRoSDKUtil.instance.PlatfromTelbeRoSDKJLoginNoView(_nameLGInput.value, _passwordLGInput.value, true);
	}

	public void OnRegistClick() {
		if (string.IsNullOrEmpty(_nameREInput.value)) {
			SetTipsInfo(Localization.Get("lb_aos_nick_tips"));
			return;
		}

		// A password mismatch is reported through LPCommonShowItems, not the tip label.
		if (!CheckPassword()) {
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_aos_password_error_tips"));
			return;
		}
		_UserCurrentInputName = _nameREInput.value;
		_UserCurrentInputPassword = _firstPasswordREInput.value;

		ShowOrHideLoading(true);
		TelbeRoSDKUtil.instance.PlatfromTelbeRoSDKJLoginNoView(_nameREInput.value, _firstPasswordREInput.value, false);
	}

	bool CheckPassword() {
		// string.Equals is ordinal and case-sensitive; two empty fields count as a match.
		return _firstPasswordREInput.value.Equals(_secondPasswordREInput.value);
	}

	public void ShowOrHideLoading(bool isShow) {
		if (isShow) {
			// Showing the panel while it is already visible schedules no second HideLoading, so
			// the 3 s timeout counts from the first show.
			if (!_loadingPanel.activeSelf) {
				_loadingPanel.SetActive(isShow);
				Invoke("HideLoading", 3);
			}
		} else {
			_loadingPanel.SetActive(isShow);
		}
	}

	void HideLoading() {
		if (_loadingPanel.activeSelf) {
			_loadingPanel.SetActive(false);
		}
	}

	public void SetTipsInfo(string codeInfo) {
		if (!_tipsGo.activeSelf) {
			_tipsGo.SetActive(true);
		}
		_tipsLabel.text = codeInfo;

		// The tip hides itself 1.5 s after this call, and HideTips also clears its text.
		Invoke("HideTips", 1.5f);
	}

	void HideTips() {
		if (_tipsGo.activeSelf) {
			_tipsGo.SetActive(false);
			_tipsLabel.text = string.Empty;
		}
	}


	/// <summary>
	/// Strips newlines and limits a name to a weight of 14, where characters in the marked range
	/// weigh 2 and all others weigh 1. The string is cut just before the character that crosses 14.
	/// Example: eight such characters reach 14 after seven, the eighth makes 16, so seven are kept;
	/// fifteen Latin letters are cut to fourteen.
	/// </summary>
	void CheckNameLen(UIInput input) {
		input.value = input.value.Replace("\n", string.Empty);
		string str = input.value;
		// Seven characters weigh at most 14, so they never need trimming.
		if (str.Length <= 7) {
			return;
		}

		char[] chars = str.ToCharArray();
		int tempLen = 0;
		for (int i = 0; i < chars.Length; ++i) {
			if (chars[i] >= 0x4E00 && chars[i] <= 0x9FBB) {// chinese characters
				tempLen += 2;
			} else {
				tempLen += 1;
			}
			if (tempLen > 14) {
				input.value = str.Substring(0, i);
				break;
			}
		}
	}
}

[System.Serializable]
public class LoginUserInfo {
	public string uid;
	public string username;
	public string pwd;
}
