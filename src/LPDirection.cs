public enum LPDirection
{
	North,
	NorthEast,
	NorthWest,
	South,
	SouthWest,
	SouthEast,
	None,
	East,
	West
}
