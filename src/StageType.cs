/// <summary>
/// Stage types; Normal is the only value, numbered zero.
/// </summary>
public enum StageType
{
	Normal
}
