/// <summary>
/// Exit categories: None 0, CupCake 1, WormHole 2.
/// </summary>
public enum ExitCategory
{
	None,
	CupCake,
	WormHole
}
