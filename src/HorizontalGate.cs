/*
 * A gate button derived from HorizontalButton. Init sets up the photo box, marking it as the
 * player's position when the level tool is open or when this locked stage holds the last played
 * level, and hides the gate when its stage is unlocked. ShowOpenEffect reactivates the gate and
 * runs a coroutine that plays the unlock sound, the animation, the part object and a pooled sprite
 * effect. A click plays a press animation with input blocked, then sends a
 * REQ_GetStageOpenFriendHelpTimes request for the next stage.
 */
using System;
using System.Collections;
using UnityEngine;
using RENVIVIA;
using XLua;

[GenDelegateBridge]
[Hotfix]
public class HorizontalGate : HorizontalButton
{
    [SerializeField]
    private GameObject _lockEffect;

    [SerializeField]
    private GameObject _partObj;

    private string _lockedName;

    private string _unlockedName;

    public bool isLocked
    {
        get
        {
            // A gate with no stage counts as locked.
            return this._stage == null || this._stage.isLocked;
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        this._lockEffect = null;
        this._partObj = null;
    }

    public override int depth
    {
        get
        {
            return base.depth;
        }
        set
        {
            base.depth = value;
        }
    }

    public override void Init(LobbyData data, Transform anchor, HorizontalStage control = null)
    {
        base.Init(data, anchor, control);
        // _partObj stays hidden until the open effect turns it on.
        this._partObj.SetActive(false);
        if (NewStageLevelTool.instance != null || (this._stage != null && this._stage.isLocked && this._stage.Index == this._stage._controller.GetStageIndex(LPCommon.instance.lastLevel)))
        {
            this.SetPhoto(0, true, true);
        }
        else
        {
            this.SetPhoto(0, false, true);
        }
        if (this._stage != null && !this._stage.isLocked)
        {
            base.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Left empty so that setting spriteName stores the name without changing the gate's sprite.
    /// </summary>
    public override void UpdateSpriteTexture()
    {
    }

    public void OpenGate()
    {
        Speaker.instance.Play(SoundTags.IG_FX_OPEN_GATE);
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// Empty so ActivateButton does not animate the gate; the open effect calls base.playAni
    /// directly instead.
    /// </summary>
    public override void playAni()
    {
    }

    public override void ShowOpenEffect()
    {
        base.gameObject.SetActive(true);
        // The object is activated first because a coroutine cannot start on an inactive
        // GameObject.
        base.StartCoroutine("_showOpenEffect");
    }

    private IEnumerator _showOpenEffect()
    {
        // Waits one frame after activation before playing anything.
        yield return null;

        Speaker.instance.Play(SoundTags.U_UNLOCKAREA);
        base.playAni();
        _lockEffect.GetComponent<Animator>().enabled = true;
        _partObj.SetActive(true);
        
        
        if (NewLobbyControl.instance)
        {
            if (NewLobbyControl.instance.flyweights)
            {
                // The effect is borrowed from the lobby's flyweight pool, then parented under the
                // gate at zero offset and unit scale.
                GameObject medalEffect = (GameObject)NewLobbyControl.instance.flyweights.Acquire(10);

                if (medalEffect != null)
                {
                    medalEffect.transform.parent = transform;
                    medalEffect.transform.localPosition = Vector3.zero;
                    medalEffect.transform.localScale = Vector3.one;

                    UISprite fxSprite = medalEffect.GetComponent<UISprite>();
                    fxSprite.ParentHasChanged();

                    UISpriteAnimation spAnim = medalEffect.GetComponent<UISpriteAnimation>();

                    spAnim.Reset();

                    // The coroutine waits here until the sprite animation finishes, so the effect
                    // goes back to the pool only afterwards.
                    while (spAnim.isPlaying)
                    {
                        yield return null;
                    }
                    spAnim.StopAnimation();
                }
                else
                {
                    Logger.Log("HorizontalMedalEffect is null !!!!!!!!!!!!!!!!!!!!");
                }

                if (NewLobbyControl.instance.flyweights)
                {
                    NewLobbyControl.instance.flyweights.Release(medalEffect);
                }
            }
        }
    }

    public override LobbyData MakeNewData()
    {
        return new GateData();
    }

    public override LobbyData GetData()
    {
        return (GateData)base.GetData();
    }

    public void OnButtonClickedGate()
    {
        if (NewStageLevelTool.instance == null)
        {
            // Clicks are ignored while the level tool exists.
            base.StartCoroutine(OnOpenChapter());
        }
    }

    private IEnumerator OnOpenChapter()
    {
        Speaker.instance.Play(SoundTags.IG_FX_LEVEL_CLICK);
        Animation component = base.GetComponent<Animation>();
        if (component)
        {
            LobbyUIControl.instance.SetInputEnabled(false, true);
            component.Play();
            // Input stays blocked for half the button_press clip length; a 0.4 second clip blocks
            // it for 0.2 seconds.
            yield return new WaitForSeconds(component["button_press"].length * 0.5F);
            LobbyUIControl.instance.SetInputEnabled(true, true);
        }

        REQ_GetStageOpenFriendHelpTimes reqOpenFriendHelpTimes = new REQ_GetStageOpenFriendHelpTimes();
        reqOpenFriendHelpTimes.nUserNo = LPCommon.instance.user._number;
        // The request names the stage after this gate's stage, so a stage index of 4 sends 5.
        reqOpenFriendHelpTimes.nUnlockStage = (ushort)(_stage.GetStageData().index + 1);
        NetworkController.instance.HttpAsyncCall(reqOpenFriendHelpTimes, true, false, -1L, "rest/");
    }

    public override void OnMouseMove()
    {
        base.OnMouseMove();
    }

    public override void OnButtonDelete()
    {
    }
}
