/// <summary>
/// Next-level kinds: NORMAL 0, GATE 1, LAST 2.
/// </summary>
public enum NEXT_LEVEL_TYPE
{
	NORMAL,
	GATE,
	LAST
}
