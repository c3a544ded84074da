/*
 * Draws one road segment of a stage as two NGUI sprites: a dot (the piece itself) and a line whose
 * fill or alpha shows how far along the road progress has reached. Assigning `category` picks the
 * sprite names from `prefix` plus a direction suffix, and sets the fill direction and inversion.
 * For the start and end pieces it also stretches the dot to a fixed horizontal bound.
 * `GetPosition`, `GetNextPosition` and `GetNextCategory` turn the category into coordinates along
 * the piece, the attach point of the following piece, and the next turn's category. When a
 * `NewStageLevelTool` instance exists, mouse and key presses are forwarded to the owning
 * `HorizontalRoadController` by `_index`, and the stage is saved afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class HorizontalRoad : MonoBehaviour
{
    /// <summary>
    /// Set only by `Init`; every forwarding handler checks it for null, so a road never passed to
    /// `Init` ignores key input.
    /// </summary>
    private HorizontalRoadController _control;
    /// <summary>
    /// Identifies this road to the controller; passed unchanged with each forwarded key.
    /// </summary>
    private int _index;

    /// <summary>
    /// Stem of every sprite name built by the `category` setter and `GetNextPosition`, so it must
    /// be assigned before `category`.
    /// </summary>
    private string _prefix;
    [SerializeField]
    private UISprite _dot;
    [SerializeField]
    private UISprite _line;

    /// <summary>
    /// Road thickness in sprite pixels: `(int)width / 2` shortens the arc radius in `GetPosition`,
    /// and whole `width` is subtracted on curved exits in `GetNextPosition`.
    /// </summary>
    private float width;
    /// <summary>
    /// One-unit pullback from this piece's exit edge in `GetNextPosition`, so the following piece
    /// overlaps this one by that amount.
    /// </summary>
    private int offset;
    /// <summary>
    /// True only for `NONE`; makes the `value` setter drive the line's alpha instead of its fill
    /// amount.
    /// </summary>
    private bool _isAlphaAnim;

    /// <summary>
    /// Sets defaults for fields that are not serialized: thickness 60, exit overlap 1, empty
    /// prefix.
    /// </summary>
    public HorizontalRoad()
    {
        _prefix = string.Empty;

        width = 60;
        offset = 1;
    }

    public int index
    {
        get
        {
            return _index;
        }

        set
        {
            _index = value;
        }
    }

    public string prefix
    {
        get
        {
            return _prefix;
        }

        set
        {
            _prefix = value;
        }
    }

    /// <summary>
    /// Reports the dot widget's current drawing rectangle, which includes any stretching done by
    /// `AttuneToWindow`.
    /// </summary>
    public Vector4 dimensions
    {
        get
        {
            return _dot.drawingDimensions;
        }
    }

    [SerializeField]
    private RoadCategory _category;
    public RoadCategory category
    {
        get
        {
            return _category;
        }

        // Sprites are renamed and `MakePixelPerfect` resets each widget to its atlas size, so any
        // earlier stretch is discarded; `AttuneToWindow` then runs after that reset for the
        // stretched pieces.
        set
        {
            _category = value;
            switch (_category)
            {
                case RoadCategory.NONE:
                    _isAlphaAnim = true;
                    _dot.spriteName = _prefix + "_dot";
                    _dot.MakePixelPerfect();
                    _line.spriteName = _prefix + "_line";
                    _line.MakePixelPerfect();
                    _line.fillDirection = UISprite.FillDirection.Horizontal;
                    _line.invert = false;
                    break;

                default:
                    // Reversed pairs share one sprite through `GetSuffix`. For example, `EIWO`
                    // loads the `WIEO` art and differs only by `invert = true`, so the fill runs
                    // the opposite way.
                    _isAlphaAnim = false;
                    string prefix = GetSuffix(_category);
                    _dot.spriteName = _prefix + "_dot_" + prefix;
                    _dot.MakePixelPerfect();
                    _line.spriteName = _prefix + "_line_" + prefix;
                    _line.MakePixelPerfect();
                    // Runs after `MakePixelPerfect` so the stretched width is not overwritten; it
                    // reads `transform.localPosition`, which `Init` sets before assigning the
                    // category.
                    AttuneToWindow();
                    // A category with no case here keeps whatever fill direction and inversion the
                    // line already had.
                    switch (_category)
                    {
                        case RoadCategory.EAST_OUT:
                            _line.fillDirection = UISprite.FillDirection.Horizontal;
                            _line.invert = false;
                            break;

                        case RoadCategory.WEST_IN:
                            _line.fillDirection = UISprite.FillDirection.Horizontal;
                            _line.invert = false;
                            break;

                        case RoadCategory.WIEO:
                            _line.fillDirection = UISprite.FillDirection.Horizontal;
                            _line.invert = false;
                            break;

                        case RoadCategory.EIWO:
                            _line.fillDirection = UISprite.FillDirection.Horizontal;
                            _line.invert = true;
                            break;

                        case RoadCategory.SINO:
                            _line.fillDirection = UISprite.FillDirection.Vertical;
                            _line.invert = false;
                            break;

                        case RoadCategory.NISO:
                            _line.fillDirection = UISprite.FillDirection.Vertical;
                            _line.invert = true;
                            break;

                        case RoadCategory.EINO:
                            _line.fillDirection = UISprite.FillDirection.Radial90RT;
                            _line.invert = true;
                            break;

                        case RoadCategory.NIEO:
                            _line.fillDirection = UISprite.FillDirection.Radial90RT;
                            _line.invert = false;
                            break;

                        case RoadCategory.SIEO:
                            _line.fillDirection = UISprite.FillDirection.Radial90RB;
                            _line.invert = false;
                            break;

                        case RoadCategory.EISO:
                            _line.fillDirection = UISprite.FillDirection.Radial90RB;
                            _line.invert = true;
                            break;

                        case RoadCategory.NIWO:
                            _line.fillDirection = UISprite.FillDirection.Radial90LT;
                            _line.invert = false;
                            break;

                        case RoadCategory.WINO:
                            _line.fillDirection = UISprite.FillDirection.Radial90LT;
                            _line.invert = true;
                            break;

                        case RoadCategory.SIWO:
                            _line.fillDirection = UISprite.FillDirection.Radial90;
                            _line.invert = false;
                            break;

                        case RoadCategory.WISO:
                            _line.fillDirection = UISprite.FillDirection.Radial90;
                            _line.invert = true;
                            break;
                    }
                    break;
            }
        }
    }

    public Vector3 GetGlobalLocation()
    {
        return transform.position;
    }

    public Vector3 GetLocalLocation()
    {
        return transform.localPosition;
    }

    /// <summary>
    /// Stretches the dot of the start and end pieces so it reaches x = ±307 in the parent's space.
    /// Every other category recentres the dot on the road.
    /// </summary>
    public void AttuneToWindow()
    {
        if (_category == RoadCategory.EAST_OUT)
        {
            // Uses the atlas size, not the current widget width, so calling this repeatedly gives
            // the same result instead of compounding.
            UISpriteData data = _dot.GetAtlasSprite();
            // Right edge of the dot in parent space. For example, localPosition.x = 100 and a
            // sprite width of 40 give posX = 120, widthX = 427 and shiftX = -193, so the dot spans
            // about -307 to 120.
            int posX = (int)transform.localPosition.x + data.width / 2;
            int widthX = posX + 307;
            int shiftX = posX - widthX / 2 - (int)transform.localPosition.x;

            _dot.transform.localPosition = new Vector3(shiftX, _dot.transform.localPosition.y, _dot.transform.localPosition.z);
            _dot.width = widthX;
        }
        else if (_category == RoadCategory.WEST_IN)
        {
            UISpriteData data = _dot.GetAtlasSprite();
            // Left edge of the dot in parent space. For example, localPosition.x = 100 and a
            // sprite width of 40 give posX = 80, widthX = 227 and shiftX = 93, so the dot spans
            // about 80 to 307; integer division drops the half unit.
            int posX = (int)transform.localPosition.x - data.width / 2;
            int widthX = 307 - posX;
            int shiftX = posX + widthX / 2 - (int)transform.localPosition.x;

            _dot.transform.localPosition = new Vector3(shiftX, _dot.transform.localPosition.y, _dot.transform.localPosition.z);
            _dot.width = widthX;
        }
        else
        {
            _dot.transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Finds the category of the piece that follows this one when leaving toward `direction`. The
    /// low four bits of the current category pick the matching entry side, which is then OR-ed with
    /// `direction`.
    /// </summary>
    public RoadCategory GetNextCategory(RoadCategory direction)
    {
        RoadCategory leg = RoadCategory.NONE;
        // Only the low four bits are matched against the four OUT values; if none matches, `leg`
        // stays `NONE` and `NONE` is returned.
        switch (_category & (RoadCategory)15)
        {
            case RoadCategory.EAST_OUT:
                leg = RoadCategory.WEST_IN;
                break;

            case RoadCategory.WEST_OUT:
                leg = RoadCategory.EAST_IN;
                break;

            case RoadCategory.SOUTH_OUT:
                leg = RoadCategory.NORTH_IN;
                break;

            case RoadCategory.NORTH_OUT:
                leg = RoadCategory.SOUTH_IN;
                break;
        }
        // Also returns `NONE` when the entry side, shifted down from the high nibble, equals the
        // requested exit in `direction`'s low nibble.
        if (leg == RoadCategory.NONE || ((int)(leg & (RoadCategory)240) >> 4) == ((int)direction & 15))
        {
            return RoadCategory.NONE;
        }
        else
        {
            return leg | direction;
        }
    }

    /// <summary>
    /// Maps a category to the sprite suffix: the enum name itself, except that the start and end
    /// pieces become START and END, and each reversed turn borrows its partner's name. A value with
    /// no enum name yields null from `Enum.GetName`, and concatenating null adds nothing.
    /// </summary>
    private string GetSuffix(RoadCategory c)
    {
        string suffix = Enum.GetName(typeof(RoadCategory), c);
        if (suffix == "EAST_OUT")
        {
            suffix = "START";
        }
        else if (suffix == "WEST_IN")
        {
            suffix = "END";
        }
        else if (suffix == "EIWO")
        {
            suffix = "WIEO";
        }
        else if (suffix == "NISO")
        {
            suffix = "SINO";
        }
        else if (suffix == "NIEO")
        {
            suffix = "EINO";
        }
        else if (suffix == "EISO")
        {
            suffix = "SIEO";
        }
        else if (suffix == "WINO")
        {
            suffix = "NIWO";
        }
        else if (suffix == "WISO")
        {
            suffix = "SIWO";
        }
        return suffix;
    }

    /// <summary>
    /// Returns the local point at fraction `val` along the piece, with 0 at the entry and 1 at the
    /// exit. Straight pieces move linearly across the atlas width or height; curves follow a
    /// quarter circle.
    /// </summary>
    public Vector3 GetPosition(float val)
    {
        UISpriteData data = _dot.GetAtlasSprite();
        Vector3 pos = transform.localPosition;

        // Holds a quarter turn, so `val` from 0 to 1 sweeps the angle from 0 to 90 degrees.
        float PI = Mathf.PI / 2;

        // Arc radius is the sprite width minus half the road thickness. For example, width 100 and
        // thickness 60 give 70.
        int offsetRadius = data.width - (int)width / 2;
        switch (_category)
        {
            case RoadCategory.WEST_IN:
            case RoadCategory.WIEO:
            case RoadCategory.EAST_OUT:
                // For example, with sprite width 200 and val 0.25: x = pos.x - 100 + 50 = pos.x -
                // 50.
                pos.x = pos.x - data.width / 2 + data.width * val;
                break;

            case RoadCategory.EIWO:
                pos.x = pos.x - data.width / 2 + data.width * (1 - val);
                break;

            case RoadCategory.SINO:
                pos.y = pos.y - data.height / 2 + data.height * val;
                break;

            case RoadCategory.NISO:
                pos.y = pos.y - data.height / 2 + data.height * (1 - val);
                break;

            case RoadCategory.SIWO:
                // Quarter arc centred on the sprite's bottom-left corner. With w = h = 100 and
                // radius 70, val 0 gives (pos.x + 20, pos.y - 50) and val 1 gives (pos.x - 50,
                // pos.y + 20); the other curves flip signs for other corners.
                pos.x = pos.x - (data.width / 2 - offsetRadius * Mathf.Cos(val * PI));
                pos.y = pos.y - (data.height / 2 - offsetRadius * Mathf.Sin(val * PI));
                break;

            case RoadCategory.WISO:
                // Same arc as `SIWO` traversed backwards via `1 - val`, matching the inverted fill
                // the setter gives this category.
                pos.x = pos.x - (data.width / 2 - offsetRadius * Mathf.Cos((1 - val) * PI));
                pos.y = pos.y - (data.height / 2 - offsetRadius * Mathf.Sin((1 - val) * PI));
                break;

            case RoadCategory.SIEO:
                pos.x = pos.x + (data.width / 2 - offsetRadius * Mathf.Cos(val * PI));
                pos.y = pos.y - (data.height / 2 - offsetRadius * Mathf.Sin(val * PI));
                break;

            case RoadCategory.EISO:
                pos.x = pos.x + (data.width / 2 - offsetRadius * Mathf.Cos((1 - val) * PI));
                pos.y = pos.y - (data.height / 2 - offsetRadius * Mathf.Sin((1 - val) * PI));
                break;

            case RoadCategory.NIEO:
                pos.x = pos.x + (data.width / 2 - offsetRadius * Mathf.Cos(val * PI));
                pos.y = pos.y + (data.height / 2 - offsetRadius * Mathf.Sin(val * PI));
                break;

            case RoadCategory.EINO:
                pos.x = pos.x + (data.width / 2 - offsetRadius * Mathf.Cos((1 - val) * PI));
                pos.y = pos.y + (data.height / 2 - offsetRadius * Mathf.Sin((1 - val) * PI));
                break;

            case RoadCategory.NIWO:
                pos.x = pos.x - (data.width / 2 - offsetRadius * Mathf.Cos(val * PI));
                pos.y = pos.y + (data.height / 2 - offsetRadius * Mathf.Sin(val * PI));
                break;

            case RoadCategory.WINO:
                pos.x = pos.x - (data.width / 2 - offsetRadius * Mathf.Cos((1 - val) * PI));
                pos.y = pos.y + (data.height / 2 - offsetRadius * Mathf.Sin((1 - val) * PI));
                break;
        }
        return pos;
    }

    /// <summary>
    /// Computes the local position for the following piece's transform so its dot joins this one.
    /// The first switch moves from this piece's centre to its exit edge, and the second moves from
    /// that edge by half of the next sprite's size.
    /// </summary>
    public Vector3 GetNextPosition(RoadCategory next)
    {
        string prefix = _prefix + "_dot_" + GetSuffix(next);

        UISpriteData current = _dot.GetAtlasSprite();
        // The next sprite is looked up by the same name the `category` setter would build for
        // `next`, so the atlas must contain that sprite.
        UISpriteData currentNext = _dot.atlas.GetSprite(prefix);
        Vector3 pos = transform.localPosition;
        // Categories without a case here (`NONE`, `WEST_IN`) leave the position at this piece's
        // centre.
        switch (category)
        {
            case RoadCategory.EAST_OUT:
            case RoadCategory.WIEO:
                pos.x += current.width / 2 - offset;
                pos.y += current.height / 2;
                break;

            case RoadCategory.EIWO:
                pos.x -= current.width / 2 - offset;
                pos.y += current.height / 2;
                break;

            case RoadCategory.SINO:
                pos.x -= current.width / 2;
                pos.y += current.height / 2 - offset;
                break;

            case RoadCategory.NISO:
                pos.x -= current.width / 2;
                pos.y -= current.height / 2 - offset;
                break;

            case RoadCategory.NIEO:
                pos.x += current.width / 2 - offset;
                // Curved exits subtract the road thickness instead of the one-unit overlap,
                // placing the join one road width back from that edge.
                pos.y -= current.height / 2 - width;
                break;

            case RoadCategory.EINO:
                pos.x -= current.width / 2;
                pos.y += current.height / 2 - offset;
                break;

            case RoadCategory.EISO:
                pos.x -= current.width / 2;
                pos.y -= current.height / 2 - offset;
                break;

            case RoadCategory.SIEO:
                pos.x += current.width / 2 - offset;
                pos.y += current.height / 2;
                break;

            case RoadCategory.WINO:
                pos.x += current.width / 2 - width;
                pos.y += current.height / 2 - offset;
                break;

            case RoadCategory.NIWO:
                pos.x -= current.width / 2 - offset;
                pos.y -= current.height / 2 - width;
                break;

            case RoadCategory.WISO:
                pos.x += current.width / 2 - width;
                pos.y -= current.height / 2 - offset;
                break;

            case RoadCategory.SIWO:
                pos.x -= current.width / 2 - offset;
                pos.y += current.height / 2;
                break;
        }

        // Entry offsets use the next sprite's atlas size; `EAST_OUT` and `NONE` have no case, so
        // no second shift is applied.
        switch (next)
        {
            case RoadCategory.WEST_IN:
            case RoadCategory.WIEO:
                pos.x += currentNext.width / 2;
                pos.y -= currentNext.height / 2;
                break;

            case RoadCategory.EIWO:
                pos.x -= currentNext.width / 2;
                pos.y -= currentNext.height / 2;
                break;

            case RoadCategory.SINO:
                pos.x += currentNext.width / 2;
                pos.y += currentNext.height / 2;
                break;

            case RoadCategory.NISO:
                pos.x += currentNext.width / 2;
                pos.y -= currentNext.height / 2;
                break;

            case RoadCategory.NIEO:
                pos.x += currentNext.width / 2;
                pos.y -= currentNext.height / 2;
                break;

            case RoadCategory.EINO:
                pos.x -= currentNext.width / 2;
                pos.y += currentNext.height / 2 - width;
                break;

            case RoadCategory.EISO:
                pos.x -= currentNext.width / 2;
                pos.y -= currentNext.height / 2;
                break;

            case RoadCategory.SIEO:
                pos.x += currentNext.width / 2;
                pos.y += currentNext.height / 2;
                break;

            case RoadCategory.WINO:
                pos.x += currentNext.width / 2;
                pos.y += currentNext.height / 2 - width;
                break;

            case RoadCategory.NIWO:
                pos.x -= currentNext.width / 2 - width;
                pos.y -= currentNext.height / 2;
                break;

            case RoadCategory.WISO:
                pos.x += currentNext.width / 2;
                pos.y -= currentNext.height / 2;
                break;

            case RoadCategory.SIWO:
                pos.x -= currentNext.width / 2 - width;
                pos.y += currentNext.height / 2;
                break;
        }

        return pos;
    }

    /// <summary>
    /// The getter always returns the fill amount, even for `NONE` pieces, whose setter writes alpha
    /// instead.
    /// </summary>
    public float value
    {
        get
        {
            return _line.fillAmount;
        }
        set
        {
            // At 0 or below only the dot shows. At 1 or above the line replaces the dot, except on
            // the start and end pieces, whose stretched dot stays visible. In between both show.
            if (value <= 0)
            {
                _line.gameObject.SetActive(false);
                _dot.gameObject.SetActive(true);
            }
            else if (value >= 1)
            {
                _line.gameObject.SetActive(true);
                if (category == RoadCategory.EAST_OUT || category == RoadCategory.WEST_IN)
                {
                    _dot.gameObject.SetActive(true);
                }
                else
                {
                    _dot.gameObject.SetActive(false);
                }
            }
            else
            {
                _line.gameObject.SetActive(true);
                _dot.gameObject.SetActive(true);
            }

            // `value` is passed through unclamped to fill amount or alpha.
            if (!_isAlphaAnim)
            {
                _line.fillAmount = value;
            }
            else
            {
                _line.alpha = value;
            }
        }
    }

    public void OnDestroy()
    {
        _dot = null;
        _line = null;
    }

    /// <summary>
    /// Order matters: the position and `_prefix` must be set before `category`, because its setter
    /// builds sprite names and `AttuneToWindow` reads `localPosition`. Reparenting comes first so
    /// `localPosition` is relative to the controller.
    /// </summary>
    public void Init(int index, RoadData data, HorizontalRoadController control)
    {
        _index = index;
        _control = control;
        transform.parent = control.transform;
        transform.localScale = Vector3.one;
        transform.localPosition = data.pos;
        _prefix = data.prefix;
        category = (RoadCategory)data.category;

        // Only `NONE` pieces keep a saved rotation; directional pieces are forced upright because
        // their art and offsets assume no rotation.
        if (category == RoadCategory.NONE)
        {
            transform.localEulerAngles = data.angle;
        }
        else
        {
            transform.localEulerAngles = Vector3.zero;
        }

        // Tells both widgets their parent changed after the reparent.
        _dot.ParentHasChanged();
        _line.ParentHasChanged();

        // In the level tool, a collider sized to the widget is added or refreshed so the road
        // receives clicks, and drag scrolling is disabled on it.
        if (NewStageLevelTool.instance != null)
        {
            BoxCollider collider = GetComponent<BoxCollider>();
            if (collider == null)
            {
                NGUITools.AddWidgetCollider(gameObject);
            }
            else
            {
                NGUITools.UpdateWidgetCollider(gameObject);
            }
            UIDragScrollView dragScroll = GetComponent<UIDragScrollView>();
            if (dragScroll != null)
            {
                dragScroll.enabled = false;
            }
        }
    }

    /// <summary>
    /// Only prefix, category, position and angle are written out.
    /// </summary>
    public RoadData GetData()
    {
        return new RoadData()
        {
            prefix = _prefix,
            category = (int)category,
            pos = transform.localPosition,
            angle = transform.localEulerAngles
        };
    }

    /// <summary>
    /// Right click hands control to the controller. Left click starts a coroutine that forwards key
    /// presses for as long as the button is held.
    /// </summary>
    public void OnButtonPressed()
    {
        Logger.Log("OnButtonPressed");
        if (NewStageLevelTool.instance != null)
        {
            if (Input.GetMouseButtonDown(1) && _control != null)
            {
                _control.OnMouseMove();
            }
            else if (Input.GetMouseButtonDown(0))
            {
                StartCoroutine(_onButtonPressed());
            }
        }
    }

    public void OnButtonUpArrow()
    {
        if (_control != null)
        {
            _control.OnButtonUpArrow(_index);
        }
    }

    public void OnButtonDownArrow()
    {
        if (_control != null)
        {
            _control.OnButtonDownArrow(_index);
        }
    }

    public void OnButtonLeftArrow()
    {
        if (_control != null)
        {
            _control.OnButtonLeftArrow(_index);
        }
    }

    public void OnButtonRightArrow()
    {
        if (_control != null)
        {
            _control.OnButtonRightArrow(_index);
        }
    }

    public void OnButtonW()
    {
        Logger.Log("OnButtonW");
        if (_control != null)
        {
            _control.OnButtonW(_index);
        }
    }

    public void OnButtonS()
    {
        Logger.Log("OnButtonS");
        if (_control != null)
        {
            _control.OnButtonS(_index);
        }
    }

    public void OnButtonA()
    {
        Logger.Log("OnButtonA");
        if (_control != null)
        {
            _control.OnButtonA(_index);
        }
    }

    public void OnButtonD()
    {
        Logger.Log("OnButtonD");
        if (_control != null)
        {
            _control.OnButtonD(_index);
        }
    }

    public void OnButtonC()
    {
        if (_control != null)
        {
            _control.OnButtonC(_index);
        }
    }

    public void OnButtonComma()
    {
        if (_control != null)
        {
            _control.OnButtonComma(_index);
        }
    }

    public void OnButtonPerid()
    {
        if (_control != null)
        {
            _control.OnButtonPerid(_index);
        }
    }

    public void OnButtonBackSpace()
    {
        if (_control != null)
        {
            _control.OnButtonBackSpace(_index);
        }
    }

    public void OnButtonDelete()
    {
        if (_control != null)
        {
            _control.OnButtonDelete(_index);
        }
    }

    /// <summary>
    /// Waits one frame before each check, so only keys pressed while the left button stays down are
    /// seen. The else-if chain forwards at most one key per frame.
    /// </summary>
    IEnumerator _onButtonPressed()
    {
        while (Input.GetMouseButton(0))
        {
            yield return null;
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                OnButtonUpArrow();
            }
            else if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                OnButtonDownArrow();
            }
            else if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                OnButtonRightArrow();
            }
            else if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                OnButtonLeftArrow();
            }
            else if (Input.GetKeyDown(KeyCode.W))
            {
                OnButtonW();
            }
            else if (Input.GetKeyDown(KeyCode.S))
            {
                OnButtonS();
            }
            else if (Input.GetKeyDown(KeyCode.A))
            {
                OnButtonA();
            }
            else if (Input.GetKeyDown(KeyCode.D))
            {
                OnButtonD();
            }
            else if (Input.GetKeyDown(KeyCode.C))
            {
                OnButtonC();
            }
            else if (Input.GetKeyDown(KeyCode.Comma))//,
            {
                OnButtonComma();
            }
            else if (Input.GetKeyDown(KeyCode.Period))//.  
            {
                OnButtonPerid();
            }
            else if (Input.GetKeyDown(KeyCode.Backspace))//backspace
            {
                OnButtonBackSpace();
            }
            else if (Input.GetKeyDown(KeyCode.Delete))//Delete
            {
                Logger.Log("GetKeyDown(KeyCode.Delete)");
                OnButtonDelete();
                // Delete ends the loop at once, so the stage is saved right after the road is
                // removed.
                break;
            }
        }
        // Reached when the button is released or after Delete; saves the stage whenever a
        // `HorizontalStageController` instance exists.
        if (HorizontalStageController.instance != null)
        {
            HorizontalStageController.instance.SaveStage();
        }
        yield break;
    }

    public void Update()
    {
    }
}
