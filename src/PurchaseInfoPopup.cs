/*
 * Popup that shows purchase balances: SetInfo writes paid and free ruby counts from a balance
 * response.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;

public class PurchaseInfoPopup : LPCommonPopup {

	public UILabel _payRuby;
	public UILabel _payHeart;
	public UILabel _freeRuby;
    public UILabel _freeHeart;

    [Hotfix]
    public override void OnDestroy()
	{
		base.OnDestroy();
		_payRuby = null;
		_payHeart = null;
		_freeRuby = null;
        _freeHeart = null;
    }

    [Hotfix]
    public void SetInfo(RES_GetCoinBalance info)
	{
        // "N0" adds group separators and no decimals, e.g. 1234 becomes "1,234" under an English
        // culture.
        _payRuby.text = info.nPaidRuby.ToString("N0");
        _freeRuby.text = info.nFreeRuby.ToString("N0");
    }
}
