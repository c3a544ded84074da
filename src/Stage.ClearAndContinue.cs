/*
 * Ends a stage and runs the paid continue after a failure. MissionClear and MissionFail lock input
 * and put a ResultNotification at the front of the event queue, while ProcessStageClear picks the
 * boss clear, one party-time step, or the plain clear. For a continue, RequestPurchaseContinue
 * maps the failure type and the continue count to a package. It then either offers owned items or
 * asks the server for goods. ContinueLevel applies the purchase, and the CheckRefresh, CheckBujang
 * and EnableStage chain hands the board back to the player. The file also holds the hex-grid step
 * helper and the valid-swap search, which swaps jewels on trial and swaps them back.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XLua;

public partial class Stage : MonoBehaviour {
    /// <summary>
    /// Activates the object 0.1 s before the given time has passed.
    /// </summary>
    private IEnumerator _showTurnTrail(GameObject go, float time)
    {
        yield return new WaitForSeconds(time - 0.1f);
        go.SetActive(true);
    }


	/// <summary>
	/// Input is locked and isFinished is set before the coroutine starts, so no further swaps are
	/// taken while the clear notification runs. The lobby curtain is darkened to 82% black and the
	/// win animation plays only when those UI instances exist.
	/// </summary>
	public void MissionClear()
    {
        if (LobbyUIControl.instance)
			LobbyUIControl.instance._bgCurtain.color = new Color(0f, 0f, 0f, 0.82f);
		
		if (GameUIControl.instance)
			GameUIControl.instance.background.ShowAnimationWin();

        inputEnabled = false;
        isFinished = true;
        StartCoroutine(_missionClear());
    }

	public void MissionFail()
    {
		// In EveryDay mode a failure is handled as a clear: turns are zeroed and MissionClear
		// runs, so no fail animation plays and no FAIL process step starts.
		if (LPCommon.instance.GetGameModeByLevel(LPCommon.instance.startGameInfo.mapID) == GameMode.EveryDay)
		{
			StageControl.instance.turn = 0;
			MissionClear();
		}
		else
		{
	        if (GameUIControl.instance)
	            GameUIControl.instance.background.ShowAnimationFail();

			// The FAIL step starts here, just as ProcessStageClear starts the CLEAR step on the
			// plain clear path.
			LPCommon.instance.StartProcessStep(LPCommon.ProcessStepCategory.FAIL);

			if (LobbyUIControl.instance)
				LobbyUIControl.instance._bgCurtain.color = new Color(0f, 0f, 0f, 0.82f);
					
	        inputEnabled = false;
	        isFinished = true;
	        StartCoroutine(_missionFail());
		}
    }

    private IEnumerator _missionClear()
    {
        // The clear is announced first; ResultNotification then leads to party time or the end
        // bombing and the result request.
        AddFirst(new Stage.ResultNotification(_controls._gameUI, Notification.MissionClear));
        // The coroutine ends as soon as the notification is queued; the rest of the flow runs
        // through the event queue.
        yield break;
    }

    private IEnumerator _missionFail()
    {
        // The fail notification leads to GameOver, which requests the failed result.
        AddFirst(new Stage.ResultNotification(_controls._gameUI, Notification.MissionFail));
        yield break;
    }

    /// <summary>
    /// The continuation goes to the game UI's no-more-move display, and CheckRefresh starts the
    /// reshuffle from it.
    /// </summary>
    public void NoMoreMoves(Action next)
    {
        _controls._gameUI.ShowNoMoreMove(next);
    }

	/// <summary>
	/// The boss branch runs only when a boss exists and the mission type is BossClear. In party
	/// time each call queues one step: HyperBonus while hypers remain on the board, then TurnBonus
	/// while turns and jewels remain, and StageEndClear only when neither is left. Outside party
	/// time the CLEAR step starts and the clear is announced.
	/// </summary>
	public void ProcessStageClear()
    {

		if (_boss != null && Scoreboard.instance.missionType == MissionType.BossClear)
        {
			ClearBoss();
        }
		else if (isPartyTime)
        {
			if(HasHyper())
			{
	            // The counts 1, 2 and 3 record which of the three party-time branches ran.
	            LPCommon.instance.CountProcessStep(1);
	            AddLast(new Stage.HyperBonus(this, false));
			}
			else if (controls.turn > 0 && HasJewel())
			{
	            GameUIControl.instance.background.HighlightForPartyTime(true);

	            LPCommon.instance.CountProcessStep(2);

	            controls.maxCategory = 7;
	            AddLast(new Stage.TurnBonus(this));
	        }
			else
			{
	            LPCommon.instance.CountProcessStep(3);
				StageEndClear();
			}
        }
        else
        {
            LPCommon.instance.StartProcessStep(LPCommon.ProcessStepCategory.CLEAR);
			MissionClear();
        }
	}

    public void Refresh(Action next)
    {
		// Success continues with next, while MissionFail is passed as RefreshBlock's other
		// callback.
		AddLast(new Stage.RefreshBlock(next, MissionFail));
    }


	/// <summary>
	/// Sets _isRefreshed and locks input before the check. With no valid swap, the chain is
	/// no-more-moves display, then Refresh, then a test. If the judge finds a match after the
	/// reshuffle, a Match event is queued and next is not called from here. Otherwise next runs.
	/// With a valid swap, next runs at once.
	/// </summary>
	public void CheckRefresh(Action next)
	{
		_isRefreshed = true;
		inputEnabled = false;

		if (!hasValidMove)
		{
			NoMoreMoves(() => Refresh(delegate ()
           		{
					if (_judge.Query())
						AddLast(new Stage.Match());
					else if (next != null)
						next();
				})
			);
		}
		else if (next != null)
			next();
	}


	/// <summary>
	/// Input is locked during the check. A bujangTurn of zero removes the bujang. Otherwise one is
	/// created if missing. If RemoveTurn returns true, BujangTarget runs and next is called from
	/// its callback; if it returns false, the bujang is removed. Each branch ends by calling next,
	/// directly or through that callback.
	/// </summary>
	public void CheckBujang(Action next)
	{
		inputEnabled = false;

		if (0 == _controls.bujangTurn)
		{
			RemoveBujang();

			if (next != null)
				next();
		}
		else
		{
			if (null == _bujang)
				SetBujang();

			// SetBujang can leave _bujang null, so it is checked again before use.
			if (_bujang != null)
			{
	            if (_bujang.RemoveTurn())
				{
					_bujang.BujangTarget(delegate
					{
						if (next != null)
							next();
	           		});
				}
				else
				{
					RemoveBujang();

					if (next != null)
						next();
				}
			}
			else if (next != null)
				next();
		}
	}


	/// <summary>
	/// Clears the per-turn flags so a new turn can begin. Buttons and the idle animation come back
	/// only when no item is in use.
	/// </summary>
	public void EnableStage()
    {
        inputEnabled = true;
        _isRefreshed = false;

		_turnStart = false;
		_turnEndProcess = Stage.TurnEndState.NONE;

		if (GameUIControl.instance && !isUsingItem)
		{
			GameUIControl.instance.EnableAllButtons();
			GameUIControl.instance.background.ShowAnimationIdle();
		}
    }

    public IEnumerator DelayRequestPurchaseContinue(CommonRewardType type)
    {
        // Yields once before sending the continue request.
        yield return 0.2f;
        RequestPurchaseContinue(type);
    }

    public void RequestPurchaseContinue(CommonRewardType type)
    {
        LPCommon.instance.CountProcessStep(1);

        CommonRewardType itemType = CommonRewardType.NONE;

        inputEnabled = false;

        // When a MapInfoTool instance exists, no continue is offered and the mission fails.
        if (MapInfoTool.instance == null)
        {
            // The continue count is read from ContinuePopup only if that popup has been created;
            // otherwise it stays 0.
            int cnt = 0;
            if (PopupManager.instance.IsPopupCreated<ContinuePopup>()) cnt = PopupManager.instance.GetPopup<ContinuePopup>()._continueCnt;


            // Move, bomb and move-plus-bomb failures map by count to packages 01/04/07, 02/05/08
            // and 03/06/09. Count 0 keeps the base type and counts of 3 or more stay on the last
            // package. For example, IT_FAILBOMB with count 2 becomes IT_FAILMOVE_PKG_05, and with
            // count 5 it becomes PKG_08.
            switch (type)
            {
                case CommonRewardType.IT_FAILMOVE:
                    if (cnt == 0) itemType = type;
                    else if (cnt == 1) itemType = CommonRewardType.IT_FAILMOVE_PKG_01;
                    else if (cnt == 2) itemType = CommonRewardType.IT_FAILMOVE_PKG_04;
                    else if (cnt >= 3) itemType = CommonRewardType.IT_FAILMOVE_PKG_07;
                    break;
                case CommonRewardType.IT_FAILBOMB:
                    if (cnt == 0) itemType = type;
                    else if (cnt == 1) itemType = CommonRewardType.IT_FAILMOVE_PKG_02;
                    else if (cnt == 2) itemType = CommonRewardType.IT_FAILMOVE_PKG_05;
                    else if (cnt >= 3) itemType = CommonRewardType.IT_FAILMOVE_PKG_08;
                    break;
                case CommonRewardType.IT_FAILMOVE_BOMB:
                    if (cnt == 0) itemType = type;
                    else if (cnt == 1) itemType = CommonRewardType.IT_FAILMOVE_PKG_03;
                    else if (cnt == 2) itemType = CommonRewardType.IT_FAILMOVE_PKG_06;
                    else if (cnt >= 3) itemType = CommonRewardType.IT_FAILMOVE_PKG_09;
                    break;
                default:
                    itemType = type;
                    break;
            }

            // CheckHasItem gets the base type for the lookup and the package type for the popup.
            // When it returns true, an item popup is already shown and nothing more happens here.
            if (CheckHasItem(type, itemType) == false)
            {
                if (NetworkProxy.isNetWorkReachable())
                    StartCoroutine(_requestPurchasePopup(itemType));
                else
                    MissionFail();
            }
        }
        else
        {
            MissionFail();
        }
    }

    /// <summary>
    /// Only IT_FAILMOVE and IT_FAILBOMB map to owned items; any other type returns false. The
    /// time-limited count and the inventory count are added together. For example, 0 time-limited
    /// plus 2 in the inventory gives 2, and the popup is shown with the time-limit flag false.
    /// </summary>
    private bool CheckHasItem(CommonRewardType type, CommonRewardType currType)
    {
        CommonRewardType itemType = CommonRewardType.NONE;
        switch (type)
        {
            case CommonRewardType.IT_FAILMOVE:
                itemType = CommonRewardType.CRT_ADDMOVE_FIVE;
                break;
            case CommonRewardType.IT_FAILBOMB:
                itemType = CommonRewardType.CRT_BOMB_TRIGGER;
                break;

        }
        if (itemType != CommonRewardType.NONE)
        {
            int itemCnt = StageControl.instance._gameUI.GetItemTimeLimitCount(itemType);
            int invenCnt = 0;
            if (LPCommon.instance._dicInventory.ContainsKey(itemType))
            {
                USER_ITEM data = LPCommon.instance._dicInventory[itemType];
                invenCnt = (int)data.nRemainCount;
            }
            int sumCnt = itemCnt + invenCnt;
            // The popup is shown only while a Scoreboard exists; otherwise false is returned even
            // when items are owned.
            if (sumCnt > 0 && Scoreboard.instance)
            {
                PopupManager.instance.ShowPopup<FailureUseItemPopup>().SetInfo(itemType, (uint)sumCnt, currType, (itemCnt > 0));
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The continue buttons are disabled only when a request was actually sent.
    /// </summary>
    public void RetryPurchaseContinue(CommonRewardType type)
    {
        if (RequestPurchasePopup(type))
        {
            if (PopupManager.instance.IsPopupShown<ContinuePopup>())
                PopupManager.instance.GetPopup<ContinuePopup>().SetButtonEnable(false);
        }
    }

    private IEnumerator _requestPurchasePopup(CommonRewardType type)
    {
        // Yields once before requesting the goods list.
        yield return 0.7f;
        RequestPurchasePopup(type);
    }

    /// <summary>
    /// Returns false for NONE, and also when offline after the offline hint is shown. It returns
    /// true as soon as the asynchronous request is sent, so the reply arrives later through the
    /// network controller.
    /// </summary>
    public bool RequestPurchasePopup(CommonRewardType type)
    {
        if (type != CommonRewardType.NONE)
        {
            if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
                return false;

            REQ_V130_GetGameGoodsListByItemType req = new REQ_V130_GetGameGoodsListByItemType();
            req.nUserNo = LPCommon.instance.user._number;
            req.itemType = type;
            req.nGoodsType = 5;
            NetworkController.instance.HttpAsyncCall(req, false, true);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only the twelve continue types open the mission's continue popup, and only if a mission
    /// exists. Any other item type fails the mission.
    /// </summary>
    public void ShowContinuePopup(RES_V130_GetGameGoodsListByItemType msg)
    {
        Logger.Log("ShowContinuePopup = " + msg.itemType);
        LPCommon.instance.CountProcessStep(3);

        switch (msg.itemType)
        {
            case CommonRewardType.IT_FAILMOVE:
            case CommonRewardType.IT_FAILBOMB:
            case CommonRewardType.IT_FAILMOVE_BOMB:
            case CommonRewardType.IT_FAILMOVE_PKG_01:
            case CommonRewardType.IT_FAILMOVE_PKG_02:
            case CommonRewardType.IT_FAILMOVE_PKG_03:
            case CommonRewardType.IT_FAILMOVE_PKG_04:
            case CommonRewardType.IT_FAILMOVE_PKG_05:
            case CommonRewardType.IT_FAILMOVE_PKG_06:
            case CommonRewardType.IT_FAILMOVE_PKG_07:
            case CommonRewardType.IT_FAILMOVE_PKG_08:
            case CommonRewardType.IT_FAILMOVE_PKG_09:
                if (Scoreboard.instance.mission)
                    Scoreboard.instance.mission.ShowContinuePopup(msg);
                break;
            default:
                MissionFail();
                break;
        }
    }

    /// <summary>
    /// On a nonzero error code, a message chosen by the code is shown, the continue buttons are
    /// re-enabled and the method returns without continuing. Only ERR_INVALID_EVENT_KEY offers a
    /// retry, and the ruby shortfall offers the ruby shop.
    /// </summary>
    public void CompleteBuyItem(RES_V130_BuyGameItemGoods msg)
    {
        Logger.Log("CompleteBuyItem msg.nItemType = " + msg.nItemType + " nRemainCount = " + msg.nItemCount);
        if (msg.nErrCode != 0)
        {
            switch ((DRAVARIA2_ERROR_CODE)msg.nErrCode)
            {
                case DRAVARIA2_ERROR_CODE.ERR_INVALID_GOODSNO:
                    LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"));
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_INVALID_EVENT_KEY:
                    LPCommonDialog.ShowOkay(Localization.Get("lb_event_invalid"), () => RetryPurchaseContinue(msg.nItemType));
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_EXCEED_MAX_ITEM:
                    LPCommonDialog.ShowOkay(Localization.Get("lobby_exceed_max_item"));
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_RUBY:
                    LPCommonDialog.ShowYesNo(Localization.Get("lobby_shortage_of_ruby"), LobbyUIControl.instance.OnRubyShopButtonClicked, null);
                    break;
                default:
                    LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"));
                    break;
            }
            if (PopupManager.instance.IsPopupShown<ContinuePopup>())
                PopupManager.instance.GetPopup<ContinuePopup>().SetButtonEnable(true);
            return;
        }

        // Must run before the stored ruby is overwritten below. For example, a stored 100 and a
        // reply of 70 give -30.
        int total = (int)msg.nRuby - LPCommon.instance.ruby;
        GrowthyController.BuyItems(total.ToString(), msg.nRuby.ToString(), msg.nItemType, (int)msg.nBuyItemCount);
        GrowthyController.ItemEventGet(LPCommon.instance.playingLevel, msg.nItemType, (int)msg.nBuyItemCount);

        ContinueLevel(msg.nItemType);

        LPCommon.instance.ruby = (int)msg.nRuby;
        LobbyUIControl.instance._topUI.SetHighLight(false);
        PopupManager.instance.HidePopup<ContinuePopup>(false, false);

        // The refresh check comes first, so a dead board is reshuffled before the bujang turn and
        // before input is re-enabled.
        CheckRefresh(() => CheckBujang(() => EnableStage()));
        _controls.PlayGame(true);
    }

    /// <summary>
    /// Grants an owned item the same way as a purchase, without the ruby and purchase logging.
    /// </summary>
    public void FailureUseItem(CommonRewardType type)
    {
        ContinueLevel(type);

        CheckRefresh(() => CheckBujang(() => EnableStage()));
        _controls.PlayGame(true);
    }


	/// <summary>
	/// Move types add 5 turns and bomb types add 5 to every bomb timer; the combined types do both.
	/// </summary>
	public void ContinueLevel(CommonRewardType type)
    {
        switch (type)
        {
            case CommonRewardType.IT_FAILMOVE:
            case CommonRewardType.IT_FAILMOVE_PKG_01:
            case CommonRewardType.IT_FAILMOVE_PKG_04:
            case CommonRewardType.IT_FAILMOVE_PKG_07:
                _controls.turn += 5;
                break;

            case CommonRewardType.IT_FAILBOMB:
            case CommonRewardType.IT_FAILMOVE_PKG_02:
            case CommonRewardType.IT_FAILMOVE_PKG_05:
            case CommonRewardType.IT_FAILMOVE_PKG_08:
				PlusBombCount(5);
                break;

            case CommonRewardType.IT_FAILMOVE_BOMB:
            case CommonRewardType.IT_FAILMOVE_PKG_03:
            case CommonRewardType.IT_FAILMOVE_PKG_06:
            case CommonRewardType.IT_FAILMOVE_PKG_09:
                _controls.turn += 5;
				PlusBombCount(5);
                break;
        }

		if (type >= CommonRewardType.IT_FAILMOVE_PKG_01)
		{
	        List<Jewel> jewelNormals = new List<Jewel>();
	        List<Jewel> jewelBombs = new List<Jewel>();
	        List<Jewel> jewelBangs = new List<Jewel>();
	        List<HyperCategory> hypers = new List<HyperCategory>();
	        var hypersTheme = new HyperCategory[]{
	            HyperCategory.FourAsc,
	            HyperCategory.FourDsc,
	            HyperCategory.FourVrt
	        };

	        if(type > CommonRewardType.IT_FAILMOVE_PKG_06) {
	            hypers.Add(HyperCategory.I);
	        }
	        if (type > CommonRewardType.IT_FAILMOVE_PKG_03)
	        {
	            hypers.Add(HyperCategory.I);
	        }

	        hypers.Add(HyperCategory.T);
	        hypers.Add(hypersTheme[UnityEngine.Random.Range(0, hypersTheme.Length)]);

	        // Jewels with no fixture are sorted into plain jewels or bomb and mystery jewels.
	        // Jewels without equipment under a chain, normal pack or snowflake fixture are fixture
	        // candidates. All other jewels are skipped.
	        for (int i = 0; i < _baseholds.Length; i++)
	        {
	            for (int j = 0; j < _baseholds[i].Length; j++)
	            {
	                BaseHold b = _baseholds[i][j];
	                Jewel jewel = b.jewel;
	                if (!jewel)
	                    continue;

	                Equipment e = jewel.equipment;
	                HyperCategory h = jewel.hyperCategory;
	                FixtureCategory f = b.fixtureCategory;

	                if (f == FixtureCategory.None)
	                {
	                    if (e == Equipment.None)
	                        jewelNormals.Add(jewel);
	                    else if (e == Equipment.Bomb || e == Equipment.Mistery)
	                        jewelBombs.Add(jewel);
	                }
	                else if (f == FixtureCategory.Chain || f == FixtureCategory.NormalPak || f == FixtureCategory.SnowFlake)
	                {
	                    if (e == Equipment.None)
	                        jewelBangs.Add(jewel);
	                }
	            }
	        }

	        while (jewelNormals.Count > 0 && hypers.Count > 0)
	        {
	            int index = UnityEngine.Random.Range(0, jewelNormals.Count);
	            jewelNormals[index].EquipHyper(hypers[0]);
	            jewelNormals.RemoveAt(index);
	            hypers.RemoveAt(0);
	        }

	        if (hypers.Count == 0)
	            return;

	        while (jewelBombs.Count > 0 && hypers.Count > 0)
	        {
	            int index = UnityEngine.Random.Range(0, jewelBombs.Count);
	            jewelBombs[index].EquipHyper(hypers[0]);
	            jewelBombs.RemoveAt(index);
	            hypers.RemoveAt(0);
	        }

	        if (hypers.Count == 0)
	            return;

	        while (jewelBangs.Count > 0 && hypers.Count > 0)
	        {
	            int index = UnityEngine.Random.Range(0, jewelBangs.Count);
	            // The fixture is cleared first so the jewel under it can carry the hyper.
	            jewelBangs[index].basehold.NormalBang(false, false);
	            jewelBangs[index].EquipHyper(hypers[0]);
	            jewelBangs.RemoveAt(index);
	            hypers.RemoveAt(0);
	        }
	    }
    }

	/// <summary>
	/// Only Bomb jewels get the extra time; Mistery jewels are unchanged. isBombed is cleared
	/// afterwards.
	/// </summary>
	void PlusBombCount(int count)
    {
        for (int i = 0; i < _baseholds.Length; i++)
        {
            for (int j = 0; j < _baseholds[i].Length; j++)
            {
                BaseHold b = _baseholds[i][j];
                Jewel jewel = b.jewel;
                if (!jewel)
                    continue;

                if (jewel.equipment == Equipment.Bomb)
                    jewel.bombTimer += count;
            }
        }

		_controls.isBombed = false;
    }


    /// <summary>
    /// Resets each bomb's timer to bombRemain and each mystery's to mistRemain, one jewel per
    /// frame. It then clears isBombed and runs _bangRemainHyper to the end inside this coroutine.
    /// </summary>
    private IEnumerator _bangRemainTurn()
    {
        for (int i = 0; i < _baseholds.Length; i++)
        {
            for (int j = 0; j < _baseholds[i].Length; j++)
            {
                BaseHold b = _baseholds[i][j];
                Jewel jewel = b.jewel;
                if (!jewel)
                    continue;

                if (jewel.equipment == Equipment.Bomb)
                {
                    jewel.bombTimer = jewel.bombRemain;
                    yield return null;
                }
                else if (jewel.equipment == Equipment.Mistery)
                {
                    jewel.mistBomb = jewel.mistRemain;
                    yield return null;
                }
            }
        }

        _controls.isBombed = false;
        yield return _bangRemainHyper(true);
    }

    private IEnumerator _bangRemainHyper(bool remainTurn)
    {
        // Each leftover turn turns a random plain jewel into a line hyper, one every 0.1 s.
        if (remainTurn)
        {
            var hypersTheme = new HyperCategory[]{
                HyperCategory.FourAsc,
                HyperCategory.FourDsc,
                HyperCategory.FourVrt
            };
            List<Jewel> jewels = CollectJewels();
            while (_controls.turn > 0)
            {
                // Drops jewels that were destroyed or became hypers since the last pass, so a
                // jewel is never converted twice.
                jewels.RemoveAll(j => !j || j.IsHyper);
                if (jewels.Count == 0)
                    break;

                int index = UnityEngine.Random.Range(0, jewels.Count);
                jewels[index].EquipHyper(hypersTheme[UnityEngine.Random.Range(0, hypersTheme.Length)]);
                jewels[index].basehold.ShowHyperEquipEffect();
                jewels.RemoveAt(index);
                _controls.turn--;
                yield return new WaitForSeconds(0.1f);
            }
            // Turns that found no jewel are dropped, so party time ends.
            _controls.turn = 0;
        }

        // Every hyper left on the board goes off; the Fall that follows leads back to CheckClear.
        for (int i = 0; i < _baseholds.Length; i++)
        {
            for (int j = 0; j < _baseholds[i].Length; j++)
            {
                BaseHold b = _baseholds[i][j];
                if (b && b.IsHyper)
                {
                    b.Bang(Category.None, true, true);
                    yield return null;
                }
            }
        }

        // A Fall is queued only if none is pending, so two Falls do not run in a row.
        if (HasEvent(typeof(Fall)) == false)
        {
            AddLast(new Fall(this));
        }
    }

	public bool cleared {
        get { return Scoreboard.instance.IsAchieved(); }
    }

    /// <summary>
    /// The hint goes to the front of the queue so it runs before pending events.
    /// </summary>
    public void Hint()
    {
        AddFirst(new Skills.Hint (1));
    }

    /// <summary>
    /// Steps one cell on a column-offset hex grid. In odd columns the diagonals keep y going north
    /// and lower it going south; in even columns they raise y going north and keep it going south.
    /// For example, NorthEast from (3,4) gives (4,4), and from (2,4) gives (3,5). An unknown
    /// direction gives (-1,-1). Negative odd x gives -1 for x % 2, so it takes the even branch.
    /// </summary>
    public static void Coordinate(LPDirection dir, ref int x, ref int y)
    {
        bool o = (x % 2) == 1;
        if (o)
        {
            switch (dir)
            {
                case LPDirection.North:
                    y += 1;
                    break;
                case LPDirection.NorthWest:
                    x -= 1;
                    break;
                case LPDirection.NorthEast:
                    x += 1;
                    break;
                case LPDirection.SouthWest:
                    x -= 1;
                    y -= 1;
                    break;
                case LPDirection.SouthEast:
                    x += 1;
                    y -= 1;
                    break;
                case LPDirection.South:
                    y -= 1;
                    break;
                default:
                    x = y = -1;
                    break;
            }
        }
        else
        {
            switch (dir)
            {
                case LPDirection.North:
                    y += 1;
                    break;
                case LPDirection.NorthWest:
                    x -= 1;
                    y += 1;
                    break;
                case LPDirection.NorthEast:
                    x += 1;
                    y += 1;
                    break;
                case LPDirection.SouthWest:
                    x -= 1;
                    break;
                case LPDirection.SouthEast:
                    x += 1;
                    break;
                case LPDirection.South:
                    y -= 1;
                    break;
                default:
                    x = y = -1;
                    break;
            }
        }
    }


	/// <summary>
	/// A threshold of 1 stops at the first swappable pair.
	/// </summary>
	public bool hasValidMove { get {
        List<Jewel> pairs;
        return FindValidMatch(out pairs, 1);
    }}

    public bool FindValidMatch(out List<Jewel> pairs, int threshold)
    {
        // The shared _pairsForMatching list is cleared on each call, so a list returned earlier is
        // overwritten.
        pairs = _pairsForMatching;
        pairs.Clear();
        for (int i = 0; i < baseholds.Length; i++)
        {
            for (int j = 0; j < baseholds[i].Length; j++)
            {
                var j1 = baseholds[i][j].jewel;
                if (!j1)
                    continue;
                if (!j1.IsMovable)
                    continue;
                // The threshold is passed by value, so it restarts at full value for each jewel.
                // With a threshold above 1, pairs from several jewels can collect before the scan
                // ends.
                if (_MatchNeighbors(pairs, threshold, j1))
                {
                    return pairs.Count > 0;
                }
            }
        }
        return pairs.Count > 0;
    }

    private bool _MatchNeighbors(List<Jewel> pairs, int threshold, Jewel j)
    {
        // Test exchanging one by one from (x,y) to each directions.
        var js = j.CollectNeighbors();
        foreach (var j1 in js)
        {
            if (!j1)
                continue;
            if (!j1.IsMovable)
                continue;
            if (j.basehold && j1.basehold && j.basehold.hasWall(j1.basehold))
                continue;

            // colorbomb special logic
            if ((j.hyperCategory == HyperCategory.I && j1.category != Category.None) ||
                (j1.hyperCategory == HyperCategory.I && j.category != Category.None))
            {
                pairs.Add(j);
                pairs.Add(j1);
                if ((--threshold) == 0)
                    return true;
                continue;
            }

            // two hyper jewel logic
            if (j.IsHyper && j1.IsHyper)
            {
                pairs.Add(j);
                pairs.Add(j1);
                if ((--threshold) == 0)
                    return true;
                continue;
            }

            // you can't find match cause of same category
            if (j.category == j1.category)
                continue;

            // test the exchangeability
            j.Exchange(j1);
            if (j.IsMatched())
            {
                j.Exchange(j1);

                pairs.Add(j);
                pairs.Add(j1);
                if ((--threshold) == 0)
                    return true;
            }
            else
            {
                j.Exchange(j1);
            }
        }
        return false;
    }
}
