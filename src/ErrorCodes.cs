/// <summary>
/// Error codes; Success is the only value, numbered zero.
/// </summary>
public enum ErrorCodes
{
	Success
}
