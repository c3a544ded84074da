/// <summary>
/// Notifications: MissionClear 0, MissionFail 1, PartyTime 2.
/// </summary>
public enum Notification
{
	MissionClear,
	MissionFail,
	PartyTime
}
