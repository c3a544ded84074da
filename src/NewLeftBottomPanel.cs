/*
 * Runs the lobby's lower-left expandable menu: a toggle button opens or collapses a background
 * that holds the bag, setting and sign buttons, animated with iTween scale tweens. Show turns the
 * panel and background on at once and then animates them in. Hide shrinks them, and
 * OnHideTweenComplete turns the objects off once the shrink ends. isShow holds the open state.
 * Opening through the button collapses NewLobbyBottomPanel, which does the same to this panel in
 * return; each finds the other through the static instance set in Awake. While the menu is
 * collapsed, LateUpdate lights a red dot on the toggle when any visible count label holds a
 * positive number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewLeftBottomPanel : LobbyUIBase
{
    public GameObject _hPanel;
    [SerializeField] GameObject _openLBCloseBtn;
    [SerializeField] GameObject _openLBCloseBtnRedDot;
    [SerializeField] UISprite _openedBg;
    /// <summary>
    /// Count labels checked by LateUpdate; a label only counts while its parent object is active.
    /// </summary>
    [SerializeField] UILabel[] _counts;
    [SerializeField] GameObject _signBtn;
    [SerializeField] public GameObject _bagBtn;
    [SerializeField] public UIButton _settingBtn;
    /// <summary>
    /// Assigned in Awake, so other scripts can reach it only after this component has awoken.
    /// </summary>
    public static NewLeftBottomPanel instance { get; private set; }
    private bool isShow = false;
    public LPFunctionIcon[] functionIcons;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Starts collapsed by running the hide completion directly, with no animation.
        OnHideTweenComplete();
    }

    public override void SetHighLight(bool value)
    {
        base.SetHighLight(value);
        // Bitmask test: the panel stays visible when highlighted or when the lobby's uiState
        // includes the BottomUI flag.
        gameObject.SetActive(value || (LobbyUIControl.instance.uiState & UIState.BottomUI) == UIState.BottomUI);
    }

    public void OnOpenCloseBtnClicked()
    {
        // While the block flag is set, clicks are ignored in both directions.
        if (LPCommon.instance.block_leftBottom)
            return;
        if (isShow)
        {
            Hide(true);
        }
        else
        {
            Show(true);
            // Opening this menu collapses the other bottom panel with its animation; closing
            // leaves it alone.
            if (NewLobbyBottomPanel.instance.GetIsShow())
                NewLobbyBottomPanel.instance.Hide(true);
        }
    }

    IEnumerator openedBgAnimation()
    {
        // Pops from zero with an overshoot: 1.1 over 0.1s, then 0.9, 1.05 and 1 at 0.05s each,
        // about 0.25s in all.
        _openedBg.transform.localScale = new Vector3(0, 0, 1);

        float time = 0.1f;
        iTween.ScaleTo(_openedBg.gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "time", time, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(time);
        time = 0.05f;
        iTween.ScaleTo(_openedBg.gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", time, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(time);
        time = 0.05f;
        iTween.ScaleTo(_openedBg.gameObject, iTween.Hash("x", 1.05f, "y", 1.05f, "time", time, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(time);
        time = 0.05f;
        iTween.ScaleTo(_openedBg.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", time, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(time);
    }

    public void Show(bool useTween)
    {
        _hPanel.gameObject.SetActive(true);
        _openedBg.gameObject.SetActive(true);
        // The dot stays off while open, because LateUpdate returns early whenever the background
        // is active.
        _openLBCloseBtnRedDot.SetActive(false);
        isShow = true;
        // A Hide without a bag button schedules this by Invoke; cancelling it keeps a quick reopen
        // from being switched off by that delayed call.
        CancelInvoke("OnHideTweenComplete");
        if (!useTween)
        {
            return;
        }
        StartCoroutine(openedBgAnimation());

        float scaleToTime = 0.15f;
        // The bag grows from 0 to 1 over 0.15s at once; settings and sign wait 0.1s, so they
        // finish at 0.25s, together with the background bounce.
        if (_bagBtn != null && _bagBtn.activeSelf)
        {
            _bagBtn.transform.localScale = new Vector3(0, 0, 1);
            iTween.ScaleTo(_bagBtn
                , iTween.Hash("x", 1f, "y", 1f, "time", scaleToTime
                    , "delay", 0f
                    , "easetype", iTween.EaseType.linear));
        }

        if (_settingBtn != null && _settingBtn.gameObject.activeSelf)
        {
            _settingBtn.transform.localScale = new Vector3(0, 0, 1);
            iTween.ScaleTo(_settingBtn.gameObject
                , iTween.Hash("x", 1f, "y", 1f, "time", scaleToTime
                    , "delay", 0.1f
                    , "easetype", iTween.EaseType.linear));
        }

        if (_signBtn != null && _signBtn.activeSelf)
        {
            _signBtn.transform.localScale = new Vector3(0, 0, 1);
            iTween.ScaleTo(_signBtn
                , iTween.Hash("x", 1f, "y", 1f, "time", scaleToTime
                    , "delay", 0.1f
                    , "easetype", iTween.EaseType.linear));
        }
    }

    public void Hide(bool useTween)
    {
        // An already collapsed menu is left untouched, so repeated hides start no new tweens and
        // isShow is not changed here.
        if (!_openedBg.gameObject.activeSelf)
        {
            return;
        }

        if (useTween)
        {
            float scaleToTime = 0.15f;
            if (_bagBtn != null && _bagBtn.activeSelf)
            {
                _bagBtn.transform.localScale = new Vector3(1, 1, 1);
                // Only the bag tween calls OnHideTweenComplete, after 0.075 + 0.15 = 0.225
                // seconds. If the bag button is missing or inactive, it is invoked after the same
                // time instead.
                iTween.ScaleTo(_bagBtn
                    , iTween.Hash("x", 0, "y", 0, "time", scaleToTime
                        , "delay", scaleToTime * 0.5f
                        , "easetype", iTween.EaseType.linear
                        , "oncomplete", "OnHideTweenComplete"
                        , "oncompletetarget", this.gameObject));
            }
            else
            {
                Invoke("OnHideTweenComplete", scaleToTime * 1.5f);
            }
            // Settings and sign shrink with no delay, finishing at 0.15s along with the
            // background, before the bag ends at 0.225s.
            if (_settingBtn != null && _settingBtn.gameObject.activeSelf)
            {
                _settingBtn.transform.localScale = new Vector3(1, 1, 1);
                iTween.ScaleTo(_settingBtn.gameObject
                    , iTween.Hash("x", 0, "y", 0, "time", scaleToTime
                        , "delay", 0
                        , "easetype", iTween.EaseType.linear));
            }
            if (_signBtn != null && _signBtn.activeSelf)
            {
                _signBtn.transform.localScale = new Vector3(1, 1, 1);
                iTween.ScaleTo(_signBtn
                    , iTween.Hash("x", 0, "y", 0, "time", scaleToTime
                        , "delay", 0
                        , "easetype", iTween.EaseType.linear));
            }
            iTween.ScaleTo(_openedBg.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.15f, "easetype", iTween.EaseType.linear));

        }
        else
        {
            OnHideTweenComplete();
        }

        // Cleared at once although the objects stay active until the animation ends, so a click
        // during the shrink goes to Show.
        isShow = false;
    }

    public void OnShowTweenComplete()
    {
        CheckButtonComponent();
    }

    void OnHideTweenComplete()
    {
        // Once the background is inactive, LateUpdate resumes computing the red dot.
        _openedBg.gameObject.SetActive(false);
        _hPanel.gameObject.SetActive(false);
        CheckButtonComponent();
    }

    void CheckButtonComponent()
    {
    }

    public void LateUpdate()
    {
        if (_openedBg.gameObject.activeSelf)
        {
            return;
        }
        bool tmp = false;
        int count = _counts.Length;
        for (int i = 0; i < count; i++)
        {
            // Stops at the first positive value. TryParse leaves 0 on failure, so text "3" turns
            // the dot on while "0", "" or non-numeric text counts as nothing.
            if (_counts[i].transform.parent.gameObject.activeSelf)
            {
                int isNull = 0;
                int.TryParse(_counts[i].text, out isNull);
                if (isNull > 0)
                {
                    tmp = true;
                    break;
                }
            }
        }
        _openLBCloseBtnRedDot.SetActive(tmp);
    }

    public bool GetIsShow()
    {
        return isShow;
    }

    public Vector3 GetCloseBtnPostion()
    {
        return _openLBCloseBtn.gameObject.transform.position;
    }

    /// <summary>
    /// The parameter shadows the isShow field, so the menu's open state is untouched here.
    /// </summary>
    public void SetSignBtnShow(bool isShow)
    {
        if (_signBtn != null)
        {
            _signBtn.SetActive(isShow);
        }
        // The background height follows the sign button's visibility, 286 with it and 195 without,
        // and is set even when _signBtn is null.
        _openedBg.height = isShow ? 286 : 195;
    }

    public Vector3 GetBagButtonPosition()
    {
        return _bagBtn.gameObject.transform.position;
    }
}
