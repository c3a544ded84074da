/// <summary>
/// Popup kinds run from PT_PRESENT 0 through PT_GAMEOVEN 3.
/// </summary>
public enum PopupType
{
	PT_PRESENT,
	PT_RANKING,
	PT_INVITE,
	PT_GAMEOVEN
}
