/// <summary>
/// popuptype values GIFT 0, NEW 1, EVERYREWARDS 2; GiftPopup.PopupType takes them.
/// </summary>
public enum popuptype
{
	GIFT,
	NEW,
	EVERYREWARDS
}
