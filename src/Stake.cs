using UnityEngine;
using XLua;
/// -------------------------------------------------------
/// Stake/桩
/// 关联文件： 
/// Soldier.cs/Soldier.prefab
/// Stake.cs/Stake.prefab
/// Stone.cs/StoneKit.prefab
/// -------------------------------------------------------

[Hotfix]
public class Stake : Armor
{

}
