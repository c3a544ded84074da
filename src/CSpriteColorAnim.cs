/*
 * Copies a SpriteRoot's color into its mesh in LateUpdate, only when the color differs from the
 * last one copied. The sprite is cached in Start and released in OnDestroy.
 */
using UnityEngine;
using XLua;

public class CSpriteColorAnim : MonoBehaviour
{
    private SpriteRoot m_Sprite;
    private Color m_PrevColor;

    [HotFix]
    public CSpriteColorAnim()
    {
    }

    [HotFix]
    private void LateUpdate()
    {
        if ((this.m_Sprite != null) && (this.m_PrevColor != this.m_Sprite.color))
        {
            this.m_Sprite.spriteMesh.UpdateColors(this.m_Sprite.color);
            this.m_PrevColor = this.m_Sprite.color;
        }
    }

    [HotFix]
    private void OnDestroy()
    {
        this.m_Sprite = null;
    }

    [HotFix]
    private void Start()
    {
        this.m_Sprite = base.GetComponent<SpriteRoot>();
    }
}
