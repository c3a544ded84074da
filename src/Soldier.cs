using UnityEngine;
using XLua;
/// -------------------------------------------------------
/// “Soldier/地兵” 
/// 关联文件：  
/// Soldier.cs/Soldier.prefab
/// Stake.cs/Stake.prefab 
/// -------------------------------------------------------

[Hotfix]
public class Soldier : Shild
{

}
