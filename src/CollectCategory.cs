/// <summary>
/// Two CollectCategory values: eGoldPic is zero, Egg is one.
/// </summary>
public enum CollectCategory
{
	eGoldPic,
	Egg
}
