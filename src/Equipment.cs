/// <summary>
/// Equipment kinds run from None 0 to Random3001 13; NONE equals None.
/// </summary>
public enum Equipment
{
	None,
	Normal,
	Bomb,
	Baram,
	BaramNew,
	Chameleon,
	Mistery,
	Coin,
	Hyper,
	CupCake1,
	CupCake2,
	CupCake3,
	FireFlyLight,
	Random3001,
	NONE = None
}
