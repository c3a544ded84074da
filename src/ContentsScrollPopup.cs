/*
 * Shows a scroll panel with one item that displays a sale period and its prices, taken from a gift
 * box record or a heart subscription record. Each SetInfo converts the millisecond timestamps to
 * DateTime values, calls Init, and then fills the item that Init captured. A coroutine repositions
 * the panel a few frames later.
 */
using System;
using System.Collections;
using UnityEngine;
using XLua;
using System.Collections.Generic;
[Hotfix]
public class ContentsScrollPopup : LPCommonPopup
{
	public UIDraggablePanel2 _dragPanel;
	public ContentsScrollItem _content;


	public override void OnDestroy ()
	{
		base.OnDestroy ();
		_dragPanel = null;
		_content = null;
	}

	public void Init()
	{		 
		_dragPanel.transform.localPosition = Vector3.zero;
		// Sets the panel one depth above this popup, so it draws over the popup.
		_dragPanel.panel.depth = panel.depth + 1;
		_dragPanel.panel.clipOffset = new Vector2(  0, 0);
		if(_content == null){				
			_dragPanel.panel.clipOffset = new Vector2( 0, 0 );
			// Builds one item only on first use. SetInfo reads _content right after Init, so it
			// depends on this callback having assigned index 0.
			_dragPanel.Init (1, (item, index) => {
				if(index == 0){
					_content = (ContentsScrollItem)item;
				}
			});
		}
		StartCoroutine( "SetDefaultLocation" );
	}

	/// <summary>
	/// Waits two frames, sets the clip offset to y -25 and the position to y 25, then keeps the
	/// panel inactive for one frame before showing it again.
	/// </summary>
	IEnumerator SetDefaultLocation()
	{
		yield return null;
		yield return null;
		_dragPanel.panel.clipOffset = new Vector2( 0, -25 );
		_dragPanel.transform.localPosition = new Vector3( 0, 25, 0 );
		_dragPanel.gameObject.SetActive( false );
		yield return null;
		_dragPanel.gameObject.SetActive( true );
	}

	public void SetInfo(RES_V180_GiftBoxInfo info)
	{
		// This is the epoch shifted by TimeUtils.gzHour hours, so a startDateTime of 3,600,000 ms
		// falls one hour after that shifted epoch.
		DateTime localTimeStart = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddHours (TimeUtils.gzHour);
		DateTime startTime = localTimeStart.AddMilliseconds(info.startDateTime);
		DateTime localTimeEnd = new DateTime(1970,1,1,0,0,0,0).AddHours (TimeUtils.gzHour);
		
		DateTime endTime = localTimeEnd.AddMilliseconds(info.endDateTime);
		
		Init();
		_content.SetContents( true );
		_content.SetPeriod(startTime, endTime);
		// The prices are cast to int.
		_content.SetCost((int)info.orgPrice, (int)info.salePrice);
		
	}
	

	public void SetInfo(RES_V180_HeartSubscriptionSaleInfo info)
	{
		DateTime localTimeStart = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddHours (TimeUtils.gzHour);
		DateTime startTime = localTimeStart.AddMilliseconds(info.startDateTime);
		DateTime localTimeEnd = new DateTime(1970,1,1,0,0,0,0).AddHours (TimeUtils.gzHour);
		DateTime endTime = localTimeEnd.AddMilliseconds(info.endDateTime);
		
		Init();
		// Passes false here, where the gift box version passes true.
		_content.SetContents( false );
		_content.SetPeriod(startTime, endTime);
		_content.SetCost((int)info.orgPrice, (int)info.salePrice);
		
	}
}
