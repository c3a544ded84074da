/// <summary>
/// Movement kinds: None 0, Falling 1, HoleIn 2, HoleOut 3.
/// </summary>
public enum Movement
{
	None,
	Falling,
	HoleIn,
	HoleOut
}
