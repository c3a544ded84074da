/// <summary>
/// Names actors; XiongMifeng is its only value, numbered zero.
/// </summary>
public enum ActorName
{
	XiongMifeng
}
