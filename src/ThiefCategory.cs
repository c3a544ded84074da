public enum ThiefCategory
{
	// The thief spots by size, large to small: CalculateThiefArea reads each one's objective by this value (0, 1, 2).
	None = -1,
	ThiefA,
	ThiefB,
	ThiefC
}
