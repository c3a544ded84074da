using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Spine;

/// <summary>
/// Friend point Popup.
/// </summary>
public class FriendPointPopup : LPCommonPopup
{
    /// <summary>
    /// UI宝箱消耗钻石的label
    /// </summary>
    public UILabel _priceLabel; 
    /// <summary>
    /// 限时宝箱消耗钻石的打折后label
    /// </summary>
    public UILabel _discPriceLabel;
    /// <summary>
    /// 限时宝箱消耗钻石的打折前的label
    /// </summary>
    public UILabel _prevPriceLabel;

    /// <summary>
    /// 一键开启UI宝箱消耗钻石的label
    /// </summary>
    public UILabel _priceLabelonkey;
    /// <summary>
    /// 一键开启限时宝箱消耗钻石的打折后label
    /// </summary>
    public UILabel _discPriceLabelonkey;
    /// <summary>
    /// 一键开启限时宝箱消耗钻石的打折前的label
    /// </summary>
    public UILabel _prevPriceLabelonkey;

    /// <summary>
    /// The count label.
    /// </summary>
    [SerializeField]
    private UILabel _countLabel;

    /// <summary>
    /// The price.
    /// </summary>
    private int _price;

    /// <summary>
    /// 普通购买按钮
    /// </summary>
    public GameObject onceBtn;
    /// <summary>
    /// 一键购买按钮
    /// </summary>
    public GameObject oneKeyBtn;


    /// <summary>
    /// The count contain.
    /// </summary>
    [SerializeField]
    private GameObject _countContain;

    /// <summary>
    /// The gacha ball.
    /// </summary>
    [SerializeField]
    private SkeletonAnimation _gachaBall;

    /// <summary>
    /// The gacha tongs.
    /// </summary>
    [SerializeField]
    private SkeletonAnimation _gachaTongs;

    /// <summary>
    /// The gacha body.
    /// </summary>
    [SerializeField]
    private SkeletonAnimation _gachaBody;

    /// <summary>
    /// The gacha button.
    /// </summary>
    [SerializeField]
    private SkeletonAnimation _gachaButton;

    /// <summary>
    /// The gacha finish light.
    /// </summary>
    [SerializeField]
    private SkeletonAnimation _gachaFinishLight;

    /// <summary>
    /// The gacha reward.
    /// </summary>
    [SerializeField]
    private SkeletonAnimation _gachaReward;

    /// <summary>
    /// The machine container.
    /// </summary>
    [SerializeField]
    private GameObject _machineContainer;

    /// <summary>
    /// The white dim.
    /// </summary>
    [SerializeField]
    private GameObject _whiteDim;

    /// <summary>
    /// The discount price.
    /// </summary>
    private int _discPrice;

    /// <summary>
    /// The price anchor.
    /// </summary>
    [SerializeField]
    private GameObject _priceAnchor;

    /// <summary>
    /// The discount price anchor.
    /// </summary>
    [SerializeField]
    private GameObject _discPriceAnchor;

    /// <summary>
    /// The discount price anchor on key.
    /// </summary>
    [SerializeField]
    private GameObject _discPriceAnchorOnekey;

    /// <summary>
    /// The discount event key.
    /// </summary>
    private long _discountEventKey;

    /// <summary>
    /// The chance event key.
    /// </summary>
    private long _chanceEventKey;

    /// <summary>
    /// The open button.
    /// </summary>
    public UIButton _openButton; // 普通开启按钮

    /// <summary>
    /// The close button.
    /// </summary>
    public UIButton _closeButton;

    /// <summary>
    /// The open price.
    /// </summary>
    private int _openPrice = 300;
    /// <summary>
    /// The rest count.
    /// </summary>
    private int _restCount;

    /// <summary>
    /// The friend point gacha clicked.
    /// </summary>
    private bool _friendPointGachaClicked; // 按钮点击状态

    /// <summary>
    /// The box open message.
    /// </summary>
    private RES_V120_TreasureBoxOpen _boMsg;

    #region SpineAnimName

    /// <summary>
    /// The SPINE a n i m_ nam e_ gach a_ bod y_ intro.
    /// </summary>
    private const string SPINE_ANIM_NAME_GACHA_BODY_INTRO = "01_body_intro";

    /// <summary>
    /// The SPINE a n i m_ nam e_ gach a_ bod y_ idle.
    /// </summary>
    private const string SPINE_ANIM_NAME_GACHA_BODY_IDLE = "02_body_idle";

    /// <summary>
    /// The SPINE a n i m_ nam e_ gach a_ tongs_ intro.
    /// </summary>
    private const string SPINE_ANIM_NAME_GACHA_TONGS_INTRO = "01_tongs_intro";

