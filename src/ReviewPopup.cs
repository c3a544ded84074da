/*
 * Shows a store-review prompt built from a server message, and sends one reward request per
 * prompt, marked as declined when the player closes without reviewing. InitPopup fills the text
 * from the message and clears the three flags. OnOkay marks the review and passes SetDelegate a
 * delegate that locks lobby input, opens the review page after 1 s and requests the reward after 2
 * s. ShowRewardPopup then turns the popup into a reward notice and unlocks input, after which OK
 * closes it.
 */
using System;
using UnityEngine;
using RENVIVIA;

public class ReviewPopup : LPCommonPopup
{
	public GameObject _anchor;

	public UILabel _descLabel;

	public UILabel _okLabel;

	public UIButton _reviewButton;

	public UIButton _cancelButton;

	private Action _okay;

	private string _reviewEventId;

	private bool _hasReviewed;

	private bool _hasRequested;

	private bool _hasRewarded;

	/// <summary>
	/// Setting this also toggles both buttons, so they stay disabled from the moment of review
	/// until ShowRewardPopup re-enables them.
	/// </summary>
	public bool hasReviewed
	{
		get
		{
			return this._hasReviewed;
		}
		set
		{
			this._hasReviewed = value;
			this._reviewButton.enabled = !this._hasReviewed;
			this._cancelButton.enabled = !this._hasReviewed;
		}
	}

	public ReviewPopup()
	{
		this._reviewEventId = string.Empty;
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		this._descLabel = null;
		this._okLabel = null;
		this._reviewButton = null;
		this._cancelButton = null;
		this._anchor = null;
	}

	public void InitPopup(RES_RequestStoreReview msg)
	{
		base.gameObject.SetActive(true);
		base.gameObject.transform.localPosition = Vector3.zero;
		string text = Localization.Get("lb_popup_review");
		this._reviewEventId = msg.reviewEventId;
		this._descLabel.text = string.Format(text, msg.amount.ToString());
		this._okLabel.text = Localization.Get("lb_button_review");
		this.hasReviewed = false;
		this._hasRequested = false;
		this._hasRewarded = false;
	}

	public void OnOkay()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
		// Presses are ignored while a request is pending, and once reviewed but not yet rewarded,
		// OK falls through both branches and does nothing.
		if (NetworkController.isWaitingForResponse)
		{
			return;
		}
		if (!this.hasReviewed)
		{
			this.hasReviewed = true;
			this.SetDelegate(delegate
			{
				LobbyUIControl.instance.SetInputEnabled(false, true);
				base.Invoke("OpenReviewURL", 1f);
				base.Invoke("RequestReward", 2f);
			}, false);
			this.OnClosePopupButtonClicked();
		}
		else if (this._hasRewarded)
		{
			this.OnClosePopupButtonClicked();
		}
	}

	public void OpenReviewURL()
	{
		Application.OpenURL("http://lgurl.line.me/w/uczowyunij2p");
	}

	public override void OnClosePopupButtonClicked()
	{
		base.OnClosePopupButtonClicked();
		// When the popup is closed without a review, the reward request goes out at once with
		// isReviewDecline set to true.
		if (!this.hasReviewed)
		{
			this.RequestReward();
		}
	}

	public void ShowRewardPopup(int type, int amount)
	{
		Logger.Log("type = " + type + " amount = " + amount);
		string text = string.Format(Localization.Get("lb_popup_review_reward"), amount.ToString());
		this._descLabel.text = text;
		this._okLabel.text = Localization.Get("lobby_ok");
		this._hasRewarded = true;
		this._reviewButton.enabled = true;
		this._cancelButton.enabled = true;
		this.SetDelegate(null, false);
		LobbyUIControl.instance.SetInputEnabled(true, true);
	}

	public void RequestReward()
	{
		// _hasRequested makes the request one-shot until InitPopup resets it, so the delayed
		// Invoke and a close cannot both send it.
		if (this._hasRequested)
		{
			return;
		}
		this._hasRequested = true;
		REQ_StoreReviewFinishReward request = new REQ_StoreReviewFinishReward();
		request.userNo = LPCommon.instance.user._number;
		request.reviewEventId = this._reviewEventId;
		request.isReviewDecline = !this.hasReviewed;
		NetworkController.instance.HttpAsyncCall(request, true, false, -1L, "rest/");
	}

	private void OnApplicationPause(bool paused)
	{
		this._anchor.SetActive(!paused);
	}
}
