/*
 * Builds analytics records for the game's currency, item, social, play, login, profile and
 * achievement events, and sends them through the static Growthy.Growthy API. Each public logging
 * method fills a small record object (MoneyLog, ItemLog, SocialLog, PlayLog and others), mostly
 * from the shared LPCommon.instance state, and passes it to the matching Write* method. That
 * method copies the fields into a dictionary, serializes it with MiniJSON, tracks it as a custom
 * event and flushes it at once. Initialize has to run before SetLoginUser, which registers the
 * user and starts the tracker. The Write* methods catch every exception, so a failed send is
 * silent. Bear-park levels are reported shifted by brownSendMax.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using XLua;
using System.Collections.Generic;

/// <summary>
/// XLua's Hotfix attribute marks the class so its methods can be replaced from Lua at run time. The
/// methods tagged BlackList further down are left out of that injection.
/// </summary>
[Hotfix]
public class GrowthyController : MonoBehaviour
{
    /// <summary>
    /// Initialize sets this to true only after Growthy.Growthy.initialize has returned without
    /// throwing. While it is true, later Initialize calls return at once. It is public, so other
    /// code can check whether setup has happened.
    /// </summary>
    public static bool growthyInit = false;
    /// <summary>
    /// Gates PlayTrackSequenttialEvent_INFLOW. It starts false, and while it is false that method
    /// writes one local log line and returns without sending anything.
    /// </summary>
    private static bool isNewGrowthyInflowOpen;
    
    /// <summary>
    /// Setup that is safe to call more than once: the guard returns on repeat calls. The flag is
    /// set only after initialize returns, so if initialize throws, the empty catch leaves
    /// growthyInit false and a later call tries again. Both arguments are passed as empty strings.
    /// </summary>
    public static void Initialize()
    {
        try
        {
            if (growthyInit)
            {
                return;
            }
            Logger.Log("Growthy.Growthy.initialize");
            Growthy.Growthy.initialize(string.Empty, string.Empty);
            growthyInit = true;
        }
        catch
        {
        }
    }

    /// <summary>
    /// Registers the signed-in user with the tracker and then starts it, so start runs only if
    /// setLoginUser did not throw. The channel id string is parsed into the integer login type. A
    /// non-numeric or null id, or a missing user, throws inside the try, and then neither call runs
    /// and nothing reports the failure.
    /// </summary>
    public static void SetLoginUser()
    {
        try
        {
            int loginType = int.Parse(LPCommon.instance.user._channelId);
            Logger.Log("Growthy.Growthy.setLoginUser mid = " + LPCommon.instance.user._profile._mid + ", loginType = " + loginType);
            Growthy.Growthy.setLoginUser(LPCommon.instance.user._profile._mid, loginType);
            Growthy.Growthy.start();
        }
        catch
        {
        }


    }

    
    /// <summary>
    /// Records a present received from a friend. Returns early when LPCommon.instance is null.
    /// Otherwise it fills a SocialLog with a fixed reason code, the player's current level as text
    /// and the friend's id, then passes it to WriteSocialLog. Most of the friend-event methods
    /// below repeat this shape with a different reason code.
    /// </summary>
    public static void SocialReceiveItem(string friendMid)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        SocialLog social = new SocialLog();
        social.L_RSN = "RECEIVE_PRESENT";
        social.L_ULV = LPCommon.instance.curLevel.ToString();
        social.L_FRN_MID = friendMid;
        WriteSocialLog(social);
    }

    /// <summary>
    /// Records accepting a friend's heart request, in the same shape as SocialReceiveItem.
    /// friendMid is not checked here, unlike in InviteFriendWriteLog and RequestAddFriend.
    /// </summary>
    public static void SocialAcceptRequestHeart(string friendMid)
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        SocialLog social = new SocialLog();
        social.L_RSN = "ACCEPT_REQUEST_HEART";
        social.L_ULV = LPCommon.instance.curLevel.ToString();
        social.L_FRN_MID = friendMid;
        WriteSocialLog(social);
    }

    /// <summary>
    /// Records a heart received from a friend under reason GET_HEART. The level is read from
    /// LPCommon at the time of the call.
    /// </summary>
    public static void SocialReceiveHeart(string friendMid)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        SocialLog social = new SocialLog();
        social.L_RSN = "GET_HEART";
        social.L_ULV = LPCommon.instance.curLevel.ToString();
        social.L_FRN_MID = friendMid;
        WriteSocialLog(social);
    }

    /// <summary>
    /// Records sending a heart request to a friend, under reason SEND_REQUEST_HEART.
    /// </summary>
    public static void SocialRequestHeart(string friendMid)
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        SocialLog social = new SocialLog();
        social.L_RSN = "SEND_REQUEST_HEART";
        social.L_ULV = LPCommon.instance.curLevel.ToString();
        social.L_FRN_MID = friendMid;
        WriteSocialLog(social);
    }

    /// <summary>
    /// Records sending a present to a friend, under reason SEND_PRESENT.
    /// </summary>
    public static void SocialSendItem(string friendMid)
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        SocialLog social = new SocialLog();
        social.L_RSN = "SEND_PRESENT";
        social.L_ULV = LPCommon.instance.curLevel.ToString();
        social.L_FRN_MID = friendMid;
        WriteSocialLog(social);
    }

    /// <summary>
    /// Records sending a heart to a friend, under reason SEND_HEART.
    /// </summary>
    public static void SocialSendHeart(string friendMid)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        SocialLog social = new SocialLog();
        social.L_RSN = "SEND_HEART";
        social.L_ULV = LPCommon.instance.curLevel.ToString();
        social.L_FRN_MID = friendMid;
        WriteSocialLog(social);
    }

    /// <summary>
    /// Takes the level text from the caller instead of reading it from LPCommon, and has no null
    /// check of its own. WriteSocialLog still reads the player id from LPCommon.instance inside its
    /// try, so if that instance is missing, the exception is caught and nothing is sent. The reason
    /// field is left as an empty string.
    /// </summary>
    public static void ShereBeatLevel(string curLevel, string friendMid)
    {
        SocialLog social = new SocialLog();
        social.L_RSN = string .Empty;
        social.L_ULV = curLevel;
        social.L_FRN_MID = friendMid;
        WriteSocialLog(social);
    }

    /// <summary>
    /// The rank string is written into the level field L_ULV; for example, rank "7" goes out as
    /// L_ULV "7". The reason is SHOW_OFF. There is no LPCommon null check here.
    /// </summary>
    public static void ShereRankingUp(string curRank, string friendMid)
    {
        SocialLog social = new SocialLog();
        social.L_RSN = "SHOW_OFF";
        social.L_ULV = curRank;
        social.L_FRN_MID = friendMid;
        WriteSocialLog(social);
    }

    /// <summary>
    /// Unlike most of the social methods here, this one also drops null or empty friend ids, so an
    /// invite with no target produces no event.
    /// </summary>
    public static void InviteFriendWriteLog(string friendMid)
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        if (friendMid == null || friendMid.Length == 0)
        {
            return;
        }
        SocialLog social = new SocialLog();
        social.L_RSN = "SEND_INVITE";
        social.L_ULV = LPCommon.instance.curLevel.ToString();
        social.L_FRN_MID = friendMid;
        WriteSocialLog(social);
    }

    /// <summary>
    /// Records an invite sent to a friend who has stopped playing, under reason
    /// SEND_INVITE_DORMANT. The friend id is not checked.
    /// </summary>
    public static void WakeupFriend(string friendMid)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        SocialLog social = new SocialLog();
        social.L_RSN = "SEND_INVITE_DORMANT";
        social.L_ULV = LPCommon.instance.curLevel.ToString();
        social.L_FRN_MID = friendMid;
        WriteSocialLog(social);
    }

    /// <summary>
    /// Records receiving a friend's request for a heart, under reason GET_REQUEST_HEART.
    /// </summary>
    public static void GetRequestHeartbyFriend(string friendMid)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        SocialLog social = new SocialLog();
        social.L_RSN = "GET_REQUEST_HEART";
        social.L_ULV = LPCommon.instance.curLevel.ToString();
        social.L_FRN_MID = friendMid;
        WriteSocialLog(social);
    }

    /// <summary>
    /// Guards the same way as InviteFriendWriteLog: a missing LPCommon or an empty or null friend
    /// id means no SEND_ADD_FRIEND record is written.
    /// </summary>
    public static void RequestAddFriend(string friendMid)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        if (friendMid == null || friendMid.Length == 0)
        {
            return;
        }
        SocialLog social = new SocialLog();
        social.L_RSN = "SEND_ADD_FRIEND";
        social.L_ULV = LPCommon.instance.curLevel.ToString();
        social.L_FRN_MID = friendMid;
        WriteSocialLog(social);
    }

    /// <summary>
    /// Records accepting a friend request, under reason ACCEPT_ADD_FRIEND. The friend id is passed
    /// through unchecked.
    /// </summary>
    public static void AcceptAddFriend(string friendMid)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        SocialLog social = new SocialLog();
        social.L_RSN = "ACCEPT_ADD_FRIEND";
        social.L_ULV = LPCommon.instance.curLevel.ToString();
        social.L_FRN_MID = friendMid;
        WriteSocialLog(social);
    }

    /// <summary>
    /// Records asking a friend to help open a chapter. The friend id parameter is named fmid here
    /// but fills the same L_FRN_MID field.
    /// </summary>
    public static void SocialChapterOpenRequest(string fmid)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        SocialLog social = new SocialLog();
        social.L_RSN = "CHAPTER_OPEN_REQUEST";
        social.L_ULV = LPCommon.instance.curLevel.ToString();
        social.L_FRN_MID = fmid;
        WriteSocialLog(social);
    }

    /// <summary>
    /// Counterpart of SocialChapterOpenRequest, for receiving a chapter-open request from a friend.
    /// </summary>
    public static void SocialChapterOpenReceive(string fmid)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        SocialLog social = new SocialLog();
        social.L_RSN = "CHAPTER_OPEN_RECEIVE";
        social.L_ULV = LPCommon.instance.curLevel.ToString();
        social.L_FRN_MID = fmid;
        WriteSocialLog(social);
    }

    // 친구와 같이 레벨 클리어

    public static void SocialShareClearStage(int playLevel)
    {
        // No LPCommon check here. The level arrives as an int and is formatted as text for L_ULV,
        // and the friend field is sent as an empty string because this share has no single target.
        SocialLog social = new SocialLog();
        social.L_RSN = "SHARE_CLEAR_STAGE";
        social.L_ULV = playLevel.ToString();
        social.L_FRN_MID = string.Empty;
        WriteSocialLog(social);
    }

    // 친구와 같이 룰렛돌리기
    public static void SocialShareTurntable(int playLevel)
    {
        // Same shape as SocialShareClearStage, with reason SHARE_ROULETTE. The int level is turned
        // into text for L_ULV.
        SocialLog social = new SocialLog();
        social.L_RSN = "SHARE_ROULETTE";
        social.L_ULV = playLevel.ToString();
        social.L_FRN_MID = string.Empty;
        WriteSocialLog(social);
    }

    public static void HeartFullExhausted ()
    {

    }

    /// <summary>
    /// In money records, L_PMONEY_C is the amount changed (fixed at 1 here) and L_PMONEY_A is the
    /// balance, read from LPCommon.heartCount at the moment of the call. The record therefore shows
    /// whatever heart total LPCommon holds when this runs.
    /// </summary>
    public static void GameOvenGetHeart()
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "HRT";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_GAMEOVEN_GACHA";
        m.L_MRSN_DTL = string.Empty;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = 1;
        m.L_PMONEY_A = LPCommon.instance.heartCount;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Ruby counterpart of GameOvenGetHeart: one ruby gained, with the balance taken from
    /// LPCommon.ruby when called.
    /// </summary>
    public static void GameOvenGetRuby()
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "RB";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_GAMEOVEN_GACHA"; //RB 지급 사유
        m.L_MRSN_DTL = string.Empty;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = 1;
        m.L_PMONEY_A = LPCommon.instance.ruby;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Logged as an item change rather than as money. GetCodeCommonRewardType maps hearts to
    /// "ITEM_1", which passes WriteItemLog's filter on the RB, FC and HRT codes; a ruby or
    /// friend-coin code would be dropped there.
    /// </summary>
    public static void InviteFriendGetHeart()
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        ItemLog item = new ItemLog();
        item.L_TAG = "CHANGE";
        item.L_STR1 = LPCommon.instance.curLevel.ToString();
        item.L_ITEM = GetCodeCommonRewardType(CommonRewardType.CRT_HEART);
        item.L_ITEM_C = 1;
        item.L_ITEM_NM = GetEnNameCommonRewardType(CommonRewardType.CRT_HEART);
        item.L_RSN_DTL = "InviteFriend";
        item.L_RSN = "G_InviteFriend_REWARD";
        WriteItemLog(item);
    }

    // 쿠폰 사용

    public static void CouponGetRuby(string couponNo, string getRuby)
    {
        // The coupon number goes into the detail field, and the granted amount arrives as text.
        // int.Parse throws on non-numeric or null input. This method has no try block, so that
        // exception reaches the caller and no record is sent.
        if (LPCommon.instance == null )
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "RB";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_COUPON_REGISTER"; //RB 지급 사유
        m.L_MRSN_DTL = couponNo;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(getRuby);
        m.L_PMONEY_A = LPCommon.instance.ruby;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Heart version of CouponGetRuby. getHeart is parsed the same way, and the balance is
    /// LPCommon.heartCount when called.
    /// </summary>
    public static void CouponGetHeart(string couponNo, string getHeart)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "HRT";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_COUPON_REGISTER";
        m.L_MRSN_DTL = couponNo;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(getHeart);
        m.L_PMONEY_A = LPCommon.instance.heartCount;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Friend-coin version of CouponGetRuby, with the balance read from LPCommon.friendCoin.
    /// </summary>
    public static void CouponGetFriendCoin(string couponNo, string getCoin)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "FC";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_COUPON_REGISTER";
        m.L_MRSN_DTL = couponNo;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(getCoin);
        m.L_PMONEY_A = LPCommon.instance.friendCoin;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Records friend coins spent on the oven gacha. Both amounts arrive as text and are parsed.
    /// Unlike the GameOvenGet* methods, which read the balance from LPCommon, this one takes the
    /// change (gapMoney) and the resulting balance (curMoney) from the caller.
    /// </summary>
    public static void GameOvenOpen(int commonRewardType, string gapMoney, string curMoney)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "FC";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "U_GAMEOVEN_GACHA";
        m.L_MRSN_DTL = string.Empty;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(gapMoney);
        m.L_PMONEY_A = int.Parse(curMoney);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// The currency tag comes from the caller instead of a reward-type switch. The detail is built
    /// by prefixing the stage text, so curStage "4" gives "Chapter4". The level field is LPCommon's
    /// current level.
    /// </summary>
    public static void StageOpenWriteLog(string tag, string curLevel, string curStage, string gapMoney, string curMoney)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = tag;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "U_OPEN_CHAPTER";
        m.L_MRSN_DTL = "Chapter" + curStage;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(gapMoney);
        m.L_PMONEY_A = int.Parse(curMoney);
        WriteMoneyLog(m);
    }

    // 지급
    public static void GetStageSettlementLog(string curChapter, CommonRewardType rewardType,int pmoneyc)
    {
        // Maps the reward type to a currency tag and reads the matching live balance from
        // LPCommon: ruby gives RB, friend coin gives FC and heart gives HRT. Any other reward type
        // reaches the default branch and returns, so item rewards produce no money record here.
        // GetStageSettlementItemEvent writes the item form of the same reason.
        if (LPCommon.instance == null)
        {
            return;
        }
        string codeType = string.Empty;
        int money = 0;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                money = LPCommon.instance.ruby;
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                money = LPCommon.instance.friendCoin;
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                money = LPCommon.instance.heartCount;
                break;
            // Returning here, instead of going on with codeType still empty, means no record with
            // a blank tag is sent.
            default:
                return;
        }

        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_STAGE_SETTLEMENT";
        m.L_MRSN_DTL = curChapter;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = pmoneyc;
        m.L_PMONEY_A = money;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Logs one heart gained after a normal play. The balance sent is one less than the parsed
    /// text: curHeart "5" is logged as L_PMONEY_A 4. playLevel is sent as the detail unchanged.
    /// </summary>
    public static void PlayGameCompleteHeartPlus(string playLevel,string curHeart)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "HRT";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_NORMAL_PLAY";
        m.L_MRSN_DTL = playLevel; 
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = 1;
        m.L_PMONEY_A = int.Parse(curHeart) - 1;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// The amounts arrive as ints, so this method has no parsing step that can throw. The reason
    /// matches PlayGameCompleteHeartPlus, with an FC tag.
    /// </summary>
    public static void PlayGameCompleteFriendCoinPlus(string playLevel, int rewardAmount, int curFriendCoin)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "FC";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_NORMAL_PLAY";
        m.L_MRSN_DTL = playLevel;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = rewardAmount;
        m.L_PMONEY_A = curFriendCoin;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Logs the heart spent to start a level as a change of -1, with the parsed curHeart as the
    /// balance. When LPCommon._advanceProcessState is set, the level is shifted by brownSendMax and
    /// the reason becomes U_BROWN_PLAY: level 15 goes out as detail "8015". Otherwise the detail is
    /// "15" and the reason is U_NORMAL_PLAY.
    /// </summary>
    public static void PlayGameStartWriteLog(int playLevel, string curHeart)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        int _nulv = playLevel;
        if (LPCommon._advanceProcessState)
        {
            _nulv += brownSendMax;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "HRT";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = LPCommon._advanceProcessState ? "U_BROWN_PLAY" : "U_NORMAL_PLAY";
        m.L_MRSN_DTL = _nulv.ToString();
        m.L_EVT = "GameStart";
        m.L_PMONEY_C = -1;
        m.L_PMONEY_A = int.Parse(curHeart);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Mirror of PlayGameStartWriteLog for the end of a level: the change is +1, the event field is
    /// GameEnd, and the reason has the G_ prefix. The same brownSendMax shift applies.
    /// </summary>
    public static void PlayGameEndWriteLog(int playLevel, string curHeart)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        int _nulv = playLevel;
        if (LPCommon._advanceProcessState)
        {
            _nulv += brownSendMax;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "HRT";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = LPCommon._advanceProcessState ? "G_BROWN_PLAY" : "G_NORMAL_PLAY";
        m.L_MRSN_DTL = _nulv.ToString();
        m.L_EVT = "GameEnd";
        m.L_PMONEY_C = 1;
        m.L_PMONEY_A = int.Parse(curHeart);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Records rubies spent on a booster. The level used to look up the game mode and to fill L_EVT
    /// is playingLevel when it is not -1, and curLevel otherwise; L_ULV stays curLevel. A level in
    /// EveryDay mode changes the reason to U_DAILY_CHALLENGE_PLAY. The detail comes from
    /// GetCodeItemType, so an itemCount of 5 picks the pack code: a hammer gives "ITEM_9" for 5 and
    /// "ITEM_8" for any other count.
    /// </summary>
    public static void BuyItems(string moneyC, string moneyA, CommonRewardType itemType, int itemCount)
    {
        if (LPCommon.instance == null)
        {
            return;
        }

        int playLevel = LPCommon.instance.curLevel;

        if (LPCommon.instance.playingLevel != -1)
        {
            playLevel = LPCommon.instance.playingLevel;
        }

        GameMode mode = LPCommon.instance.GetGameModeByLevel(playLevel);

        MoneyLog money = new MoneyLog();
        money.L_TAG = "RB";
        money.L_ULV = LPCommon.instance.curLevel.ToString();
        if (mode == GameMode.EveryDay)
        {
            money.L_MRSN = "U_DAILY_CHALLENGE_PLAY";
        }
        else
        {
            money.L_MRSN = "U_BUY_ITEM";
        }
        
        money.L_MRSN_DTL = GetCodeItemType(itemType, itemCount);
        money.L_EVT = playLevel.ToString();
        money.L_PMONEY_C = int.Parse(moneyC);
        money.L_PMONEY_A = int.Parse(moneyA);
        WriteMoneyLog(money);
    }

    /// <summary>
    /// Writes two records for one purchase: first the hearts gained, then the rubies spent with
    /// reason U_BUY_HRT. isHeartPlus chooses the form of the first record. It is either an HRT
    /// money record with the live heart balance, or an ITEM_1 item record whose detail is the
    /// current level. If moneyC or moneyA is not a number, int.Parse throws after the first record
    /// has already been sent.
    /// </summary>
    public static void BuyHeartWriteLog(string moneyC, string moneyA,int plusHeart,bool isHeartPlus)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        if (isHeartPlus)
        {
            MoneyLog HRTMoney = new MoneyLog();
            HRTMoney.L_TAG = "HRT";
            HRTMoney.L_ULV = LPCommon.instance.curLevel.ToString();
            HRTMoney.L_MRSN = "G_BUY_BY_RB";
            HRTMoney.L_MRSN_DTL = "HEART";
            HRTMoney.L_EVT = string.Empty;
            HRTMoney.L_PMONEY_C = plusHeart;
            HRTMoney.L_PMONEY_A = (int)LPCommon.instance.heartCount;
            WriteMoneyLog(HRTMoney);
        }
        else
        {
            ItemLog item = new ItemLog();
            item.L_TAG = "CHANGE";
            item.L_STR1 = LPCommon.instance.curLevel.ToString();
            item.L_ITEM = GetCodeCommonRewardType(CommonRewardType.CRT_HEART);
            item.L_ITEM_C = plusHeart;
            item.L_ITEM_NM = GetEnNameCommonRewardType(CommonRewardType.CRT_HEART);
            item.L_RSN_DTL = LPCommon.instance.curLevel.ToString();
            item.L_RSN = "G_ITEM_STORE_RUBY";
            WriteItemLog(item);
        }

        MoneyLog money = new MoneyLog();
        money.L_TAG = "RB";
        money.L_ULV = LPCommon.instance.curLevel.ToString();
        money.L_MRSN = "U_BUY_HRT";
        money.L_MRSN_DTL = "HEART";
        money.L_EVT = string.Empty;
        money.L_PMONEY_C = int.Parse(moneyC);
        money.L_PMONEY_A = int.Parse(moneyA);
        WriteMoneyLog(money);
       
    }

    /// <summary>
    /// Reuses one MoneyLog for two sends. WriteMoneyLog copies the fields into a new dictionary and
    /// serializes it during each call, so overwriting the object after the first send does not
    /// change what that send contained. The first record covers the regenerated hearts, the second
    /// the rubies spent.
    /// </summary>
    public static void BuyTimeHeartWriteLog(string moneyC, string moneyA, int plusHeart)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog money = new MoneyLog();
        money.L_TAG = "HRT";
        money.L_ULV = LPCommon.instance.curLevel.ToString();
        money.L_MRSN = "G_AUTO_REGENERATION";
        money.L_MRSN_DTL = "HEART";
        money.L_EVT = string.Empty;
        money.L_PMONEY_C = plusHeart;
        money.L_PMONEY_A = (int)LPCommon.instance.heartCount;
        WriteMoneyLog(money);

        money.L_TAG = "RB";
        money.L_ULV = LPCommon.instance.curLevel.ToString();
        money.L_MRSN = "U_BUY_HRT";
        money.L_MRSN_DTL = "HEART";
        money.L_EVT = string.Empty;
        money.L_PMONEY_C = int.Parse(moneyC);
        money.L_PMONEY_A = int.Parse(moneyA);
        WriteMoneyLog(money);
    }

    /// <summary>
    /// The detail is the level in play, or curLevel when playingLevel is -1; for example,
    /// playingLevel 42 gives "42". Both amounts are parsed from text, and a bad value throws to the
    /// caller.
    /// </summary>
    public static void MoneyLogShereBeatLevel(string rewardCoin, string curCoin)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog money = new MoneyLog();
        money.L_TAG = "FC";
        money.L_ULV = LPCommon.instance.curLevel.ToString();
        if (LPCommon.instance.playingLevel != -1)
        {
            money.L_MRSN_DTL = LPCommon.instance.playingLevel.ToString();
        }
        else
        {
            money.L_MRSN_DTL = LPCommon.instance.curLevel.ToString();
        }
        money.L_MRSN = "G_SOCIAL_REWARD";
        money.L_EVT = string.Empty;
        money.L_PMONEY_C = int.Parse(rewardCoin);
        money.L_PMONEY_A = int.Parse(curCoin);
        WriteMoneyLog(money);
    }

    /// <summary>
    /// Builds the same record as MoneyLogShereBeatLevel: for equal inputs the two methods send
    /// identical data.
    /// </summary>
    public static void MoneyLogShereRankingUp(string rewardCoin, string curCoin)
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        MoneyLog money = new MoneyLog();
        money.L_TAG = "FC";
        money.L_ULV = LPCommon.instance.curLevel.ToString();
        if (LPCommon.instance.playingLevel != -1)
        {
            money.L_MRSN_DTL = LPCommon.instance.playingLevel.ToString();
        }
        else
        {
            money.L_MRSN_DTL = LPCommon.instance.curLevel.ToString();
        }
        money.L_MRSN = "G_SOCIAL_REWARD";
        money.L_EVT = string.Empty;
        money.L_PMONEY_C = int.Parse(rewardCoin);
        money.L_PMONEY_A = int.Parse(curCoin);
        WriteMoneyLog(money);
    }

    /// <summary>
    /// Unlike the other social coin rewards, the detail here does not depend on playingLevel.
    /// </summary>
    public static void MoneyLogInviteFriend(string rewardCoin, string curCoin)
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        MoneyLog money = new MoneyLog();
        money.L_TAG = "FC";
        money.L_ULV = LPCommon.instance.curLevel.ToString();
        money.L_MRSN = "G_SOCIAL_REWARD";
        money.L_MRSN_DTL = "1"; // SOCIAL_INVITED_FRIEND = 1
        money.L_EVT = string.Empty;
        money.L_PMONEY_C = int.Parse(rewardCoin);
        money.L_PMONEY_A = int.Parse(curCoin);

        WriteMoneyLog(money);
    }

    /// <summary>
    /// The detail code comes from the caller; the third parameter is named after the field it
    /// fills.
    /// </summary>
    public static void MoneyLogSendMail(string rewardCoin, string curCoin,string L_MRSN_DTL)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog money = new MoneyLog();
        money.L_TAG = "FC";
        money.L_ULV = LPCommon.instance.curLevel.ToString();
        money.L_MRSN = "G_SOCIAL_REWARD";
        money.L_MRSN_DTL = L_MRSN_DTL;
        money.L_EVT = string.Empty;
        money.L_PMONEY_C = int.Parse(rewardCoin);
        money.L_PMONEY_A = int.Parse(curCoin);
        WriteMoneyLog(money);
    }

    //친구 하트선물 받기
    public static void MoneyLogReceiveHeart(string curHeart)
    {
        // The change is fixed at one heart per received gift; only the balance comes from the
        // caller.
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "HRT";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_SOCIAL_REWARD";
        m.L_MRSN_DTL = "5"; // SOCIAL_RECEIVED_HEART = 5
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = 1;
        m.L_PMONEY_A = int.Parse(curHeart);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Operator-granted heart: the count is fixed at 1 and the detail is empty. The balance is
    /// parsed from curHeart.
    /// </summary>
    public static void MoneyLogAdminRewardHeart(string curHeart)
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "HRT";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_OPERATOR_REWARD";
        m.L_MRSN_DTL = string.Empty;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = 1;
        m.L_PMONEY_A = int.Parse(curHeart);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Uses the same currency switch as GetStageSettlementLog, so non-currency reward types are
    /// dropped. The reason is G_OPERATOR_REWARD, and the balance is read live from LPCommon instead
    /// of being passed in.
    /// </summary>
    public static void MoneySystemRewardLog(CommonRewardType rewardType, int pmc)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        string codeType = string.Empty;
        int money = 0;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                money = LPCommon.instance.ruby;
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                money = LPCommon.instance.friendCoin;
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                money = LPCommon.instance.heartCount;
                break;
            default:
                return;
        }

        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_OPERATOR_REWARD";
        m.L_MRSN_DTL = string.Empty;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = pmc;
        m.L_PMONEY_A = money;

        WriteMoneyLog(m);
    }

    /// <summary>
    /// This overload takes the reward type. It uses the same three-way tag mapping, but the balance
    /// comes from pma instead of LPCommon, and the reason is G_REVIER_REWARD with event_DTL as the
    /// detail. The string overload further down sends RB with G_EVENT_REWARD; the compiler picks
    /// between the two by argument types.
    /// </summary>
    public static void MoneyEventRewardLog(CommonRewardType rewardType, int pmc, int pma, string event_DTL)
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        string codeType = string.Empty;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                break;
            default:
                return;
        }

        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_REVIER_REWARD";
        m.L_MRSN_DTL = event_DTL;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = pmc;
        m.L_PMONEY_A = pma;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Rubies from a review reward. It uses the same reason code as the enum overload of
    /// MoneyEventRewardLog, but with an empty detail and both amounts parsed from text.
    /// </summary>
    public static void MoneyLogReviewRewardRuby(string moneyC, string moneyA)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "RB";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_REVIER_REWARD";
        m.L_MRSN_DTL = string.Empty;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(moneyC);
        m.L_PMONEY_A = int.Parse(moneyA);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// String overload of MoneyEventRewardLog. For the same arguments it builds the same record as
    /// MoneyLogEventRewardRuby.
    /// </summary>
    public static void MoneyEventRewardLog(string moneyC, string moneyA, string event_name)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "RB";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_EVENT_REWARD";
        m.L_MRSN_DTL = event_name;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(moneyC);
        m.L_PMONEY_A = int.Parse(moneyA);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Sends an RB record with reason G_EVENT_REWARD and the event name as the detail. Both amounts
    /// are parsed from text.
    /// </summary>
    public static void MoneyLogEventRewardRuby(string moneyC, string moneyA, string event_name)
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        MoneyLog money = new MoneyLog();
        money.L_TAG = "RB";
        money.L_ULV = LPCommon.instance.curLevel.ToString();
        money.L_MRSN = "G_EVENT_REWARD";
        money.L_MRSN_DTL = event_name;
        money.L_EVT = string.Empty;
        money.L_PMONEY_C = int.Parse(moneyC);
        money.L_PMONEY_A = int.Parse(moneyA);
        WriteMoneyLog(money);
    }

    /// <summary>
    /// Friend-coin event reward. addCoin becomes the change and curCoin the balance, both parsed.
    /// </summary>
    public static void MoneyLogEventRewardCoin(string addCoin, string curCoin, string event_name)
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "FC";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_EVENT_REWARD";
        m.L_MRSN_DTL = event_name;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(addCoin);
        m.L_PMONEY_A = int.Parse(curCoin);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Heart event reward, the HRT counterpart of MoneyLogEventRewardCoin.
    /// </summary>
    public static void MoneyLogEventRewardHeart(string addHeart, string curHeart, string event_name)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "HRT";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_EVENT_REWARD";
        m.L_MRSN_DTL = event_name;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(addHeart);
        m.L_PMONEY_A = int.Parse(curHeart);
        WriteMoneyLog(m);
    }

    

    /// <summary>
    /// Currency switch with a live LPCommon balance; missionName becomes the detail. Non-currency
    /// reward types return without a record.
    /// </summary>
    public static void MoneyDailyMissionReward(CommonRewardType rewardType, int rewardCount,string missionName)
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        string codeType = string.Empty;
        int money = 0;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                money = LPCommon.instance.ruby;
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                money = LPCommon.instance.friendCoin;
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                money = LPCommon.instance.heartCount;
                break;
            default:
                return;
        }

        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_DAILY_MISSION_REWARD";
        m.L_MRSN_DTL = missionName;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = rewardCount;
        m.L_PMONEY_A = money;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Weekly version of MoneyDailyMissionReward, with reason G_WEEKLY_MISSION_REWARD and the same
    /// handling of the reward type and balance.
    /// </summary>
    public static void MoneyWeeklyMissionReward(CommonRewardType rewardType, int rewardCount, string missionName)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        string codeType = string.Empty;
        int money = 0;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                money = LPCommon.instance.ruby;
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                money = LPCommon.instance.friendCoin;
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                money = LPCommon.instance.heartCount;
                break;
            default:
                return;
        }

        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_WEEKLY_MISSION_REWARD";
        m.L_MRSN_DTL = missionName;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = rewardCount;
        m.L_PMONEY_A = money;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Same switch and live balance as the mission rewards, with reason G_ACHIEVEMENT_REWARD and
    /// the achievement name as the detail.
    /// </summary>
    public static void MoneyAchievementReward(CommonRewardType rewardType, int rewardCount, string achievementName)
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        string codeType = string.Empty;
        int money = 0;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                money = LPCommon.instance.ruby;
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                money = LPCommon.instance.friendCoin;
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                money = LPCommon.instance.heartCount;
                break;
            default:
                return;
        }

        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_ACHIEVEMENT_REWARD";
        m.L_MRSN_DTL = achievementName;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = rewardCount;
        m.L_PMONEY_A = money;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Even though the method name refers to an event reward, the reason sent is
    /// G_AUTO_REGENERATION, the same reason BuyTimeHeartWriteLog uses, with event_name as the
    /// detail.
    /// </summary>
    public static void MoneyLogEventRewardTimeBaseHeart (string addHeart, string curHeart,string event_name)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog money = new MoneyLog();
        money.L_TAG = "HRT";
        money.L_ULV = LPCommon.instance.curLevel.ToString();
        money.L_MRSN = "G_AUTO_REGENERATION";
        money.L_MRSN_DTL = event_name;
        money.L_EVT = string.Empty;
        money.L_PMONEY_C = int.Parse(addHeart);
        money.L_PMONEY_A = int.Parse(curHeart);
        WriteMoneyLog(money);
    }

    /// <summary>
    /// Attendance reward. The currency switch drops item types, and the balance is read live from
    /// LPCommon.
    /// </summary>
    public static void SignRewardLog(CommonRewardType rewardType, int moneyC)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        string codeType = string.Empty;
        int money = 0;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                money = LPCommon.instance.ruby;
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                money = LPCommon.instance.friendCoin;
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                money = LPCommon.instance.heartCount;
                break;
            default:
                return;
        }

        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_ATTENDANCE_REWARD";
        m.L_MRSN_DTL = string.Empty;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = moneyC;
        m.L_PMONEY_A = money;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Daily-challenge reward, in the same form as SignRewardLog but with reason
    /// G_DAILY_CHALLENGE_REWARD.
    /// </summary>
    public static void MoneyDailyRewardLog(CommonRewardType rewardType, int moneyC)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        string codeType = string.Empty;
        int money = 0;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                money = LPCommon.instance.ruby;
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                money = LPCommon.instance.friendCoin;
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                money = LPCommon.instance.heartCount;
                break;
            default:
                return;
        }

        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_DAILY_CHALLENGE_REWARD";
        m.L_MRSN_DTL = string.Empty;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = moneyC;
        m.L_PMONEY_A = money;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Reward for the seven-day login run, in the same form as SignRewardLog.
    /// </summary>
    public static void MoneyGet7DaysLoginRewardLog(CommonRewardType rewardType, int moneyC)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        string codeType = string.Empty;
        int money = 0;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                money = LPCommon.instance.ruby;
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                money = LPCommon.instance.friendCoin;
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                money = LPCommon.instance.heartCount;
                break;
            default:
                return;
        }

        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_7days_login";
        m.L_MRSN_DTL = string.Empty;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = moneyC;
        m.L_PMONEY_A = money;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Ruby gained for clearing a level. The detail is left empty, so the record does not name the
    /// level beyond L_ULV.
    /// </summary>
    public static void MoneyLogLevelClearRewardRuby(string moneyC, string moneyA)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "RB";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_NORMAL_PLAY";
        m.L_MRSN_DTL = string.Empty;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(moneyC);
        m.L_PMONEY_A = int.Parse(moneyA);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Friend-coin form of MoneyLogLevelClearRewardRuby, parsing addCoin and curCoin.
    /// </summary>
    public static void MoneyLogLevelClearRewardCoin(string addCoin, string curCoin)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "FC";
        m.L_ULV = LPCommon.instance.curLevel.ToString(); ;
        m.L_MRSN = "G_NORMAL_PLAY";
        m.L_MRSN_DTL = string.Empty;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(addCoin);
        m.L_PMONEY_A = int.Parse(curCoin);

        WriteMoneyLog(m);
    }

    /// <summary>
    /// Heart form of MoneyLogLevelClearRewardRuby.
    /// </summary>
    public static void MoneyLogLevelClearRewardHeart(string addHeart, string curHeart)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = "HRT";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_NORMAL_PLAY";
        m.L_MRSN_DTL = string.Empty;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(addHeart);
        m.L_PMONEY_A = int.Parse(curHeart);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// The level field is shifted here instead of the detail: curLevel 40 goes out as L_ULV "8040".
    /// The stage number text becomes the detail, and both amounts are parsed from text.
    /// </summary>
    public static void MoneyAmusementParkReward(CommonRewardType rewardType,string stageNum,string pmoneyc,string pmoneya)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        string codeType = string.Empty;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                break;
            default:
                return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = (LPCommon.instance.curLevel + brownSendMax).ToString();
        m.L_MRSN = "G_BROWN_PLAY";
        m.L_MRSN_DTL = stageNum;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(pmoneyc);
        m.L_PMONEY_A = int.Parse(pmoneya);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// The optional eventName fills L_EVT and is an empty string by default. Non-currency reward
    /// types return before anything is built.
    /// </summary>
    public static void MoneyNormalStageReward(CommonRewardType rewardType, string stageNum, string pmoneyc, string pmoneya, string eventName = "")
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        string codeType = string.Empty;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                break;
            default:
                return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_NORMAL_PLAY";
        m.L_MRSN_DTL = stageNum;
        m.L_EVT = eventName;
        m.L_PMONEY_C = int.Parse(pmoneyc);
        m.L_PMONEY_A = int.Parse(pmoneya);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Same form as MoneyNormalStageReward, with reason G_STAGE_CLEAR.
    /// </summary>
    public static void MoneyStageClearReward(CommonRewardType rewardType, string stageNum, string pmoneyc, string pmoneya, string eventName = "")
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        string codeType = string.Empty;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                break;
            default:
                return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_STAGE_CLEAR";
        m.L_MRSN_DTL = stageNum;
        m.L_EVT = eventName;
        m.L_PMONEY_C = int.Parse(pmoneyc);
        m.L_PMONEY_A = int.Parse(pmoneya);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// The parameter named stageNum is written as the detail of a G_FIRST_BUY_PACKAGE record. Item
    /// types return without logging.
    /// </summary>
    public static void MoneyGetFirstPackageReward(CommonRewardType rewardType,string stageNum, string pmoneyc, string pmoneya)
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        string codeType = string.Empty;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                break;
            default:
                return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_FIRST_BUY_PACKAGE";
        m.L_MRSN_DTL = stageNum;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(pmoneyc);
        m.L_PMONEY_A = int.Parse(pmoneya);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Roulette reward in the same form as MoneyGetFirstPackageReward.
    /// </summary>
    public static void MoneyGetRouleteReward(CommonRewardType rewardType, string stageNum, string pmoneyc, string pmoneya)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        string codeType = string.Empty;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                break;
            default:
                return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_ROULETTE_REWARD";
        m.L_MRSN_DTL = stageNum;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(pmoneyc);
        m.L_PMONEY_A = int.Parse(pmoneya);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Amounts arrive as ints, so nothing here can fail while parsing. The detail is the level in
    /// play, or curLevel when playingLevel is -1.
    /// </summary>
    public static void MoneyStageShareRewardLog(CommonRewardType rewardType, int pmoneyc, int pmoneya)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        string codeType = string.Empty;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                break;
            default:
                return 
                    ;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_SHARE";
        m.L_MRSN_DTL = (LPCommon.instance.playingLevel == -1) ? LPCommon.instance.curLevel.ToString() : LPCommon.instance.playingLevel.ToString();
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = pmoneyc;
        m.L_PMONEY_A = pmoneya;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Maps the store product id to the code sent as the detail. An id that matches no case leaves
    /// the detail as an empty string, and the record is still written.
    /// </summary>
    public static void PurchaseRubyItem(string moneyC, string moneyA, string productID)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        string mrsn_detail = string.Empty;
        switch (productID)
        {
            case "t1":
                mrsn_detail = "ltp_g_0001";
                break;
            case "t2":
                mrsn_detail = "ltp_g_0002";
                break;
            case "t3":
                mrsn_detail = "ltp_g_0003";
                break;
            case "004":
                mrsn_detail = "ltp_g_0004";
                break;
            case "z1":
                mrsn_detail = "ltp_g_0005";
                break;
            case "t4":
                mrsn_detail = "ltp_g_0006";
                break;
            case "t5":
                mrsn_detail = "ltp_g_0007";
                break;
        }

        MoneyLog m = new MoneyLog();
        m.L_TAG = "RB";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_BUY_AT_SHOP";
        m.L_MRSN_DTL = mrsn_detail;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(moneyC);
        m.L_PMONEY_A = int.Parse(moneyA);
        WriteMoneyLog(m);

    }

    /// <summary>
    /// Daily or weekly reward in currency; the detail is empty and both amounts are parsed from
    /// text.
    /// </summary>
    public static void MoneyGetDailyWeeklyRewardLog(CommonRewardType rewardType, string pmoneyc, string pmoneya)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        string codeType = string.Empty;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                break;
            default:
                return;
        }
        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G_DAILY_WEEKLY_REWARD";
        m.L_MRSN_DTL = string.Empty;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(pmoneyc);
        m.L_PMONEY_A = int.Parse(pmoneya);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Rubies spent, with the detail fixed to the code ITEM_36.
    /// </summary>
    public static void MoneyLogDailyHeart(string moneyC, string moneyA)
    {
        if (LPCommon.instance == null)
        {
            return;
        }

        MoneyLog m = new MoneyLog();
        m.L_TAG = "RB";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "U_BUY_ITEM";
        m.L_MRSN_DTL = "ITEM_36";
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = int.Parse(moneyC);
        m.L_PMONEY_A = int.Parse(moneyA);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Every field except the level is a fixed literal; nothing is read from the caller.
    /// </summary>
    public static void MoneyLogRefillDailyHeart()
    {
        if (LPCommon.instance == null)
        {
            return;
        }

        MoneyLog m = new MoneyLog();
        m.L_TAG = "4";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "G103";
        m.L_MRSN_DTL = "ITEM_36";
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = 5;
        m.L_PMONEY_A = 5;
        WriteMoneyLog(m);
    }

     /// <summary>
     /// Rubies spent, with the detail fixed to ITEM_37.
     /// </summary>
     public static void MoneyLogJamesGiftBox(string moneyC, string moneyA)
    {
        if (LPCommon.instance == null)
        {
            return;
        }

        MoneyLog m = new MoneyLog();
        m.L_TAG = "RB";
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "U_BUY_ITEM";
        m.L_MRSN_DTL = "ITEM_37";
        m.L_EVT = string.Empty;
        m.L_PMONEY_C =int.Parse(moneyC);
        m.L_PMONEY_A = int.Parse(moneyA);
        WriteMoneyLog(m);
    }

    /// <summary>
    /// The amount spent is passed in as a positive number and negated here, so pmoneyc 3 is sent as
    /// -3. pmoneya goes out as given.
    /// </summary>
    public static void MoneyUseDailyLog(CommonRewardType rewardType, int pmoneyc, int pmoneya)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        string codeType = string.Empty;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                break;
            default:
                return;
        }

        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "U_DAILY_CHALLENGE_PLAY";
        m.L_MRSN_DTL = string.Empty; ;
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = -pmoneyc;
        m.L_PMONEY_A = pmoneya;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Negates the spent amount the same way as MoneyUseDailyLog. The detail comes from
    /// GetCodeCommonRewardType for the bought item, which ignores counts, so single and pack
    /// purchases share one code.
    /// </summary>
    public static void MoneyUseBuyItemStoreLog(CommonRewardType rewardType, int pmoneyc, int pmoneya,CommonRewardType buyItemType)
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        string codeType = string.Empty;
        switch (rewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeType = "RB";
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeType = "FC";
                break;
            case CommonRewardType.CRT_HEART:
                codeType = "HRT";
                break;
            default:
                return;
        }

        MoneyLog m = new MoneyLog();
        m.L_TAG = codeType;
        m.L_ULV = LPCommon.instance.curLevel.ToString();
        m.L_MRSN = "U_BUY_ITEM";

        // The reason becomes U_ITEM_STORE only when the shop popup is open and no stage is
        // running; inside a stage it stays U_BUY_ITEM.
        if (PopupManager.instance.IsPopupShown<ShopPopup>() && StageControl.instance == null)
        {
            m.L_MRSN = "U_ITEM_STORE";
        }

        m.L_MRSN_DTL = GetCodeCommonRewardType(buyItemType);
        m.L_EVT = string.Empty;
        m.L_PMONEY_C = -pmoneyc;
        m.L_PMONEY_A = pmoneya;
        WriteMoneyLog(m);
    }

    /// <summary>
    /// Builds a play-end record and decides whether this play is the first for its level. The
    /// decision uses the caller's isFirstClear flag, then a per-user, per-level PlayerPrefs key
    /// that marks the level as already reported. The mode reported, the level shift for bear-park
    /// levels and the medal text are chosen here as well.
    /// </summary>
    public static void PlayGameEvent(bool giveUp, bool clear, int score, double useTime, int playLevel, int medal, bool isFirstClear, string useItem)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        PlayLog play = new PlayLog();

        int _nPlayLevel = playLevel;

        // The key uses the raw playLevel and the user number, for example "Play{number}_3" for
        // level 3. It is not shifted, so a bear-park level and a normal level with the same number
        // share one key.
        string UnqiueId = string.Format("Play{0}_{1}", LPCommon.instance.user._number, playLevel);
        bool HasTime = false;
        GameMode nGameMode = LPCommon.instance.GetGameModeByLevel(playLevel);
        
        // Only a normal level played at lastLevel goes through the PlayerPrefs check. A normal
        // replay of an earlier level keeps the caller's isFirstClear as given. All other modes
        // force isFirstClear true and then rely on the key.
        if (nGameMode == GameMode.Normal)
        {
            if (LPCommon.instance.playingLevel == LPCommon.instance.lastLevel)
            {
                HasTime = true;
            }
            play.L_GMOD = "NORMAL";
        }
        else if (nGameMode == GameMode.BearPark)
        {
            // Bear-park levels are reported shifted: level 3 becomes 8003 in L_ULV_S, L_STG and,
            // on a first play, L_ULV.
            _nPlayLevel = playLevel + brownSendMax;
            HasTime = true;
            isFirstClear = true;
            play.L_GMOD = "BROWN";
        }
        else if (nGameMode == GameMode.EveryDay)
        {
            HasTime = true;
            isFirstClear = true;
            play.L_GMOD = "DAILY CHALLENGE";
        }
        else
        {
            HasTime = true;
            isFirstClear = true;
            play.L_GMOD = "NORMAL";
        }

        // The first call for a key stores it and keeps isFirstClear; every later call for the same
        // user and level finds the key and sets isFirstClear to false. The key is written whether
        // or not the play was cleared.
        if (HasTime)
        {
            if (PlayerPrefs.HasKey(UnqiueId))
            {
                isFirstClear = false;
            }
            else
            {
                PlayerPrefs.SetInt(UnqiueId, 1);
            }
        }

        play.L_TAG = giveUp ? "GIVEUP" : "PLAYEND";
        // A first play reports the played level, and a repeat reports the player's current level.
        // For example, a bear-park level 3 gives "8003" the first time and curLevel after that.
        play.L_ULV = isFirstClear == true ? _nPlayLevel.ToString() : LPCommon.instance.curLevel.ToString();
        // A failed play sends a score of 0 whatever score was passed.
        play.L_SCR = clear ? score : 0;
        // Floors the elapsed seconds, so 12.7 is sent as 12.
        play.L_PTM = System.Math.Floor(useTime);
        play.L_ULV_S = _nPlayLevel.ToString();
        play.L_STG = _nPlayLevel.ToString();
        play.L_PWIN = clear ? "CLEAR" : "FAIL";
        // Y marks the first play found by the check above, and N marks a repeat.
        play.L_REP = isFirstClear ? "Y" : "N";
        play.L_ITEM = useItem;

        string medalString = string.Empty;
        // Medals 1 to 3 map to BRONZE, SILVER and GOLD; any other value sends an empty string.
        switch (medal)
        {
            case 1:
                medalString = "BRONZE";
                break;
            case 2:
                medalString = "SILVER";
                break;
            case 3:
                medalString = "GOLD";
                break;
            default:
                break;
        }
        play.L_PWIN_DTL = medalString;

        WritePlayLog(play);
    }

    /// <summary>
    /// No LPCommon check. currentLevel goes into L_STR1. A ruby or friend-coin reward maps to RB or
    /// FC and is then dropped by WriteItemLog, so only items and hearts (ITEM_1) are actually sent.
    /// </summary>
    public static void ItemEventOvenOpen(int currentLevel, CommonRewardType rewardType, int itemCount, string eventName = "")
    {
        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = currentLevel.ToString(),
            L_ITEM = GetCodeCommonRewardType(rewardType),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetEnNameCommonRewardType(rewardType),
            L_RSN = "G_GAMEOVEN_GACHA",
            L_RSN_DTL = string.Empty
        });
    }

    /// <summary>
    /// When _advanceProcessState is set, the level is shifted by brownSendMax and the reason
    /// becomes G_BROWN_PLAY. The code and name come from GetCodeItemType and GetItemEnglishName, so
    /// a count of 5 selects the pack variant.
    /// </summary>
    public static void ItemEventGet(int playLevel, CommonRewardType itemType, int itemCount, string eventName = "")
    {
        int _nPlayLevel = playLevel;

        if (LPCommon._advanceProcessState)
        {
            _nPlayLevel = playLevel + brownSendMax;
        }

        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = _nPlayLevel.ToString(),
            L_ITEM = GetCodeItemType(itemType, itemCount),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetItemEnglishName(itemType, itemCount),
            L_RSN_DTL = _nPlayLevel.ToString(),
            L_RSN = LPCommon._advanceProcessState ? "G_BROWN_PLAY" : "G_NORMAL_PLAY"
        });
    }

    /// <summary>
    /// Reads curLevel without checking LPCommon.instance first. The level is shifted only when
    /// _advanceProcessState is set, but the reason is G_BROWN_PLAY in both cases.
    /// </summary>
    public static void ItemBrownReward(CommonRewardType itemType, int itemCount)
    {

        int _nextraprocess = LPCommon.instance.curLevel;
        if (LPCommon._advanceProcessState)
        {
            _nextraprocess += brownSendMax;
        }

        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = _nextraprocess.ToString(),
            L_ITEM = GetCodeCommonRewardType(itemType),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetEnNameCommonRewardType(itemType),
            L_RSN_DTL = string.Empty,
            L_RSN = "G_BROWN_PLAY"
        });
    }

    /// <summary>
    /// Item reward from a normal play. The optional rsnDTL fills the reason detail, and the level
    /// is LPCommon's current level.
    /// </summary>
    public static void ItemNormalReward(CommonRewardType itemType, int itemCount, string rsnDTL = "")
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = LPCommon.instance.curLevel.ToString(),
            L_ITEM = GetCodeCommonRewardType(itemType),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetEnNameCommonRewardType(itemType),
            L_RSN_DTL = rsnDTL,
            L_RSN = "G_NORMAL_PLAY"
        });
    }

    /// <summary>
    /// Same form as ItemNormalReward, with reason G_STAGE_CLEAR.
    /// </summary>
    public static void ItemNormalStageClearReward(CommonRewardType itemType, int itemCount, string rsnDTL = "")
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = LPCommon.instance.curLevel.ToString(),
            L_ITEM = GetCodeCommonRewardType(itemType),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetEnNameCommonRewardType(itemType),
            L_RSN_DTL = rsnDTL,
            L_RSN = "G_STAGE_CLEAR"
        });
    }


    /// <summary>
    /// Item from the first-purchase package, with an empty detail.
    /// </summary>
    public static void ItemGetFirstPackageReward(CommonRewardType itemType, int itemCount)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = LPCommon.instance.curLevel.ToString(),
            L_ITEM = GetCodeCommonRewardType(itemType),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetEnNameCommonRewardType(itemType),
            L_RSN_DTL = string.Empty,
            L_RSN = "G_FIRST_BUY_PACKAGE"
        });
    }

    /// <summary>
    /// Item won on the roulette. Currency results are filtered out later in WriteItemLog.
    /// </summary>
    public static void ItemGetRouletteReward(CommonRewardType itemType, int itemCount)
    {
        if (LPCommon.instance == null )
        {
            return;
        }
        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = LPCommon.instance.curLevel.ToString(),
            L_ITEM = GetCodeCommonRewardType(itemType),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetEnNameCommonRewardType(itemType),
            L_RSN_DTL = string.Empty,
            L_RSN = "G_ROULETTE_REWARD"
        });
    }

    /// <summary>
    /// Achievement item reward. The level is passed in, not read from LPCommon, and eventName
    /// becomes the detail.
    /// </summary>
    public static void ItemEventAchievementGet(int playLevel, CommonRewardType itemType, int itemCount, string eventName = "")
    {

        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = playLevel.ToString(),
            L_ITEM = GetCodeCommonRewardType(itemType),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetEnNameCommonRewardType(itemType),
            L_RSN_DTL = eventName,
            L_RSN = "G_ACHIEVEMENT_REWARD"
        });
    }

    /// <summary>
    /// Weekly-mission item reward, in the same form as ItemEventAchievementGet.
    /// </summary>
    public static void ItemEventWeeklyMissionGet(int playLevel, CommonRewardType itemType, int itemCount, string eventName = "")
    {

        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = playLevel.ToString(),
            L_ITEM = GetCodeCommonRewardType(itemType),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetEnNameCommonRewardType(itemType),
            L_RSN_DTL = eventName,
            L_RSN = "G_WEEKLY_MISSION_REWARD"

        });
    }

    /// <summary>
    /// Daily-mission item reward in the same form. The reason string is written exactly as below.
    /// </summary>
    public static void ItemEventDailyMissionGet(int playLevel, CommonRewardType itemType, int itemCount, string eventName = "")
    {

        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = playLevel.ToString(),
            L_ITEM = GetCodeCommonRewardType(itemType),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetEnNameCommonRewardType(itemType),
            L_RSN_DTL = eventName,
            L_RSN = "G_DAIYL_MISSION_REWARD"

        });
    }

    /// <summary>
    /// Operator-granted item, in the same form as ItemEventAchievementGet.
    /// </summary>
    public static void ItemEventAdminGet(int playLevel, CommonRewardType itemType, int itemCount, string eventName = "")
    {

        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = playLevel.ToString(),
            L_ITEM = GetCodeCommonRewardType(itemType),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetEnNameCommonRewardType(itemType),
            L_RSN_DTL = eventName,
            L_RSN = "G_OPERATOR_REWARD"
        });
    }

    /// <summary>
    /// Event item reward; eventName becomes the detail, and it is empty by default.
    /// </summary>
    public static void CommonRewardItemEvent(int playLevel, CommonRewardType itemType, int itemCount, string eventName = "")
    {

        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = playLevel.ToString(),

            L_ITEM = GetCodeCommonRewardType(itemType),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetEnNameCommonRewardType(itemType),
            L_RSN = "G_EVENT_REWARD",
            L_RSN_DTL = eventName
        });
    }

    /// <summary>
    /// Item counterpart of GetStageSettlementLog, with the caller's level in L_STR1.
    /// </summary>
    public static void GetStageSettlementItemEvent(int playLevel, CommonRewardType itemType, int itemCount, string eventName = "")
    {

        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = playLevel.ToString(),

            L_ITEM = GetCodeCommonRewardType(itemType),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetEnNameCommonRewardType(itemType),
            L_RSN = "G_STAGE_SETTLEMENT",
            L_RSN_DTL = eventName

        });
    }

    /// <summary>
    /// Attendance item reward, the item counterpart of SignRewardLog.
    /// </summary>
    public static void GetSignItemEvent(int playLevel, CommonRewardType itemType, int itemCount, string eventName = "")
    {

        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = playLevel.ToString(),
            L_ITEM = GetCodeCommonRewardType(itemType),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetEnNameCommonRewardType(itemType),
            L_RSN = "G_ATTENDANCE_REWARD",
            L_RSN_DTL = eventName

        });
    }

    /// <summary>
    /// Daily-challenge item reward; the level field L_STR1 is left empty.
    /// </summary>
    public static void ItemDailyRewardGet(CommonRewardType itemType, int itemCount)
    {
        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = string.Empty,
            L_ITEM = GetCodeCommonRewardType(itemType),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetEnNameCommonRewardType(itemType),
            L_RSN = "G_DAILY_CHALLENGE_REWARD",
            L_RSN_DTL = string.Empty
        });

    }

    /// <summary>
    /// Seven-day login item reward, also with an empty L_STR1.
    /// </summary>
    public static void Item7DaysLoginRewardGet(CommonRewardType itemType, int itemCount)
    {
        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = string.Empty,
            L_ITEM = GetCodeCommonRewardType(itemType),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetEnNameCommonRewardType(itemType),
            L_RSN = "G_7days_login",
            L_RSN_DTL = string.Empty
        });

    }

    /// <summary>
    /// The default reason is G_ITEM_STORE_RUBY. It is replaced by the play reason for the mode of
    /// playingLevel when a stage is running or the level-start popup is open. The code lookups use
    /// count, while itemCount is what gets sent, so the two can differ.
    /// </summary>
    public static void ItemShopRubyGet(CommonRewardType itemType, int itemCount,int count)
    {
        if (LPCommon.instance == null)
        {
            return;
        }

        ItemLog item = new ItemLog();
        item.L_TAG = "CHANGE";
        item.L_STR1 = string.Empty;
        item.L_ITEM = GetCodeItemType(itemType, count);
        item.L_ITEM_C = itemCount;
        item.L_ITEM_NM = GetItemEnglishName(itemType, count);
        item.L_RSN = "G_ITEM_STORE_RUBY";
        item.L_RSN_DTL = string.Empty;

        // Inside a level, the purchase is reported under the play that uses the item, not under
        // the store. An unknown mode falls back to G_NORMAL_PLAY.
        if (StageControl.instance || PopupManager.instance.IsPopupShown<LevelStartPopup>())
        {
            GameMode mode = LPCommon.instance.GetGameModeByLevel(LPCommon.instance.playingLevel);

            if (mode == GameMode.Normal)
            {
                item.L_RSN = "G_NORMAL_PLAY";
            }
            else if (mode == GameMode.BearPark)
            {
                item.L_RSN = "G_BROWN_PLAY";
            }
            else if (mode == GameMode.EveryDay)
            {
                item.L_RSN = "G_DAILY_CHALLENGE";
            }
            else
            {
                item.L_RSN = "G_NORMAL_PLAY";
            }
        }

        WriteItemLog(item);

    }

    /// <summary>
    /// Coin-store version of ItemShopRubyGet with the same reason override. This one has no
    /// LPCommon null check before reading playingLevel.
    /// </summary>
    public static void ItemShopCoinGet(CommonRewardType itemType, int itemCount, int count)
    {
        ItemLog item = new ItemLog();
        item.L_TAG = "CHANGE";
        item.L_STR1 = string.Empty;
        item.L_ITEM = GetCodeItemType(itemType, count);
        item.L_ITEM_C = itemCount;
        item.L_ITEM_NM = GetItemEnglishName(itemType, count);
        item.L_RSN = "G_ITEM_STORE_COIN";
        item.L_RSN_DTL = string.Empty;

        if (StageControl.instance || PopupManager.instance.IsPopupShown<LevelStartPopup>())
        {
            GameMode mode = LPCommon.instance.GetGameModeByLevel(LPCommon.instance.playingLevel);

            if (mode == GameMode.Normal)
            {
                item.L_RSN = "G_NORMAL_PLAY";
            }
            else if (mode == GameMode.BearPark)
            {
                item.L_RSN = "G_BROWN_PLAY";
            }
            else if (mode == GameMode.EveryDay)
            {
                item.L_RSN = "G_DAILY_CHALLENGE";
            }
            else
            {
                item.L_RSN = "G_NORMAL_PLAY";
            }
        }

        WriteItemLog(item);
    }

    /// <summary>
    /// Item reward from the daily or weekly reward screen, with no level or detail.
    /// </summary>
    public static void ItemDailyWeeklyRewardLog(CommonRewardType itemType, int itemCount)
    {
        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = string.Empty,
            L_ITEM = GetCodeCommonRewardType(itemType),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetEnNameCommonRewardType(itemType),
            L_RSN = "G_DAILY_WEEKLY_REWARD",
            L_RSN_DTL = string.Empty
        });
    }

    /// <summary>
    /// Logs one item used to open a chapter, with a count of -1. The count parameter of
    /// GetCodeItemType keeps its default of 0, so the single-item code is always chosen.
    /// </summary>
    public static void ItemOpenChapterEventUse(int playLevel,CommonRewardType itemType,string chapterNum)
    {
        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = playLevel.ToString(),
            L_ITEM = GetCodeItemType(itemType),
            L_ITEM_C = -1,
            L_ITEM_NM = GetItemEnglishName(itemType),
            L_RSN_DTL = chapterNum,
            L_RSN = "U_OPEN_CHAPTER"
        });
    }

    /// <summary>
    /// Logs one item used in a level, with a count of -1. The reason follows the level's mode, and
    /// only a bear-park level is shifted by brownSendMax; for example, level 7 goes out as "8007".
    /// </summary>
    public static void ItemEventUse(int playLevel, CommonRewardType itemType)
    {
        if (LPCommon.instance == null) { return; }

        ItemLog item = new ItemLog();

        int _nPlayLevel = playLevel;

        GameMode nGameMode = LPCommon.instance.GetGameModeByLevel(playLevel);

        if (nGameMode == GameMode.Normal)
        {
            item.L_RSN = "U_NORMAL_PLAY";
        }
        else if (nGameMode == GameMode.BearPark)
        {
            item.L_RSN = "U_BROWN_PLAY";
            _nPlayLevel += brownSendMax;
        }
        else if (nGameMode == GameMode.EveryDay)
        {
            item.L_RSN = "U_DAILY_CHALLENGE_PLAY";
        }
        else
        {
            item.L_RSN = "U_NORMAL_PLAY";
        }


        item.L_TAG = "CHANGE";
        item.L_STR1 = _nPlayLevel.ToString();
        item.L_ITEM = GetCodeItemType(itemType);
        item.L_ITEM_C = -1;
        item.L_ITEM_NM = GetItemEnglishName(itemType);
        item.L_RSN_DTL = string.Empty;
     
        WriteItemLog(item);
    }

    /// <summary>
    /// Item used from the bag, with a count of -1 and the current level.
    /// </summary>
    public static void ItemEventBackpackUse(CommonRewardType itemType)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = LPCommon.instance.curLevel.ToString(),
            L_ITEM = GetCodeCommonRewardType(itemType),
            L_ITEM_C = -1,
            L_ITEM_NM = GetEnNameCommonRewardType(itemType),
            L_RSN_DTL = string.Empty,
            L_RSN = "U_BAG"
        });
    }

    /// <summary>
    /// Unlike ItemEventUse, the count is passed in, the detail is fixed to U_LOBBY, and bear-park
    /// levels are not shifted.
    /// </summary>
    public static void ItemEventLobbyUse(int playLevel, CommonRewardType itemType, int itemCount, string eventName = "")
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        ItemLog item = new ItemLog();
        item.L_TAG = "CHANGE";
        item.L_STR1 = playLevel.ToString();
        item.L_ITEM = GetCodeItemType(itemType, itemCount);
        item.L_ITEM_C = itemCount;
        item.L_ITEM_NM = GetItemEnglishName( itemType, itemCount);
        item.L_RSN_DTL = "U_LOBBY";

        GameMode nGameMode = LPCommon.instance.GetGameModeByLevel(playLevel);
        if (nGameMode == GameMode.Normal)
        {
            item.L_RSN = "U_NORMAL_PLAY";
        }
        else if (nGameMode == GameMode.BearPark)
        {
            item.L_RSN = "U_BROWN_PLAY";
        }
        else if (nGameMode == GameMode.EveryDay)
        {
            item.L_RSN = "U_DAILY_CHALLENGE_PLAY";
        }
        else
        {
            item.L_RSN = "U_NORMAL_PLAY";
        }

        WriteItemLog(item);
    }

    /// <summary>
    /// Same shift and reason rules as ItemEventGet, with the detail fixed to "free".
    /// </summary>
    public static void ItemLogFreeEquipItem(int playLevel, CommonRewardType itemType, int itemCount, string eventName = "")
    {
        int _nPlayLevel = playLevel;

        if (LPCommon._advanceProcessState)
        {
            _nPlayLevel = playLevel + brownSendMax;
        }

        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = _nPlayLevel.ToString(),
            L_ITEM = GetCodeItemType(itemType, itemCount),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetItemEnglishName(itemType, itemCount),
            L_RSN_DTL = "free",
            L_RSN = LPCommon._advanceProcessState ? "G_BROWN_PLAY" : "G_NORMAL_PLAY"
        });
    }

    /// <summary>
    /// The level field is the level in play, or curLevel when playingLevel is -1.
    /// </summary>
    public static void ItemStageShareRewardLog(CommonRewardType itemType, int itemCount)
    {
        if (LPCommon.instance == null )
        {
            return;
        }

        WriteItemLog(new ItemLog()
        {
            L_TAG = "CHANGE",
            L_STR1 = (LPCommon.instance.playingLevel == -1) ? LPCommon.instance.curLevel.ToString() : LPCommon.instance.playingLevel.ToString(),
            L_ITEM = GetCodeCommonRewardType(itemType),
            L_ITEM_C = itemCount,
            L_ITEM_NM = GetEnNameCommonRewardType(itemType),
            L_RSN_DTL = string.Empty,
            L_RSN = "G_SHARE"
        });
    }

    /// <summary>
    /// Sends code ITEM_36 with a count of 1 and no English name. The reason is not set here.
    /// </summary>
    public static void ItemLogDailyHeart(int playLevel)
    {
        ItemLog item = new ItemLog();
        item.L_TAG = "CHANGE";
        item.L_STR1 = playLevel.ToString();
        item.L_ITEM = "ITEM_36";
        item.L_ITEM_C = 1;
        item.L_ITEM_NM = string.Empty;
        item.L_RSN_DTL = string.Empty;
        WriteItemLog(item);
    }

    /// <summary>
    /// The L_TAG "1" set here is not read by WriteItemLog, which sends CHANGE for every item.
    /// </summary>
    public static void ItemLogJamesGiftBox(int playLevel, int itemCount)
    {
        ItemLog item = new ItemLog();
        item.L_TAG = "1";
        item.L_STR1 = playLevel.ToString();
        item.L_ITEM = "ITEM_37";
        item.L_ITEM_C = itemCount;
        item.L_ITEM_NM = string.Empty;
        item.L_RSN_DTL = string.Empty;
        WriteItemLog(item);
    }

    /// <summary>
    /// The item code comes from the caller, and the English name is fixed to IT_HEART_1EA.
    /// </summary>
    public static void TimeBaseHearItemEvent(string itemCode)
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        ItemLog item = new ItemLog();
        item.L_TAG = "CHANGE";
        item.L_STR1 = LPCommon.instance.curLevel.ToString();
        item.L_ITEM = itemCode;
        item.L_ITEM_C = 1;
        item.L_ITEM_NM = "IT_HEART_1EA";
        item.L_RSN_DTL = string.Empty;
        WriteItemLog(item);
    }

    /// <summary>
    /// Snapshot of the three balances at connect time, cast to int for the record.
    /// </summary>
    public static void ConnectEvent()
    {
        if (LPCommon.instance == null)
        {
            return;
        }
        ConnectLog con = new ConnectLog();
        con.L_ULV = LPCommon.instance.curLevel.ToString();
        con.L_PCASH = (int)LPCommon.instance.ruby;
        con.L_FPNT = (int)LPCommon.instance.friendCoin;
        con.L_APNT = (int)LPCommon.instance.heartCount;
        WriteConnectLog(con);
    }
    //유저 정보 보내기
    public static void SendUserInfo(bool isUp)
    {
        // Sends the player's profile: the last normal level (-1 becomes "0"), the three balances
        // and the friend count.
        if (LPCommon.instance == null)
        {
            return;
        }
        UserInfoLog user = new UserInfoLog();
        user.L_ULV = LPCommon.instance.lastNormalLevel == -1 ? "0" : LPCommon.instance.lastNormalLevel.ToString();
        user.L_PCASH = (int)LPCommon.instance.ruby;
        user.L_FPNT = (int)LPCommon.instance.friendCoin;
        user.L_APNT = (int)LPCommon.instance.heartCount;
        user.L_FRN = (int)LPCommon.instance.gameFirendsCount;
        // When lastBrownLevel is not positive, L_STR1 stays "40001". Otherwise it is the shifted
        // bear-park level; for example, lastBrownLevel 25 gives "8025".
        int _temp = 40001;
        if (LPCommon.instance.lastBrownLevel > 0)
        {
            _temp = LPCommon.instance.lastBrownLevel + brownSendMax;
        }
        user.L_STR1 = _temp.ToString();
        WriteUserInfoLog(user, isUp);
    }

    /// <summary>
    /// Block-clear achievement; the star text is sent as the result.
    /// </summary>
    public static void SendAchievementLog(string name, string star)
    {
        AchievementLog achieve = new AchievementLog();
        achieve.L_TAG = "ACHIEVEMENT";
        achieve.L_CAT = "BLOCK_CLEAR";
        achieve.L_ANM = name;
        achieve.L_ARLT = star;
        WriteAchievementLog(achieve);
    }

    /// <summary>
    /// Stage-clear achievement with a fixed SUCCESS result; the level text becomes the achievement
    /// name.
    /// </summary>
    public static void SendStageClearLog(string playlevel)
    {
        AchievementLog achieve = new AchievementLog();
        achieve.L_TAG = "ACHIEVEMENT";
        achieve.L_CAT = "STAGE_CLEAR";
        achieve.L_ANM = playlevel;
        achieve.L_ARLT = "SUCCESS";
        WriteAchievementLog(achieve);
    }

    /// <summary>
    /// Completed daily mission, reported as MISSION/DAILY.
    /// </summary>
    public static void SendDailyMissionLog(string missionName)
    {
        AchievementLog achieve = new AchievementLog();
        achieve.L_TAG = "MISSION";
        achieve.L_CAT = "DAILY";
        achieve.L_ANM = missionName;
        achieve.L_ARLT = "SUCCESS";

        WriteAchievementLog(achieve);
    }

    /// <summary>
    /// Completed weekly mission, reported as MISSION/WEEKLY.
    /// </summary>
    public static void SendWeeklyMissionLog(string missionName)
    {
        AchievementLog achieve = new AchievementLog();
        achieve.L_TAG = "MISSION";
        achieve.L_CAT = "WEEKLY";
        achieve.L_ANM = missionName;
        achieve.L_ARLT = "SUCCESS";
        WriteAchievementLog(achieve);
    }

    /// <summary>
    /// SendActiveRewardLog, SendSeventDayLog and SendTargetReward all send MISSION/TIME with
    /// SUCCESS; only the name passed in tells them apart.
    /// </summary>
    public static void SendActiveRewardLog(string stage)
    {
        AchievementLog achieve = new AchievementLog();
        achieve.L_TAG = "MISSION";
        achieve.L_CAT = "TIME";
        achieve.L_ANM = stage;
        achieve.L_ARLT = "SUCCESS";
        WriteAchievementLog(achieve);
    }

    /// <summary>
    /// Same record form as SendActiveRewardLog, with the day name as the achievement name.
    /// </summary>
    public static void SendSeventDayLog(string dayName)
    {
        AchievementLog achieve = new AchievementLog();
        achieve.L_TAG = "MISSION";
        achieve.L_CAT = "TIME";
        achieve.L_ANM = dayName;
        achieve.L_ARLT = "SUCCESS";
        WriteAchievementLog(achieve);
    }

    /// <summary>
    /// Same record form again, with the stage number text as the name.
    /// </summary>
    public static void SendTargetReward(string stageNum)
    {
        AchievementLog achieve = new AchievementLog();
        achieve.L_TAG = "MISSION";
        achieve.L_CAT = "TIME";
        achieve.L_ANM = stageNum;
        achieve.L_ARLT = "SUCCESS";

        WriteAchievementLog(achieve);
    }



    /// <summary>
    /// Maps a reward type to the code used in item records, ignoring counts. Ruby and friend coin
    /// map to RB and FC, which WriteItemLog then drops. Hearts map to ITEM_1, so they are sent.
    /// Unlisted types produce "NO_CODE = " followed by the enum name, and the record is still sent
    /// with that text.
    /// </summary>
    public static string GetCodeCommonRewardType(CommonRewardType commonRewardType)
    {
        string codeString = string.Empty;
        switch (commonRewardType)
        {
            case CommonRewardType.CRT_RUBY:
                codeString = "RB";
                break;
            case CommonRewardType.CRT_HEART:
                codeString = "ITEM_1";
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                codeString = "FC";
                break;
            case CommonRewardType.CRT_ADDMOVE_THREE:
                codeString = "ITEM_3";
                break;
            case CommonRewardType.CRT_RAINBOW_BALL:
                codeString = "ITEM_4";
                break;
            case CommonRewardType.CRT_MIX_BALL:
                codeString = "ITEM_6";
                break;
            case CommonRewardType.CRT_ADDMOVE_FIVE:
                codeString = "ITEM_12";
                break;
            case CommonRewardType.CRT_HAMMER:
                codeString = "ITEM_8";
                break;
            case CommonRewardType.CRT_MAGICSTICK:
                codeString = "ITEM_10";
                break;
            case CommonRewardType.CRT_REFRESH:
                codeString = "ITEM_14";
                break;
            case CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR:
                codeString = "ITEM_26";
                break;
            case CommonRewardType.CRT_MAGIC_HAND:
                codeString = "ITEM_16";
                break;
            case CommonRewardType.CRT_BOMB_TRIGGER:
                codeString = "ITEM_18";
                break;
            case CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR:
                codeString = "ITEM_32";
                break;
            case CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR:
                codeString = "ITEM_IT_ADDMOVE2H_FREE";
                break;
            case CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR: 
                codeString = "ITEM_TIMEBASE_FREEHEART_2HOUR";
                break;
            case CommonRewardType.CRT_MAP_KEY:
                codeString = "ITEM_42";
                break;
            default:
                codeString = "NO_CODE = " + commonRewardType;
                break;
        }
        return codeString;
    }

    /// <summary>
    /// Parallel to GetCodeCommonRewardType, giving the English item name for each type, with the
    /// same "NO_CODE = " fallback.
    /// </summary>
    public static string GetEnNameCommonRewardType(CommonRewardType commonRewardType)
    {
        string nameString = string.Empty;
        switch (commonRewardType)
        {
            case CommonRewardType.CRT_RUBY:
                nameString = "RUBY";
                break;
            case CommonRewardType.CRT_HEART:
                nameString = "IT_HEART_1EA";
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                nameString = "FRIEND_COIN";
                break;
            case CommonRewardType.CRT_ADDMOVE_THREE:
                nameString = "IT_ADDMOVE";
                break;
            case CommonRewardType.CRT_RAINBOW_BALL:
                nameString = "IT_RAINBOW1EA";
                break;
            case CommonRewardType.CRT_MIX_BALL:
                nameString = "IT_MIXBALL_1EA";
                break;
            case CommonRewardType.CRT_ADDMOVE_FIVE:
                nameString = "IT_ADDMOVE5_1EA";
                break;
            case CommonRewardType.CRT_HAMMER:
                nameString = "IT_HAMMER_1EA";
                break;
            case CommonRewardType.CRT_MAGICSTICK:
                nameString = "IT_MAGICWAND_1EA";
                break;
            case CommonRewardType.CRT_REFRESH:
                nameString = "IT_REFRESH_1EA";
                break;
            case CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR:
                nameString = "IT_HEART1H_FREE";
                break;
            case CommonRewardType.CRT_MAGIC_HAND:
                nameString = "IT_MAGICGLOVES_1EA";
                break;
            case CommonRewardType.CRT_BOMB_TRIGGER:
                nameString = "IT_BOMBSWITCH_1EA";
                break;
            case CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR:
                nameString = "IT_ADDMOVE1H_FREE";
                break;
            case CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR:
                nameString = "IT_ADDMOVE2H_FREE";
                break;
            case CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR:
                nameString = "IT_HEART2H_FREE";
                break;
            case CommonRewardType.CRT_MAP_KEY:
                nameString = "IT_CHAPTER_OPEN_KEY";
                break;
            default:
                nameString = "NO_CODE = " + commonRewardType;
                break;
        }
        return nameString;
    }

    /// <summary>
    /// Chooses ITEM_39 when every weekly mission is complete and ITEM_38 otherwise.
    /// </summary>
    public static string GetCodeWeeklyMission(bool isAllComplete)
    {
        if (isAllComplete == false)
        {
            return "ITEM_38";
        }
        else
        {
            return "ITEM_39";
        }
    }

    /// <summary>
    /// Covers only three booster types; any other type returns the "NO_CODE = " text.
    /// </summary>
    public static string GetCodeFreeEquipItemType(CommonRewardType itemType)
    {
        string time = string.Empty;
        switch (itemType)
        {
            case CommonRewardType.CRT_ADDMOVE_THREE:
                time = "ITEM_3";
                break;
            case CommonRewardType.CRT_MIX_BALL:
                time = "ITEM_6";
                break;
            case CommonRewardType.CRT_RAINBOW_BALL:
                time = "ITEM_4";
                break;
            default:

                time = "NO_CODE = " + itemType;
                break;
        }
        return time;
    }


    /// <summary>
    /// Item code for a type and count. Several types have a pack code that is chosen only when
    /// itemCount is exactly 5: a rainbow ball gives ITEM_5 for 5, and ITEM_4 for 1, 3 or the
    /// default 0. Types without a pack case ignore the count. Unknown types return "NO_ITEM_CODE =
    /// " followed by the enum name.
    /// </summary>
    public static string GetCodeItemType(CommonRewardType itemType, int itemCount = 0)
    {
        string time = string.Empty;
        switch (itemType)
        {
            case CommonRewardType.CRT_ADDMOVE_THREE:
                time = "ITEM_3";
                break;
            case CommonRewardType.CRT_ADDMOVE_FIVE:
                time = "ITEM_12";
                if (itemCount == 5)
                {
                    time = "ITEM_13";
                }
                break;
            case CommonRewardType.CRT_RAINBOW_BALL:
                time = "ITEM_4";
                if (itemCount == 5)
                {
                    time = "ITEM_5";
                }
                break;
            case CommonRewardType.CRT_MIX_BALL:
                time = "ITEM_6";
                if (itemCount == 5)
                {
                    time = "ITEM_7";
                }
                break;
            case CommonRewardType.CRT_HAMMER:
                time = "ITEM_8";
                if (itemCount == 5)
                {
                    time = "ITEM_9";
                }
                break;
            case CommonRewardType.CRT_REFRESH:
                time = "ITEM_14";
                if (itemCount == 5)
                {
                    time = "ITEM_15";
                }
                break;
            case CommonRewardType.CRT_MAGICSTICK:
                time = "ITEM_10";
                if (itemCount == 5)
                {
                    time = "ITEM_11";
                }
                break;
            // The fail-continue types share codes: IT_FAILBOMB and IT_FAILMOVE_BOMB both give
            // ITEM_21, and all nine PKG types give ITEM_22.
            case CommonRewardType.IT_FAILMOVE:
                time = "ITEM_20";
                break;
            case CommonRewardType.IT_FAILBOMB:
                time = "ITEM_21";
                break;
            case CommonRewardType.IT_FAILMOVE_BOMB:
                time = "ITEM_21";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_01:
                time = "ITEM_22";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_04:
                time = "ITEM_22";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_07:
                time = "ITEM_22";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_02:
                time = "ITEM_22";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_05:
                time = "ITEM_22";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_08:
                time = "ITEM_22";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_03:
                time = "ITEM_22";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_06:
                time = "ITEM_22";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_09:
                time = "ITEM_22";
                break;
            case CommonRewardType.CRT_MAGIC_HAND:
                time = "ITEM_16";
                if (itemCount == 5)
                {
                    time = "ITEM_17";
                }
                break;
            case CommonRewardType.CRT_BOMB_TRIGGER:
                time = "ITEM_18";
                if (itemCount == 5)
                {
                    time = "ITEM_19";
                }
                break;
            // Level skip is reported under ITEM_1, the code GetCodeCommonRewardType uses for
            // hearts.
            case CommonRewardType.IT_LEVEL_SKIP:
                time = "ITEM_1";
                break;
            case CommonRewardType.CRT_MAP_KEY:
                time = "ITEM_42";
                break;
            default:

                time = "NO_ITEM_CODE = " + itemType;
                break;
        }
        return time;
    }

    /// <summary>
    /// English-name counterpart of GetCodeItemType, with the same count-of-5 rule and the same
    /// groupings. IT_LEVEL_SKIP shares IT_HEART_1EA with hearts.
    /// </summary>
    public static string GetItemEnglishName(CommonRewardType itemType, int itemCount = 0)
    {
        string time = string.Empty;
        switch (itemType)
        {
            case CommonRewardType.CRT_ADDMOVE_THREE:
                time = "IT_ADDMOVE";
                break;
            case CommonRewardType.CRT_ADDMOVE_FIVE:
                time = "IT_ADDMOVE5_1EA";
                if (itemCount == 5)
                {
                    time = "IT_ADDMOVE5_5EA";
                }
                break;
            case CommonRewardType.CRT_RAINBOW_BALL:
                time = "IT_RAINBOW1EA";
                if (itemCount == 5)
                {
                    time = "IT_RAINBOW5EA";
                }
                break;
            case CommonRewardType.CRT_MIX_BALL:
                time = "IT_MIXBALL_1EA";
                if (itemCount == 5)
                {
                    time = "IT_MIXBALL_5EA";
                }
                break;

            case CommonRewardType.CRT_HAMMER:
                time = "IT_HAMMER_1EA";
                if (itemCount == 5)
                {
                    time = "IT_HAMMER_5EA";
                }
                break;

            case CommonRewardType.CRT_REFRESH:
                time = "IT_REFRESH_1EA";
                if (itemCount == 5)
                {
                    time = "IT_REFRESH_5EA";
                }
                break;

            case CommonRewardType.CRT_MAGICSTICK:
                time = "IT_MAGICWAND_1EA";
                if (itemCount == 5)
                {
                    time = "IT_MAGICWAND_5EA";
                }
                break;

            case CommonRewardType.IT_FAILMOVE:
                time = "IT_FAILMOVE";
                break;
            case CommonRewardType.IT_FAILBOMB:
                time = "IT_FAILBOMB";
                break;
            case CommonRewardType.IT_FAILMOVE_BOMB:
                time = "IT_FAILBOMB";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_01:
                time = "IT_FAILBOMB_ITEM";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_02:
                time = "IT_FAILBOMB_ITEM";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_03:
                time = "IT_FAILBOMB_ITEM";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_04:
                time = "IT_FAILBOMB_ITEM";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_05:
                time = "IT_FAILBOMB_ITEM";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_06:
                time = "IT_FAILBOMB_ITEM";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_07:
                time = "IT_FAILBOMB_ITEM";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_08:
                time = "IT_FAILBOMB_ITEM";
                break;
            case CommonRewardType.IT_FAILMOVE_PKG_09:
                time = "IT_FAILBOMB_ITEM";
                break;
            case CommonRewardType.IT_LEVEL_SKIP:
                time = "IT_HEART_1EA";
                break;
            case CommonRewardType.CRT_MAGIC_HAND:
                time = "IT_MAGICGLOVES_1EA";
                if (itemCount == 5)
                {
                    time = "IT_MAGICGLOVES_5EA";
                }
                break;
            case CommonRewardType.CRT_BOMB_TRIGGER:
                time = "IT_BOMBSWITCH_1EA";
                if (itemCount == 5)
                {
                    time = "IT_BOMBSWITCH_5EA";
                }
                break;
            case CommonRewardType.CRT_MAP_KEY:
                time = "IT_CHAPTER_OPEN_KEY";
                break;
            default:

                time = "NO_ITEM_CODE = " + itemType;
                break;
        }
        return time;
    }

    /// <summary>
    /// Serializes a money record and sends it as a MONEY custom event, flushing right away. Server
    /// name and player id are read here, inside the try. A missing NetworkController or LPCommon
    /// instance, or any SDK failure, is caught, and nothing is sent.
    /// </summary>
    public static void WriteMoneyLog(MoneyLog money)
    {
        try
        {
            string eventName = "MONEY";
            Dictionary<string, object> jsonData = new Dictionary<string, object>();
            jsonData["L_LOGTYPE"] = "MONEY";
            jsonData["L_TAG"] = money.L_TAG;
            jsonData["L_SVR"] = NetworkController.instance.serverName;
            jsonData["L_ULV"] = money.L_ULV;
            jsonData["L_MRSN"] = money.L_MRSN;
            jsonData["L_MRSN_DTL"] = money.L_MRSN_DTL;
            jsonData["L_PMONEY_C"] = money.L_PMONEY_C;
            jsonData["L_PMONEY_A"] = money.L_PMONEY_A;
            // Local clock time as an eight-digit date, a space and a six-digit time.
            jsonData["L_CDT"] = DateTime.Now.ToString("yyyyMMdd HHmmss");
            jsonData["L_MID"] = LPCommon.instance.user._profile._mid;
            jsonData["L_EVT"] = money.L_EVT;
            jsonData["L_FMONEY_C"] = 0;       //없음
            jsonData["L_FMONEY_A"] = 0;

            string json = MiniJSON.Json.Serialize(jsonData);
            Logger.Log("Growthy.WriteMoneyLog: " + json);
            Growthy.Growthy.trackCustomEvent(json, eventName);
            // Flushing after each event sends it without waiting for a batch; every Write* method
            // except WriteUserInfoLog does this.
            Growthy.Growthy.flushCustomEvents();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Social records always carry L_TAG SOCIAL whatever the caller set, and send the friend-group
    /// field as an empty string.
    /// </summary>
    public static void WriteSocialLog(SocialLog social)
    {
        try {
            string eventName = "SOCIAL";
            Dictionary<string, object> jsonData = new Dictionary<string, object>();
            jsonData["L_LOGTYPE"] = "SOCIAL";
            jsonData["L_TAG"] = "SOCIAL";
            jsonData["L_SVR"] = NetworkController.instance.serverName;
            jsonData["L_ULV"] = social.L_ULV;
            jsonData["L_RSN"] = social.L_RSN;
            jsonData["L_FRN_MID"] = social.L_FRN_MID;
            jsonData["L_CDT"] = DateTime.Now.ToString("yyyyMMdd HHmmss");
            jsonData["L_MID"] = LPCommon.instance.user._profile._mid;
            jsonData["L_FRN_GID"] = string.Empty;

            string json = MiniJSON.Json.Serialize(jsonData);
           
            Logger.Log("Growthy.WriteSocialLog: " + json);
            Growthy.Growthy.trackCustomEvent(json, eventName);
            Growthy.Growthy.flushCustomEvents();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Play records carry the user number passed through Tools.XorUserNo as L_PID instead of the
    /// L_MID field the other records use. L_ULV_S is set by PlayGameEvent but not included here.
    /// </summary>
    public static void WritePlayLog(PlayLog play)
    {
        try
        {
            string eventName = "PLAYEND";
            Dictionary<string, object> jsonData = new Dictionary<string, object>();
            jsonData["L_LOGTYPE"] = "PLAYEND";
            jsonData["L_TAG"] = play.L_TAG;
            jsonData["L_SVR"] = NetworkController.instance.serverName;
            jsonData["L_PID"] = Tools.XorUserNo(LPCommon.instance.user._number);
            jsonData["L_ULV"] = play.L_ULV;
            jsonData["L_GMOD"] = play.L_GMOD;
            jsonData["L_STG"] =  play.L_STG;
            jsonData["L_PWIN"] = play.L_PWIN;
            jsonData["L_PWIN_DTL"] = play.L_PWIN_DTL;
            jsonData["L_SCR"] = play.L_SCR;
            jsonData["L_PTM"] = play.L_PTM;
            jsonData["L_REP"] = play.L_REP;
            jsonData["L_ITEM"] = play.L_ITEM;
            jsonData["L_CDT"] = DateTime.Now.ToString("yyyyMMdd HHmmss");

            string json = MiniJSON.Json.Serialize(jsonData);
      
            Logger.Log("Growthy.WritePlayLog: " + json);
            Growthy.Growthy.trackCustomEvent(json, eventName);
            Growthy.Growthy.flushCustomEvents();
        }
        catch
        {
        }
    }

     /// <summary>
     /// Drops any record whose code is FC, HRT or RB, so currency never appears in item logs. A
     /// null L_ITEM throws inside the try and is caught, so that record is not sent either. The
     /// JSON always uses CHANGE as its tag and LPCommon's current level as L_ULV, while the
     /// caller's level travels in L_STR1.
     /// </summary>
     public static void WriteItemLog(ItemLog item)
    {
        try
        {
            if (item.L_ITEM.Equals("FC") || item.L_ITEM.Equals("HRT") || item.L_ITEM.Equals("RB"))
            {
                return;
            }

            if (item.L_ITEM == "FC" || item.L_ITEM == "HRT" || item.L_ITEM == "RB")
            {
                return;
            }

            string eventName = "ITEM";
            Dictionary<string, object> jsonData = new Dictionary<string, object>();
            jsonData["L_LOGTYPE"] = "ITEM";
            jsonData["L_TAG"] = "CHANGE";
            jsonData["L_SVR"] = NetworkController.instance.serverName;
            jsonData["L_ULV"] = LPCommon.instance.curLevel.ToString();
            jsonData["L_ITEM"] = item.L_ITEM;
            jsonData["L_ITEM_NM"] = item.L_ITEM_NM;
            jsonData["L_ITEM_C"] = item.L_ITEM_C;
            jsonData["L_RSN"] = item.L_RSN;
            jsonData["L_RSN_DTL"] = item.L_RSN_DTL;
            jsonData["L_CDT"] = DateTime.Now.ToString("yyyyMMdd HHmmss");
            jsonData["L_STR1"] = item.L_STR1;
            jsonData["L_MID"] = LPCommon.instance.user._profile._mid;

            string json = MiniJSON.Json.Serialize(jsonData);
           
            Logger.Log("Growthy.WriteItemLog: " + json);
            Growthy.Growthy.trackCustomEvent(json, eventName);
            Growthy.Growthy.flushCustomEvents();
        }
        catch
        {
        }
    }
     /// <summary>
     /// The connect record sends the three balances, fixed zeros for the other currency fields and
     /// an empty inflow path.
     /// </summary>
     public static void WriteConnectLog(ConnectLog connect)
     {
         try
         {
             string eventName = "CONNECT";
             Dictionary<string, object> jsonData = new Dictionary<string, object>();
             jsonData["L_LOGTYPE"] = "CONNECT";
             jsonData["L_TAG"] = "1";
             jsonData["L_MID"] = LPCommon.instance.user._profile._mid;
             jsonData["L_ULV"] = connect.L_ULV;
             jsonData["L_PCASH"] = connect.L_PCASH;
             jsonData["L_FCASH"] = 0;
             jsonData["L_PGOLD"] = 0;
             jsonData["L_FGOLD"] = 0;
             jsonData["L_FPNT"] = connect.L_FPNT;
             jsonData["L_APNT"] = connect.L_APNT;
             jsonData["L_INPATH"] = string.Empty;
             jsonData["L_CDT"] = DateTime.Now.ToString("yyyyMMdd HHmmss");

             string json = MiniJSON.Json.Serialize(jsonData);

             Logger.Log("Growthy.WriteConnectLog: " + json);
             Growthy.Growthy.trackCustomEvent(json, eventName);
             Growthy.Growthy.flushCustomEvents();
         }
         catch
         {
         }
     }
     /// <summary>
     /// Profile data goes through sendProfile instead of trackCustomEvent, with the caller's
     /// isUpdate flag passed through and no flush afterwards.
     /// </summary>
     public static void WriteUserInfoLog(UserInfoLog user, bool isUpdate)
     {
         try
         {
             Dictionary<string, object> jsonData = new Dictionary<string, object>();
             jsonData["L_SVR"] = NetworkController.instance.serverName;
             jsonData["L_MID"] = LPCommon.instance.user._profile._mid;
             jsonData["L_ULV"] = user.L_ULV;
             jsonData["L_PCASH"] = user.L_PCASH;
             jsonData["L_FPNT"] = user.L_FPNT;
             jsonData["L_APNT"] = user.L_APNT;
             jsonData["L_FRN"] = user.L_FRN;
             jsonData["L_CDT"] = DateTime.Now.ToString("yyyyMMdd HHmmss");
             jsonData["L_STR1"] = user.L_STR1;

             string json = MiniJSON.Json.Serialize(jsonData);

             Logger.Log("Growthy.WriteUserInfoLog: " + json);
             Growthy.Growthy.sendProfile(json, isUpdate);

         }
         catch
         {
         }
     }
     /// <summary>
     /// Sends achievement and mission records with the current level from LPCommon. Unlike the
     /// other writers, it writes no local log line.
     /// </summary>
     public static void WriteAchievementLog(AchievementLog a)
     {
       
         try
         {
             string eventName = "ACHIEVEMENT";
             Dictionary<string, object> jsonData = new Dictionary<string, object>();
             jsonData["L_TAG"] = a.L_TAG;
             jsonData["L_SVR"] = NetworkController.instance.serverName;
             jsonData["L_ULV"] = LPCommon.instance.curLevel.ToString();
             jsonData["L_CAT"] = a.L_CAT;
             jsonData["L_ANM"] = a.L_ANM;
             jsonData["L_ARLT"] = a.L_ARLT;
             jsonData["L_CDT"] = DateTime.Now.ToString("yyyyMMdd HHmmss");

             string json = MiniJSON.Json.Serialize(jsonData);
             
             Growthy.Growthy.trackCustomEvent(json, eventName);
             Growthy.Growthy.flushCustomEvents();
         }
         catch
         {
         }
     }

    /// <summary>
    /// Offset added to bear-park level numbers before they are sent; bear-park level 5 goes out as
    /// 8005. It is private and read only within this class.
    /// </summary>
    private static int brownSendMax = 8000;

    /// <summary>
    /// Sends an inflow step only for levels 3 or lower in Normal mode; level 2 gives
    /// "UI_STAGE_2_POP". Whether it is actually sent depends on isNewGrowthyInflowOpen inside
    /// PlayTrackSequenttialEvent_INFLOW.
    /// </summary>
    [BlackList]
    public static void TrackPlayUIPop(int level)
    {
        if (level > 3)
        {
            return;
        }

        GameMode mode = LPCommon.instance.GetGameModeByLevel(level);

        if (mode == GameMode.Normal)
        {
            string seqValue = string.Format("UI_STAGE_{0}_POP", level);
            PlayTrackSequenttialEvent_INFLOW(seqValue);
        }
    }

    /// <summary>
    /// Same filter as TrackPlayUIPop; level 1 produces "PLAY_STAGE_1".
    /// </summary>
    [BlackList]
    public static void TrackPlayStageStart(int level)
    {
        if (level > 3)
        {
            return;
        }

        GameMode mode = LPCommon.instance.GetGameModeByLevel(level);

        if (mode == GameMode.Normal)
        {
            string seqValue = string.Format("PLAY_STAGE_{0}" , level);
            PlayTrackSequenttialEvent_INFLOW(seqValue);
        }
    }

    /// <summary>
    /// Same level and mode filter; level 2 at step 3 gives "STAGE_2_TUTORIAL_3".
    /// </summary>
    public static void TrackPlayStageTutorial(int level, int step)
    {
        if (level > 3)
        {
            return;
        }

        GameMode mode = LPCommon.instance.GetGameModeByLevel(level);

        if (mode == GameMode.Normal)
        {
            string seqValue = string.Format("STAGE_{0}_TUTORIAL_{1}", level, step);
            PlayTrackSequenttialEvent_INFLOW(seqValue);
        }
    }

    /// <summary>
    /// 스테이지 클리어 시 
    /// </summary>
    public static void TrackPlayStageGameEnd(int level)
    {
        // Same filter again; level 3 produces "PLAY_STAGE_3_CLEAR".
        if (level > 3)
        {
            return;
        }

        GameMode mode = LPCommon.instance.GetGameModeByLevel(level);

        if (mode == GameMode.Normal)
        {
            string seqValue = string.Format("PLAY_STAGE_{0}_CLEAR", level);
            PlayTrackSequenttialEvent_INFLOW(seqValue);
        }
    }

    /// <summary>
    /// Unlike PlayTrackSequenttialEvent_INFLOW, this sends the step without checking
    /// isNewGrowthyInflowOpen and flushes at once. It has no try block, so an SDK exception reaches
    /// the caller.
    /// </summary>
    public static void TrackSequentialEvent_INFLOW_SEQUENTIAL(string seqValue)
    {
        Logger.Log("TrackSequentialEvent_INFLOW_SEQUENTIAL" + seqValue);
        Logger.Log("TrackSequentialEvent_INFLOW_SEQUENTIAL: " + seqValue);
        Growthy.Growthy.trackSequentialEvent(seqValue, "INFLOW_SEQUENTIAL");
        Growthy.Growthy.flushSequentialEvents();
    }

    /// <summary>
    /// Sends only while isNewGrowthyInflowOpen is true; otherwise it logs and returns. The Track*
    /// methods above all pass through here.
    /// </summary>
    [BlackList]
    public static void PlayTrackSequenttialEvent_INFLOW(string seqValue)
    {
        Logger.Log("TrackSequentialEvent_INFLOW_SEQUENTIAL" + seqValue);

        if (!isNewGrowthyInflowOpen)
        {
            return;
        }

        Logger.Log("TrackSequentialEvent_INFLOW_SEQUENTIAL: " + seqValue);
        Growthy.Growthy.trackSequentialEvent(seqValue, "INFLOW_SEQUENTIAL");
        Growthy.Growthy.flushSequentialEvents();
    }

    /// <summary>
    /// Only writes a local log line; nothing is passed to Growthy.Growthy.
    /// </summary>
    public static void TrackSequentialEvent(string seqValue, string seqName)
    {
        Logger.Log("Growthy.TrackSequentialEvent: " + seqValue + ", " + seqName);
    }

    /// <summary>
    /// Flushes every queued event type at once through the SDK, with no try block around the call.
    /// </summary>
    public static void FlushAllEvents()
    {
        Growthy.Growthy.flushAllEvents();
    }
}
