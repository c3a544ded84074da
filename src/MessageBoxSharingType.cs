/// <summary>
/// RANK_REWARD is the only named value, fixed at 2 rather than zero.
/// </summary>
public enum MessageBoxSharingType
{
	RANK_REWARD = 2
}
