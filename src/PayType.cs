/// <summary>
/// Payment kinds: None 0, Coin 1, Diamond 2, RMB 3.
/// </summary>
public enum PayType
{
	None,
	Coin,
	Diamond,
	RMB
}
