/*
 * Manages a modal popup's show and hide cycle. ShowPopup places the popup above whatever
 * PopupManager reports as the top popup by raising its UIPanel depth and the numeric sorting layer
 * of its LPRenderGroup. It then activates the popup, registers it with PopupManager and plays one
 * show effect. Hiding runs the matching reverse effect, then a coroutine unregisters the popup,
 * reparents it under PopupManager's popup transform, deactivates it and fires the close callbacks.
 * The close flag and the escape-blocking flags are shared across all these paths, and the
 * inherited daily refresh starts on show and stops on hide or application pause.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// The attribute guarantees an LPRenderGroup is present, which the renderGroup property and the
/// sorting-layer arithmetic in ShowPopup rely on.
/// </summary>
[RequireComponent(typeof(LPRenderGroup))]
public class LPCommonPopup : LPDailyRefresh
{
    [HideInInspector]
	public UIPanel panel;
    /// <summary>
    /// Awake fills this with the runtime type name, so a subclass reports its own class name from
    /// GetName unless it overrides GetName.
    /// </summary>
    private string _popupName = null;
    public GameObject _popup;
    public GameObject _ranking;
    /// <summary>
    /// Show and hide check the effect flags in the order slide-side, slide-down, scale; the first
    /// true flag wins and the rest are ignored.
    /// </summary>
    public bool _slideSideEff = false;
    public bool _scaleEff = false;
    public bool _slideDownEff = false;
    /// <summary>
    /// On show, this is used only when the GameObject has no UITweener; clips named popup_appear
    /// and popup_disappear are preferred over the default clip.
    /// </summary>
    public Animation _popupAni;
    /// <summary>
    /// When true, a hide that does not ignore delegates only runs the callbacks and returns, so the
    /// popup stays visible and registered; every SetDelegate call overwrites this flag.
    /// </summary>
    public bool _doOnlyDelegate = false;

    /// <summary>
    /// Start delay passed only to the slide and scale show effects; the tween and Animation
    /// fallbacks do not use it.
    /// </summary>
    [HideInInspector]
    public float builtInShowEffectDelay = 0f;

    /// <summary>
    /// A multicast callback that DoDelegate invokes once and then clears, so each registered
    /// callback fires at most once.
    /// </summary>
    protected Action _closed;
    protected Transform _popupTrans;

    // 界面动画开始播放到完全播放完毕用时秒数, 如果为负数则尝试播放npgui动画播放完毕用时
    private float _NGUIRunTS = -1;

    private LPRenderGroup _renerGroup;

    private bool _ignoreEscape = false;
    /// <summary>
    /// True while a show effect and its completedDelay are running; ShowAction or ShowIPhoneAction
    /// clears it when they finish.
    /// </summary>
    private bool _ignoreEscapeAutoSet = false;
    /// <summary>
    /// HidePopup and OnClosePopupButtonClicked both check this to avoid hiding twice; ShowPopup
    /// resets it to false.
    /// </summary>
    protected bool close = false;

    // 标记该界面是否需要跨天刷新, 用法如下:
    // 继承该父类的子类, 在show方法中, 将needDayRefresh设置为正确的值, 
    // 如果界面是一个不可能存在超过24小时的界面, 比如匹配界面, 不需要每日刷新的界面
    // 则将其设置为false
    // 而如果是一个可能会存在超过24小时的界面, 需要每日刷新的界面, 比如说排行榜
    // 则将其设置为true
    protected bool needDayRefresh = false;
    
    /// <summary>
    /// Caches the panel and transform; ShowPopup fetches them again if they are still null.
    /// </summary>
    public virtual void Awake()
	{
		panel = gameObject.GetComponent<UIPanel>();
		_popupTrans = this.transform;
        _popupName = this.GetType().Name;
    }

	public virtual void OnDestroy()
	{
        _popup = null;
        panel = null;
        _ranking = null;
        panel = null;
        _popupTrans = null;
    }

    public virtual bool GetIsModal()
    {
        return true;
    }

    /// <summary>
    /// When the current top popup returns true here, a newly shown popup takes that popup's place
    /// and pushes it higher, so it stays in front.
    /// </summary>
    public virtual bool GetIsAlwaysOnTop()
    {
        return false;
    }

    public virtual string GetName()
    {
        return _popupName;
    }

    /// <summary>
    /// Reports true if either the manual flag or the automatic show-time flag is set; the setter
    /// changes only the manual flag.
    /// </summary>
    public bool ignoreEscape
    {
        get
        {
            return _ignoreEscape || _ignoreEscapeAutoSet;
        }
        set
        {
            _ignoreEscape = value;
        }
    }

    /// <summary>
    /// Looks up the required LPRenderGroup on first use and caches it.
    /// </summary>
    public LPRenderGroup renderGroup
    {
        get
        {
            if (_renerGroup == null)
            {
                _renerGroup = gameObject.GetComponent<LPRenderGroup>();
            }
            return _renerGroup;
        }
    }

    /// <summary>
    /// Appends closed to the existing chain instead of replacing it; a null closed adds nothing but
    /// still overwrites _doOnlyDelegate.
    /// </summary>
    public void SetDelegate(Action closed, bool doOnlyDelegate = false)
    {
        if (closed != null)
        {
            if (_closed == null)
            {
                _closed = closed;
            }
            else
            {
                _closed += closed;
            }
        }
        _doOnlyDelegate = doOnlyDelegate;
    }

    public void DoDelegate()
    {
        if (_closed!=null)
        {
            _closed();
            // The chain is cleared after the call, so a second hide or DoDelegate does not repeat
            // the callbacks.
            _closed = null;
        }
    }

    //这个是为了调用HidePopupAction方法后原有的回调方法会被执行，基本上没影响，但是在FB分享的情况下会走两遍(FB回调里边使用DoEvents方法，会导致协程的实际执行),原回调方法并非无用，对于不同的界面调用情况不同
    public void ClearDelegate()
    {
        _closed = null;
    }

    public void HidePopup()
    {
        HidePopup(false, false);
    }

    public void HidePopup(bool ignoreDelegate, bool ignoreAnim)
    {
        // Returns early if the popup is inactive or a hide has already started, so a second hide
        // does nothing.
        if (gameObject == null || gameObject.activeSelf == false || close)
        {
            return;
        }

        NewbieDotController.Send("popup", "hide", GetName(), "");

        if (ignoreAnim)
        {
            HidePopupNoAnim(ignoreDelegate);
        }
        else
        {
            HidePopup(ignoreDelegate);
        }
    }

    private void HidePopupNoAnim(bool ignoreDelegate)
    {
        // In this mode the popup stays open and only the callbacks run.
        if (!ignoreDelegate && _doOnlyDelegate)
        {
            DoDelegate();
            return;
        }

        // Teardown happens at once: unregister, reparent, stop the refresh and deactivate, and
        // only then fire the callbacks.
        PopupManager.instance.RemoveEnablePopup(this);

        _popupTrans.parent = PopupManager.instance.popupTrs;

        StopDailyRefresh();

        if (gameObject)
        {
            gameObject.SetActive(false);
        }
        close = true;

        if (!ignoreDelegate)
        {
            DoDelegate();
        }
    }

    private void HidePopup(bool ignoreDelegate)
    {
        if (!ignoreDelegate && _doOnlyDelegate)
        {
            DoDelegate();
            return;
        }

        StopDailyRefresh();
        // close is set before the effect starts, so clicks during the animation are ignored.
        close = true;

        if (_slideSideEff)
        {
            // Slides the content 800 units to the left over 0.4 s; HideAction(bool) runs when the
            // slide ends.
            AnimatePosition.Do(_popup, EZAnimation.ANIM_MODE.To, new Vector3(-800, 0, 0), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.4f, 0,
                (EZAnimation.CompletionDelegate)null, (EZAnimation anim) =>
                {
                    StartCoroutine(HideAction(ignoreDelegate));
                });
        }
        else if (_slideDownEff)
        {
            AnimatePosition.Do(_popup, EZAnimation.ANIM_MODE.To, new Vector3(0, 1200, 0), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.4f, 0,
                (EZAnimation.CompletionDelegate)null, (EZAnimation anim) =>
                {
                    StartCoroutine(HideAction(ignoreDelegate));
                });
        }
        else if (_scaleEff)
        {
            // Shrinks the content over 0.3 s, then hands off to HideAction(bool).
            AnimateScale.Do(_popup, EZAnimation.ANIM_MODE.By, _popup.transform.localScale, Vector3.zero, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.3f, 0,
                (EZAnimation.CompletionDelegate)null, delegate (EZAnimation anim2)
            {
                StartCoroutine(HideAction(ignoreDelegate));
            });
        }
        else
        {
            // play animation
            if (_NGUIRunTS < 0)
            {
                if (_popupAni)
                {
                    AnimationClip clip = _popupAni.GetClip("popup_disappear");
                    if (clip)
                    {
                        _popupAni.Play(clip.name);
                    }
                    else
                    {
                        _popupAni.Play();
                    }
                }
            }
            else
            {
                UITweener[] tweens = gameObject.GetComponents<UITweener>();
                if (tweens.Length > 0)
                {
                    for (int i = 0; i < tweens.Length; i++)
                    {
                        UITweener tween = tweens[i];
                        tween.PlayReverse();
                    }
                }
            }
            // The Action overload waits for the tween or clip time before teardown, then runs this
            // wrapper.
            StartCoroutine(HideAction(delegate
            {
                if (!ignoreDelegate)
                {
                    DoDelegate();
                }
            }));
        }
    }

    /// <summary>
    /// Teardown for the slide and scale paths: it moves the object to y 1200, waits one frame, then
    /// deactivates it and fires the callbacks unless they are ignored.
    /// </summary>
    protected IEnumerator HideAction(bool ignoreDelegate)
    {
        PopupManager.instance.RemoveEnablePopup(this);

        _popupTrans.parent = PopupManager.instance.popupTrs;

        // 临时代码, 屏幕移到1200以外
	    if (gameObject)
	    {
	        gameObject.transform.localPosition = new Vector3(0, 1200f, 0);
	    }
            
        yield return 0;

        if (gameObject)
        {
            gameObject.SetActive(false);
        }
		if(!ignoreDelegate){
			DoDelegate ();
		}
    }

    public virtual void OnClosePopupButtonClicked()
    {
        // Guarded by close, so clicking during a hide neither replays the sound nor requests a
        // second hide.
        if (!close)
        {
            Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
            PopupManager.instance.HidePopup(this, false, false);
        }
    }


    //completed是打开界面动画播完毕后调用的，completedDelay是在动画播完毕后延后时间再调用completed,有些界面的动画在播放完后还有些内容变化
    public virtual void ShowPopup(Action completed = null, float completedDelay = 0, bool needDayRefresh = false, bool ignoreAnim = false)
    {
        // A popup that is already active is not shown again, and the arguments of the repeated
        // call are dropped.
        if (gameObject.activeSelf)
        {
            return;
        }

        if (GetName() != "LPCommonDialog" && GetName() != "LPCommonShowItems") {
            NewbieDotController.Send("popup", "show", GetName(), "");
        }

        // The refresh flag is stored for OnApplicationPause, and close is reset so the popup can
        // be hidden again.
        this.needDayRefresh = needDayRefresh;
        close = false;

        if (panel == null)
        {
            panel = gameObject.GetComponent<UIPanel>();
        }
        // Stacking example: with no top popup this gets depth 10 and layer "0"; above a normal top
        // popup at depth 20 and layer "1" it gets 30 and "2". The top popup's layer name must
        // parse as an int.
        LPCommonPopup showingPopupDlg = PopupManager.instance.GetTop();

        // setup depth
        if (showingPopupDlg == null || !showingPopupDlg.GetIsAlwaysOnTop())
        {
            if (showingPopupDlg == null)
            {
                panel.depth = 10;
                renderGroup.SetSortingLayerName("0");
            }
            else
            {
                panel.depth = 10 + showingPopupDlg.panel.depth;
                renderGroup.SetSortingLayerName("" + (int.Parse(showingPopupDlg.renderGroup.GetSortingLayerName()) + 1));
            }
        }
        else
        {
            // The popups swap places: with the top popup at 20 and "1", this popup takes 20 and
            // "1", and the top popup moves to 30 and "2".
            panel.depth = showingPopupDlg.panel.depth;
            renderGroup.SetSortingLayerName(showingPopupDlg.renderGroup.GetSortingLayerName());
            showingPopupDlg.panel.depth += 10;
            showingPopupDlg.renderGroup.SetSortingLayerName("" + (int.Parse(showingPopupDlg.renderGroup.GetSortingLayerName()) + 1));
        }

        if (_popupTrans == null)
        {
            _popupTrans = this.transform;
        }

        // The position is reset because hiding leaves the object at y 1200.
        _popupTrans.localPosition = Vector3.zero;

        gameObject.SetActive(true);

        if (this.needDayRefresh)
        {
            StartDailyRefresh();
        }
        PopupManager.instance.AddEnablePopup(this);

		// With ignoreAnim no effect plays; ShowIPhoneAction only waits completedDelay before
		// calling completed.
		if(ignoreAnim){
			StartCoroutine(ShowIPhoneAction(completed, completedDelay));
			return;
		}

        _ignoreEscapeAutoSet = true;

        // setup animation
        if (_slideSideEff)
        {
            // Starts 800 units to the right and slides to the origin over 0.6 s; ShowAction starts
            // only if the popup is still active when the slide ends.
            _popup.transform.localPosition = new Vector3(800, 0, 0);
            AnimatePosition.Do(_popup, EZAnimation.ANIM_MODE.To, Vector3.zero, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BackOut), 0.6f, builtInShowEffectDelay,
                (EZAnimation.CompletionDelegate) null, (EZAnimation end) =>
            {
                _popup.transform.localPosition = Vector3.zero;
                if (this.gameObject.activeSelf)
                {
                    StartCoroutine(ShowAction(completed, completedDelay));
                }
            });
        }
        else if (_slideDownEff)
        {
            _popup.transform.localPosition = new Vector3(0, 1200, 0);
            AnimatePosition.Do(_popup, EZAnimation.ANIM_MODE.To, Vector3.zero, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BackOut), 0.6f, builtInShowEffectDelay,
                (EZAnimation.CompletionDelegate) null, (EZAnimation end) =>
            {
                _popup.transform.localPosition = Vector3.zero;
                if (this.gameObject.activeSelf)
                {
                    StartCoroutine(ShowAction(completed, completedDelay));
                }
            });
        }
        else if (_scaleEff)
        {
            _popup.transform.localPosition = Vector3.zero;
            // The content grows from zero scale over 0.3 s.
            _popup.transform.localScale = Vector3.zero;
            AnimateScale.Do(_popup, EZAnimation.ANIM_MODE.By, Vector3.zero, Vector3.one, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BackOut), 0.3f, builtInShowEffectDelay,
                (EZAnimation.CompletionDelegate) null, (EZAnimation end) =>
            {
                StartCoroutine(ShowAction(completed, completedDelay));
            });
        }
        else
        {
            UITweener[] tweens = gameObject.GetComponents<UITweener>();
            if (tweens.Length > 0)
            {
                for (int i = 0; i < tweens.Length; i++)
                {
                    UITweener tween = tweens[i];
                    tween.PlayForward();
                    // Keeps the largest delay plus duration across all tweens, e.g. 0.1+0.3 and
                    // 0+0.5 give 0.5; the value never decreases on later shows.
                    float ts = tween.delay + tween.duration;
                    if (ts > _NGUIRunTS)
                    {
                        _NGUIRunTS = ts;
                    }
                }
            }
            else if (_popupAni)
            {
                AnimationClip clip = _popupAni.GetClip("popup_appear");
                if (clip)
                {
                    _popupAni.Play(clip.name);
                }
                else
                {
                    _popupAni.Play();
                }
            }

            StartCoroutine(ShowAction(completed, completedDelay));
        }
    }

    /// <summary>
    /// Waits _NGUIRunTS when tweens exist, otherwise the default clip's length, then tears down the
    /// same way as the bool overload and calls completed.
    /// </summary>
    protected IEnumerator HideAction(Action completed)
    {
        UITweener[] tweens = gameObject.GetComponents<UITweener>();
        if (tweens.Length > 0)
        {
            yield return new WaitForSeconds(_NGUIRunTS);
        }
        else if (_popupAni && _popupAni.clip)
        {
            yield return new WaitForSeconds(_popupAni.clip.length);
        }
            
        PopupManager.instance.RemoveEnablePopup(this);

        _popupTrans.parent = PopupManager.instance.popupTrs;

        // 临时代码, 屏幕移到1200以外
	    if (gameObject)
	    {
            gameObject.transform.localPosition = new Vector3(0, 1200f, 0);
	    }

        yield return 0;
            
        if (gameObject)
        {
            gameObject.SetActive(false);
        }
        if (completed!=null)
        {
            completed();
        }
    }

    /// <summary>
    /// Waits for the tween time, or for the default clip's length if the Animation is still
    /// playing, then for completedDelay, before clearing the escape block.
    /// </summary>
    protected IEnumerator ShowAction(Action completed, float completedDelay = 0)
    {
        _ignoreEscapeAutoSet = true;

        if (_NGUIRunTS > 0)
        {
            yield return new WaitForSeconds(_NGUIRunTS);
        }
        else if (_popupAni && _popupAni.isPlaying)
        {
            yield return new WaitForSeconds(_popupAni.clip.length);
        }

        yield return new WaitForSeconds(completedDelay);

        _ignoreEscapeAutoSet = false;

        if (completed != null)
        {
            completed();
        }
    }

	protected IEnumerator ShowIPhoneAction(Action completed, float completedDelay = 0)
	{
		_ignoreEscapeAutoSet = true;

		yield return new WaitForSeconds(completedDelay);

		_ignoreEscapeAutoSet = false;
		if (completed != null)
		{
			completed();
		}
	}

	/// <summary>
	/// For open popups that asked for daily refresh, stops the refresh while the app is paused and
	/// restarts it on resume.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
    {
        if (needDayRefresh && !close)
        {
            if (pauseStatus)
            {
                StopDailyRefresh();
            }
            else
            {
                StartDailyRefresh();
            }
        }
    }

    /// <summary>
    /// Returns the depth a new popup would get: 10 with no top popup, the top popup's depth plus 10
    /// under a normal one, and 10 under an always-on-top popup.
    /// </summary>
    public int getTopDepth()
    {
        LPCommonPopup popup = PopupManager.instance.GetTop();
        if(popup == null || popup.GetIsAlwaysOnTop() == false)
        {
            if(popup == null)
            {
                return 10;
            }else
            {
                return 10 + popup.panel.depth;
            }
        }else
        {
            return 10;
        }
    }
}

/// <summary>
/// Plain serializable settings holding name prefixes, a frame rate and a loop count, edited in the
/// inspector.
/// </summary>
[System.Serializable]
public class SpriteAniInfo
{
    public string[] _namePrefix;
    public int _frameRate;
    public int _loopCount;
}
