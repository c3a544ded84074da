/*
 * Displays the big advance gift box. SetGiftBoxInfo records the claim state and medal counts, then
 * sets the label and sprite from them. A click sends a reward request with level -1 once enough
 * medals are held. PlayAnimBigGiftBox switches the sprite to its claimed look.
 */
using System.Collections.Generic;
using UnityEngine;

public class AdvanceBigGIftBox : MonoBehaviour
{
	public UISprite _sprite;
	public UILabel _label;
	public bool _isAllowGet = false;
	public bool _isGetGiftBox;
	public int _currenMedal;
	public int _maxMedal;
	List<RES_AdvanceGiftBox> _lstGiftBox = new List<RES_AdvanceGiftBox>();

	public void SetGiftBoxInfo(bool isGetGiftBox, int currentMedal, int maxMedal, List<RES_AdvanceGiftBox> lstGiftBox)
	{
		_isGetGiftBox = isGetGiftBox;
		_currenMedal = currentMedal;
		_maxMedal = maxMedal;
		// Reaching the maximum, for example 10 of 10, lets OnClickedBtn_GiftBox send the request.
		if (currentMedal >= maxMedal)
		{
			_isAllowGet = true;
		}

		// An empty list leaves the previously stored list in place.
		if (lstGiftBox.Count > 0)
		{
			_lstGiftBox = lstGiftBox;
		}

		SetBoxLable(_currenMedal, _maxMedal);
		SetBoxSprite(_isGetGiftBox);
	}

	void SetBoxLable(int currentMeal, int maxMedal)
	{
		// A claimed box shows fixed text instead of a count such as 4/10.
		if (_isGetGiftBox)
		{
			_label.text = "已领取";
		}
		else
		{
			_label.text = currentMeal.ToString() + "/" + maxMedal.ToString();
		}
	}

	void SetBoxSprite(bool isGetGiftBox)
	{
		if (isGetGiftBox)
		{
			_sprite.spriteName = "icon_01";
		}

		else
		{
			_sprite.spriteName = "icon_02";
		}
	}

	public void OnClickedBtn_GiftBox()
	{
		Logger.LogError("OnClickBtn_GiftBox()....");
        LPCommon._clickAdvanceGiftBoxLevelId = -1;

		if (_isAllowGet)
		{
			REQ_GetAdvanceReward msg = new REQ_GetAdvanceReward();
			msg.userNo = LPCommon.instance.user._number;
			msg.levelID = -1;
			NetworkController.instance.HttpAsyncCall(msg, true, false);
		}
	}

	public void PlayAnimBigGiftBox()
	{
		Logger.LogError("大宝箱播放动画");

		SetBoxSprite(true);
	}
}
