/// <summary>
/// UI part flags; TopNBottom is 3 and BottomFilter is 6.
/// </summary>
[System.Flags]
public enum UIState
{
	None = 0,
	TopUI = 1,
	BottomUI = 2,
	EventUI = 4,
	TopNBottom = TopUI | BottomUI,
	BottomFilter = BottomUI | EventUI
}
