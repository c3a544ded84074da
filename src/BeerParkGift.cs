/*
 * A tappable gift marker on the beer park map for one advance level. setData finds that level's
 * entry record. refreshState derives canOpen and isAward from it and drives the open and closed
 * icons and a looping beerGift animation. onButtonClick then either claims the reward or toggles a
 * reward preview icon. Subclasses override the virtual methods to change what counts as openable
 * and which index is claimed.
 */
using UnityEngine;

using RENVIVIA;


public class BeerParkGift : LPCommonPopup
{
	public GameObject openIcon;
	public GameObject closeIcon;
	public UISprite iconUIScript;
	public Animation ani;
	public UILabel num;
	public BeerParkController beerParkController;

	public bool canOpen;
	public bool isAward;

	public RES_AdvanceLevelInfo levelInfo;
	public RES_AdvanceEnter enterInfo;

	public virtual void setData(RES_AdvanceLevelInfo res_AdvanceGiftBox, RES_AdvanceLevelList msg)
	{//设置显示数据
		levelInfo = res_AdvanceGiftBox;
		enterInfo = null;
		// Takes the first entry whose enterLevelID matches; with none, the gift stays closed and
		// unopenable.
		foreach (RES_AdvanceEnter en in msg.lstEnter)
		{
			if (en.enterLevelID == levelInfo.level)
			{
				enterInfo = en;
				break;
			}
		}
		refreshState();
		num.text = levelInfo.rewardAmount.ToString();
		ItemUtils.SetRewardTypeSprite(levelInfo.rewardType, iconUIScript);

		iconUIScript.SetDimensions(80, 80);
		
		this.transform.localPosition = new Vector3(levelInfo.posx + BeerParkController.offsetX, BeerParkController.offsetY - levelInfo.posy);
	}

	public virtual void refreshState()
	{
		// canOpen means an entry exists, and isAward mirrors that entry's isGetMedal.
		canOpen = enterInfo == null ? false : true;

		isAward = enterInfo == null ? false : enterInfo.isGetMedal;
		
		
		
		openIcon.SetActive(isAward);
		closeIcon.SetActive(!isAward);
		
		// Only entered, unclaimed gifts animate.
		if (!isAward && canOpen)
		{
			ani.enabled = true;
			ani.Play("beerGift");
			ani.wrapMode = WrapMode.Loop;
		}
		else
		{
			ani.enabled = false;
		}
		// The reward preview icon is hidden on every refresh.
		iconUIScript.gameObject.SetActive(false);
	}

	public void onButtonClick()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			return;
		}
		
		
		// Claimed gifts ignore taps after the sound and offline check.
		if (isAward) return;
		
		
		if (canOpenAward())//拉霸开宝箱
		{
			getAward();
		}
		else
		{
			// Otherwise the tap toggles the preview icon, reading its state before
			// beerParkController.removeGiftTip runs.
			bool isActive = iconUIScript.gameObject.activeSelf;
			beerParkController.removeGiftTip();
			iconUIScript.gameObject.SetActive(!isActive);
		}
	}

	public virtual void getAward()
	{//取拉霸点宝箱的奖励
		int index = getIndex();
		// The index is stored in LPCommon before the request is sent, and is narrowed to short for
		// the message.
		LPCommon._clickAdvanceGiftBoxLevelId = index;
		REQ_GetAdvanceReward msg = new REQ_GetAdvanceReward();
		msg.userNo = LPCommon.instance.user._number;
		msg.levelID = (short)index;
		NetworkController.instance.HttpAsyncCall(msg, true);
	}

	public virtual int getIndex()
	{
		return levelInfo.level;
	}

	public virtual bool canOpenAward()
	{
		if (canOpen && !isAward)
		{
			return true;
		}
		return false;
	}

	public void hideicon()
	{
		iconUIScript.gameObject.SetActive(false);
	}
}
