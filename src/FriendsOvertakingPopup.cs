// 交友续订
using UnityEngine;

/// <summary>
/// Friends overtaking popup.
/// 交友续订
/// </summary>
public class FriendsOvertakingPopup : LPCommonPopup
{

}
