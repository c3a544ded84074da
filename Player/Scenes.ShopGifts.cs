// The host's prefab table, the shop's gift tab and the month card: what their prefabs held that the code reads besides
// the buttons (whose rows place the gift tab's first charge and month card items and the one-yuan buy button in the tab's
// container): each item's label and view and claim marks, the one-yuan price label on its button, the month card's
// reward place.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterShopGifts()
	{
		// The items' labels and marks, and the one-yuan price label (the buttons and containers are their rows').
		Resources.prefabTable["Prefabs/Popup/ShopPopup"] += prefab =>
		{
			foreach (string path in new[] { "_firstPaymentItem/_firstRechargeLabel", "_firstPaymentItem/_firstChaKanSprite", "_firstPaymentItem/_firstLingquSprite",
				"_monthCardItem/_bigGiftLabel", "_monthCardItem/_bigChaKanSprite", "_monthCardItem/_bigLingquSprite", "_oneYuanbtnBG/_oneYuanLabel" })
			{
				Transform place = prefab.transform.Find("_giftContainer/" + path);
				Type type = typeof(ShopPopup).GetField(place.name, BindingFlags.NonPublic | BindingFlags.Instance).FieldType;
				Set(prefab.GetComponent<ShopPopup>(), place.name, type == typeof(GameObject) ? place.gameObject : (object)place.GetComponent(type));
			}
		};
		// The month card's rewards, the server's packsDatalst: one place (the card's rubies).
		Resources.prefabTable["Prefabs/Popup/VipPopup"] += prefab => Set(prefab.GetComponent<VipPopup>(), "_items", Many<RewardItem>(prefab, "item", 1).Select(item => item.gameObject).ToList());
	}
}
