/// <summary>
/// Goods types; OneTime is the only value, numbered zero.
/// </summary>
public enum GameGoodsType
{
	OneTime
}
