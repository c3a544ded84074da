/// <summary>
/// Button kinds: Collect is zero, Agree is one.
/// </summary>
public enum OnButtonType
{
	Collect,
	Agree
}
