/*
 * Shows one reward in the turntable points exchange and sends its exchange request. SetInfo stores
 * the reward and the request ids, copies the remaining points from TurntableActivityPopup, and
 * draws the entry with InitItemInfo. OnGetBtnClick checks the network and whether the discounted
 * cost fits the remaining points, then ExchangeAwardItem sends the request. UpdateAwardItemData
 * applies the response: it stores the new reward and ids, pushes the new balance to
 * IntegralExchangePopup, TurntableActivityPopup and this item, shows the exchange info and
 * redraws.
 */
using UnityEngine;
using RENVIVIA;

public class AwardItem : MonoBehaviour
{
    /// <summary>
    /// The server status integer is cast to this enum, so 0 through 3 map in declaration order.
    /// Other values take the default branch.
    /// </summary>
    public enum STATUSBTN
    {
        NOTPICKUP,
        CANNOT,
        CAN,
        HAVERECEIVE
    }

    [SerializeField]
    private UILabel _name_label;
    [SerializeField]
    private UILabel _count_Label;
    [SerializeField]
    private UILabel _surplusNum_Label;
    [SerializeField]
    private UISprite _icon;
    [SerializeField]
    private UIButton _get_btn;
    [SerializeField]
    private UIButton _noCan_btn;
    [SerializeField]
    private UILabel _consume_Label;
    [SerializeField]
    private Transform _mask;
    [SerializeField]
    private UILabel _angle_Label;

    private RES_TurnTableMaterialReward _awardItemData = new RES_TurnTableMaterialReward();

    /// <summary>
    /// These ids are copied into every exchange request, so they must come from the latest SetInfo
    /// or UpdateAwardItemData.
    /// </summary>
    public int _turnTableId;

    public int _period;

    public int _acceptRewardId;

    public long _remainAmount = 0;

    private void OnDestory()
    {
        _name_label = null;
        _count_Label = null;
        _surplusNum_Label = null;
        _icon = null;
        _get_btn = null;
        _consume_Label = null;
        _noCan_btn = null;
        _mask = null;
        _awardItemData = null;
        _turnTableId = 0;
        _period = 0;
        _acceptRewardId = 0;
        _remainAmount = 0;
        _angle_Label = null;
    }

    public void SetInfo(RES_TurnTableMaterialReward msg, RES_GetAcceptedMaterialRewards rewardmsg)
    {
        _awardItemData = msg;

        _turnTableId = rewardmsg.turnTableId;
        _period = rewardmsg.period;
        _acceptRewardId = rewardmsg.acceptRewardId;

        // A copy of the balance taken at setup. OnGetBtnClick compares the cost against it.
        _remainAmount = PopupManager.instance.GetPopup<TurntableActivityPopup>()._remainingIntegral;

        InitItemInfo();
    }

