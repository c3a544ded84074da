/*
 * Shows achievement messages as a stack of cells inside a singleton popup. ShowAchievementTip
 * forwards to the instance that Awake registers, and does nothing before that. Each message adds a
 * cell below the earlier ones and schedules closeTip 6.2 seconds later. closeTip destroys the
 * oldest cell, and when none remain the popup hides and its scroll view is cleared.
 */
using XLua;
using UnityEngine;
using System.Collections.Generic;

public class LPAchievementTip : LPCommonPopup 
{
	private static LPAchievementTip _instance;
	public static LPAchievementTip instance{
		get{ return _instance; }
	}

	[SerializeField]
	private UIDragPanelWithPaging _scrollView;
	[SerializeField]
	private GameObject _tipCell;

	private List<string> _contents = new List<string>();
	private List<GameObject> _showCells = new List<GameObject>();

	private bool isInit;
	// Use this for initialization
	override public void Awake () {
		_instance = this;
		_instance.gameObject.transform.localPosition = new Vector3 (0, 0, 0);
		base.Awake ();
	}

	void Start () {
		gameObject.SetActive (false);
	}

	public static void ShowAchievementTip(string msg){
		if (instance) {
			instance.showMsg (msg);
		}
	}

	void showMsg(string msg){
		gameObject.SetActive (true);

		float x = 820
		, y = 477;
		var cell = NGUITools.AddChild (_scrollView.gameObject, _tipCell);
		var cellBase = cell.transform.GetComponent< LPAchievementTipItem>();
		cellBase.SetInfo(msg);
		// Each cell already shown pushes the new one 60 units lower, so with two shown, y = 477 -
		// 120 = 357.
		cell.transform.localPosition = new Vector3 (x, y- _showCells.Count * 60 , 0);
		_showCells.Add (cell);
		Invoke ("closeTip", 6.0f+0.2f);

	}



	void HiddenTipView(){
		gameObject.SetActive (false);

		_contents.Clear ();
		_scrollView.RemoveAll ();
		isInit = false;
	}



	void closeTip(){
		if (_showCells.Count > 0) {
			Destroy(_showCells[0]);
			_showCells.RemoveAt (0);
			// Once the list is empty the view is hidden.
			if (_showCells.Count == 0) {
				HiddenTipView ();
			}
		} else {
			HiddenTipView ();
		}
	}
}
