/*
 * Wraps a looping sprite animation as a stage decoration. Frame rate and sprite name prefix come
 * from SpriteData on Init and are read back from the animation in GetData. The W and S buttons
 * step the frame rate by one within 1 to 60, and BackSpace restores 10 fps after the base
 * handling.
 */
using UnityEngine;

public class HorizontalSprite : HorizontalDeco {

    public const int MAX_FPS = 60;
    public const int MIN_FPS = 1;

    [SerializeField]
    private UISpriteAnimation _ani;

    public UISpriteAnimation ani
    {
        get { return _ani; }
    }

    /// <summary>
    /// The value BackSpace restores; it matches the fps given to new sprites when they are created
    /// from the ingredient panel.
    /// </summary>
    private int _defaultFPS = 10;

    public override void Init(LobbyData data, Transform anchor, HorizontalStage control = null){
        base.Init(data,anchor);

        // The data must be a SpriteData, or the cast throws.
        SpriteData spriteData = (SpriteData)data;
        ani.framesPerSecond = spriteData.fps;
        ani.namePrefix = spriteData.spriteName;
        ani.loop = true;
        ani.loopCount = -1;
    }

    public override LobbyData MakeNewData(){
        SpriteData data = new SpriteData();
        return data;
    }

    public override LobbyData GetData() {
        // The base data is cast to SpriteData, which relies on MakeNewData creating that type.
        SpriteData spriteData = (SpriteData)base.GetData();
        spriteData.fps = ani.framesPerSecond;
        spriteData.spriteName = ani.namePrefix;
        return spriteData;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        _ani = null;
    }

    public override void OnButtonW()
    {
        int fps = ani.framesPerSecond;
        fps++;
        // Clamping here means repeated presses stop at 60 fps instead of going past it.
        if (fps > MAX_FPS)
        {
            fps = MAX_FPS;
        }
        ani.framesPerSecond = fps;
    }

    public override void OnButtonS()
    {
        int fps = ani.framesPerSecond;
        fps--;
        if (fps < MIN_FPS)
        {
            fps = MIN_FPS;
        }
        ani.framesPerSecond = fps;
    }

    public override void OnButtonBackSpace()
    {
        base.OnButtonBackSpace();
        ani.framesPerSecond = _defaultFPS;
    }
}
