/// <summary>
/// Nine BossCategory values, numbered zero through eight from Brown to Oni.
/// </summary>
public enum BossCategory
{
	Brown,
	Cony,
	Sally,
	Moon,
	Edward,
	Star,
	Roboot,
	Ninja,
	Oni
}
