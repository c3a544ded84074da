/// <summary>
/// Login events: EVT_LOGIN is zero, EVT_ATTEND is one.
/// </summary>
public enum LOGIN_EVT
{
	EVT_LOGIN,
	EVT_ATTEND
}
