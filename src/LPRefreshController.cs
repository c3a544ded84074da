/*
 * Persistent singleton that gathers server refresh messages for ruby, friend coin and new items,
 * then presents them as a popup or as fly-in effects. AddRefreshInfo type 1 resets the snapshot,
 * advances the state machine and records items. Types 2 and 3 compare amounts against that
 * snapshot and flag an effect when the amount rises. Entering State_Show starts a 0.2 second
 * coroutine that calls ShowRefreshPopup, which shows the result, returns to State_Wait and resets.
 * State_Lock defers showing while the current scene is "Stage".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RENVIVIA;

public class LPRefreshController : MonoBehaviour
{
	private static LPRefreshController _instance=null;

	public static LPRefreshController instance {
		get {
			return _instance;
		}
	}
	
	/// <summary>
	/// Latest server amounts, compared with incoming values and written into LPCommon when effects
	/// play; Reset reloads them from LPCommon.
	/// </summary>
	int refreshRuby;
	int refreshCoin;
	
	List<RefreshReward> refreshItemList = new List<RefreshReward> ();
	
	RefreshStateDef state;
	
	/// <summary>
	/// Set only when an incoming amount exceeds the snapshot, meaning LPCommon is updated later by
	/// ShowRefreshPopup rather than at once.
	/// </summary>
	bool needRubyEff;
	bool needCoinEff;
	
	/// <summary>
	/// True until the first type 1 message after a Reset, and while true ruby and coin messages are
	/// copied straight into LPCommon.
	/// </summary>
	public bool isLoginSynchronize;

	public int GetRefreshRuby ()
	{
		return refreshRuby;
	}

	public int GetRefreshCoin ()
	{
		return refreshCoin;
	}

	void Awake ()
	{
		_instance = this;
		DontDestroyOnLoad(gameObject);
		state = RefreshStateDef.State_Wait;
		isLoginSynchronize = true;
	}
	/// <summary>
	/// Clears all pending effects and re-seeds the snapshot from the values currently shown in
	/// LPCommon.
	/// </summary>
	public void Reset(){
		refreshRuby = LPCommon.instance.ruby;
		refreshCoin = LPCommon.instance.friendCoin;
		refreshItemList.Clear();
		needRubyEff = false;
		needCoinEff = false;
		isLoginSynchronize = true;
	}
	
	/// <summary>
	/// Setting State_Show is what triggers display, so callers advance the flow through this
	/// method.
	/// </summary>
	public void SetRefreshState(RefreshStateDef _state) {
		state = _state;
		if (state == RefreshStateDef.State_Show) {
			StartCoroutine (WaitShowEffPopup());
		}
	}
	
	bool HasUnShowEffect() {
	    return needRubyEff || needCoinEff || refreshItemList.Count > 0;
	}
	
	void UpdateRefreshState() {
		if (state == RefreshStateDef.State_Wait) {
			SetRefreshState(RefreshStateDef.State_Show);
		}//锁定状态，在战斗舞台中需要等待关卡结算评星完成后再进行展示
		else if(state == RefreshStateDef.State_Lock) {
			if(LPCommon._curScene == "Stage") SetRefreshState(RefreshStateDef.State_WaitForShow);
			else SetRefreshState(RefreshStateDef.State_Show);
		}
		else if(state == RefreshStateDef.State_WaitForShow) {
			SetRefreshState(RefreshStateDef.State_Show);
		}
	}

	public void AddRefreshInfo(IMessage msg, int type) {
		if (type == 1) {
			Reset();
			// Running before the items are added is fine, because a triggered show waits 0.2
			// seconds before it reads refreshItemList.
			UpdateRefreshState();
            isLoginSynchronize = false;
			//新功能刷新道具列表
			RES_NewAddInven res = msg as RES_NewAddInven;
			for (int i = 0; i < res.newAllItemList.Count; i++) {
                RefreshReward item = new RefreshReward();
                item.packItemType = res.newAllItemList[i].packItemType;
                item.packItemAmount = res.newAllItemList[i].packItemAmount;
				refreshItemList.Add(item);
			}
		}
		else if (type == 2) {
			//刷新钻石
			RES_RefreshRuby res = msg as RES_RefreshRuby;
			if (refreshRuby != res.ruby) {
				// A rise is deferred for the effect. A drop is applied at once, but only if it
				// does not exceed the shown value: snapshot 100, message 80 and shown 100 set
				// LPCommon.ruby to 80.
				if(res.ruby > refreshRuby) needRubyEff = true;
				else if(res.ruby <= LPCommon.instance.ruby) LPCommon.instance.ruby = res.ruby;
				refreshRuby = res.ruby;
			}
            if (isLoginSynchronize)
            {
                LPCommon.instance.ruby = res.ruby;
            }
		}
		else if (type == 3) {
			//刷新好友币
			RES_RefreshFriendCoin res = msg as RES_RefreshFriendCoin;
			if (refreshCoin != res.friendCoin) {
				// Same rule as ruby: a rise waits for the effect, a drop lowers the shown coin
				// count immediately.
				if(res.friendCoin > refreshCoin) needCoinEff = true;
				else if(res.friendCoin <= LPCommon.instance.friendCoin) LPCommon.instance.friendCoin = res.friendCoin;
				refreshCoin = res.friendCoin;
			}
            if (isLoginSynchronize)
            {
                LPCommon.instance.friendCoin = res.friendCoin;
            }
		}
	}
	
	IEnumerator WaitShowEffPopup() {
		yield return new WaitForSeconds(0.2f);
		ShowRefreshPopup (needRubyEff,needCoinEff, refreshItemList);
	}

	/// <summary>
	/// True as soon as any entry has a type other than 1 or 3, and false for an empty list.
	/// </summary>
	private bool HasOtherItemExceptCoinAndRuby(List<RefreshReward> _list){
		bool flag = false;
		for(int i=0; i<_list.Count; i++){
			if(_list[i].packItemType!=1 && _list[i].packItemType!=3){
				flag = true;
				break;
			}
		}
		return flag;
	}

	/// <summary>
	/// Copies only the entries whose type is neither 1 nor 3, as new RefreshReward objects.
	/// </summary>
	private List<RefreshReward> ConstructExcludeList(List<RefreshReward> _list){
		List<RefreshReward> new_list = new List<RefreshReward>();
		for(int i=0; i<_list.Count; i++){
			RefreshReward r = new RefreshReward();
			if(_list[i].packItemType!=1 && _list[i].packItemType!=3){
				r.packItemType = _list[i].packItemType;
				r.packItemAmount = _list[i].packItemAmount;
				new_list.Add(r);
			}
		}
		return new_list;
	}
	
	public void RefreshRubyAndCoinEff(int addRuby, int addCoin) {
		if (addRuby == 0 && addCoin == 0)
			return;

		Vector3 rubyPos = LobbyUIControl.instance._rubyIcon.position;
		Vector3 coinPos = LobbyUIControl.instance._friendCoinIcon.position;
		// Stopping by name and starting again restarts the highlight timer, so repeated calls
		// extend the highlight rather than overlap.
		StopCoroutine ("ShowTopPanel");
		StartCoroutine ("ShowTopPanel");
		if (addRuby != 0) LPRubyCollectCartoon.instance.Play(1, rubyPos);
		if (addCoin != 0) LPCoinCollectCartoon.instance.Play(1, coinPos);
	}
	
	public void ShowRefreshPopup(bool eff_ruby,  bool eff_coin, List<RefreshReward> _list) {
		bool flag = HasOtherItemExceptCoinAndRuby (_list);
		//有其他道具
		if (flag) {
			PopupManager.instance.ShowPopup<RefreshEffPopup> ().SetInfo (eff_ruby, eff_coin, _list, refreshCoin, refreshRuby);
		} else {
			Vector3 rubyPos = LobbyUIControl.instance._rubyIcon.position;
			Vector3 coinPos = LobbyUIControl.instance._friendCoinIcon.position;
			if (eff_ruby || eff_coin) {
				StopCoroutine ("ShowTopPanel");
				StartCoroutine ("ShowTopPanel");
			}
			if (eff_ruby) {
				// The deferred rise is written into LPCommon only here, just as the collect
				// animation starts.
				LPCommon.instance.ruby = refreshRuby;
				LPRubyCollectCartoon.instance.Play (1, rubyPos);
			}
			if (eff_coin) {
				LPCommon.instance.friendCoin = refreshCoin;
				LPCoinCollectCartoon.instance.Play (1, coinPos);
			}
		}
		// Always returns to State_Wait and clears the pending data, whichever branch ran.
		state = RefreshStateDef.State_Wait;
		Reset ();
	}
	
	IEnumerator ShowTopPanel() {
		// The top bar stays highlighted for 1.7 seconds in total, across the two waits.
		LobbyUIControl.instance._topUI.SetHighLight (true, true);
		yield return new WaitForSeconds (0.5f);
		yield return new WaitForSeconds (1.2f);
		LobbyUIControl.instance._topUI.SetHighLight (false, true);
		
	}

}
