/*
 * A lobby button built on HorizontalObject that drives a UISprite, a UIButton, a collider, an
 * optional Animation and a photo box for player photos. Init reads a ButtonData into the sprite
 * name, depth and value, and GetData writes those same three fields back, so the two round-trip.
 * Setting spriteName passes the name through the overridable UpdateSpriteTexture into the sprite
 * and every button state. While NewStageLevelTool.instance exists, ActivateButton does nothing and
 * Start turns off drag scrolling.
 */
using UnityEngine;
using RENVIVIA;
using XLua;

[GenDelegateBridge]
[Hotfix]
public class HorizontalButton : HorizontalObject
{
    [SerializeField]
    private Animation _anim;

    [HideInInspector]
    public HorizontalStage _stage;

    [SerializeField]
    private UISprite _sprite;

    [SerializeField]
    private UIButton _btn;

    public BoxCollider _colliderButton;

    public HorizontalPhotoBox _photoBox;
    
    /// <summary>
    /// Backing field for spriteName; it reaches the visuals only through UpdateSpriteTexture.
    /// </summary>
    private string _spriteName;

    private float _value;

    private const float MIN_VALUE = 0f;

    private const float MAX_VALUE = 0.99f;

    public UISprite sprite
    {
        get
        {
            return this._sprite;
        }
    }

    public UIButton btn
    {
        get
        {
            return this._btn;
        }
    }

    public string spriteName
    {
        get
        {
            return this._spriteName;
        }
        set
        {
            this._spriteName = value;
            // Subclasses may override UpdateSpriteTexture to do nothing, as HorizontalGate does,
            // so the stored name and the shown sprite can differ.
            this.UpdateSpriteTexture();
        }
    }

    /// <summary>
    /// Reads and writes the UISprite depth directly, so GetData saves whatever depth the sprite has
    /// at that moment.
    /// </summary>
    public virtual int depth
    {
        get
        {
            return this._sprite.depth;
        }
        set
        {
            this._sprite.depth = value;
        }
    }

    public virtual Vector3 GetLocalButtonPosition()
    {
        return base.transform.localPosition;
    }

    public virtual Vector3 GetGlobalButtonPosition()
    {
        return base.transform.position;
    }

    public virtual void ShowButton()
    {
        if (!this.btn.gameObject.activeSelf)
        {
            this.btn.gameObject.SetActive(true);
        }
    }

    public virtual void HideButton()
    {
        if (this.btn.gameObject.activeSelf)
        {
            this.btn.gameObject.SetActive(false);
        }
    }

    public void ActivateButton(bool active)
    {
        // While the level tool exists, visibility is left as it is, so neither show, animation nor
        // hide runs.
        if (NewStageLevelTool.instance)
        {
            return;
        }
        if (active)
        {
            this.ShowButton();
            // The button is shown first so the animation plays on an active object.
            this.playAni();
        }
        else
        {
            this.HideButton();
        }
    }

    public virtual void playAni()
    {
        if (this._anim != null)
        {
            // Stopping before Play rewinds a clip that is already running, so each call replays it
            // from the start.
            this._anim.Stop();
        }
        if (this._anim != null)
        {
            this._anim.Play();
        }
    }

    public virtual void InitButtonAnim()
    {
        if (this._anim != null)
        {
            this._anim.Stop();
        }
        // Stop alone leaves the button at whatever scale the clip had reached, so the scale is
        // reset to one here.
        this.btn.transform.localScale = Vector3.one;
    }

    public virtual void UpdateSpriteTexture()
    {
        this.SetSpriteTexture(this._spriteName);
    }

    public void SetSpriteTexture(string name)
    {
        // The same name goes to the sprite and all four UIButton states, so pressing, hovering or
        // disabling never swaps the image; MakePixelPerfect then sizes the sprite to that image.
        this._sprite.spriteName = name;
        this._btn.normalSprite = name;
        this._btn.pressedSprite = name;
        this._btn.hoverSprite = name;
        this._btn.disabledSprite = name;
        this._sprite.MakePixelPerfect();
    }

    public bool IsEnabled
    {
        get
        {
            return this._btn.isEnabled;
        }
    }

    public virtual void SetEnable(bool enable)
    {
        // The collider is switched too, so a disabled button also stops receiving clicks.
        this._btn.isEnabled = enable;
        this._colliderButton.enabled = enable;
    }

    public float value
    {
        get
        {
            return this._value;
        }
        set
        {
            this._value = value;
        }
    }

    [DoNotToLua]
    public override void OnDestroy()
    {
        base.OnDestroy();
        // RemoveAll works through _photoBox, so it must run before the references are cleared.
        this.RemoveAll();
        this._stage = null;
        this._sprite = null;
        this._btn = null;
        this._anim = null;
        this._photoBox = null;
        this._colliderButton = null;
    }

    public override void Start()
    {
        base.Start();
        // In the level tool the drag-scroll component is turned off, so dragging this button does
        // not scroll its view.
        if (NewStageLevelTool.instance != null)
        {
            UIDragScrollView componentInChildren = base.GetComponentInChildren<UIDragScrollView>();
            if (componentInChildren != null)
            {
                componentInChildren.enabled = false;
            }
        }
    }

    public override void Init(LobbyData data, Transform anchor, HorizontalStage stage = null)
    {
        // Null is passed up for the stage; the stage is stored below, and only when data is
        // non-null.
        base.Init(data, anchor, null);
        this.RemoveAll();
        if (data != null)
        {
            this._stage = stage;
            // data must be a ButtonData; any other LobbyData type throws an invalid cast here.
            ButtonData buttonData = (ButtonData)((object)data);
            this.spriteName = buttonData.spriteName;
            this.depth = buttonData.depth;
            this.value = buttonData.value;
            // Runs after the sprite and depth are applied, so child widgets refresh against their
            // parent with the new values.
            this.ParentHasChanged();
        }
    }

    public void ParentHasChanged()
    {
        UIWidget[] componentsInChildren = base.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget uiwidget in componentsInChildren)
        {
            uiwidget.ParentHasChanged();
        }
    }

    public override LobbyData MakeNewData()
    {
        return new ButtonData();
    }

    public override LobbyData GetData()
    {
        // The base result is cast to ButtonData and filled with the current sprite name, depth and
        // value, which Init reads back.
        ButtonData buttonData = (ButtonData)((object)base.GetData());
        buttonData.spriteName = this.spriteName;
        buttonData.depth = this.depth;
        buttonData.value = this.value;
        return buttonData;
    }

    public virtual void ShowOpenEffect()
    {
    }

    public override void OnButtonD()
    {
    }

    public override void OnButtonA()
    {
    }

    public virtual void RemoveAll()
    {
        if (this._photoBox != null)
        {
            this._photoBox.RemoveAll();
        }
    }

    public virtual void SetPhoto(int level, bool isMyPos = false, bool isManScene = true)
    {
        if (this._photoBox == null)
        {
            Logger.Log("Photo Box is null : " + base.GetType());
            return;
        }
        Vector3 localPosition = base.transform.localPosition;
        // Example: a local x of 200 gives isRight true, while 130 or less gives false.
        bool isRight = localPosition.x > 130f;
        this._photoBox.SetPhoto(level, isMyPos, isRight, isManScene);
    }

    public virtual void setInviteBtn(bool val)
    {
        this._photoBox.setInviteBtn(val);
    }
}
