// Friends recommended, the map's friends' photos and the daily level's reward tips, each from the program's start on the
// server stand-in: an account past the tutorial level, the other accounts and its friends set on the server before the start.
using System;
using System.Linq;
using JavaStandIns;
using UnityEngine;
using Xunit;

public class FriendsAndTipsTests
{
	const string Popups = "UI_Popup/Camera_UI/UIControl/Anchor/popupTrs/";

	// The signed-in account, on level 2, in the lobby; others, if given, are the server's accounts named so.
	static Game InLobby(out Replies.User user, Action<Game, Replies.User> others = null)
	{
		Game game = new Game();
		user = game.server.replies.Account(RalroroUnionActivity.Uid);
		user.medals[1] = 3;
		others?.Invoke(game, user);
		game.StartToLobby();
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse));
		return game;
	}

	static Replies.User Other(Game game, string name)
	{
		Replies.User other = game.server.replies.Account(name.ToLower());
		other.name = name;
		return other;
	}

	// Of the players recommended, one added alone gets this account's request and its row greys, the other's stays; the
	// player's ID shared to a WeChat friend reaches the share SDK's stand-in, which answers it shared.
	[Fact]
	public void ARecommendedPlayerAddedAloneIsAskedAndTheIdIsShared()
	{
		Replies.User fox = null, owl = null;
		using Game game = InLobby(out Replies.User user, (g, u) => (fox, owl) = (Other(g, "Fox"), Other(g, "Owl")));
		Assert.True(Game.Click(LobbyTests.LevelButton(2)));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LevelStartPopup>()));
		Assert.True(Game.Click(Popups + "LevelStartPopup/rankPanel/_addContainer/RecoBtn"));
		PartnerRecoListItem[] rows = null;
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<PartnerRecoPopup>()
			&& (rows = PopupManager.instance.GetPopup<PartnerRecoPopup>().GetComponentsInChildren<PartnerRecoListItem>()).Length == 2));
		int row = Array.FindIndex(rows, r => r.nameLabel.text == "Fox");
		Assert.True(Game.Click(Popups + "PartnerRecoPopup/scrollView/" + rows[row].name + "#" + (row + 1) + "/addBtn"));
		Assert.True(game.RunUntil(() => !rows[row].addBtn.isEnabled));
		Assert.Equal(new[] { user.userNo }, fox.friendRequests);
		Assert.Empty(owl.friendRequests);
		Assert.True(rows[1 - row].addBtn.isEnabled);

		RalroroUnionActivity.WXShares.Clear();
		Assert.True(Game.Click(Popups + "PartnerRecoPopup/ShareIDHandler"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<SharedPopup>()));
		Assert.True(Game.Click(Popups + "SharedPopup/WeFriendHandler"));
		Assert.True(game.RunUntil(() => RalroroUnionActivity.WXShares.Count == 1));
		Assert.Equal("friend", RalroroUnionActivity.WXShares[0][0]);
	}

	// A friend who has cleared level 2 stands there with the player: the photo box opens the photos' panel with the friend's
	// name, score and medals there, and the panel's tap closes it, the photos shown again.
	[Fact]
	public void AFriendsPhotoOnTheMapOpensThePanelWithTheFriendsScoreAndItsTapClosesIt()
	{
		using Game game = InLobby(out _, (g, user) =>
		{
			Replies.User fox = Other(g, "Fox");
			(fox.medals[1], fox.medals[2], fox.scores[2]) = (3, 2, 4200);
			g.server.replies.MakeFriends(user, fox);
		});
		const string box = "UI_HLobby/UIControl/Anchor/Stage/_scroll/HorizontalStage#2/_buttonTrans/HorizontalLevel#2/_photoBox";
		// Level 1's box holds no one: its tap area is off.
		Assert.False(Game.Click(box.Replace("HorizontalLevel#2", "HorizontalLevel#1") + "/_colliderPhoto"));
		HorizontalPhotoBox photos = Program.Shown(box).GetComponent<HorizontalPhotoBox>();
		Assert.Equal(2, photos._lstPhoto.Count);
		Assert.True(Game.Click(box + "/_colliderPhoto"));
		HorizontalPhotoPanel panel = photos.GetComponentInChildren<HorizontalPhotoPanel>();
		Assert.True(panel != null && panel.gameObject.activeInHierarchy);
		HorizontalPhotoInfo friend = panel._lst.Single();
		Assert.Equal(("Fox", "4200", "medal_icon_2"), (friend._name.text, friend._score.text, friend._medal.spriteName));
		Assert.False(photos._lstPhoto.Any(photo => photo.gameObject.activeSelf));

		Assert.True(Game.Click(box + "/" + panel.name + "/ClickHid"));
		Assert.False(panel.gameObject.activeSelf);
		Assert.True(photos._lstPhoto.All(photo => photo.gameObject.activeSelf));
	}

	// Two boxes of friends: the one opened after the other closes the other's panel, whose photos are shown again.
	[Fact]
	public void OpeningASecondPhotoBoxClosesTheFirstsPanel()
	{
		using Game game = InLobby(out _, (g, user) =>
		{
			Replies.User fox = Other(g, "Fox"), cid = Other(g, "Cid"), dan = Other(g, "Dan");
			(fox.medals[1], fox.medals[2], cid.medals[1], dan.medals[1]) = (3, 2, 1, 1);
			foreach (Replies.User friend in new[] { fox, cid, dan })
				g.server.replies.MakeFriends(user, friend);
		});
		const string box = "UI_HLobby/UIControl/Anchor/Stage/_scroll/HorizontalStage#2/_buttonTrans/HorizontalLevel#2/_photoBox";
		HorizontalPhotoBox first = Program.Shown(box).GetComponent<HorizontalPhotoBox>();
		Assert.True(Game.Click(box + "/_colliderPhoto"));
		HorizontalPhotoPanel panel = first.GetComponentInChildren<HorizontalPhotoPanel>();
		Assert.True(Game.Click(box.Replace("HorizontalLevel#2", "HorizontalLevel#1") + "/_colliderPhoto"));
		Assert.False(panel.gameObject.activeSelf);
		Assert.True(first._lstPhoto.All(photo => photo.gameObject.activeSelf));
	}

	// The daily level's rewards are the week's milestones past the suns collected this week: one pressed shows its tip with
	// its rewards; a tap on the background hides the tip, a second closes the popup.
	[Fact]
	public void ADailyRewardsTipIsHiddenByTheBackgroundsTapAndASecondTapClosesThePopup()
	{
		using Game game = InLobby(out _, (g, user) => g.server.replies.RecordOf(user.userNo).dailyScores[Replies.Today()] = 12);
		EventsTests.Tap(game, "UI_HLobby/_everyDayBtn");
		const string rewards = Popups + "EveryDayLevelPopup/_everyDayRewardPanel/_RewardLayer";
		EveryDayLevelReward[] shown = Program.Shown(rewards).GetComponentsInChildren<EveryDayLevelReward>();
		Assert.Equal(new[] { "12/30", "12/60" }, shown.Select(reward => reward._count.text));
		Assert.Null(Program.Shown(rewards + "/EveryDayLevelReward#1/_TipsPanel"));

		EventsTests.Tap(game, rewards + "/EveryDayLevelReward#1/GiftPressed");
		Assert.Equal(new[] { "x1", "x30" }, Program.Shown(rewards + "/EveryDayLevelReward#1/_TipsPanel").GetComponentsInChildren<UILabel>().Select(label => label.text));
		EventsTests.Tap(game, Popups + "EveryDayLevelPopup/BackgroundClick");
		Assert.Null(Program.Shown(rewards + "/EveryDayLevelReward#1/_TipsPanel"));
		Assert.False(game.RunUntil(() => !PopupManager.instance.IsPopupShown<EveryDayLevelPopup>(), 2));
		EventsTests.Tap(game, Popups + "EveryDayLevelPopup/BackgroundClick");
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<EveryDayLevelPopup>(), 10));
	}
}
