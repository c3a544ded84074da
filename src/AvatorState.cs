/// <summary>
/// Four AvatorState values, numbered zero to three from Idle to Fail.
/// </summary>
public enum AvatorState
{
	Idle,
	Start,
	Clear,
	Fail
}
