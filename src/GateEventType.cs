/// <summary>
/// Numbering continues past CommonRewardType.CRT_DRAGONPOINT, so both sets share one range.
/// </summary>
public enum GateEventType
{
	RingLevelModeSuccess = (int)CommonRewardType.CRT_DRAGONPOINT + 1,
	RingLevelModeFail,
	FiteStart,
	FiteWin,
	PuzzleModeSuccess
}
