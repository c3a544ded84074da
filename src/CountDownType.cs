/// <summary>
/// Two countdown kinds: HEART_RECOVERY is zero, MOVE_BUFF is one.
/// </summary>
public enum CountDownType
{
	HEART_RECOVERY,
	MOVE_BUFF
}
