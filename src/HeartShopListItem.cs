/*
 * One row of a heart shop list. SetInfo fills the labels and stores the heart type, value, goods
 * id and two event ids, and the purchase handler reads that stored state to confirm and send a buy
 * request. SetInfo must run before the button is clicked, because the request uses only the stored
 * fields.
 */
using UnityEngine;

public class HeartShopListItem : LPUIListItem
{
    public UILabel _heartAmount;
    public UILabel _price;
    public UIButton _buyButton;

    private int _heartType;
    private int _heartValue;
    private int _goodsId;
    private string timebaseHeartEventId;
    private string heartSaleEventId;

    public HeartShopListItem()
    {
      
    }

    private void OnDestroy()
    {
        _heartAmount = null;
        _price = null;
        _buyButton = null;
    }

    /// <summary>
    /// 設置 道具資訊
    /// </summary>
    public void SetInfo(HeartGoods_V130 info, HeartGoodsData heartData, string timebaseEventId, string saleEventId)
    {
        timebaseHeartEventId = timebaseEventId;
        heartSaleEventId = saleEventId;
        // Type 2 gets an "h" after the value, so a value of 3 shows "3h"; any other type shows
        // just "3".
        if (heartData.heartType == 2)
        {
            _heartAmount.text = heartData.value.ToString() + "h";    
        }
        else
        {
            _heartAmount.text = heartData.value.ToString();
        }
        // A non-empty sale event id shows info.salePrice. A null or empty id falls back to
        // heartData.price.
        _price.text = !string.IsNullOrEmpty(heartSaleEventId) ? info.salePrice.ToString() : heartData.price.ToString(); 
        _heartType = heartData.heartType;
        _heartValue = heartData.value;
        _goodsId = info.id;
    }

    public void OnPlayButtonSound()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
    }

    public void OnPurchaseButtonClicked()
    {
        // A click while another response is pending does nothing, so no second request is queued.
        if(NetworkController.isWaitingForResponse)
        {
            return;
        }

        // Type 2 puts the heart value into its confirmation text; other types use a fixed message.
        // Both send the same request.
        if (_heartType == 2)
        {
            string message = string.Format(Localization.Get("lb_heart_timebase_purchase"), _heartValue);
            // The request is built only when the player picks yes, and it reads the fields at that
            // moment.
            LPCommonDialog.ShowYesNo(message, delegate {
                REQ_V130_BuyHeartGoods request = new REQ_V130_BuyHeartGoods();
                request.userNo = LPCommon.instance.user._number;
                request.nHeartGoodsId = this._goodsId;
                request.heartSaleEventId = heartSaleEventId;
                request.timebaseHeartEventId = timebaseHeartEventId;
                NetworkController.instance.HttpAsyncCall(request, true, false, -1L, "rest/");
            }, null, "msg_btn_yes", "msg_btn_no", 0);             
        }
        else
        {
            LPCommonDialog.ShowYesNo(Localization.Get("lobby_buy_heart"), delegate {
                REQ_V130_BuyHeartGoods request = new REQ_V130_BuyHeartGoods();
                request.userNo = LPCommon.instance.user._number;
                request.nHeartGoodsId = this._goodsId;
                request.heartSaleEventId = heartSaleEventId;
                request.timebaseHeartEventId = timebaseHeartEventId;
                NetworkController.instance.HttpAsyncCall(request, true, false, -1L, "rest/");
            }, null, "msg_btn_yes", "msg_btn_no", 0);             
        }
    }
}
