/// <summary>
/// NONE equals None at 0, so Heart is 1 and PetReCall is 11.
/// </summary>
public enum PurchaseType
{
	None,
	NONE = None,
	Heart,
	Item,
	Chapter,
	Coin,
	Diamond,
	Package,
	ClearanceFailure,
	EveryDayTimes,
	PetTask,
	PetRevive,
	PetReCall
}
