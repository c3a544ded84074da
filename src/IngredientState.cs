/// <summary>
/// Thirteen ingredient kinds, numbered zero to twelve from Gate to Map.
/// </summary>
public enum IngredientState
{
	Gate,
	Bonus,
	Level,
	LevelNum,
	Road,
	Intro,
	Deco,
	BG,
	Ani,
	Sprite,
	Balloon,
	Effect,
	Map
}
