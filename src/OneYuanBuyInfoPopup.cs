/*
 * Shows the one-yuan gift pack offer and starts its purchase. SetInfo picks the button text and
 * sprite from whether the pack was already received, and fills each reward slot. OnButtonClick
 * goes through a network check and a channel-limit check before it starts the package purchase.
 */
using System.Collections.Generic;
using UnityEngine;

public class OneYuanBuyInfoPopup : LPCommonPopup
{
	[SerializeField]
	private UILabel btnLabel;

	[SerializeField]
	private UISprite _btnBG;

	[SerializeField]
	private List<RewardItem> _rewardList = new List<RewardItem>();

	public void SetInfo(RES_OneYuanBuyInfo msg)
	{
		// A received pack gets the grey button sprite and the "have" label. Otherwise the yellow
		// sprite and the "buy" label are used.
		if (msg.isReceive)
		{
			btnLabel.text = Localization.Get("lb_onebuy_btn_have");
			_btnBG.spriteName = "anniuhuiseda";
		}
		else
		{
			btnLabel.text = Localization.Get("lb_onebuy_btn_buy");
			_btnBG.spriteName = "anniuhuangseda";
		}
		// The loop runs over the popup's own slots, so msg.rewardInfo needs at least
		// _rewardList.Count entries, or indexing throws.
		int num = _rewardList.Count;
		for (int i = 0; i < num; i++)
		{
			_rewardList[i].SetInfo(msg.rewardInfo[i], false, true, 1f);
		}
	}

	public void OnButtonClick()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		// The rest of the handler runs only when the offline check returns false.
		if (!NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			ShopPopup popup = PopupManager.instance.GetPopup<ShopPopup>();
			// If third-party binding has not happened and the shop reports a channel limit, an OK
			// dialog is shown instead, and it opens settings.
			if (!LPCommon.ThirdBindResult && popup.IsCurrentChannelLimit())
			{
				LPCommonDialog.ShowOkay(Localization.Get("lb_rubyshop_channel_limit"), delegate
				{
					LobbyUIControl.instance.OnSettingButtonClicked();
				});
			}
			else if (!LPCommon.instance.OneYuanReceive)
			{
				// The amount passed is the YiYuanLiBao money value multiplied by 10. The purchase
				// itself is then started with PurchaseInfo.Current.
				PurchaseInfo purchaseInfo = PurchaseInfo.Reset(PurchaseType.Package, PayType.None, SMSBillingUtil.GetMoney(SMSBillingUtil.Enum_SMS_B_Item.YiYuanLiBao) * 10, null, null, SMSBillingUtil.Enum_SMS_B_Item.YiYuanLiBao);
				Singleton<PurchaseManager>.Instance.Purchase(PurchaseInfo.Current);
			}
		}
	}
}
