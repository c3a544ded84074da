/// <summary>
/// Two TurnJewelCategory values: Ratio is zero, Turn is one.
/// </summary>
public enum TurnJewelCategory
{
	Ratio,
	Turn
}
