using XLua;
using UnityEngine;
/// ------------------------------------------------------------------
/// 不砕き石控制类
/// 
/// 关联prefab:
/// stoneKit.prefab
/// armorKit.prefab
/// bossKit.prefab
/// 关联cs:
/// Stone.cs
/// armor.cs
/// bossBase.cs
/// shield.cs
/// ------------------------------------------------------------------
[Hotfix]
public class Stone : PackedSprite
{
    /// ------------------------------------------------------------------
    /// 不砕き石的初始耐久度
    public const int MAX_STONE_DURABILITY = 5;

    /// ------------------------------------------------------------------
    /// 不砕き石的原始耐久度
    [SerializeField]
    private int _durability;
    public PackedSprite _lightFlow;

    /// ------------------------------------------------------------------
    /// 初始化
    public override void Start()
    {
		#if UNITY_EDITOR
		print ("stone.Start()");
		#endif
        base.Start();
    }

    private void Destroy()
    {
        _lightFlow = null;
    }

    /// ------------------------------------------------------------------
    /// 耐久度
    public int durability
    {
        get
        {
            return _durability;
        }
        set
        {
            _durability = value;
            _durability = _durability < 0 ? 0 : _durability;
            _durability = _durability > 5 ? 5 : _durability;

            var anim = GetAnim("Stone");
            SetFrame(0, Mathf.Clamp(_durability - 1, 0, anim.GetFrameCount() - 1));
        }
    }
}
