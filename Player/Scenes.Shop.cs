// The host's prefab table, the map's invitation button, the popups of invitations and of the one-yuan gift, the welcome
// gift and the ruby sale: what their prefabs held that the code reads (the invitation list's row with its four chests,
// their labels, glows and the progress bar's five stops; the help's four texts; the rewards' places; the sale's row).
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterShopPopups()
	{
		// A level's button holds its own photo box (where the invitation button stands), not the one the map already has.
		Resources.prefabTable[MapPrefab + "HorizontalLevel"] += prefab => prefab.GetComponent<HorizontalLevel>()._photoBox = prefab.transform.Find("_photoBox").GetComponent<HorizontalPhotoBox>();
		Resources.prefabTable["Prefabs/Popup/InviteFriendpopup"] = prefab =>
		{
			UIDraggablePanel2 list = SetList(prefab, "_scroll", typeof(UIDraggablePanel2), typeof(InviteFriendReward));
			GameObject row = list.TemplatePrefab;
			InviteFriendReward reward = row.GetComponent<InviteFriendReward>();
			reward._labelList = Many<UILabel>(row, "label", 4);
			reward._giftList = Many<Transform>(row, "gift", 4).Select(t => t.gameObject).ToList();
			reward._effectList = Many<Transform>(row, "effect", 4).Select(t => t.gameObject).ToList();
			reward._icon = row.transform.Find("_icon").GetComponent<HorizontalPhoto>();   // each row's own pictures
			reward._photo = reward._icon.transform.Find("_photo").GetComponent<HorizontalPhoto>();
			reward._progress = new System.Collections.Generic.List<float> { 0, 0.25f, 0.5f, 0.75f, 1 };
			// The chests stand apart along the bar, where a tap finds them.
			for (int i = 0; i < 4; i++)
				reward._giftList[i].transform.localPosition = new Vector3(-150 + 100 * i, 0, 0);
		};
		// The one-yuan gift's three rewards; the welcome gift's three places and counts; the ruby sale's row.
		Resources.prefabTable["Prefabs/Popup/OneYuanBuyInfoPopup"] = prefab => Set(prefab.GetComponent<OneYuanBuyInfoPopup>(), "_rewardList", Many<RewardItem>(prefab, "reward", 3));
		Resources.prefabTable["Prefabs/Popup/WelcomeGiftPopup"] = prefab =>
		{
			Set(prefab.GetComponent<WelcomeGiftPopup>(), "_rewardItem", Many<UISprite>(prefab, "item", 3));
			Set(prefab.GetComponent<WelcomeGiftPopup>(), "_rewardCount", Many<UILabel>(prefab, "count", 3));
		};
		Resources.prefabTable["Prefabs/Popup/RubySalePopup"] = prefab => (prefab.GetComponent<RubySalePopup>()._rubyListItem = prefab.transform.Find("_rubyListItem").gameObject).GetComponent<RubyListItem>();
		Resources.prefabTable["Prefabs/Popup/InviteFriendInfoPopup"] = prefab => prefab.GetComponent<InviteFriendInfoPopup>()._infoList = Many<UILabel>(prefab, "info", 4);
	}
}
