// Invitations and sharing, played from the program's start on the server stand-in: the map's invitation button, the
// invited friends' chests, thanking one's inviter, and the share from a level's result with its reward.
using System.Collections.Generic;
using System.Linq;
using JavaStandIns;
using UnityEngine;
using Xunit;

public class InviteTests
{
	static bool Shown<T>() where T : LPCommonPopup
	{
		return PopupManager.instance.IsPopupShown<T>();
	}

	static T Popup<T>() where T : LPCommonPopup
	{
		return PopupManager.instance.GetPopup<T>();
	}

	internal static bool Toast(string text)
	{
		return Object.FindObjectsOfType<LPCommonShowItemsCell>().Any(c => c.message.text == text);
	}

	// The first start's tutorial level, left for the lobby: the map, built again, shows the functions the server opened;
	// the invitation button on the next level's place on the map opens the list the server sends.
	static InviteFriendpopup OpenInvitations(Game game)
	{
		LevelTests.StartLevel(game);
		Assert.True(Game.Click("Game/GameUI/_pauseButton"));
		Assert.True(game.RunUntil(() => Game.Click("UI_Popup/Camera_UI/UIControl/Anchor/popupTrs/PausePopup/ExitButton")));
		Assert.True(game.RunUntil(() =>
		{
			Game.CloseTopPopup();
			return StageControl.instance == null && NewLobbyControl.instance != null && NewLobbyControl.instance.isAllReady
				&& PopupManager.instance.GetTop() == null && Object.FindObjectOfType<InviteEnter>() != null;
		}));
		Program.Click(Object.FindObjectOfType<InviteEnter>().transform.Find("Button").gameObject);
		InviteFriendpopup invite = Popup<InviteFriendpopup>();
		Assert.True(game.RunUntil(() => Shown<InviteFriendpopup>() && invite.GetComponentsInChildren<InviteFriendReward>().Length == Replies.MaxInvites));
		return invite;
	}

