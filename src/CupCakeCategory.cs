/// <summary>
/// CupCakeCategory puts None at zero, before Ratio 1 and Turn 2.
/// </summary>
public enum CupCakeCategory
{
	None,
	Ratio,
	Turn
}
