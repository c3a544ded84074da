/// <summary>
/// Values follow declared order, so None is 6, East 7 and West 8.
/// </summary>
public enum LPDirection
{
	North,
	NorthEast,
	NorthWest,
	South,
	SouthEast,
	SouthWest,
	None,
	East,
	West
}
