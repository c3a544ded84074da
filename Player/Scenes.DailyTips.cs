// The host's prefab table, the daily level's collect rewards: the reward panel's reward prefab, whose tip (hidden until the
// reward is pressed) holds the rows of its rewards.
using UnityEngine;

public static partial class Scenes
{
	static void RegisterDailyTipsPopups()
	{
		Resources.prefabTable["Prefabs/Popup/EveryDayLevelPopup"] += prefab =>
			prefab.transform.Find("_everyDayRewardPanel").GetComponent<EveryDayRewardPanel>().prefab = Resources.Load<GameObject>("Prefabs/Popup/EveryDayLevelReward");
		Resources.prefabTable["Prefabs/Popup/EveryDayLevelReward"] = prefab =>
		{
			EveryDayLevelReward reward = prefab.GetComponent<EveryDayLevelReward>();
			reward._TipsPanel = prefab.transform.Find("_TipsPanel").gameObject;
			reward._Tips = reward._TipsPanel.transform.Find("_Tips").GetComponent<UISprite>();
			reward._TipsPanel.SetActive(false);
		};
	}
}
