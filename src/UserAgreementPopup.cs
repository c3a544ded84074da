/*
 * Shows the user agreement and reports OK and X presses through NewbieDotController. Init must run
 * first to set the callbacks and reset the X counter. OK closes the popup and then runs onAgree. X
 * only counts presses until the second one, after which each press opens a yes/no dialog whose yes
 * path closes the popup and runs onDisagree.
 */
using UnityEngine;
using System;

public class UserAgreementPopup : LPCommonPopup
{
	private Action onAgree;
	private Action onDisagree;

	private int closeBtnClickedCount = 0; //点击X按钮的计数

	public void Init(Action onAgree, Action onDisagree)
	{
		this.ignoreEscape = true;
		this.onAgree = onAgree;
		this.onDisagree = onDisagree;
		this.closeBtnClickedCount = 0;
	}

	public void OnOkBtnClicked()
	{
		//点击了同意按钮
		NewbieDotController.Send("popup", "touch", GetName(),
			                           "ok");

		// The popup closes before onAgree runs.
		OnClosePopupButtonClicked();

		Agree();
	}

	public void OnCloseBtnClicked()
	{
		//点击了X按钮
		NewbieDotController.Send("popup", "touch", GetName(),
			                           "close");

		// The first X press only records the event; from the second press on, every press opens
		// the confirmation. Only Init sets the counter back to zero.
		closeBtnClickedCount++;

		if (closeBtnClickedCount > 1) {
			LPCommonDialog.ShowYesNo ("您确定要拒绝用户协议吗？\n拒绝后将直接退出游戏哦～", Disagree, null);
		}
	}

	private void Agree()
	{
		if (onAgree != null) {
			onAgree();
		}
	}

	private void Disagree()
	{
		// The popup closes before onDisagree runs.
		OnClosePopupButtonClicked();

		if (onDisagree != null) {
			onDisagree();
		}
	}
}