    private void InitItemInfo()
    {
        if (_awardItemData != null)
        {
            _name_label.text = _awardItemData.turnTableMaterialReward.getTurnTableMaterialRewardBean().getName();
            _surplusNum_Label.text = _awardItemData.turnTableMaterialReward.getRemainAmount().ToString();
            _icon.spriteName = "TurntableAwarde_" + _awardItemData.turnTableMaterialReward.getTurnTableMaterialRewardBean().getType();
            // The label's current text serves as the format template, with {0} filled by the
            // reward's limit.
            _count_Label.text = string.Format(_count_Label.text, _awardItemData.turnTableMaterialReward.getTurnTableMaterialRewardBean().getLimit());

            // The discount counts in tenths: cost × discount × 0.1, truncated. For example, cost
            // 250 at discount 8 gives 200. A discount of 0 charges the full cost, and the badge
            // shows only for discounts 1 through 9.
            int discount = _awardItemData.turnTableMaterialReward.getTurnTableMaterialRewardBean().getDiscount();

            int finalConsumedAmount = 0;
            if (discount == 0)
            {
                finalConsumedAmount = _awardItemData.turnTableMaterialReward.getTurnTableMaterialRewardBean().getConsumedAmount();
            }
            else
            {
                finalConsumedAmount = (int)(_awardItemData.turnTableMaterialReward.getTurnTableMaterialRewardBean().getConsumedAmount() * discount * 0.1);
            }
            _consume_Label.text = finalConsumedAmount.ToString();
            _angle_Label.text = discount.ToString();

            if (discount >= 1 && discount <= 9)
            {
                _angle_Label.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                _angle_Label.transform.parent.gameObject.SetActive(false);
            }

            // NOTPICKUP and CANNOT both show the disabled button. CAN shows the get button.
            // HAVERECEIVE shows the get button under the mask. Any unknown status is drawn like
            // CAN.
            switch ((STATUSBTN)_awardItemData.turnTableMaterialReward.getStatus())
            {
                case STATUSBTN.NOTPICKUP:
                    _mask.gameObject.SetActive(false);
                    _get_btn.gameObject.SetActive(false);
                    _noCan_btn.gameObject.SetActive(true);
                    break;
                case STATUSBTN.CANNOT:
                    _mask.gameObject.SetActive(false);
                    _get_btn.gameObject.SetActive(false);
                    _noCan_btn.gameObject.SetActive(true);
                    break;
                case STATUSBTN.CAN:
                    _mask.gameObject.SetActive(false);
                    _get_btn.gameObject.SetActive(true);
                    _noCan_btn.gameObject.SetActive(false);
                    break;
                case STATUSBTN.HAVERECEIVE:
                    _mask.gameObject.SetActive(true);
                    _get_btn.gameObject.SetActive(true);
                    _noCan_btn.gameObject.SetActive(false);
                    break;
                default:
                    _mask.gameObject.SetActive(false);
                    _get_btn.gameObject.SetActive(true);
                    _noCan_btn.gameObject.SetActive(false);
                    break;
            }
        }
    }

    private void ExchangeAwardItem()
    {
        REQ_AcceptMaterialReward accept_msg = new REQ_AcceptMaterialReward();
        accept_msg.nUserNo = LPCommon.instance.user._number;
        accept_msg.turnTableId = _turnTableId;
        accept_msg.period = _period;
        accept_msg.acceptRewardId = _acceptRewardId;
        accept_msg.id = _awardItemData.turnTableMaterialReward.getTurnTableMaterialRewardBean().getId();
        NetworkController.instance.HttpAsyncCall(accept_msg, true, false, -1, "rest/");
    }

    public void UpdateAwardItemData(RES_AcceptMaterialReward msg)
    {
        _awardItemData = msg.turnTableMaterialReward;
        _turnTableId = msg.turnTableId;
        _period = msg.period;
        // The next acceptRewardId is read from the reward inside the response, not from a
        // top-level field.
        _acceptRewardId = msg.turnTableMaterialReward.turnTableMaterialReward.getTurnTableMaterialRewardBean().getAcceptRewardId();

        // The new balance goes to both popups and to _remainAmount, so the next affordability
        // check uses it.
        PopupManager.instance.GetPopup<IntegralExchangePopup>().SetRemainAmount((int)msg.remainAmount);

        TurntableActivityPopup TurntablePopup = PopupManager.instance.GetPopup<TurntableActivityPopup>();
        TurntablePopup._remainingIntegral = (int)msg.remainAmount;
        TurntablePopup.InitTimes();

        _remainAmount = msg.remainAmount;

        LobbyUIControl._instance.ShowExchangeAwardInfo(msg);

        InitItemInfo();
    }

    public void OnGetBtnClick()
    {
        Logger.Log("OnGetBtnClick ");

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }

        if(_awardItemData != null)
        {
            int discount = _awardItemData.turnTableMaterialReward.getTurnTableMaterialRewardBean().getDiscount();

            int finalConsumedAmount = 0;
            if (discount == 0)
            {
                finalConsumedAmount = _awardItemData.turnTableMaterialReward.getTurnTableMaterialRewardBean().getConsumedAmount();
            }
            else
            {
                finalConsumedAmount = (int)(_awardItemData.turnTableMaterialReward.getTurnTableMaterialRewardBean().getConsumedAmount() * discount * 0.1);
            }
            // Uses the same cost formula as InitItemInfo. When points fall short, a hint is shown
            // and no request is sent.
            if(_remainAmount < finalConsumedAmount)
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_err_turn_inte_lack"));
                return;
            }
        }

        ExchangeAwardItem();
    }
}