    /// <summary>
    /// The SPINE a n i m_ nam e_ gach a_ tongs_ idle.
    /// </summary>
    private const string SPINE_ANIM_NAME_GACHA_TONGS_IDLE = "02_tongs_idle";

    /// <summary>
    /// The SPINE a n i m_ nam e_ gach a_ tongs_ touch.
    /// </summary>
    private const string SPINE_ANIM_NAME_GACHA_TONGS_TOUCH = "03_tongs_touch";

    /// <summary>
    /// The SPINE a n i m_ nam e_ gach a_ bal l_ intro.
    /// </summary>
    private const string SPINE_ANIM_NAME_GACHA_BALL_INTRO = "01_ball_intro";

    /// <summary>
    /// The SPINE a n i m_ nam e_ gach a_ bal l_ idle.
    /// </summary>
    private const string SPINE_ANIM_NAME_GACHA_BALL_IDLE = "02_ball_idle";

    /// <summary>
    /// The SPINE a n i m_ nam e_ gach a_ button_ intro.
    /// </summary>
    private const string SPINE_ANIM_NAME_GACHA_BUTTON_INTRO = "01_button_intro";

    /// <summary>
    /// The SPINE a n i m_ nam e_ gach a_ button_ idle.
    /// </summary>
    private const string SPINE_ANIM_NAME_GACHA_BUTTON_IDLE = "02_button_idle";

    /// <summary>
    /// The SPINE a n i m_ nam e_ gach a_ button_ touch.
    /// </summary>
    private const string SPINE_ANIM_NAME_GACHA_BUTTON_TOUCH = "03_button_touch";

    /// <summary>
    /// The SPINE a n i m_ nam e_ gach a_ button_ touc h_ idle.
    /// </summary>
    private const string SPINE_ANIM_NAME_GACHA_BUTTON_TOUCH_IDLE = "04_button_touch_idle";

    /// <summary>
    /// The SPINE a n i m_ nam e_ gach a_ finis h_ light.
    /// </summary>
    private const string SPINE_ANIM_NAME_GACHA_FINISH_LIGHT = "03_tongs_finishlight";

    /// <summary>
    /// The SPINE a n i m_ nam e_ gach a_ reward.
    /// </summary>
    private const string SPINE_ANIM_NAME_GACHA_REWARD = "tantan_gacha_reward";
    #endregion

    #region SetInfo

    /// <summary>
    /// Gets or sets the price.
    /// </summary>
    /// <value>The price.</value>
    public int price
    {
        get
        {
            return _price;
        }
        set
        {
            _price = value;
            _priceLabel.text = "x" + _price;
            _prevPriceLabel.text = "x" + _price;
            _priceLabelonkey.text = "x" + 10 * _price;
            _prevPriceLabelonkey.text = "x" + 10 * _price;
        }
    }

    /// <summary>
    /// Gets or sets the discount price.
    /// </summary>
    /// <value>The discount price.</value>
    public int discPrice
    {
        get
        {
            return _discPrice;
        }
        set
        {
            _discPrice = value;
            _discPriceLabel.text = "x" + _discPrice;
            _discPriceLabelonkey.text = "x" + _discPrice * 10;
        }
    }

    /// <summary>
    /// Gets or sets the discount event key.
    /// </summary>
    /// <value>The discount event key.</value>
    public long discountEventKey
    {
        get
        {
            return _discountEventKey;
        }
        set
        {
            _discountEventKey = value;
            _priceAnchor.SetActive(_discountEventKey == 0);
            _discPriceAnchor.SetActive(_discountEventKey > 0);
            _discPriceAnchorOnekey.SetActive(_discountEventKey > 0);
        }
    }

    /// <summary>
    /// Gets or sets the chance event key.
    /// </summary>
    /// <value>The chance event key.</value>
    public long chanceEventKey
    {
        get
        {
            return _chanceEventKey;
        }
        set
        {
            _chanceEventKey = value;
        }
    }

    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();

