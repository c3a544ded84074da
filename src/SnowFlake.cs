/*
 * Ground ice tile with up to three freeze stages shown as sprite frames. An aura appears only when
 * the tile is fully frozen, and a damaged image can replace the stage sprite.
 */
using UnityEngine;
using XLua;
/// -------------------------------------------------------
/// 冰 - 地面冰
/// -------------------------------------------------------
[Hotfix]
public class SnowFlake : MonoBehaviour
{
    /// 冻结图片
    [SerializeField]
    private GameObject _aura;

    /// ---------------------------------------------------
    [SerializeField]
    private PackedSprite _sprite;

    /// ---------------------------------------------------
    /// 被击后的图片
    [SerializeField]
    private GameObject _damaged;

    /// ---------------------------------------------------
    /// 最大的冻结阶段数
    private const int MaxFrozen = 3;

    /// ---------------------------------------------------
    private int _frozen;

    /// ---------------------------------------------------
    private bool _isDamaged;

    /// ---------------------------------------------------
    /// 冻结阶段
    public int frozen
    {
        get
        {
            return _frozen;
        }
        set
        {
            _frozen = value;
            // Out-of-range input is clamped before use: 5 becomes 3 (frame 3, aura on) and -1
            // becomes 0 (frame 0, aura off).
            _frozen = Mathf.Clamp(_frozen, 0, MaxFrozen);
            _sprite.SetFrame(0, _frozen);
            if (_frozen == MaxFrozen)
            {
                _aura.SetActive(true);
            }
            else
            {
                _aura.SetActive(false);
            }
        }
    }

    /// ---------------------------------------------------
    /// 是否已尽冰
    public bool isFullFrozen
    {
        get
        {
            return _frozen == MaxFrozen;
        }
    }

    /// ---------------------------------------------------
    /// 是否是被击后状态
    public bool isDamaged
    {
        get
        {
            return _isDamaged;
        }
        set
        {
            _isDamaged = value;
            // The stage sprite and damaged image are mutually exclusive; hitting a fully frozen
            // tile also hides the aura, and clearing isDamaged does not bring it back until frozen
            // is set again.
            _sprite.gameObject.SetActive(!_isDamaged);
            _damaged.SetActive(_isDamaged);
            if (_isDamaged && _frozen == MaxFrozen)
            {
                _aura.SetActive(false);
            }
        }
    }

    public void OnDestroy()
    {
        // Releases the serialized references when the object is destroyed.
        _aura = null;
        _sprite = null;
        _damaged = null;
    }
}
