/*
 * Base for sprite decorations placed in the stage editor. Init copies sprite name, depth and flip
 * from DecoData; only when the editor tool exists does it fit a box collider to the sprite and
 * disable drag scrolling. GetData reads the same fields back. Key handlers edit the object in
 * place: arrows change depth within 4–19 and rotate in 15° steps, comma and period scale by 0.1
 * within 0.1–5, C cycles flip, and BackSpace resets scale and rotation. Subclasses override these
 * handlers and call base Init and GetData to add their own fields.
 */
using UnityEngine;
using XLua;

public class HorizontalDeco : HorizontalObject
{
    [SerializeField]
    UISprite _sprite = null;
    public UISprite sprite { get { return _sprite; } }
    public string spriteName
    {
        get
        {
            return _sprite.spriteName;
        }
        set
        {
            _sprite.spriteName = value;
        }
    }

    public override void Init(LobbyData data, Transform anchor, HorizontalStage control = null)
    {
        // The control argument is not forwarded; null is always passed on.
        base.Init(data, anchor, null);

        DecoData d = (DecoData)data;

        // Without a sprite, all sprite setup is skipped, as is collider fitting.
        if (_sprite != null)
        {
            spriteName = d.spriteName;
            _sprite.depth = d.depth;
            _sprite.flip = d.flip;
            // The name is set before this call so the native size comes from the new sprite.
            _sprite.MakePixelPerfect();
            _sprite.ParentHasChanged();

            // Editor-only: an existing collider is resized to the sprite's local size, otherwise
            // NGUI adds one fitted to the widget; drag scrolling is disabled.
            if (NewStageLevelTool.instance != null)
            {
                BoxCollider collider = GetComponent<BoxCollider>();
                if (collider == null)
                {
                    NGUITools.AddWidgetCollider(gameObject);
                }
                else
                {
                    collider.size = _sprite.localSize;
                }

                UIDragScrollView scroll = GetComponent<UIDragScrollView>();
                if (scroll != null)
                {
                    scroll.enabled = false;
                }
            }
        }
    }

    public override LobbyData MakeNewData()
    {
        DecoData d = new DecoData();
        return d;
    }

    public override LobbyData GetData()
    {
        // The cast requires the base to return a DecoData.
        DecoData d = (DecoData)base.GetData();
        if (sprite != null)
        {
            d.spriteName = sprite.spriteName;
            d.depth = sprite.depth;
            d.flip = _sprite.flip;
        }
        return d;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        _sprite = null;
    }

    public override void OnButtonUpArrow()
    {
        // Increment then clamp, e.g. 19 becomes 20, is set back to 19 and reports the maximum.
        _sprite.depth++;
        if (_sprite.depth > 19)
        {
            _sprite.depth = 19;
            NewStageLevelTool.instance.history = "Depth has already reached the maximum value.";
            Logger.LogError("Sprite Layer = " + _sprite.depth + " Max Value!!!");
        }
        else
        {
            NewStageLevelTool.instance.history = "Depth is increased to " + _sprite.depth;
            Logger.Log("Sprite Layer = " + _sprite.depth);
        }
    }

    public override void OnButtonDownArrow()
    {
        _sprite.depth--;
        // Floor is 4, e.g. 4 becomes 3, is set back to 4.
        if (_sprite.depth < 4)
        {
            _sprite.depth = 4;
            NewStageLevelTool.instance.history = "Depth has already reached the minimum value.";
            Logger.LogError("Sprite Layer = " + _sprite.depth + " Min Value!!!");
        }
        else
        {
            NewStageLevelTool.instance.history = "Depth is decreased to " + _sprite.depth;
            Logger.Log("Sprite Layer = " + _sprite.depth);
        }
    }

    public override void OnButtonLeftArrow()
    {
        Vector3 r = rotate;
        float z = r.z;
        // 15° steps kept in [0, 360), e.g. 345 + 15 = 360 becomes 0; x and y are set to 0.
        z += 15.0f;
        if (z >= 360.0f)
        {
            z -= 360.0f;
        }
        rotate = new Vector3(0, 0, z);
    }

    public override void OnButtonRightArrow()
    {
        Vector3 r = rotate;
        float z = r.z;
        // E.g. 0 - 15 = -15 becomes 345.
        z -= 15.0f;
        if (z < 0.0f)
        {
            z += 360.0f;
        }
        rotate = new Vector3(0, 0, z);
    }

    public override void OnButtonComma()
    {
        // Only x is tested, e.g. x 0.15 - 0.1 = 0.05 snaps to a uniform 0.1.
        Vector3 s = scale - (Vector3.one * 0.1f);
        if (s.x < 0.1)
        {
            s = Vector3.one * 0.1f;
        }
        scale = s;
    }

    public override void OnButtonPerid()
    {
        // E.g. x 4.95 + 0.1 = 5.05 snaps to a uniform 5.
        Vector3 s = scale + (Vector3.one * 0.1f);
        if (s.x > 5.0f)
        {
            s = Vector3.one * 5.0f;
        }
        scale = s;
    }

    public override void OnButtonBackSpace()
    {
        // Depth, flip and sprite name are left unchanged.
        scale = Vector3.one;
        rotate = Vector3.zero;
    }

    public override void OnButtonC()
    {
        // Cycles through the four flip states in order and wraps to Nothing.
        switch (sprite.flip)
        {
            case UISprite.Flip.Nothing:
                sprite.flip = UISprite.Flip.Horizontally;
                break;
            case UISprite.Flip.Horizontally:
                sprite.flip = UISprite.Flip.Vertically;
                break;
            case UISprite.Flip.Vertically:
                sprite.flip = UISprite.Flip.Both;
                break;
            case UISprite.Flip.Both:
                sprite.flip = UISprite.Flip.Nothing;
                break;
        }
        Logger.Log("sprite.flip = " + sprite.flip);
    }
}
