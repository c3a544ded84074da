/// <summary>
/// Languages run from Japanese 0 to Korean 4, with None last at 5.
/// </summary>
public enum LPLanguage
{
	Japanese,
	English,
	Chinese,
	Thai,
	Korean,
	None
}
