/*
 * List item for one day's sign-in reward: SetInfo stores the reward, writes a localized day
 * caption and rebuilds a grid. The grid holds one clone of the template per reward, showing each
 * reward's icon and, when positive, its amount.
 */
using UnityEngine;
using System.Collections.Generic;

public class SigninRewadItem : LPUIListItem
{
	[SerializeField]private UILabel _label;
	[SerializeField]private UIGrid _grid;
	[SerializeField]private Transform _tempItem;
	private SignReward _rewardData;
	private List<GameObject> _itemList = new List<GameObject>();

	void OnDestroy()
    {
		_rewardData = null;
	}

	public void SetInfo(SignReward data)
    {
		_rewardData = data;
		_label.text = string.Format(Localization.Get("lb_sign_reward_day"), (int)data.getDay_seq());
		InitGrid();
	}

	private void InitGrid()
    {
		// Earlier clones are removed first, so calling SetInfo again replaces the grid instead of
		// adding to it.
		DestroyChild();
		List<Reward> rewardlist = _rewardData.getRewardList();

		if (_itemList == null) {
			_itemList = new List<GameObject>();
		}
		_itemList.Clear();
		
		int count = rewardlist.Count;
		for (int i = 0; i < count; i++) {
			//add item
			GameObject go = NGUITools.AddChild(_grid.gameObject, _tempItem.gameObject);
			go.name = "rewardItem_" + i;
			go.transform.Find("icon").GetComponent<UISprite>().spriteName = ItemUtils.GetSpriteNameByRewardType(rewardlist[i].rewardType);
			// Amounts of 0 or less hide the label, leaving only the icon.
			if (_rewardData.getRewardList()[i].rewardAmount > 0)
            {
				go.transform.Find("Label").gameObject.SetActive(true);
				go.transform.Find("Label").GetComponent<UILabel>().text = _rewardData.getRewardList()[i].rewardAmount.ToString();
			}
			else
            {
				go.transform.Find("Label").gameObject.SetActive(false);
			}
			go.SetActive(true);
			_itemList.Add(go);
		}
		_grid.Reposition();
	}

	private void DestroyChild()
    {
		if(_itemList != null)
        {
			for(int i = 0; i < _itemList.Count; i++)
            {
				// Detaching first takes the clone out of the grid at once, since Destroy only
				// takes effect at the end of the frame and Reposition would otherwise still count
				// it.
				_itemList[i].transform.parent = null;
				Destroy(_itemList[i]);
			}
		}
	}

	public void OnClickButton()
    {
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
	}
}