	[Fact]
	public void TheMapsInvitationListsTheInvitedFriendsWhoseChestsOpenOnceAndTheInviterIsThankedOnce()
	{
		using Game game = new Game();
		Replies.User user = game.server.replies.Account(RalroroUnionActivity.Uid);
		// A friend this player invited has cleared three levels; another player invited this one.
		Replies.User cub = game.server.replies.Account("cub"), bear = game.server.replies.Account("bear");
		cub.inviter = user.userNo;
		cub.medals[1] = cub.medals[2] = cub.medals[3] = 1;
		InviteFriendpopup invite = OpenInvitations(game);
		Assert.Equal(string.Format(Localization.Get("lv_invite_title_1"), Replies.MaxInvites - 1), invite._label.text);
		InviteFriendReward row = invite.GetComponentsInChildren<InviteFriendReward>().First(r => r._icon.gameObject.activeSelf);

		// The friend's second chest (three levels cleared): its hammer lands on the account once.
		Program.Click(row._giftList[1]);
		Assert.True(game.RunUntil(() => user.items.GetValueOrDefault(CommonRewardType.CRT_HAMMER) == 1 && row._giftList[1].GetComponent<UISprite>().spriteName == "libao_dakai_2"));
		Assert.True(game.RunUntil(() => ItemDataManage.instance.GetItemById(CommonRewardType.CRT_HAMMER).itemNum == 1));
		game.RunUntil(() => !NetworkController.isWaitingForResponse);
		Program.Click(row._giftList[1]);
		Assert.True(game.RunUntil(() => Toast(Localization.Get("lb_invete_msg_3"))));
		Assert.Equal(1, user.items[CommonRewardType.CRT_HAMMER]);
		// The third (five levels) is not reached: its rewards are only shown.
		Program.Click(row._giftList[2]);
		Assert.True(game.RunUntil(() => invite._tips.gameObject.activeSelf));

		// The help tells the rules.
		Program.Click(invite.transform.Find("HelpButton").gameObject);
		Assert.True(game.RunUntil(() => Shown<InviteFriendInfoPopup>()));
		Assert.Equal(Localization.Get("lb_invite_helpInfo_3"), Popup<InviteFriendInfoPopup>()._infoList[3].text);
		Program.Click(Popup<InviteFriendInfoPopup>().transform.Find("ClosePopupButton").gameObject);
		Assert.True(game.RunUntil(() => !Shown<InviteFriendInfoPopup>()));

		// Thanking the inviter, by the id the game shows for them: the thanks land once, and the button goes grey.
		int rubies = user.rubies;
		Program.Click(invite._btn_GanEn);
		Assert.True(game.RunUntil(() => Shown<GanEnYaoQingpopup>()));
		Popup<GanEnYaoQingpopup>().nameInput.value = Tools.XorUserNo(bear.userNo);
		Program.Click(Popup<GanEnYaoQingpopup>().transform.Find("SendButton").gameObject);
		Assert.True(game.RunUntil(() => !Shown<GanEnYaoQingpopup>() && LPCommon.instance.ruby == rubies + 10));
		Assert.Equal(bear.userNo, user.inviter);
		Assert.Equal(rubies + 10, user.rubies);
		Assert.False(invite._btn_GanEn.GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void AnInvitedFriendWhoReachedNoChestYetIsListedWithTheirPhoto()
	{
		using Game game = new Game();
		Replies.User user = game.server.replies.Account(RalroroUnionActivity.Uid);
		// Just invited: the friend has cleared no level.
		Replies.User cub = game.server.replies.Account("cub");
		cub.inviter = user.userNo;
		InviteFriendpopup invite = OpenInvitations(game);
		InviteFriendReward row = invite.GetComponentsInChildren<InviteFriendReward>().Single(r => r._icon.gameObject.activeSelf);
		Assert.Equal(cub.userNo.ToString(), row._photo._userNum);
	}

	[Fact]
	public void AShareFromALevelsResultGoesToTheShareStandInAndItsRewardComesOnceADay()
	{
		using Game game = new Game();
		Stage stage = LevelTests.StartLevel(game);
		Replies.User user = game.server.replies.GetUser(LPCommon.instance.user._number);
		int rubies = user.rubies;
		// The level is given up at the offer of more moves: its result shows.
		LevelTests.RunOutOfTurns(game, stage);
		Program.Click(Popup<ContinuePopup>().transform.Find("_buttonStop").gameObject);
		Assert.True(game.RunUntil(() => Shown<LevelResultPopup>() && !NetworkController.isWaitingForResponse));

		// Shared to a WeChat friend: the share helper's stand-in gets the image, answers it shared, and the server gives
		// the reward, which the game shows.
		WXUtil.Shares.Clear();
		LevelResultPopup result = Popup<LevelResultPopup>();
		Program.Click(result.transform.Find("_shareButton").gameObject);
		Program.Click(result.transform.Find("ShareFriendButton").gameObject);
		Assert.True(game.RunUntil(() => user.rubies == rubies + Replies.ShareRubies && LPCommon.instance.ruby == user.rubies));
		Assert.Equal(new[] { "0", "share_image" }, WXUtil.Shares.Single());
		string reward = string.Format(Localization.Get("lp_share_reward"), ItemUtils.GetItemName(CommonRewardType.CRT_RUBY), Replies.ShareRubies);
		Assert.True(game.RunUntil(() => Toast(reward)));

		// Shared again the same day: shared, no second reward.
		Program.Click(result.transform.Find("ShareFriendButton").gameObject);
		Assert.True(game.RunUntil(() => WXUtil.Shares.Count == 2 && Toast(Localization.Get("lp_share_successe"))));
		game.RunUntil(() => !NetworkController.isWaitingForResponse);
		Assert.Equal(rubies + Replies.ShareRubies, user.rubies);
	}
}
