/// <summary>
/// Wall flags take one bit each, so sides combine: N | WN is 5.
/// </summary>
[System.Flags]
public enum BaseHoldWall
{
	None = 0,
	N = 1,
	S = 2,
	WN = 4,
	EN = 8,
	WS = 16,
	ES = 32
}
