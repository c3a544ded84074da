/*
 * Shows short floating notices in a popup that is not modal and stays on top. Each notice is a
 * cell copied from _flyCell under the scroll view. SetInfo adds one text cell and restarts a 1.12
 * s timer for hiddenView. hiddenView destroys every cell and hides the popup. showCell steps
 * through _listMailRewardData, adding a cell every 0.41 s, and after the last one it schedules
 * hiddenView.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

public class LPCommonShowItems : LPCommonPopup {
    private static LPCommonShowItems _instance;
    public UIDragPanelWithPaging scrollView;
    public List<MailRewardData> _listMailRewardData = new List<MailRewardData>();

    public GameObject _flyCell;

    private int currentIndex = 0;

    private List<GameObject> _showCells = new List<GameObject>();

    public LPCommonShowItems() :
        base() {
    }

    public static LPCommonShowItems instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = PopupManager.instance.GetPopup<LPCommonShowItems>();
            }
            return _instance;
        }
    }

    public override bool GetIsModal() {
        return false;
    }

    public override bool GetIsAlwaysOnTop() {
        return true;
    }

    void Start () {

    }

    public void SetInfo(string msg ) {
        NewbieDotController.Send( "popup", "show", GetName(), msg );
        PopupManager.instance.ShowPopup(this);

        var cellObj = NGUITools.AddChild(scrollView.gameObject, _flyCell);
        var cell = cellObj.transform.GetComponent<LPCommonShowItemsCell>();
        var panel = cellObj.GetComponent<UIPanel>();

        // The cell's own panel takes the popup's sorting layer so it draws in the same layer.
        panel.sortingLayerName = this.panel.sortingLayerName;
        cell.SetMessage(msg);
        _showCells.Add(cellObj);

        // Cancelling first means each new message pushes the hide back. Messages at 0 s and 1 s
        // hide at 2.12 s.
        CancelInvoke("hiddenView");
        Invoke("hiddenView", 1.12f);
    }

    /// <summary>
    /// Driven by Invoke by name, with currentIndex as the cursor. For three entries, cells appear
    /// at 0, 0.41 and 0.82 s; the call at 1.23 s schedules the hide for 2.35 s.
    /// </summary>
    void showCell()
    {
        if (currentIndex < _listMailRewardData.Count)
        {
            var cellObj = NGUITools.AddChild(scrollView.gameObject, _flyCell);
            var cell = cellObj.transform.GetComponent<LPCommonShowItemsCell>();
            var panel = cellObj.GetComponent<UIPanel>();
            panel.sortingLayerName = this.panel.sortingLayerName;

            cell.SetMessage(_listMailRewardData[currentIndex]);
            _showCells.Add(cellObj);

            currentIndex++;
            Invoke("showCell", 0.41f);
        }
        else
        {
            Invoke("hiddenView", 1.12f);
        }
    }

    public void hiddenView() {
        // Resets the cursor and cancels pending steps so no cell is added after the popup has been
        // hidden.
        currentIndex = 0;
        CancelInvoke("showCell");
        for (var i = 0; i < _showCells.Count; i++)
        {
            var obj = _showCells[i];
            if (obj)
            {
                DestroyImmediate(obj);
            }
        }

        _showCells.Clear();

        PopupManager.instance.HidePopup(this);
    }

}
