/*
 * Shield part whose durability is mirrored into an optional text label, and which keeps a static
 * count of initialized, not yet destroyed shields in shildCount.
 */
using UnityEngine;
using XLua;
/// ------------------------------------------------------------------
/// 护盾控制器
/// 
/// 关联对象：Bosscs
/// ------------------------------------------------------------------
[Hotfix]
public class Shild : MainBody
{
    /// 是否已计入shildCount，在OnDestroy里据此扣减
    bool isActivated = false;
    /// ------------------------------------------------------------------
    /// 修改耐久度表现效果
    public override int durability
    {
        get
        {
            return base.durability;
        }
        set
        {
            // The label shows base.durability read back after the base setter, so it reflects
            // whatever value the base class actually stores.
            base.durability = value;
            if (_textDurability != null)
            {
                _textDurability.Text = base.durability.ToString();
            }
        }
    }

    /// ------------------------------------------------------------------
    /// 耐久度文本
    [SerializeField]
    private SpriteText _textDurability;
    /// ------------------------------------------------------------------
    /// 受击动画
    [SerializeField]
    private Animation _animDamaged;

    //护盾count标记
    public static int shildCount = 0;
    public override void OnDestroy()
    {
        _textDurability = null;
        _animDamaged = null;
        // 护盾count标记
        if (isActivated)
        {
            isActivated = false;
            // The isActivated flag makes the count drop only for shields that Init counted, and
            // the guard keeps it from going below zero.
            if (shildCount > 0)
                shildCount--;
        }
        base.OnDestroy();
    }
    /// ------------------------------------------------------------------
    /// 碎盾动画
    public void ShowBreakShild()
    {
        _animDamaged.Play("Oni_Club");
    }

    /// ------------------------------------------------------------------
    /// 初始化护盾
    public override void Init(Stage s, BaseHold b, bool isBisym = false)
    {
        base.Init(s, b, isBisym);
        // Set after base.Init so a shield always starts at 1 durability whatever the base set.
        durability = 1;
        // 护盾count标记
        // -------------------------------------------------------
        if (!isActivated)
        {
            // Counted once per instance even if Init is called again.
            isActivated = true;
            shildCount++;
        }
        // -------------------------------------------------------
    }
}
