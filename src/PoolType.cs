/// <summary>
/// Lobby flyweight slots; the numbers are those of NewLobbyControl.indexer.
/// </summary>
public enum PoolType
{
	GATEBUTTON = 0,
	BONUSBUTTON = 1,
	LEVELBUTTON = 2,
	DECO = 3,
	BG = 4,
	ANI = 6,
	SPRITE = 7,
	BALLOON = 9,
	ALLGOLDREWARD = 15,
	STAGEMAP = 18,
	LEVELBUTTON_BEER = 19,
	EFFECT = 20
}
