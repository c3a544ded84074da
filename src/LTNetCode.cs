/// <summary>
/// Ten codes numbered zero to nine in declared order, from Logo_Third_Type_SHOW_ACCOUNT_View to
/// ThirdDeviceFastLogin.
/// </summary>
public enum LTNetCode
{
	Logo_Third_Type_SHOW_ACCOUNT_View,
	Logo_Third_Type_SHOW_BTN,
	Logo_Third_Type_HIDE_BTN,
	Logo_ThirdLogin_SUCCESS,
	Logo_ThirdLogin_ACCOUNT_NO_EXISTENCE,
	Logo_ThirdCreate_SUCCESS,
	Logo_ThirdCreate_ACCOUNT_EXISTENCE,
	Logo_ThirdUid,
	AssetsNull,
	ThirdDeviceFastLogin
}
