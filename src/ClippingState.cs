/// <summary>
/// Three clipping states: None 0, Clipping 1, Hiding 2.
/// </summary>
public enum ClippingState
{
	None,
	Clipping,
	Hiding
}
