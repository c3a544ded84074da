/// <summary>
/// Mission kinds run from None 0 to COLOR_BOMB 11.
/// </summary>
public enum MissionType
{
	None,
	GoalScore,
	BlockClear,
	JellyClear,
	CakeMove,
	EggClear,
	HyperClear,
	ThiefClear,
	BossClear,
	Collect,
	ScoreClear,
	COLOR_BOMB
}
