/// <summary>
/// Unlock kinds; Post is the only value, fixed at 1.
/// </summary>
public enum UnlockType
{
	Post = 1
}
