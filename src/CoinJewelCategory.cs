/// <summary>
/// Two CoinJewelCategory values: Ratio is zero, Turn is one.
/// </summary>
public enum CoinJewelCategory
{
	Ratio,
	Turn
}
