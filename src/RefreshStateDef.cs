/// <summary>
/// Refresh states run from State_Show 0 through State_WaitForShow 3.
/// </summary>
public enum RefreshStateDef
{
	State_Show,
	State_Wait,
	State_Lock,
	State_WaitForShow
}
