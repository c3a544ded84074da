/// <summary>
/// VIP button states: Error 0, Pay 1, Receive 2, Complete 3.
/// </summary>
public enum VIPBtnState
{
	Error,
	Pay,
	Receive,
	Complete
}
