/*
 * One reward slot. SetInfo copies type and amount from a RefreshReward, shows "x" and the amount,
 * and sets the icon sprite at 150 by 150.
 */
using UnityEngine;

public class RefreshListGroupItem : MonoBehaviour
{
	public UISprite icon;

	public UILabel num;

	public short type;

	public int amount;

	private void OnDestroy()
	{
		icon = null;
		num = null;
	}

	private void Awake()
	{
		// Looks up the child named "icon", so it replaces any icon set in the inspector. That
		// child needs a UISprite.
		icon = base.transform.Find("icon").GetComponent<UISprite>();
	}

	private void Start()
	{
	}

	public void SetInfo(RefreshReward rd)
	{
		amount = rd.packItemAmount;
		type = rd.packItemType;
		num.text = "x" + rd.packItemAmount;
		ItemUtils.SetRewardTypeSprite((CommonRewardType)rd.packItemType, icon, new Vector2(150f, 150f));
	}
}
