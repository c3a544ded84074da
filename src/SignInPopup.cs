/*
 * Drives a daily sign-in popup. SetInfo stores the server's sign-in data and builds one stamp slot
 * per reward day under numbered "item_N" anchors, but only on the first call. It marks each day as
 * past, today or future, places the player photo above the next claimable day, and sets the
 * remaining-days label and the sign and repair buttons. The sign and repair buttons send requests,
 * and ReceiveSignShow and SetRepairSignInfo take the replies, log that day's rewards and ask for
 * sign-in info again a second later. _today is a 1-based day index that these steps share, clamped
 * to the reward count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class SignInPopup : LPCommonPopup
{
    private void Start()
    {
        _dragPanelPos = Vector3.zero;
    }

    #region Field

    public List<SignStampSlot> signBtnList = new List<SignStampSlot>();
    public GameObject SignBtn;
    public bool IsSign = false;
    public UILabel _updateDay_Label;

    [SerializeField] private GameObject _buttonRepair;
    [SerializeField] private GameObject _buttonNoNeed;
    [SerializeField] private GameObject _buttonSign;
    [SerializeField] private GameObject _buttonClose;

    public Transform _normalPrefab;
    public Transform _rewardPrefab;

    private List<GameObject> _itemList = new List<GameObject>();
    private Dictionary<int, SignStampSlot> _SignstampItemDic = new Dictionary<int, SignStampSlot>();

    private List<SignReward> _signsRewardIdList = new List<SignReward>();

    private Reward _repairSignRewardCost = null;

    private List<int> _resignAnimList = new List<int>();

    /// <summary>
    /// Replaced by the reward count in InitUI; UpdateDayLabel treats it as the total number of
    /// days.
    /// </summary>
    private int ITEMCOUNT = 30;
    private Vector3 _dragPanelPos;

    private int _curIndex = 0;
    private float _pageWidth = 320f;
    private float _maxWidth = 320f;
    private float _cellHeight = 32f;
    private int _indexLableSV = 0;

    /// <summary>
    /// Set once InitUI has built the slots, so later SetInfo calls reuse the existing slots and do
    /// not add the panel depth again.
    /// </summary>
    private bool IsItemInit = false;
    private bool IsScrollInit = false;
    private bool IsSVInit = false;
    private int _today = 0;

    public float timer = 6.6f;
    public float _btnTimer = 1.5f;

    public static bool IsCheck = false;
    /// <summary>
    /// Cleared when a sign request is sent and set again by ChanggeButtonState, so taps before the
    /// reply do not send a second request.
    /// </summary>
    private bool isCanTouch = true;

    public HorizontalPhoto _photo;
    public UILabel _qiandaoshuliang;

    public List<GameObject> bubbleList = new List<GameObject>();

    private string[] spriteList = new string[] { "map_ch25_num_bg_unlock_brown", "map_ch26_num_bg_unlock_brown", "map_ch27_num_bg_unlock_brown", "map_ch28_num_bg_unlock_brown", "map_ch29_num_bg_unlock_brown" };

    #endregion

    #region Mothod

    /// <summary>
    /// Drops the collections this popup holds and stops the named coroutines before the object goes
    /// away.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        if (_itemList != null)
        {
            _itemList.Clear();
            _itemList = null;
        }

        if (_SignstampItemDic != null)
        {
            _SignstampItemDic.Clear();
            _SignstampItemDic = null;
        }

        if (_signsRewardIdList != null)
        {
            _signsRewardIdList.Clear();
            _signsRewardIdList = null;
        }

        _repairSignRewardCost = null;

        StopCoroutine("UptadeInfo");

        StopCoroutine("ScrollItem");

    }

    /// <summary>
    /// Handles a repair reply. It needs _signInfoData from an earlier SetInfo, because it reads the
    /// reward count and UpdateDayLabel reads canSign. msg.signDay is used as _today without
    /// SetInfo's +1, and it must be at least 1 so ShowRewardeItem can look up reward index _today -
    /// 1.
    /// </summary>
    public void SetRepairSignInfo(RES_RepairSign msg)
    {
        Speaker.instance.Play(SoundTags.U_PARK_LEVELREWARD);

        UpdateDayLabel(msg.signDay, msg.repairDay);
        _repairSignRewardCost = msg.repairCost;

        _today = msg.signDay;
        // Keeps _today a valid 1-based day. For example, with 30 rewards a value of 31 becomes 30.
        if (_today >= _signInfoData.rewards.Count)
            _today = _signInfoData.rewards.Count;

        DealWithEffect();
        ShowRewardeItem();

        _indexLableSV++;
    }

    RES_SignInfo _signInfoData;
    /// <summary>
    /// Entry point for fresh sign-in data. If signDay is 4 and canSign is true, _today is 5 and day
    /// 5 can be stamped. If canSign is false, _today is 4, the day already signed. IsSign is the
    /// inverse of canSign and picks the main button's label.
    /// </summary>
    public void SetInfo(RES_SignInfo msg)
    {
        _signInfoData = msg;
        _repairSignRewardCost = msg.repairCost;

        if (_signInfoData.canSign)
        {
            _today = _signInfoData.signDay + 1;
            LPCommon.instance.isCanSign = true;
        }
        else
        {
            _today = _signInfoData.signDay;
            LPCommon.instance.isCanSign = false;
        }

        if (_today >= _signInfoData.rewards.Count)
            _today = _signInfoData.rewards.Count;

        if (_resignAnimList == null)
            _resignAnimList = new List<int>();
        // Slots and the photo must be laid out before ChanggeButtonState, because the layout reads
        // _today and canSign.
        SetSignData();

        IsSign = !_signInfoData.canSign;
        ChanggeButtonState();
    }

    private void SetSignData()
    {
        if (_signInfoData == null)
            return;

        InitUI();
        SetDayData();
        InitScrroView();
        UpdateDayLabel(_signInfoData.signDay, _signInfoData.repairDay);
    }

    /// <summary>
    /// Adds the popup panel's depth to each child panel so they draw above it. The IsItemInit guard
    /// stops this from stacking on later calls.
    /// </summary>
    private void InitUI()
    {
        if (IsItemInit == false)
        {
            var Depth = GetComponent<UIPanel>().depth;
            _buttonSign.GetComponent<UIPanel>().depth += Depth;
            _buttonRepair.GetComponent<UIPanel>().depth += Depth;
            _buttonClose.GetComponent<UIPanel>().depth += Depth;
            _normalPrefab.GetComponent<UIPanel>().depth += Depth;
            _rewardPrefab.GetComponent<UIPanel>().depth += Depth;
            _photo.GetComponent<UIPanel>().depth += Depth;

            DestroyChild();
            if (_itemList == null)
                _itemList = new List<GameObject>();

            _itemList.Clear();
            if (_SignstampItemDic == null)
                _SignstampItemDic = new Dictionary<int, SignStampSlot>();
            _SignstampItemDic.Clear();

            ITEMCOUNT = _signInfoData.rewards.Count;


            // Day numbers run from 1 to the reward count. Each needs a matching
            // "Popup/Sign_BtnList/item_N" anchor, and the dictionary is keyed by that day number.
            // Special days clone the reward template and the rest clone the normal one.
            for (int i = 1; i <= ITEMCOUNT; i++)
            {
                GameObject go = null;

                if (_signInfoData.rewards[i - 1].getSpecial_day())
                    go = NGUITools.AddChild(transform.Find("Popup/Sign_BtnList/item_" + i).gameObject, _rewardPrefab.gameObject);
                else
                    go = NGUITools.AddChild(transform.Find("Popup/Sign_BtnList/item_" + i).gameObject, _normalPrefab.gameObject);

                go.transform.localPosition = new Vector3(0, 2, 0);
                go.SetActive(true);
                go.name = "SignInItem_" + i;
                _SignstampItemDic.Add(i, go.transform.GetComponent<SignStampSlot>());
                _itemList.Add(go);
            }

            // The templates live in the popup, so they are hidden once all clones exist. Each
            // clone was already activated on its own.
            _normalPrefab.gameObject.SetActive(false);
            _rewardPrefab.gameObject.SetActive(false);
            SetMyPhoto();

            IsItemInit = true;
        }
    }

    /// <summary>
    /// Uses the stored head URL, or the numeric head id as a string when the URL is empty, then
    /// starts the photo download.
    /// </summary>
    private void SetMyPhoto()
    {
        var picData = LPCommon.headUrl;
        if (string.IsNullOrEmpty(picData))
        {
            int id = LPCommon.HeadID;
            picData = id.ToString();
        }

        var userNum = LPCommon.instance.user._number.ToString();

        _photo._url = picData;
        _photo._userNum = userNum;
        _photo.SetDefaultTexture();
        _photo.DownloadPhoto();
        _photo.ParentHasChanged();
    }

    /// <summary>
    /// Rebuilds the special-day list and sets _maxWidth to one page width per special day. For
    /// example, 4 special days give 4 × 320 = 1280.
    /// </summary>
    private void InitScrroView()
    {
        if (IsScrollInit == true)
            return;

        SetRewardData();

        if (_signsRewardIdList == null)
            return;

        _maxWidth = _pageWidth * _signsRewardIdList.Count;

        IsScrollInit = false;
        GoToRewardItem();
    }

    /// <summary>
    /// Classifies every day against _today and finds moveToOpenbonustimer, the day the photo should
    /// sit over. While it stays at 99 (with fewer than 99 days), no day matched and the photo is
    /// hidden afterwards.
    /// </summary>
    private void SetDayData()
    {
        int curRewardIndex = 1;
        int moveToOpenbonustimer = 99;
        var count = _signInfoData.rewards.Count;
        for (int i = 1; i <= count; i++)
        {
            var type = STAMP_TYPE.PAST;

            // Example: with _today 5 and canSign false, day 5 is TODAYED, the label shows 5 and
            // the photo targets day 6. Days 1 to 4 are PAST and days 6 and later are FUTURE. If a
            // repair is pending, today is shown as TODAY regardless.
            if (_today == i)
            {
                if (_signInfoData.canSign)
                {
                    type = STAMP_TYPE.TODAY;
                    _qiandaoshuliang.text = string.Format(Localization.Get("lb_sign_qiandaoshuliang"), i - 1);
                    moveToOpenbonustimer = i;
                }
                else
                {
                    type = STAMP_TYPE.TODAYED;
                    _qiandaoshuliang.text = string.Format(Localization.Get("lb_sign_qiandaoshuliang"), i);

                    moveToOpenbonustimer = i + 1;
                }

                if (_signInfoData.repairDay > 0)
                {
                    type = STAMP_TYPE.TODAY;
                }
            }
            else if (_today > i)
                type = STAMP_TYPE.PAST;
            else if (_today < i)
                type = STAMP_TYPE.FUTURE;

            // If the photo is hidden, it jumps straight to the target slot. If it is visible, the
            // target goes into _pos and moveIcon tweens to it after 0.3s. It is hidden when the
            // last day is already signed. Special-day slots get a larger vertical offset.
            if (moveToOpenbonustimer == i)
            {
                if (!_photo.gameObject.activeSelf)
                {
                    _photo.gameObject.SetActive(true);
                    _photo.transform.localPosition = transform.Find("Popup/Sign_BtnList/item_" + i).transform.localPosition + new Vector3(0, _signInfoData.rewards[i - 1].getSpecial_day() ? 60 : 40, 0);
                }

                else
                {
                    _pos = transform.Find("Popup/Sign_BtnList/item_" + i).transform.localPosition
                    + new Vector3(0, _signInfoData.rewards[i - 1].getSpecial_day() ? 90 : 40, 0);
                    if (_signInfoData.canSign == false && _today == count)
                    {
                        _photo.gameObject.SetActive(false);
                    }
                    else
                    {
                        _photo.gameObject.SetActive(true);
                        Invoke("moveIcon", 0.3f);
                    }
                }

            }

            // curRewardIndex numbers the special days 1, 2, 3 in day order, and normal days get
            // -1. The fourth argument counts days ahead of today, or -1 for past days. For
            // example, with _today 5, day 7 gets 2 and day 3 gets -1. The last argument is true
            // for slots at or after the photo's target.
            if (_signInfoData.rewards[i - 1].getSpecial_day())
            {
                _SignstampItemDic[i].SetStampInfo(_signInfoData.rewards[i - 1],
                    type, i, i - _today >= 0 ? i - _today : -1, curRewardIndex++, _bIsAnimation, i >= moveToOpenbonustimer);

            }
            else
            {
                _SignstampItemDic[i].SetStampInfo(_signInfoData.rewards[i - 1],
                    type, i, i - _today >= 0 ? i - _today : -1, -1, _bIsAnimation, i >= moveToOpenbonustimer);
            }
        }

        // Example: with 30 days and day 30 already signed, the target is 31. That is past the last
        // slot, so the photo is hidden.
        if (moveToOpenbonustimer > count)
        {
            _photo.gameObject.SetActive(false);
        }

        // The animation flag is used once. OnCloseButtonClicked sets it again so the next opening
        // animates.
        _bIsAnimation = false;
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it breaks the delayed move. It moves the photo
    /// linearly to the local position _pos over 0.5s.
    /// </summary>
    public void moveIcon()
    {
        iTween.MoveTo(_photo.gameObject, iTween.Hash("x", _pos.x, "y", _pos.y, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// Collects only the special-day rewards, keeping day order.
    /// </summary>
    private void SetRewardData()
    {
        if (_signsRewardIdList == null)
            _signsRewardIdList = new List<SignReward>();
        _signsRewardIdList.Clear();

        var count = _signInfoData.rewards.Count;
        for (int i = 0; i < count; i++)
        {
            if (_signInfoData.rewards[i].getSpecial_day())
            {
                _signsRewardIdList.Add(_signInfoData.rewards[i]);
            }
        }
    }

    /// <summary>
    /// Remaining days are the total minus signed and missed days, plus one once today is signed.
    /// For example, with 30 days, signDay 10 and repairDay 2, this gives 18 if canSign and 19 if
    /// not. It reads canSign from the stored info, even on the repair path.
    /// </summary>
    private void UpdateDayLabel(int signDay, int repairDay)
    {
        int t_lastSignIn = 0;
        if (_signInfoData.canSign)
        {
            t_lastSignIn = ITEMCOUNT - signDay - repairDay;
        }
        else
        {
            t_lastSignIn = ITEMCOUNT - signDay - repairDay + 1;
        }

        if (repairDay <= 0)
        {
            _updateDay_Label.text = string.Format(Localization.Get("lb_sign_reward_update1"), t_lastSignIn);
        }
        else
        {
            _updateDay_Label.text = string.Format(Localization.Get("lb_sign_reward_update2"), t_lastSignIn, repairDay);
        }

        // The repair button only appears when there are missed days. The sign button then moves to
        // x 150 to make room, and otherwise sits centred at 0.
        if (repairDay <= 0)
        {
            _buttonRepair.SetActive(false);
            _buttonSign.transform.localPosition = new Vector3(0, -383, 0);
        }
        else
        {
            _buttonRepair.SetActive(true);
            _buttonSign.transform.localPosition = new Vector3(150, -383, 0);
        }
    }

    private void GoToRewardItem()
    {
        timer = 6.6f;
    }

    void Update()
    {
    }

    /// <summary>
    /// Destroys the clones from a previous build. Destroy takes effect at frame end, and InitUI
    /// clears the list right after.
    /// </summary>
    private void DestroyChild()
    {
        if (_itemList != null)
        {
            for (int i = 0; i < _itemList.Count; i++)
            {
                UnityEngine.Object.Destroy(_itemList[i]);
            }
        }
    }

    /// <summary>
    /// Resets the popup for its next opening, stops slot animations and closes it. If the user
    /// signed and the lobby's sign button is showing, it then notifies the lobby control.
    /// </summary>
    public void OnCloseButtonClicked()
    {
        _curIndex = 0;
        _photo.gameObject.SetActive(false);
        _bIsAnimation = true;
        CloseTips();
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
        foreach (var item in _SignstampItemDic)
        {
            item.Value.HideAni();
        }
        OnClosePopupButtonClicked();

        if (IsSign && NewLobbyControl.instance._signBtn.activeInHierarchy)
            NewLobbyControl.instance.IsShowSignBtnFly(false, null);
    }

    /// <summary>
    /// Waits one second, then asks the server for sign-in info again.
    /// </summary>
    IEnumerator UptadeInfo()
    {
        yield return new WaitForSeconds(1f);
        REQ_SignInfo msg = new REQ_SignInfo();
        msg.userNo = LPCommon.instance.user._number;
        NetworkController.instance.HttpAsyncCall(msg, true);
    }

    /// <summary>
    /// The same button signs or closes, depending on IsSign. If the device is offline it returns
    /// before sending, so isCanTouch stays true.
    /// </summary>
    public void ClickSignBtn()
    {
        NewbieDotController.Send("popup", "touch", GetName(), "signin");
        CloseTips();
        if (isCanTouch == false)
            return;

        if (IsSign == false)
        {
            if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
                return;
            Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
            REQ_Sign msg = new REQ_Sign();
            msg.userNo = LPCommon.instance.user._number;
            NetworkController.instance.HttpAsyncCall(msg, true);
            isCanTouch = false;
        }
        else
        {
            OnCloseButtonClicked();
        }
    }

    /// <summary>
    /// Asks for confirmation, showing the item name and amount of the repair cost, and only sends
    /// the repair request on "yes". It returns silently when no cost is known.
    /// </summary>
    public void ClickRepairSignBtn()
    {
        NewbieDotController.Send("popup", "touch", GetName(), "repairsignin");
        CloseTips();
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;

        if (_repairSignRewardCost == null)
            return;

        string strConfirm = string.Format(Localization.Get("lb_sign_repair_cost"), ItemUtils.GetItemName(_repairSignRewardCost.rewardType), _repairSignRewardCost.rewardAmount);
        LPCommonDialog.ShowYesNo(strConfirm, () =>
        {
            RepairSignREQ();
        }, null, "msg_btn_yes", "msg_btn_no");
    }

    private void RepairSignREQ()
    {
        REQ_RepairSign msg = new REQ_RepairSign();
        msg.nUserNo = LPCommon.instance.user._number;
        NetworkController.instance.HttpAsyncCall(msg, true);
    }

    /// <summary>
    /// Marks the day as signed whatever the error code, but runs the effect only when the code is
    /// 0. _today came from SetInfo as signDay + 1, so it points at the day just claimed.
    /// </summary>
    public void ReceiveSignShow(RES_Sign msg)
    {
        Speaker.instance.Play(SoundTags.U_PARK_LEVELREWARD);

        IsSign = true;
        ChanggeButtonState();

        if (msg.nErrCode == 0)
        {
            DealWithEffect();
        }
        ShowRewardeItem();
    }

    /// <summary>
    /// Reads the rewards of day _today at index _today - 1, logs each one and schedules the info
    /// refresh.
    /// </summary>
    private void ShowRewardeItem()
    {
        List<Reward> rewardList = new List<Reward>();
        rewardList.Clear();
        rewardList = _signInfoData.rewards[_today - 1].getRewardList();

        if (_signInfoData.rewards[_today - 1].getSpecial_day())
        {
            StringBuilder signbonusname = new StringBuilder();
            signbonusname.Append(Localization.Get("lb_sigin_have_much"));
            for (int i = 0, count = rewardList.Count; i < count; i++)
            {
                signbonusname.Append(ItemUtils.GetItemName(rewardList[i].rewardType));
                signbonusname.Append("x");
                signbonusname.Append(rewardList[i].rewardAmount.ToString());
                signbonusname.Append(" ");
            }
        }
        else
        {
            string strConfirm = string.Format(Localization.Get("lb_sigin_have_one"), ItemUtils.GetItemName(rewardList[0].rewardType), rewardList[0].rewardAmount);
        }

        // Ruby and friend-coin rewards go to SignRewardLog. Every other type goes to
        // GetSignItemEvent with the current level. Amounts are cast to int.
        for (int i = 0, count = rewardList.Count; i < count; ++i)
        {
            var key = rewardList[i].rewardType;
            var val = (int)rewardList[i].rewardAmount;

            if (key == CommonRewardType.CRT_RUBY)
                GrowthyController.SignRewardLog(CommonRewardType.CRT_RUBY, val);
            else if (key == CommonRewardType.CRT_FRIEND_COIN)
                GrowthyController.SignRewardLog(CommonRewardType.CRT_FRIEND_COIN, val);
            else
                GrowthyController.GetSignItemEvent(LPCommon.instance.curLevel, key, val, string.Empty);
        }

        StartCoroutine(UptadeInfo());
    }

    private void DealWithEffect()
    {
    }

    /// <summary>
    /// Besides setting the label, this is where isCanTouch is restored after a sign reply.
    /// </summary>
    private void ChanggeButtonState()
    {
        if (IsSign == false)
        {
            UILabel label = SignBtn.transform.Find("label").GetComponent<UILabel>();
            label.text = Localization.Get("lb_sign_in");
        }
        else
        {
            UILabel label = SignBtn.transform.Find("label").GetComponent<UILabel>();
            label.text = Localization.Get("lb_msg_close");
        }

        isCanTouch = true;
    }

    public void CloseTips()
    {
        _closeTipsBG.SetActive(false);
        _tips.gameObject.SetActive(false);
    }

    /// <summary>
    /// On a daily refresh, asks the popup controller to open the sign-in panel again so it shows
    /// the new day.
    /// </summary>
    public override void OnDailyRefresh()
    {
        LPPopupController.instance.OpenSignInPanel();
    }

    public GameObject _closeTipsBG;
    public UISprite _tips;

    /// <summary>
    /// index is a 1-based day number. Destroy is deferred to frame end, so the children removed
    /// here stay in place while the loop walks childCount by index.
    /// </summary>
    public void showTips(int index)
    {
        if (!_closeTipsBG.activeSelf)
        {
            _closeTipsBG.SetActive(true);
        }

        if (!_tips.gameObject.activeSelf)
        {
            _tips.gameObject.SetActive(true);
        }

        for (int i = 0; i < _tips.transform.childCount; i++)
        {
            if (_tips.transform.GetChild(i).transform.name == "SignInReward(clone)")
            {
                Destroy(_tips.transform.GetChild(i).gameObject);
            }
        }

        int height = 47;

        // One reward gives a single centred row at height 47 and a 135-wide bubble that is 47 + 55
        // - 25 = 77 tall.
        if (_signInfoData.rewards[index - 1].getRewardList().Count == 1)
        {
            Reward r = _signInfoData.rewards[index - 1].getRewardList()[0];

            GameObject rewardgameobject = Resources.Load("Prefabs/Lobby/everyDayWeekRewardGiftInfo") as GameObject;
            rewardgameobject = UnityEngine.Object.Instantiate(rewardgameobject) as GameObject;
            rewardgameobject.name = "SignInReward(clone)";
            rewardgameobject.transform.parent = _tips.transform;
            rewardgameobject.transform.localPosition = new Vector3(0, height, 0);
            rewardgameobject.transform.localScale = Vector3.one;

            UISprite icon = rewardgameobject.transform.Find("Icon").GetComponent<UISprite>();
            icon.spriteName = ItemUtils.GetSpriteNameByRewardType(r.rewardType);
            UILabel Amount = rewardgameobject.transform.Find("Amount").GetComponent<UILabel>();
            Amount.text = "x" + r.rewardAmount.ToString();

            height += 55;
            _tips.SetDimensions(135, height - 25);

        }
        else
        {
            // Several rewards are laid out in two columns at x -35 and 47, and every second item
            // starts a new row 45 lower. For example, with 3 rewards the first two sit at 47 and
            // the third at 92, giving a bubble of 210 by 92 - 20 = 72.
            int i = 0;
            foreach (Reward item in _signInfoData.rewards[index - 1].getRewardList())
            {

                GameObject rewardgameobject = Resources.Load("Prefabs/Lobby/everyDayWeekRewardGiftInfo") as GameObject;
                rewardgameobject = UnityEngine.Object.Instantiate(rewardgameobject) as GameObject;
                rewardgameobject.name = "SignInReward(clone)";
                rewardgameobject.transform.parent = _tips.transform;
                rewardgameobject.transform.localPosition = new Vector3((i % 2 == 0 ? -35 : 47), height, 0);
                rewardgameobject.transform.localScale = Vector3.one;

                UISprite icon = rewardgameobject.transform.Find("Icon").GetComponent<UISprite>();
                icon.spriteName = ItemUtils.GetSpriteNameByRewardType(item.rewardType);
                UILabel Amount = rewardgameobject.transform.Find("Amount").GetComponent<UILabel>();
                Amount.text = "x" + item.rewardAmount.ToString();

                if (i % 2 == 1)
                {
                    height += 45;
                }
                i++;
            }
            _tips.SetDimensions(210, height - 20);
        }
        // Places the bubble 40 above the chosen day's anchor.
        _tips.transform.localPosition = transform.Find("Popup/Sign_BtnList/item_" + index).transform.localPosition + new Vector3(0, 40, 0);
    }

    /// <summary>
    /// Target for moveIcon. It is written in SetDayData before the delayed Invoke runs.
    /// </summary>
    private Vector3 _pos;
    #endregion

    /// <summary>
    /// Starts true so the first SetDayData passes the animation flag to the slots.
    /// </summary>
    private bool _bIsAnimation = true;
}