        _priceLabel = null;
        _discPriceLabel = null;
        _prevPriceLabel = null;
        _priceLabelonkey = null;
        _discPriceLabelonkey = null;
        _prevPriceLabelonkey = null;
        _priceAnchor = null;
        _discPriceAnchor = null;
        _discPriceAnchorOnekey = null;
        _openButton = null;
        _closeButton = null;
        _machineContainer = null;
        _countContain = null;
        _whiteDim = null;
    }
    #endregion

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        _gachaReward.transform.gameObject.SetActive(false);
        _gachaFinishLight.transform.gameObject.SetActive(false);

        _gachaBody.state.End += GachaBodyAnimationFinished;

        _gachaTongs.state.End += GachaTongsAnimationFinished;
        _gachaTongs.state.Event += GachaTongsAnimationEvent;

        _gachaBall.state.End += GachaBallAnimationFinished;

        _gachaButton.state.End += GachaButtonAnimationFinished;

        _gachaFinishLight.state.End += GachaFinishLightAnimationFinished;

        _gachaReward.state.End += GachaRewardAnimationFinished;
    }

    /// <summary>
    /// Sets the info.
    /// </summary>
    /// <param name="msg">Message.</param>
    public void SetInfo(RES_V120_TreasureBoxOpenEnableInfo msg)
    {
        Logger.Log("OpenPrice = " + msg.nOpenPrice + ", DiscountedPrice = " + msg.nDiscountedOpenPrice);
        price = msg.nOpenPrice;
        discPrice = msg.nDiscountedOpenPrice;
        discountEventKey = msg.discountEventKey;
        chanceEventKey = msg.chanceEventKey;

        _openPrice = discountEventKey > 0 ? discPrice : price;
        _restCount = msg.openCount - msg.openNum;
        _countLabel.text = _restCount.ToString();

        setOneKeyButtonEnable(LPCommon.instance.friendCoin >= _openPrice * 2 && _restCount >= 2);

        _priceLabelonkey.text = "x" + _restCount * _price;
        _prevPriceLabelonkey.text = "x" + _restCount * _price;
        _discPriceLabelonkey.text = "x" + _discPrice * _restCount;

        TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_6);
    }

    #region SPINE

    public void InitSpineAni()
    {
        _gachaBody.state.SetAnimation(0, SPINE_ANIM_NAME_GACHA_BODY_INTRO, false);

        _gachaTongs.state.SetAnimation(0, SPINE_ANIM_NAME_GACHA_TONGS_INTRO, false);

        _gachaBall.state.SetAnimation(0, SPINE_ANIM_NAME_GACHA_BALL_INTRO, false);

        _gachaButton.state.SetAnimation(0, SPINE_ANIM_NAME_GACHA_BUTTON_INTRO, false);
    }

    private void GachaBodyAnimationFinished(Spine.AnimationState state, int trackIndex)
    {
        if (state.GetCurrent(trackIndex) == null)
        {
            return;
        }

        if (state.GetCurrent(trackIndex).Animation == null)
        {
            return;
        }

        if (state.GetCurrent(trackIndex).Animation.Name == SPINE_ANIM_NAME_GACHA_BODY_INTRO)
        {
            _gachaBody.state.SetAnimation(1, SPINE_ANIM_NAME_GACHA_BODY_IDLE, true);
        }
        else if (state.GetCurrent(trackIndex).Animation.Name == SPINE_ANIM_NAME_GACHA_BODY_IDLE)
        {
        }
    }


    private void ChangeTongsTOIDLE()
    {
        _gachaTongs.skeleton.SetToSetupPose();
        _gachaTongs.state.SetAnimation(1, SPINE_ANIM_NAME_GACHA_TONGS_IDLE, true);

        var tween = _gachaTongs.gameObject.GetComponent<TweenPosition>();
        tween.from = new Vector3(100, _gachaTongs.transform.localPosition.y, 0f);
        tween.to = new Vector3(-100, _gachaTongs.transform.localPosition.y, 0f);
        tween.duration = 3;
        tween.PlayForward();
    }

    private void GachaTongsAnimationFinished(Spine.AnimationState state, int trackIndex)
    {
        if (state.GetCurrent(trackIndex) == null)
        {
            return;
        }

        if (state.GetCurrent(trackIndex).Animation == null)
        {
            return;
        }

        if (state.GetCurrent(trackIndex).Animation.Name == SPINE_ANIM_NAME_GACHA_TONGS_INTRO)
        {
            ChangeTongsTOIDLE();
        }
        else if (state.GetCurrent(trackIndex).Animation.Name == SPINE_ANIM_NAME_GACHA_TONGS_IDLE)
        {
        }
        else if (state.GetCurrent(trackIndex).Animation.Name == SPINE_ANIM_NAME_GACHA_TONGS_TOUCH)
        {
            ChangeTongsTOIDLE();

            _machineContainer.SetActive(false);
            _countContain.SetActive(false);

            onceBtn.SetActive(false);


            _gachaFinishLight.transform.gameObject.SetActive(true);
            _gachaFinishLight.skeleton.SetToSetupPose();
            _gachaFinishLight.state.SetAnimation(1, SPINE_ANIM_NAME_GACHA_FINISH_LIGHT, false);

        }
    }

    private void GachaTongsAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event spineEvent)
    {
        if (spineEvent.Data.Name == "finishlight")
        {
        }
    }

    private void GachaBallAnimationFinished(Spine.AnimationState state, int trackIndex)
    {
        if (state.GetCurrent(trackIndex) == null)
        {
            return;
        }

        if (state.GetCurrent(trackIndex).Animation == null)
        {
            return;
        }

        if (state.GetCurrent(trackIndex).Animation.Name == SPINE_ANIM_NAME_GACHA_BALL_INTRO)
        {
            _gachaBall.state.SetAnimation(1, SPINE_ANIM_NAME_GACHA_BALL_IDLE, true);
        }
        else if (state.GetCurrent(trackIndex).Animation.Name == SPINE_ANIM_NAME_GACHA_BALL_IDLE)
        {
        }
    }

    private void GachaButtonAnimationFinished(Spine.AnimationState state, int trackIndex)
    {
        if (state.GetCurrent(trackIndex) == null)
        {
            return;
        }

        if (state.GetCurrent(trackIndex).Animation == null)
        {
            return;
        }

        if (state.GetCurrent(trackIndex).Animation.Name == SPINE_ANIM_NAME_GACHA_BUTTON_INTRO)
        {
            _gachaButton.state.SetAnimation(1, SPINE_ANIM_NAME_GACHA_BUTTON_IDLE, true);
        }
        else if (state.GetCurrent(trackIndex).Animation.Name == SPINE_ANIM_NAME_GACHA_BUTTON_IDLE)
        {
        }
        else if (state.GetCurrent(trackIndex).Animation.Name == SPINE_ANIM_NAME_GACHA_BUTTON_TOUCH)
        {
            _gachaButton.state.SetAnimation(3, SPINE_ANIM_NAME_GACHA_BUTTON_TOUCH_IDLE, true);
        }
        else if (state.GetCurrent(trackIndex).Animation.Name == SPINE_ANIM_NAME_GACHA_BUTTON_TOUCH_IDLE)
        {
        }
    }

    private void GachaFinishLightAnimationFinished(Spine.AnimationState state, int trackIndex)
    {
        if (state.GetCurrent(trackIndex) == null)
        {
            return;
        }

        if (state.GetCurrent(trackIndex).Animation == null)
        {
            return;
        }

        if (state.GetCurrent(trackIndex).Animation.Name == SPINE_ANIM_NAME_GACHA_FINISH_LIGHT)
        {
            var tween = _whiteDim.GetComponent<TweenAlpha>();

            tween.SetOnFinished(() =>
            {
                ShowGachaRewardSpine();
            });
            tween.PlayForward();
            _whiteDim.SetActive(true);
        }
    }

    private void ShowGachaRewardSpine()
    {
        _whiteDim.SetActive(false);

        _gachaFinishLight.transform.gameObject.SetActive(false);
        _gachaReward.transform.gameObject.SetActive(true);

        _gachaReward.state.SetAnimation(1, SPINE_ANIM_NAME_GACHA_REWARD, false);
    }

    private void GachaRewardAnimationFinished(Spine.AnimationState state, int trackIndex)
    {
        if (state.GetCurrent(trackIndex) == null)
        {
            return;
        }

        if (state.GetCurrent(trackIndex).Animation == null)
        {
            return;
        }

        if (state.GetCurrent(trackIndex).Animation.Name == SPINE_ANIM_NAME_GACHA_REWARD)
        {
            _gachaReward.transform.gameObject.SetActive(false);

            // 展示奖励物品
            ShowReward();
        }
    }

    /// <summary>
    /// Show Reward
    /// </summary>
    public void ShowReward()
    {
        _machineContainer.SetActive(true);
        _countContain.SetActive(true);

        onceBtn.SetActive(true);

        _friendPointGachaClicked = false;

        _gachaButton.state.ClearTrack(3);
        _gachaButton.skeleton.SetToSetupPose();
        _gachaButton.state.SetAnimation(1, SPINE_ANIM_NAME_GACHA_BUTTON_IDLE, true);

        List<RefreshReward> addRewardList = new List<RefreshReward>();
        RefreshReward reward = new RefreshReward();
        reward.packItemType = (short)_boMsg.nRewardType;
        reward.packItemAmount = _boMsg.nRewardAmount;
        addRewardList.Add(reward);

        bool isCharge = false;
        if (_boMsg.nRewardType == CommonRewardType.CRT_RUBY)
        {
            // 砖石会触发充值
            isCharge = true;
        }

        bool isFriendCharge = false;
        if (_boMsg.nRewardType == CommonRewardType.CRT_FRIEND_COIN)
        {
            // 交友币会触发充值
            isFriendCharge = true;
        }

        var popup = PopupManager.instance.ShowPopup<RefreshEffPopup>();
        popup.SetInfo(isCharge, isFriendCharge, addRewardList, (int)_boMsg.nFriendsCoin, (int)_boMsg.nRuby);
    }


    public void SetRewardAndCoin(RES_V120_TreasureBoxOpen boxOpenmsg)
    {
        _boMsg = boxOpenmsg;
        OnShowGrabEffect();
    }


    public void setOneKeyButtonEnable(bool val)
    {
    }

    #endregion SPINE

    /// <summary>
    /// Resets the rest count.
    /// </summary>
    public void ResetRestCount(int times = -1)
    {
        if (gameObject.activeSelf == false)
        {
            return;
        }
        if (times == -1)
        {
            _restCount--;
        }
        else
        {
            _restCount -= times;
        }
        if (_restCount < 0)
        {
            _restCount = 0;
        }
        _countLabel.text = _restCount.ToString();

        setOneKeyButtonEnable(LPCommon.instance.friendCoin >= _openPrice * 2 && _restCount >= 2);

        _priceLabelonkey.text = "x" + _restCount * _price;
        _prevPriceLabelonkey.text = "x" + _restCount * _price;
        _discPriceLabelonkey.text = "x" + _discPrice * _restCount;
    }

    /// <summary>
    /// Show grab effect
    /// </summary>
    public void OnShowGrabEffect()
    {
        var tween = _gachaTongs.gameObject.GetComponent<TweenPosition>();
        tween.enabled = false;
        _gachaTongs.state.SetAnimation(2, SPINE_ANIM_NAME_GACHA_TONGS_TOUCH, false);
        _gachaButton.state.SetAnimation(2, SPINE_ANIM_NAME_GACHA_BUTTON_TOUCH, false);
    }

    #region ButtonClick

    /// <summary>
    /// Raises the friend point gacha clicked event.
    /// </summary>
    public void OnFriendPointGachaClicked()
    {
        Logger.Log("OnFriendPointGachaClicked");
#if UNITY_EDITOR

#else
        NewbieDotController.Send("popup", "touch", GetName(), "buy");
#endif

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (_friendPointGachaClicked) { return; }
        if (_restCount <= 0)
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lb_open_use_rest_0"));
            return;
        }
        if (LPCommon.instance.friendCoin < _openPrice)
        {
            // 交友币不足
            LPCommonShowItems.instance.SetInfo(Localization.Get("lobby_shortage_of_coin"));
            return;
        }
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_for_box"))
        {
            return;
        }
        _friendPointGachaClicked = true;
        REQ_V120_TreasureBoxOpen request = new REQ_V120_TreasureBoxOpen();
        request.nUserNo = LPCommon.instance.user._number;
        request.chanceEventKey = chanceEventKey;
        request.discountEventKey = discountEventKey;

        NetworkController.instance.HttpAsyncCall(request);

        LPRefreshController.instance.isLoginSynchronize = false;
        TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_6);
    }


    public void OnOneKeyClicked()
    {
        Logger.Log("OnFriendPointGachaClicked");
#if UNITY_EDITOR

#else
        NewbieDotController.Send("popup", "touch", GetName(), "buy");
#endif

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (_restCount <= 0)
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lb_open_use_rest_0"));
            return;
        }
        if (LPCommon.instance.friendCoin < _openPrice)
        {
            // 交友币不足
            LPCommonShowItems.instance.SetInfo(Localization.Get("lobby_shortage_of_coin"));
            return;
        }
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_for_box"))
        {
            return;
        }
        REQ_OneKeyTreasureBoxOpen request = new REQ_OneKeyTreasureBoxOpen();

        request.chanceEventKey = chanceEventKey;
        request.discountEventKey = discountEventKey;

        NetworkController.instance.HttpAsyncCall(request);

    }

    /// <summary>
    /// Ovens the info button clicked.
    /// </summary>
    public void OvenInfoButtonClicked()
    {

    }

    /// <summary>
    /// Raises the close popup button clicked event.
    /// </summary>
    public override void OnClosePopupButtonClicked()
    {
        if (_friendPointGachaClicked) { return; }

        if (!close)
        {
            Speaker.instance.StopLoop(SoundTags.IG_FX_OVEN);
            base.OnClosePopupButtonClicked();
            TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_6);
        }
    }
    #endregion ButtonClick

}
