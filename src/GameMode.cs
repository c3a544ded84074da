/// <summary>
/// Seven game modes, from None 0 through Bossbox 6.
/// </summary>
public enum GameMode
{
	None,
	Normal,
	Bonus,
	Event,
	EveryDay,
	BearPark,
	Bossbox
}
