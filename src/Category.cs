/// <summary>
/// Strawberry is -1; after Lime (7) come Arrow 8, None 9 and Random 10.
/// </summary>
public enum Category
{
	Strawberry = -1,
	Yellow = 0,
	Brown = 1,
	Green = 2,
	Blue = 3,
	White = 4,
	Pink = 5,
	Red = 6,
	Lime = 7,
	Arrow,
	None,
	Random,
	NONE = None
}
