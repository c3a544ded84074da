/*
 * Drives one stamp slot of a sign-in popup. SetStampInfo stores the reward, day index, stamp type
 * and animation indexes, then Init either shows or hides the coin, base and gift-pack parts
 * directly or, when animated, hides them and schedules PlayAni after a delay staggered by the
 * animation index. PlayAni drops the parts from 200 units above into place with iTween and flags
 * completion through onAniFinish. HideAni uses that flag to cancel a pending or running drop and
 * snap the parts to rest. Clicks go to the parent popup, which shows tips for this slot's index or
 * closes them for past slots.
 */
using UnityEngine;
using System.Collections.Generic;

using RENVIVIA;

/// <summary>
/// 图章类型
/// 今天，过去，未来
/// </summary>
public enum STAMP_TYPE
{
    TODAY = 0,			// 今天
    PAST,				// 过去
    FUTURE,				// 未来
    TODAYED				// today, already signed
}

public class SignStampSlot : LPCommonPopup
{
    /// <summary>
    /// SetStampSlot assigns the source info's list here, so this field refers to that same list
    /// object rather than the one made in the constructor.
    /// </summary>
    public List<Reward> packsDatalst;
    private SignReward _signRewardDta;
    private int _index;
    private STAMP_TYPE _stampType;
    public SignInPopup _parent;
    /// <summary>
    /// -1 means no reward index, and Init then leaves the gift sprite name unchanged.
    /// </summary>
    private int _RewardIndex;
    public UISprite _gift;
    /// <summary>
    /// Position in the stagger order; each step adds 3/60 s to the PlayAni delay.
    /// </summary>
    private int _AniIndex;
    public GameObject _coin;
    public GameObject _yingzi;
    public GameObject _dizuo;
    public GameObject _libao;
    /// <summary>
    /// False from the start of a drop until its final scale tween completes; HideAni only
    /// intervenes while it is false.
    /// </summary>
    private bool _bAnimationFinish;

    public SignStampSlot()
    {
        packsDatalst = new List<Reward>();
        _stampType = STAMP_TYPE.FUTURE;
        _RewardIndex = -1;
        _AniIndex = -1;
    }

    public void SetStampSlot(RENVIVIANewbieStampReward info, STAMP_TYPE stampType, int index)
    {
        packsDatalst = info.packsDatalst;

        //Label
        transform.Find("Label").GetComponent<UILabel>().text = index.ToString();

        // 今天盖章
        if (stampType == STAMP_TYPE.TODAY)
        {
            // Only TODAY slots trigger the item click handler from here.
            OnSingTnItemClick();
        }
    }

    public void OnSingTnItemClick()
    {
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        // Clears the per-slot state, and the stamp type goes back to FUTURE, the constructor's
        // default.
        _signRewardDta = null;
        _index = 0;
        _stampType = STAMP_TYPE.FUTURE;
    }

    public void SetStampInfo(SignReward data, STAMP_TYPE stampType, int index, int AniIndex = -1, int rewardIndex = -1, bool bAnimation = false, bool bShow = false)
    {
        _signRewardDta = data;
        _index = index;
        _stampType = stampType;
        _RewardIndex = rewardIndex;
        _AniIndex = AniIndex;
        // Init reads the fields set above, so they must be assigned before it runs.
        Init(bAnimation, bShow);
    }

