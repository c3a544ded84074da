using UnityEngine;
using XLua;
/// -------------------------------------------------------
/// Boss鬼面“Oni/鬼”的角
/// 关联文件：
/// OniClub.cs/OniClub.prefab
/// OniHorn.cs/OniHorn.prefab
/// Oni.cs/Oni.prefab
/// -------------------------------------------------------

[Hotfix]
public class OniHorn : Armor
{

}
