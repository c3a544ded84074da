/*
 * Background variant of the decoration. It keeps the base comma, period and C handlers but
 * replaces the depth and rotation keys with narrower steps and bounds. Depth is clamped to 1–3
 * instead of 4–19, and rotation turns in 90° steps instead of 15°. Each depth change writes a
 * message to the tool's history text and to the log.
 */
using UnityEngine;

public class HorizontalBG : HorizontalDeco
{
    public override void OnButtonUpArrow()
    {
        // Increment first, then clamp, e.g. depth 3 becomes 4, is set back to 3 and reports the
        // maximum.
        sprite.depth++;
        if (sprite.depth > 3)
        {
            sprite.depth = 3;
            NewStageLevelTool.instance.history = "Depth has already reached the maximum value.";
            Logger.LogError("Sprite Layer = " + sprite.depth + " Max Value!!!");
        }
        else
        {
            NewStageLevelTool.instance.history = "Depth is increased to " + sprite.depth;
            Logger.Log("Sprite Layer = " + sprite.depth);
        }
    }

    public override void OnButtonDownArrow()
    {
        // Depth 1 becomes 0, is set back to 1 and reports the minimum.
        sprite.depth--;
        if (sprite.depth < 1)
        {
            sprite.depth = 1;
            NewStageLevelTool.instance.history = "Depth has already reached the minimum value.";
            Logger.LogError("Sprite Layer = " + sprite.depth + " Min Value!!!");
        }
        else
        {
            NewStageLevelTool.instance.history = "Depth is decreased to " + sprite.depth;
            Logger.Log("Sprite Layer = " + sprite.depth);
        }
    }

    public override void OnButtonLeftArrow()
    {
        Vector3 r = rotate;
        float z = r.z;
        // Quarter turns kept in [0, 360), e.g. 270 + 90 = 360 becomes 0.
        z += 90.0f;
        if (z >= 360.0f)
        {
            z -= 360.0f;
        }
        // Only z is kept; x and y rotation are set to 0.
        rotate = new Vector3(0, 0, z);
    }

    public override void OnButtonRightArrow()
    {
        Vector3 r = rotate;
        float z = r.z;
        // E.g. 0 - 90 = -90 becomes 270.
        z -= 90.0f;
        if (z < 0.0f)
        {
            z += 360.0f;
        }
        rotate = new Vector3(0, 0, z);
    }

    public override void OnButtonComma()
    {
        // Only x is tested; below 0.1 the scale snaps to a uniform 0.1 on all axes.
        Vector3 s = scale - (Vector3.one * 0.1f);
        if (s.x < 0.1)
        {
            s = Vector3.one * 0.1f;
        }
        scale = s;
    }

    public override void OnButtonPerid()
    {
        Vector3 s = scale + (Vector3.one * 0.1f);
        if (s.x > 5.0f)
        {
            s = Vector3.one * 5.0f;
        }
        scale = s;
    }

    public override void OnButtonC()
    {
        // Cycles Nothing, Horizontally, Vertically, Both, then back to Nothing; any other value is
        // left as is.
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
