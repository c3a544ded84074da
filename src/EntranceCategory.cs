/// <summary>
/// Entrance categories; None is the only value, numbered zero.
/// </summary>
public enum EntranceCategory
{
	None
}
