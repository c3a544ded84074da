/// <summary>
/// Popup kinds INVITE to JAMES take the values 1 to 4, and MAX is 5.
/// </summary>
public enum FL_POPUP_TYPE 
{
    INVITE = 1,
    GIFT,	
    WAKEUP,
    JAMES,
    MAX
}
