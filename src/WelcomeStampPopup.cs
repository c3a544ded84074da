/*
 * Shows a login-stamp calendar from the server's stamp response: InitPopup marks each slot as
 * past, today or future and keeps today's reward packs, OnGetButtonClicked logs those rewards,
 * schedules the close and requests the bonus, and OnCloseButtonClicked closes the popup.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

using Spine.Unity;
public class WelcomeStampPopup : LPCommonPopup {
  public bool firstLogin;
  public LoginStampSlot[] _loginStampSlot;
  int today = -1;
  public UIButton okBtn;
  public UIButton getBtn;
  public SkeletonAnimation topAnim;
  public List<Reward> todayRewardDatalst = new List<Reward>();

  public override void OnDestroy() {
    base.OnDestroy();
    if(todayRewardDatalst.Count > 0) {
      todayRewardDatalst.Clear();
      todayRewardDatalst = null;
    }
  }
  public void InitPopup(RES_V170_NewbieStamp msg) {
		ignoreEscape = true;
		topAnim.state.SetAnimation(0, "animation", false);

    firstLogin = msg.firstLogin;
    okBtn.gameObject.SetActive(!firstLogin);
    // Just one of the two buttons shows: get on first login, ok otherwise.
    getBtn.gameObject.SetActive(firstLogin);

    // Set once the newest rewarded day is found, after which every earlier slot is past. Example
    // with days 1 to 7 and days 1 to 3 rewarded: indexes 6 to 3 are future, 2 is today, 1 and 0
    // are past.
    bool isGone = false;
    //해당 스템프친스 달력의 마지막에서부터 돌아간다
    for(int i = msg.rewards.Count - 1; i > -1; i --) {
      // Slots are indexed like rewards, so there must be at least as many slots as rewards.
      LoginStampSlot slot = _loginStampSlot[i];

      if(!isGone) {
        if(msg.rewards[i].isRewarded) {
          //오늘의 스탬프 -> 버튼 활성
          isGone = true;

          todayRewardDatalst = msg.rewards[i].packsDatalst;
          slot.SetStampSlot(msg.rewards[i], STAMP_TYPE.TODAY);
          today = msg.rewards[i].day;

          // When today's stamp is the last day, the welcome flag is set and the lobby's
          // ShoworCloseWelcomeStamp is called.
          if (i == msg.rewards.Count - 1) {
            LPCommon.instance.welcomeShow = true;
            NewLobbyControl.instance.ShoworCloseWelcomeStamp();
          }
        } else {
          //미래의 스탬프 -> 오늘 버튼 해금
          slot.SetStampSlot(msg.rewards[i], STAMP_TYPE.FUTURE);
          if(msg.rewards[i].day == msg.day) {
            //오늘 슬롯
            slot.SetCanGet(true);
          }
        }
      } else {
        //과거의 스탬프 -> 체크 활성
        slot.SetStampSlot(msg.rewards[i], STAMP_TYPE.PAST);
      }
    }
  }

  #region 버튼 핸들러
  /// <summary>
  /// 레디버튼 핸들러
  /// </summary>
  public void OnGetButtonClicked() {
    for(int i = 0, imax = todayRewardDatalst.Count; i < imax; i++) {
			//统一发送埋点，并传递出正确的埋点数量，
			CommonRewardType rt = todayRewardDatalst[i].rewardType;
			// Ruby and friend coin go to the money log, every other type to the item log, each
			// with its amount cast to int.
			if (rt == CommonRewardType.CRT_RUBY)	{
				GrowthyController.MoneyGet7DaysLoginRewardLog(rt, (int)todayRewardDatalst[i].rewardAmount);
			} else if (rt== CommonRewardType.CRT_FRIEND_COIN)	{
				GrowthyController.MoneyGet7DaysLoginRewardLog(rt, (int)todayRewardDatalst[i].rewardAmount);
			} else	{
				GrowthyController.Item7DaysLoginRewardGet(rt, (int)todayRewardDatalst[i].rewardAmount);
			}
		}
    Invoke("OnClosePopupButtonClicked", 2.5f);
    
    REQ_V170_NewbieStampBonus reqMsg = new REQ_V170_NewbieStampBonus();
    NetworkController.instance.HttpAsyncCall(reqMsg, true, false);
  }

  /// <summary>
  /// 닫기버튼 핸들러
  /// </summary>
  public void OnCloseButtonClicked() {
    if(firstLogin) {
      // On first login the close also runs LPCommon's next start-up popup check.
      SetDelegate(() =>
      {
        LPCommon.instance.CheckNextPopupOnStart();
      }, false);
      OnClosePopupButtonClicked();
    } else {
      OnClosePopupButtonClicked();
    }
  }
  #endregion
}