    /// <summary>
    /// Timeline: move to pos in 0.15 s, squash x to 0.7 over 0.1 s starting at 0.15 s, then restore
    /// x to 1 over 0.1 s starting at 0.25 s. The last tween ends at 0.35 s and calls onAniFinish on
    /// this slot. The object's TweenAlpha is rewound and its UIPlayTween played forward alongside
    /// the movement.
    /// </summary>
    void AnimationFunc(GameObject obj, Vector3 pos)
    {
        _bAnimationFinish = false;
        iTween.MoveTo(obj, iTween.Hash("x", pos.x, "y", pos.y, "time", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(obj, iTween.Hash("x", 0.7f, "time", 0.1f, "delay", 0.15f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(obj, iTween.Hash("x", 1, "time", 0.1f, "delay", 0.25f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "onAniFinish"));
        obj.GetComponent<TweenAlpha>().ResetToBeginning();
        obj.GetComponent<UIPlayTween>().Play(true);
    }

    public void onAniFinish()
    {
        _bAnimationFinish = true;
    }

    public void PlayAni()
    {
        // Init deactivates the whole slot when it schedules this call, so it must be reactivated
        // first.
        gameObject.SetActive(true);
        float ydis = 200;
        // A coin takes priority, and the pack and base pair only animate when there is no coin.
        // Example: the pack starts at y 233 and lands at 33, while the base starts at 200 and
        // lands at 0.
        if (_coin != null)
        {
            Vector3 pos = Vector3.zero;
            _coin.transform.localPosition = new Vector3(0, ydis, 0);
            AnimationFunc(_coin, pos);
        }
        else if (_libao != null && _dizuo != null)
        {
            Vector3 pos = new Vector3(0, 33, 0);
            _libao.transform.localPosition = new Vector3(0, ydis + 33, 0);
            AnimationFunc(_libao, pos);

            pos = Vector3.zero;
            _dizuo.transform.localPosition = new Vector3(0, ydis, 0);
            AnimationFunc(_dizuo, pos);
        }
    }

    public void HideAni()
    {
        if (!_bAnimationFinish)
        {
            // Stops a drop that is still scheduled, then halts any running tweens and places the
            // parts at the rest positions PlayAni targets.
            CancelInvoke("PlayAni");
            if (_coin != null)
            {
                iTween.Stop(_coin.gameObject);
                _coin.transform.localPosition = Vector3.zero;
            }
            else
            {
                iTween.Stop(_libao.gameObject);
                iTween.Stop(_dizuo.gameObject);
                _libao.transform.localPosition = new Vector3(0, 33, 0);
                _dizuo.transform.localPosition = Vector3.zero;
            }
        }

    }

    private void Init(bool bAnimation, bool bShow)
    {
        if (bAnimation)
        {
            // Example: _RewardIndex 3 gives the sprite name qiandao_libao_3.
            if (_gift != null && _RewardIndex != -1)
            {
                _gift.spriteName = "qiandao_libao_" + _RewardIndex;
            }

            if (_coin != null)
            {
                _coin.gameObject.SetActive(true);
            }
            if (_dizuo != null)
            {
                _dizuo.gameObject.SetActive(true);
            }
            if (_libao != null)
            {
                _libao.gameObject.SetActive(true);
            }

            if (_coin != null)
            {
                // Each part that is present gets alpha 0, so it is not visible before its drop.
                _coin.GetComponent<UISprite>().color = new Vector4(255, 255, 255, 0);
            }
            if (_dizuo != null)
            {
                _dizuo.GetComponent<UISprite>().color = new Vector4(255, 255, 255, 0);
            }
            if (_libao != null)
            {
                _libao.GetComponent<UISprite>().color = new Vector4(255, 255, 255, 0);
            }
            // Without bShow the parts end up inactive; with bShow the parts stay active but the
            // whole slot is hidden until PlayAni shows it.
            if (!bShow)
            {
                if (_coin != null)
                {
                    _coin.gameObject.SetActive(false);
                }
                if (_dizuo != null)
                {
                    _dizuo.gameObject.SetActive(false);
                }
                if (_libao != null)
                {
                    _libao.gameObject.SetActive(false);
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
            if (bShow)
            {
                CancelInvoke("PlayAni");
                // Delay example: _AniIndex 2 gives 0.4 + 6/60 = 0.5 s, and the default -1 gives
                // 0.35 s. The CancelInvoke just before keeps repeated calls from stacking drops.
                Invoke("PlayAni", 0.4f + _AniIndex * 3 / 60.0f);
            }
        }
        else
        {
            // Without animation the parts are only shown or hidden to match bShow.
            if (!bShow)
            {
                if (_coin != null)
                {
                    _coin.gameObject.SetActive(false);
                }
                if (_dizuo != null)
                {
                    _dizuo.gameObject.SetActive(false);
                }
                if (_libao != null)
                {
                    _libao.gameObject.SetActive(false);
                }
            }
            else
            {
                if (_coin != null)
                {
                    _coin.gameObject.SetActive(true);
                }
                if (_dizuo != null)
                {
                    _dizuo.gameObject.SetActive(true);
                }
                if (_libao != null)
                {
                    _libao.gameObject.SetActive(true);
                }
            }
        }

    }


    /// <summary>
    /// ItemClick
    /// </summary>
    public void OnClicked()
    {
        // Past slots close any open tips instead of showing them; every other stamp type asks the
        // parent to show tips for this slot's index.
        if (_stampType == STAMP_TYPE.PAST)
        {
            _parent.CloseTips();
            return;
        }
        _parent.showTips(_index);
    }
}
