/// <summary>
/// Local log kinds, numbered zero to five from Coin to StageOpen.
/// </summary>
public enum LocalLogType
{
	Coin,
	Heart,
	Item,
	Level,
	Login,
	StageOpen
}
