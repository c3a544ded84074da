/*
 * Runs the inventory popup. InitData takes pages of items from ItemDataManage, sizes the page dots
 * and fills a paged scroll view whose drags snap one page of 440 units at a time. Cells call
 * ShowTipInfo to place a description tip at the clicked cell, which hides after eight timer ticks,
 * while dragging or on close. The tip's use button passes through per-item checks for buffs and
 * hearts before a one-unit use request is sent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RENVIVIA;



public class InventoryPopup : LPCommonPopup
{
	[SerializeField]
	private Transform _tips;

	[SerializeField]
	private UILabel _tipsdesLable;

    [SerializeField]
    private UILabel _tipsNameLable;

	[SerializeField]
	private UISprite _tipsbg;

	[SerializeField]
	private UIButton _tipsUsebtn;

    [SerializeField]
	private UIDraggablePanel2 _scrollview;

    [SerializeField]
    private Transform NoMeassge;

    [SerializeField]
    private InventoryPoint _inventoryPoint;


    /// <summary>
    /// Page the scroll view snaps to; OnDrageFinished moves it by one and GoToPosition clamps it.
    /// </summary>
    private int _curIndex;


	private float _pageWidth;


    private List<List<ItemInventory>> _pageItemList;

	private ItemInventory _tipsItemdata;
    /// <summary>
    /// Seconds left before the tip auto-hides; set to 8 here, after each auto-hide and whenever a
    /// tip is shown.
    /// </summary>
    private float timer;

    public InventoryPopup()
    {
		_pageWidth = 440f;
        _pageItemList = new List<List<ItemInventory>>();
        timer = 8;
    }

    override public void OnDestroy ()
    {
		_tipsItemdata = null;

        if(_pageItemList != null)
        {
            _pageItemList.Clear();
            _pageItemList = null;
        }
    }

    void Start () 
    {
        _scrollview.onDragFinished = OnDrageFinished;

        // UpdateTimer is found by name, so renaming it stops the auto-hide; the first tick comes
        // one second after Start.
        InvokeRepeating("UpdateTimer", 1.0f, 1.0f);
    }
    
    private void UpdateTimer(){
        timer--;
        // Example: a tip shown just after a tick resets the count to 8, so it hides about eight
        // seconds later; with no tip open, HideTipInfo does nothing.
        if (timer <= 0){
            HideTips();
            timer = 8;
        }
    }
    void Update () 
    {
        if (_scrollview.isDragging)
        {
            HideTips();
        }
    }

    private void HideTips(){
        HideTipInfo();
    }
 
   public void REQData() 
   {
		var proto = new REQ_UserInven ();
		// Sends the inventory request without waiting; this method does not rebuild the view.
		NetworkController.instance.HttpAsyncCall (proto);
	}

	public void UpdateAllData()
	{
        InitData();
    }

    public void InitData()
    {
        _pageItemList = ItemDataManage.instance.GetPageItemList();

		InitScrollView ();
        _scrollview.enabled = true;
    }

    private void InitScrollView()
    { 
        if (_pageItemList.Count == 0) 
        {
            NoMeassge.gameObject.SetActive(true);
        } 
        else
        {
            NoMeassge.gameObject.SetActive(false);
        }

        _inventoryPoint.InitPoint(_pageItemList.Count);
        _scrollview.RemoveAll();
		// Puts the scroll panel one depth above the popup's own panel so the pages draw on top of
		// it.
		_scrollview.panel.depth = this.panel.depth + 1;

        // The callback fills each cell the scroll view asks for and ignores out-of-range indices;
        // with one page or fewer it also hides the dot row.
        _scrollview.Init(
            _pageItemList.Count,
            (item, index) =>
            {
                if (index >= 0 && _pageItemList.Count > index)
                {
                    var go = item as InventoryListGridItem;
                    go.SetInfo(_pageItemList[index]);
                    go.gameObject.name = "InventoryListGridItem" + index;

                    if (_pageItemList.Count <= 1) 
                    {
                       _inventoryPoint.IsShowGrid(false);
                    }
                    else
                    {
                        _inventoryPoint.IsShowGrid(true);
                    }
                }
            }
        );

        // Every rebuild starts on page 0 with the first dot lit and the panel offset cleared.
        _curIndex = 0;
        _inventoryPoint.UpdateItem(_curIndex);
    
        _scrollview.ResetPosition();

        _scrollview.transform.localPosition = Vector3.zero;
        _scrollview.panel.clipOffset = new Vector2(0,0);
    }

    private void OnDrageFinished(bool isAutoScroll)
    {
        // A momentum x below 0 is a leftward drag and advances one page, above 0 goes back one,
        // and exactly 0 stays put. Only the sign matters, so a long fling still moves a single
        // page.
        Vector3 pos = _scrollview.currentMomentum;
        float momentum = pos.x;
        _scrollview.currentMomentum = Vector3.zero;
        if (momentum < 0)
        {
            _curIndex++;
        }
        else if (momentum > 0)
        {
            _curIndex--;
        }

        _inventoryPoint.UpdateItem(_curIndex);

        GoToPosition(20);
    }

    private void GoToPosition(float strength , Action next = null)
    {
        // Example: with 3 pages, an index of 3 after a leftward drag on the last page becomes 2,
        // and the panel springs to x = -880.
        _curIndex = Mathf.Clamp(_curIndex, 0, _pageItemList.Count - 1);
        _scrollview.DisableSpring();

        Vector3 pos = _scrollview.transform.localPosition;
        pos.x = -_pageWidth * _curIndex;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);

        // SpringPanel.Begin animates toward pos at the given strength; when the spring finishes,
        // the callback updates the scroll view's current position and then runs next at most once.
        SpringPanel.Begin(_scrollview.gameObject, pos, strength, () =>
            {
                UpdateLablePosition();
                if (next != null)
                {
                    next();
                }
                next = null;
            }, null);
    }

    public void UpdateLablePosition()
    {
        _scrollview.UpdateCurrentPosition();
    }

	//点击详情按钮弹出tip
	public void ShowTipInfo(ItemInventory itemdata,Transform parent)
	{
		_tips.gameObject.SetActive (false);
		_tipsItemdata = itemdata;
		_tips.GetComponent<UIPanel>().depth = this.panel.depth + 1;
		_tips.position = parent.position;
		// Usable items get the taller 186 background with the use button; other items get 142 with
		// the button hidden.
		if (itemdata.isCanUse) 
		{
			_tipsbg.height = 186;
			_tipsUsebtn.gameObject.SetActive (true);
		} 
		else 
		{
			_tipsUsebtn.gameObject.SetActive (false);
			_tipsbg.height = 142;
		}
		_tipsNameLable.text = itemdata.itemName;
		_tipsdesLable.text = itemdata.itemDse;
		_tips.gameObject.SetActive (true);
        timer = 8;
	}


	public void HideTipInfo()
	{
		// Labels are cleared only while the tip is showing, so repeated calls from the timer and
		// drag checks change nothing.
		if (_tips.gameObject.activeSelf) 
		{
			_tips.gameObject.SetActive (false);
            _tipsNameLable.text = string.Empty;
			_tipsdesLable.text = string.Empty;
		}

	}

    public void OnUseBtnClick()
	{
		if(_tipsItemdata!=null)
		{
            BuffItemUseTips();
            HideTipInfo();
        }       
    }

    private void BuffItemUseTips()
    {
        // Both movement buff items follow one rule: while a buff has at least 0.1 remaining, only
        // an in-use notice shows; otherwise a yes/no confirm uses the item on yes.
        if (_tipsItemdata.itemId == CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR)
        {
            if (NewLobbyControl.instance._buffUI.remainTime >= 0.1f)
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_movebuff_using"));
                return;
            }

            LPCommonDialog.ShowYesNo(Localization.Get("lb_movebuff_alert"),
            () =>
            {
                UseItem();
            },
            null,
            "msg_btn_yes", "msg_btn_no");
        }
        else if (_tipsItemdata.itemId == CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR)
        {
            if (NewLobbyControl.instance._buffUI.remainTime >= 0.1f)
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_movebuff_using"));
                return;
            }

            LPCommonDialog.ShowYesNo(Localization.Get("lb_movebuff_alert"),
            () =>
            {
                UseItem();
            },
            null,
            "msg_btn_yes", "msg_btn_no");
        }
        else if (_tipsItemdata.itemId == CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR)
        {
			// The one-hour heart is blocked only when time is left and the time-based heart is
			// enabled; if either is false, the confirm appears.
			if (LPCommon.instance.remainingForHeart >= 0.1f && LPCommon.instance.isTimeBaseHeartEnabled)
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_heart_item_using"));
                return;
            }

            LPCommonDialog.ShowYesNo(Localization.Get("lb_heart_timebase_receive"),
            () =>
            {
                UseItem();
            },
            () =>
            {

            },
            Localization.Get("lobby_ok"),
            Localization.Get("lobby_cancel"));

        }
        else if (_tipsItemdata.itemId == CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR)
        {
            // While a time-based heart is running only a notice shows; otherwise at five hearts
            // or more a warning confirm appears, and below five the plain confirm appears.
            if (LPCommon.instance.remainingForHeart >= 0.1f && LPCommon.instance.isTimeBaseHeartEnabled)
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_heart_item_using"));
            }
            else if (LPCommon.instance.heartCount >= 5)
            {
                LPCommonDialog.ShowYesNo(Localization.Get("lb_love_1hour_tips"),
                () =>
                {
                    UseItem();
                },
                () =>
                {

                },
                "msg_btn_yes",
                "msg_btn_no");
            }
            else
            {
                LPCommonDialog.ShowYesNo(Localization.Get("lb_heart_timebase_receive_2h"),
                () =>
                {
                    UseItem();
                }, null, "msg_btn_yes",
                "msg_btn_no");
            }
        }
        else if (_tipsItemdata.itemId == CommonRewardType.CRT_HEART)
        {
            // At five or more hearts a plain notice shows and the heart is not used; below five it
            // is used with no confirm.
            if (LPCommon.instance.heartCount >= 5)
            {
				LPCommonDialog.ShowOkay(Localization.Get("lb_love_man_tips"));
            }
            else
            {
                UseItem();
            }
        }
        else
        {
            UseItem();
        }
    }
 
    private void UseItem()
    {
        // Sends a request for one unit and plays a sound; the local itemNum is not changed here.
        _tipsItemdata.Use(1);
        Speaker.instance.Play(SoundTags.BlockDown);
    }

    public void OnClose()
    {
        _scrollview.RemoveAll();
        HideTipInfo();
        OnClosePopupButtonClicked();
    }
}
