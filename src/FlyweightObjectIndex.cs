/// <summary>
/// Lobby flyweight slots; the numbers are those of NewLobbyControl.indexer.
/// </summary>
public enum FlyweightObjectIndex
{
	ROAD = 8,
	ARROW_RIGHT = 11
}
