public enum ThiefCategory
{
	None,
	ThiefA,
	ThiefB,
	ThiefC
}
