/// <summary>
/// Three launch kinds: Five 0, Four 1, IComb 2.
/// </summary>
public enum LaunchHyperCategory
{
	Five,
	Four,
	IComb
}
