/// <summary>
/// Finger animation states; None is -1 and the rest run 0 to 6.
/// </summary>
public enum FingerAnimState
{
	None = -1,
	UpToDown = 0,
	DownToUp = 1,
	LeftDown = 2,
	LeftUp = 3,
	RightUp = 4,
	RightDown = 5,
	Holding = 6
}
