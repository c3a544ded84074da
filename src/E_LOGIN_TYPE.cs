/// <summary>
/// Login types; LT_DEVICE_ID is the only value, numbered zero.
/// </summary>
public enum E_LOGIN_TYPE
{
	LT_DEVICE_ID
}
