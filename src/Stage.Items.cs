/*
 * Drives the in-game booster items on the stage. UseItem checks the request, picks the matching
 * skill event and hands it to AddFirst. The highlight methods light the board holds that item can
 * act on and lock the other buttons. RequestUsingItem spends a timed copy locally or asks the
 * server to consume one, keeping a callback that ExecuteUsingItem later runs or drops.
 * FinishUsingItem is the common exit: it clears highlights and popups, resets _selectedItem and
 * returns input to PickLhs. The highlight methods raise hyperBangCount, and FinishUsingItem lowers
 * it again only while one of the six items is selected.
 */
using UnityEngine;
using System.Collections;

public partial class Stage : MonoBehaviour
{
	/// <summary>
	/// Set by UseItem and reset to None by FinishUsingItem.
	/// </summary>
	public ItemTypeInGame selectedItem
	{
		get
		{
			return _selectedItem;
		}
	}

	public bool isUsingItem {
		get {
			return _selectedItem != ItemTypeInGame.None;
		}
	}

    /// <summary>
    /// Scans every hold for a jewel carrying a bomb. The bomb trigger is refused when this is
    /// false, which is also the result for an empty board.
    /// </summary>
    public bool canBombTriggerUse
    {
        get
        {
            for (int j = 0; j < _baseholds.Length; j++)
            {
                for (int i = 0; i < _baseholds[j].Length; i++)
                {
                    var jewel = _baseholds[j][i].jewel;
                    if (jewel && jewel.equipment == Equipment.Bomb)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }

    public void UseItem(ItemTypeInGame type, bool isLocaluse)
	{
		if (type == ItemTypeInGame.Hammer)
		{
			// While the board is busy, only the hammer may still be used, and only during the
			// tutorial's Outside_4 step at index 2. Every other item waits until the board is
			// idle.
			if (isBusy && (!isTutorialOngoing || !TutorialManager.instance.IsSomeStepIndex(TutorialManager.TutorialStep.Outside_4, 2)))
				return;
		}
		else
		{
			if (isBusy)
				return;
		}

		// Any outstanding network call blocks item use; the log marks it as a purchase wait.
		if (NetworkController.isWaitingForResponse)
		{
			Logger.Log("Waiting for Purchasing.");
			return;
		}

		// Pressing an item while one is already selected acts as a toggle. It cancels the current
		// item rather than switching, even when a different type was pressed.
		if(_selectedItem != ItemTypeInGame.None)
		{
			FinishUsingItem();
			return;
		}

		// Maps the in-game item to its inventory reward type; a type with no case leaves itemType
		// at its initial value.
		var itemType = CommonRewardType.NONE;
        switch (type)
        {
            case ItemTypeInGame.Hammer:
                itemType = CommonRewardType.CRT_HAMMER;
                break;
            case ItemTypeInGame.MagicWand:
                itemType = CommonRewardType.CRT_MAGICSTICK;
                break;
            case ItemTypeInGame.PlusTurn:
                itemType = CommonRewardType.CRT_ADDMOVE_FIVE;
                break;
            case ItemTypeInGame.Refresh:
                itemType = CommonRewardType.CRT_REFRESH;
                break;
            case ItemTypeInGame.MagicSwap:
                itemType = CommonRewardType.CRT_MAGIC_HAND;
                break;
            case ItemTypeInGame.BombTrigger:
                itemType = CommonRewardType.CRT_BOMB_TRIGGER;
                break;
        }

        if (itemType == 0)
        {
            Logger.LogError("undefined type");
            return;
        }

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        // Non-local use reads the stored inventory first. A known item with zero copies left
        // requests the shop item list for it, with LPCommon.itemType remembering which one,
        // instead of selecting it. An item missing from the inventory logs an error. Local use
        // skips this step.
        if (!isLocaluse)
        {
            if (LPCommon.instance._dicInventory.ContainsKey(itemType))
            {
                Logger.Log("contain item type");
                if (LPCommon.instance._dicInventory[itemType].nRemainCount == 0)
                {
                    // Offline players get a hint, and nothing is sent.
                    if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
                        return;

                    LPCommon.instance.itemType = itemType;
                    var req = new REQ_ShopItemsList();
                    req.userNo = LPCommon.instance.user._number;
                    req.stype = 1;
                    req.showType = 4;
                    NetworkController.instance.HttpAsyncCall(req);
                    return;
                }
            }
            else
            {
                Logger.LogError("not contain item type");
                return;
            }
        }

        // Checked after the inventory step, so with no bomb on the board the player is told so and
        // the item is never selected.
        if (type == Stage.ItemTypeInGame.BombTrigger && !canBombTriggerUse)
        {
            LPCommonDialog.ShowOkay(Localization.Get("game_item_no_bomb"), null);
            return;
        }

        _selectedItem = type;

        // Board hints are cleared before the skill event takes over the input.
        RemoveHints();

        switch (type)
        {
            case ItemTypeInGame.Hammer:
                AddFirst(new SkillHammer(isLocaluse));
                break;
            case ItemTypeInGame.MagicWand:
                AddFirst(new SkillMagicWand(isLocaluse));
                break;
            case ItemTypeInGame.PlusTurn:
                AddFirst(new SkillShoes(isLocaluse));
                break;
            case ItemTypeInGame.Refresh:
                AddFirst(new SkillRefresh(isLocaluse));
                break;
            case ItemTypeInGame.MagicSwap:
                AddFirst(new SkillMagicSwap(isLocaluse));
                break;
            case ItemTypeInGame.BombTrigger:
                AddFirst(new SkillBombTrigger(isLocaluse));
                break;
        }
	}

	/// <summary>
	/// Consumes one use of an item, then runs next. Local use first spends a time-limited copy if
	/// one is left and runs next at once. Otherwise a known item with copies left recurses with
	/// isLocalUse false, which asks the server to consume one unit. With zero copies the item is
	/// cancelled and the goods list for that type is requested instead.
	/// </summary>
	public void RequestUsingItem(CommonRewardType type, System.Action next, bool isLocalUse)
	{
		useItemDelegate = next;

		if (isLocalUse)
		{
            if (GameUIControl.instance.GetItemTimeLimitCount(type) > 0)
            {                
                // Adds -1 to the timed count and keeps the current time limit, so a count of 2
                // becomes 1.
                GameUIControl.instance.AddTimeLimitItem(type, -1, GameUIControl.instance.GetItemTimeLimit(type));
                ExecuteUsingItem(true);
                return;
            }
			else if (LPCommon.instance._dicInventory.ContainsKey(type))
			{
				Logger.Log("contain item type");
				if (LPCommon.instance._dicInventory[type].nRemainCount == 0)
				{
                    // Cancels before the offline check, so the board is released whether or not
                    // the goods request is sent.
                    FinishUsingItem();
                    
                    if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
                        return;
                    
					var request = new REQ_V130_GetGameGoodsListByItemType();
					request.nUserNo = LPCommon.instance.user._number;
					request.itemType = type;
					request.nGoodsType = 4; //GOODS_TYPE_ITEM
					NetworkController.instance.HttpAsyncCall(request);
					return;
				}
				else
				{
					// With isLocalUse false the call always takes the server branch, so the
					// recursion goes only one level deep.
					RequestUsingItem(type, next, false);
					return;
				}
            }
            else
            {
                FinishUsingItem();
                Logger.LogError("not contain item type");
                return;
            }
        }
        else
		{
			// On the server path next is not run here; it stays in useItemDelegate until
			// ExecuteUsingItem is called.
			var request = new REQ_UseGameInven();
			request.rewardID = type;
			request.num = 1;
			// The level id is narrowed to short for the request.
			request.levelId = (short)LPCommon.instance.playingLevel;
			NetworkController.instance.HttpAsyncCall(request);
		}
	}

	/// <summary>
	/// Completes a pending RequestUsingItem. Passing true with a stored callback runs it, and any
	/// other case cancels the item. The callback is cleared either way, so it fires at most once.
	/// </summary>
	public void ExecuteUsingItem(bool execute)
	{
		if (execute && useItemDelegate != null)
		{
			useItemDelegate();
		}
		else
		{
			FinishUsingItem();
		}
		
		useItemDelegate = null;
	}

	//해머용 이펙트
	public void HIghlightForUsingHammer()
	{
		// Raised here and lowered in FinishUsingItem while an item is selected.
		hyperBangCount++;
        
        GameUIControl.instance.ShowUsingItemPopup<UsingHammerPopup>();

        for (int y = 0; y < _baseholds.Length; y++)
		{
			for (int x = 0; x < _baseholds[y].Length; x++)
			{
				// Only breakable holds are lit; SelectBaseHoldForUsingItem applies the same test
				// to taps.
				if (_baseholds[y][x].isBreakable)
				{
                    _baseholds[y][x].highlighted = true;
                }
			}
		}
		GameUIControl.instance.DiableAllButtonsExceptHammer();
	}

	//마법막대용 이펙트
	public void HIghlightForUsingMagicWand()
	{
        hyperBangCount++;

        GameUIControl.instance.ShowUsingItemPopup<UsingMagicWandPopup>();

		for (int y = 0; y < _baseholds.Length; y++)
		{
			for (int x = 0; x < _baseholds[y].Length; x++)
			{
                // Lit holds match the MagicWand test in SelectBaseHoldForUsingItem.
                if (_baseholds[y][x].isChangeable)
                {
                    _baseholds[y][x].highlighted = true;
                }
			}
		}
		GameUIControl.instance.DiableAllButtonsExceptMagic();
	}

	//마법장갑용 이펙트
	public void HIghlightForUsingMagicSwap()
	{
        hyperBangCount++;
        GameUIControl.instance.ShowUsingItemPopup<UsingMagicSwapPopup>();
		for (int y = 0; y < _baseholds.Length; y++)
		{
			for (int x = 0; x < _baseholds[y].Length; x++)
			{
				if (_baseholds[y][x].isMovable)
				{	
					//움직일 수 있는 것들 하일라이트
                    _baseholds[y][x].highlighted = true;
                }
			}
		}
		GameUIControl.instance.DiableAllButtonsExceptSwap();
	}

    /// <summary>
    /// The bomb trigger needs no tap target. The curtain's callback goes through RequestUsingItem,
    /// and once consumption succeeds UseBombTrigger sets off every bomb at once.
    /// </summary>
    public void HIghlightForUsingBombTrigger(bool isLocalUse)
    {
        hyperBangCount++;
        
        _controls._gameUI.ShowBombTriggerCurtain(true, () =>
        {
            RequestUsingItem(CommonRewardType.CRT_BOMB_TRIGGER, () => { UseBombTrigger(); }, isLocalUse);
        });

        GameUIControl.instance.ShowUsingItemPopup<UsingBombTriggerPopup>();

        for (int y = 0; y < _baseholds.Length; y++)
        {
            for (int x = 0; x < _baseholds[y].Length; x++)
            {
                var jewel = _baseholds[y][x].jewel;
                if (jewel && jewel.equipment == Equipment.Bomb)
                {
                    _baseholds[y][x].highlighted = true;
                }
            }
        }
        GameUIControl.instance.DiableAllButtonsExceptBombTrigger();
    }

	/// <summary>
	/// Shoes and refresh act on the whole board, so they show their popup and lock buttons without
	/// highlighting any hold.
	/// </summary>
	public void HIghlightForUsingShoes()
	{
		hyperBangCount++;
        GameUIControl.instance.ShowUsingItemPopup<UsingShoesPopup>();
        GameUIControl.instance.DiableAllButtonsExceptShoes();
	}

	public void HIghlightForUsingRefresh()
	{
		hyperBangCount++;
        GameUIControl.instance.ShowUsingItemPopup<UsingRefreshPopup>();
        GameUIControl.instance.DiableAllButtonsExceptRefresh();
	}

    /// <summary>
    /// Unity calls this when the app pauses or resumes, and only pausing acts. A selected item is
    /// cancelled. The pause popup opens only on a live stage that is not a preview, not in the
    /// tutorial, not finished and has no other popup showing.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            if (selectedItem != ItemTypeInGame.None)
                FinishUsingItem();
            
            if (LobbyUIControl.instance && StageControl.instance && !preView && !isTutorialOngoing && !isFinished && PopupManager.instance.enabledPopupsCount == 0)
            {
                LobbyUIControl.instance.uiState = UIState.None;
                PopupManager.instance.ShowPopup<PausePopup>().InitPopup();
            }
        }
    }

	//아이템 효과 끝
	public void FinishUsingItem()
	{
		// With one of the six items selected, this lowers hyperBangCount, unlights every hold and
		// hides that item's popup. Magic swap also clears its glove surround, and bomb trigger its
		// curtain. The selection reset, stage re-enable and fresh PickLhs input happen even when
		// nothing was selected.
		Logger.Log("FinishUsingItem");

		if (_selectedItem == ItemTypeInGame.Hammer
			|| _selectedItem == ItemTypeInGame.PlusTurn
            || _selectedItem == ItemTypeInGame.Refresh
            || _selectedItem == ItemTypeInGame.MagicWand
            || _selectedItem == ItemTypeInGame.MagicSwap
            || _selectedItem == ItemTypeInGame.BombTrigger)
		{
			hyperBangCount--;

			for (int y = 0; y < _baseholds.Length; y++)
			{
				for (int x = 0; x < _baseholds[y].Length; x++)
				{
					if (_baseholds[y][x].highlighted)
					{
						_baseholds[y][x].highlighted = false;
					}
				}
			}

			if (_selectedItem == ItemTypeInGame.Hammer)
            {
                GameUIControl.instance.HideUsingItemPopup<UsingHammerPopup>();
            }
            else if (_selectedItem == ItemTypeInGame.MagicWand)
            {
                GameUIControl.instance.HideUsingItemPopup<UsingMagicWandPopup>();
            }
            else if (_selectedItem == ItemTypeInGame.MagicSwap)
            {
                GameUIControl.instance.HideUsingItemPopup<UsingMagicSwapPopup>();
                RemoveMagicGloveArround();
            }
            else if (_selectedItem == ItemTypeInGame.BombTrigger)
            {
                GameUIControl.instance.HideUsingItemPopup<UsingBombTriggerPopup>();

                _controls._gameUI.ShowBombTriggerCurtain(false);
            }
            else if (_selectedItem == ItemTypeInGame.PlusTurn)
            {
                GameUIControl.instance.HideUsingItemPopup<UsingShoesPopup>();
            }
            else if (_selectedItem == ItemTypeInGame.Refresh)
            {
                GameUIControl.instance.HideUsingItemPopup<UsingRefreshPopup>();
            }
        }

		_selectedItem = ItemTypeInGame.None;
		EnableStage();
		// Input restarts at PickLhs, so the next tap is a normal first pick.
		NewInput(new PickLhs());
	}

	public void UseHammer(BaseHold lhs)
	{
        NewbieDotController.Send("scene", "stamp", "use", ItemUtils.GetItemName(CommonRewardType.CRT_HAMMER));
        // Reports the use, then plays the hammer effect coroutine on the chosen hold.
        StartCoroutine(_makeHoneyEffect(lhs));
	}

    public void UseShoes()
    {
        NewbieDotController.Send("scene", "stamp", "use", ItemUtils.GetItemName(CommonRewardType.CRT_ADDMOVE_FIVE));
        // Shoes add five turns through SkillPlusTurn(5), matching CRT_ADDMOVE_FIVE.
        AddFirst(new SkillPlusTurn(5));
    }

    public void UseRefesh()
    {
        NewbieDotController.Send("scene", "stamp", "use", ItemUtils.GetItemName(CommonRewardType.CRT_REFRESH));
        AddFirst(new SkiilRefreshBlock());
    }

    public void UseMagic(BaseHold lhs)
    {
        NewbieDotController.Send("scene", "stamp", "use", ItemUtils.GetItemName(CommonRewardType.CRT_MAGICSTICK));
        StartCoroutine(_magicWandEffect(lhs));
    }

    public void UseBombTrigger()
    {
        NewbieDotController.Send("scene", "stamp", "use", ItemUtils.GetItemName(CommonRewardType.CRT_BOMB_TRIGGER));

        // FinishUsingItem runs first, so the highlights, popup and curtain are gone before the
        // explosions start.
        FinishUsingItem();

        Speaker.instance.Play(SoundTags.IG_FX_BOMBTRIGGER_C);
        for (int y = 0; y < _baseholds.Length; y++)
        {
            for (int x = 0; x < _baseholds[y].Length; x++)
            {
                var jewel = _baseholds[y][x].jewel;
                if (jewel && jewel.equipment == Equipment.Bomb)
                {
                    // Any pak, chain or snowflake fixture on the bomb's hold is removed before it
                    // explodes.
                    if (_baseholds[y][x].fixtureCategory == FixtureCategory.NormalPak)
                    {
                        _baseholds[y][x].RemovePak();
                    }
                    else if (_baseholds[y][x].fixtureCategory == FixtureCategory.Chain)
                    {
                        _baseholds[y][x].RemoveChain();
                    }
                    else if (_baseholds[y][x].fixtureCategory == FixtureCategory.SnowFlake)
                    {
                        _baseholds[y][x].RemoveSnowFlake();
                    }

                    // The sprite is hidden during the explosion and shown again in the callback
                    // just before the jewel is unloaded.
                    jewel.sprite.gameObject.SetActive(false);

                    jewel.BombExplosion(() =>
                    {
                        jewel.sprite.gameObject.SetActive(true);
                        jewel.Unload();
                        // Each bomb finishes on its own callback, so a Fall is appended only when
                        // none is pending, giving one fall for the whole blast.
                        if (HasEvent(typeof(Fall)) == false)
                        {
                            AddLast(new Fall(this));
                        }
                    });

                    _baseholds[y][x].highlighted = false;
                }
            }
        }
    }

    BaseHold GetSelectedBaseHoldForUsingItem(ItemTypeInGame type)
    {        
        // Input.GetMouseButton(0) is true on every frame the primary button is held, so this
        // returns a hold for each such frame and null otherwise.
        if (Input.GetMouseButton(0))
        {
            var pos = Input.mousePosition;
            return SelectBaseHoldForUsingItem(pos, type);
        }

        return null;
    }
    
    BaseHold SelectBaseHoldForUsingItem(Vector3 pos, ItemTypeInGame type)
    {
        var bho = SelectBaseHold(pos);
        if (bho == null)
        {
            return null;
        }

        // Rejects holds the chosen item can't act on, using the same tests as the highlight
        // methods. The hammer also refuses a hold containing the BigHammerNew object. Other item
        // types accept any hold that SelectBaseHold returns.
        if ((type == ItemTypeInGame.Hammer && !bho.isBreakable)
            || (type == Stage.ItemTypeInGame.MagicWand && !bho.isChangeable)
            || (type == Stage.ItemTypeInGame.MagicSwap && !bho.isMovable))
        {
            return null;
        }
        else if (type == Stage.ItemTypeInGame.Hammer &&
            (bho.ContainObject(Fly.Indexer.BigHammerNew)))
        {
            return null;
        }

        Logger.Log("base hold x = " + bho.posX + ", y = " + bho.posY);

        return bho;
    }
    
    public void ShowTurnTrail(int turn, bool isEquipItem = false)
	{
        // Takes a pooled effect object from flyweights and places it at a fixed local position.
        var go = (GameObject)flyweights.Acquire(54);
        go.transform.localPosition = new Vector3(320, 0, -300);
        var sprite = go.GetComponentInChildren<PackedSprite>();
		string anim = string.Empty;

		// Item-bought turns use PlusMoveB and sprite frame (0, 1); other turns use PlusMoveA and
		// (0, 0).
		if (isEquipItem == false)
		{
			anim = "PlusMoveA";
			sprite.SetFrame(0, 0);
		}
		else
		{
			anim = "PlusMoveB";
			sprite.SetFrame(0, 1);
		}
		
		var animation = go.GetComponent<Animation>();
		// Without an Animation component, time stays 0 and is passed as 0 to both coroutines.
		float time = 0;
		if (animation)
		{
			animation.Play(anim);
			time = animation[anim].length;
		}
		
		// Turns off the last-five warning when the gain lifts the count out of it. For example, 3
		// turns plus 5 gives 8, which is above 5. With 7 turns the flag is untouched, since the
		// count was never 5 or below.
		if (_controls.turn <= 5 && _controls.turn + turn > 5)
			GameUIControl.instance.isShowLastFiveEffect = false;

		StartCoroutine(_showTurnTrail(go, time));
		StartCoroutine(TurnEffect(turn, time));
	}
}
