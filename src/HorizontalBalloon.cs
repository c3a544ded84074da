/*
 * Speech-balloon decoration whose sprite acts as a resizable frame, with a UILabel showing
 * localized text. Init reads the frame size, text key and font size from BalloonData, and GetData
 * writes them back. W/S and A/D resize the height and width in fixed steps within bounds. The
 * depth keys defer to the base, then force the label back to depth 500. BackSpace also shrinks the
 * frame to its minimum size.
 */
using UnityEngine;
using XLua;

public class HorizontalBalloon : HorizontalDeco
{
    [SerializeField]
    UILabel _contents = null;
    string _key;
    public string key
    {
        get
        {
            return _key;
        }
        set
        {
            // Setting the key refreshes the label at once. When the editor tool exists, the raw
            // key is appended in red NGUI colour markup after the localized text.
            _key = value;
            if (NewStageLevelTool.instance == null)
            {
                _contents.text = Localization.Get(_key);
            }
            else
            {
                _contents.text = Localization.Get(_key) + " : [FF0000]" + _key;
            }
        }
    }

    /// <summary>
    /// Pixel steps and bounds: each maximum is exactly 20 steps above its minimum, 125 + 23×20 =
    /// 585 and 98 + 17×20 = 438.
    /// </summary>
    int WIDTH_UNIT = 23;
    int MIN_WIDTH = 125;
    int MAX_WIDTH = 585;
    int HEIGHT_UNIT = 17;
    int MIN_HEIGHT = 98;
    int MAX_HEIGHT = 438;

    public int size
    {
        get
        {
            return _contents.fontSize;
        }
        set
        {
            _contents.fontSize = value;
        }
    }

    /// <summary>
    /// Hides or shows only the frame sprite's GameObject; the label is not touched.
    /// </summary>
    public bool isSpriteShown
    {
        get
        {
            return sprite.gameObject.activeSelf;
        }
        set
        {
            sprite.gameObject.SetActive(value);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        _contents = null;
    }

    public override void Init(LobbyData data, Transform anchor, HorizontalStage control = null)
    {
        base.Init(data, anchor, null);

        BalloonData d = (BalloonData)data;
        sprite.width = d.width;
        sprite.height = d.height;

        key = d.text;
        size = d.size;

        // Label depth is fixed at 500, well above the 4–19 range the base allows the sprite.
        _contents.depth = 500;
        _contents.ParentHasChanged();
    }

    public override LobbyData MakeNewData()
    {
        BalloonData d = new BalloonData();
        return d;
    }

    public override LobbyData GetData()
    {
        BalloonData d = (BalloonData)base.GetData();

        d.width = sprite.width;
        d.height = sprite.height;
        d.text = key;
        d.size = size;

        return d;
    }

    public override void OnButtonD()
    {
        int width = sprite.width;
        // Clamped, e.g. 580 + 23 = 603 becomes 585; widths are not snapped to the step grid.
        width += WIDTH_UNIT;
        if (width > MAX_WIDTH)
        {
            width = MAX_WIDTH;
        }
        sprite.width = width;
    }

    public override void OnButtonA()
    {
        int width = sprite.width;
        width -= WIDTH_UNIT;
        if (width < MIN_WIDTH)
        {
            width = MIN_WIDTH;
        }
        sprite.width = width;
    }

    public override void OnButtonS()
    {
        int height = sprite.height;
        // E.g. 110 - 17 = 93 becomes 98.
        height -= HEIGHT_UNIT;
        if (height < MIN_HEIGHT)
        {
            height = MIN_HEIGHT;
        }
        sprite.height = height;
    }

    public override void OnButtonW()
    {
        int height = sprite.height;
        height += HEIGHT_UNIT;
        if (height > MAX_HEIGHT)
        {
            height = MAX_HEIGHT;
        }
        sprite.height = height;
    }

    public override void OnButtonUpArrow()
    {
        // The base depth handlers change only the sprite, so the label depth is reasserted after
        // each call.
        base.OnButtonUpArrow();

        _contents.depth = 500;
    }

    public override void OnButtonDownArrow()
    {
        base.OnButtonDownArrow();

        _contents.depth = 500;
    }

    public override void OnButtonBackSpace()
    {
        base.OnButtonBackSpace();

        // After the base resets scale and rotation, the frame goes to its minimum 125×98.
        sprite.width = MIN_WIDTH;
        sprite.height = MIN_HEIGHT;
    }
}
