/*
 * Keeps one cached popup per popup type, instantiating it from a prefab under popupTrs on first
 * request, and tracks which popups are currently shown in _enabledPopups. AddEnablePopup and
 * RemoveEnablePopup keep that list and its two counters in step. They pause the stage while any
 * modal is shown and resume it once nothing is shown. They also move a shared background panel
 * just behind the topmost modal. The singleton instance is set in Awake, and ReleaseAll in Init or
 * OnDestroy destroys every cached popup and resets all tracking.
 */
using UnityEngine;
using System.Collections.Generic;
using XLua;

public class PopupManager : MonoBehaviour {

	/// <summary>
	/// Keyed by typeof(T).ToString(), so each popup type has at most one cached instance.
	/// </summary>
	private Dictionary<string, LPCommonPopup> _popupDic = new Dictionary<string, LPCommonPopup>();
	/// <summary>
	/// Kept in the order popups were added, so the last entry is the topmost one for GetTop and
	/// UpdateBGDepth.
	/// </summary>
	private List<LPCommonPopup> _enabledPopups = new List<LPCommonPopup>();
	public System.Action nextPopup;

	public int enabledPopupsCount { get; private set; }
	public int enabledModalPopupsCount { get; private set; }

	public Transform popupTrs;
	public UIPanel bgPanel;
	public static PopupManager instance { get; private set; }

    [Hotfix]
    public T GetPopup<T>() where T : LPCommonPopup
    {
        // The type name also names the prefab: a type Foo loads "Prefabs/Popup/Foo".
        string name = typeof(T).ToString();
        T popup = null;
        if (_popupDic.ContainsKey(name))
        {
            popup = (T)_popupDic[name];
        }
        else
        {
            popup = LPUtilities.InstPrefab<T>(popupTrs, "Prefabs/Popup/" + name);
            _popupDic.Add(name, popup);
        }

        return popup;
    }

    [Hotfix]
    public bool IsPopupCreated<T>() where T : LPCommonPopup
    {
        string name = typeof(T).ToString();
        return _popupDic.ContainsKey(name);
    }

    [Hotfix]
    public T ShowPopup<T>(System.Action completed = null, float completedDelay = 0f, bool needDayRefresh = false, bool ignoreAnim = false) where T : LPCommonPopup
    {
        T popup = GetPopup<T>();
        ShowPopup(popup, completed, completedDelay, needDayRefresh, ignoreAnim);
        return popup;
    }

    [Hotfix]
    public LPCommonPopup ShowPopup(LPCommonPopup popup, System.Action completed = null, float completedDelay = 0f, bool needDayRefresh = false, bool ignoreAnim = false)
    {
        // A popup already in the shown list is not shown again, so its completed callback is not
        // passed on.
        if (popup != null && !IsPopupShown(popup))
        {
            popup.ShowPopup(completed, completedDelay, needDayRefresh, ignoreAnim);
        }

        return popup;
    }

    [Hotfix]
    public T HidePopup<T>(bool ignoreDelegate = false, bool ignoreAnim = false) where T : LPCommonPopup
    {
        // Checking creation first means hiding a never-created popup returns null instead of
        // instantiating its prefab through GetPopup.
        if (IsPopupCreated<T>())
        {
            T popup = GetPopup<T>();
            HidePopup(popup, ignoreDelegate, ignoreAnim);
            return popup;
        }

        return null;
    }

    [Hotfix]
    public LPCommonPopup HidePopup(LPCommonPopup popup, bool ignoreDelegate = false, bool ignoreAnim = false)
    {
        if (IsPopupShown(popup))
        {
            popup.HidePopup(ignoreDelegate, ignoreAnim);
        }
        return popup;
    }

    [Hotfix]
    public bool IsPopupShown<T>() where T : LPCommonPopup
    {
        string name = typeof(T).ToString();
        LPCommonPopup popup = null;
        _popupDic.TryGetValue(name, out popup);
        return IsPopupShown(popup);
    }

    [Hotfix]
    public bool IsPopupShown(LPCommonPopup popup)
    {
        // "Shown" means being registered in _enabledPopups, not whether the GameObject is active.
        return popup != null && _enabledPopups.Contains(popup);
    }

    [Hotfix]
    public bool AddEnablePopup(LPCommonPopup popup)
    {
        // A duplicate add returns false and leaves both counters unchanged.
        if (popup != null && !_enabledPopups.Contains(popup))
        {
            _enabledPopups.Add(popup);
            enabledPopupsCount += 1;
            if (popup.GetIsModal())
            {
                enabledModalPopupsCount += 1;
            }

            // Any shown modal pauses the stage.
            if (enabledModalPopupsCount > 0 && StageControl.instance)
            {
                StageControl.instance.PlayGame(false);
            }

            if (LobbyUIControl.instance && popup.GetIsModal())
            {
                UpdateBGDepth();
            }
            return true;
        }
        return false;
    }

    [Hotfix]
    public bool RemoveEnablePopup(LPCommonPopup popup)
    {
        if (popup != null && _enabledPopups.Remove(popup))
        {
            enabledPopupsCount -= 1;
            if (popup.GetIsModal())
            {
                enabledModalPopupsCount -= 1;
            }

            // Play resumes only when no popups at all remain, including non-modal ones.
            if (enabledPopupsCount == 0 && StageControl.instance)
            {
                StageControl.instance.PlayGame(true);
            }

            if (LobbyUIControl.instance && popup.GetIsModal())
            {
                UpdateBGDepth();
            }

            return true;
        }
        return false;
    }

    [Hotfix]
	private void UpdateBGDepth()
	{
		if (enabledModalPopupsCount > 0)
		{
			bgPanel.gameObject.SetActive(true);
			// Walks from the most recently added popup. The first modal found gets the background
			// one depth below it, e.g. panel depth 10 gives background depth 9.
			for (int i = enabledPopupsCount-1; i >=0; i--)
			{
				LPCommonPopup popup = _enabledPopups[i];
				if (popup.GetIsModal())
				{
					bgPanel.depth = popup.panel.depth - 1;				
					bgPanel.sortingOrder = -1;
					bgPanel.sortingLayerName = popup.renderGroup.GetSortingLayerName();					
					bgPanel.cachedGameObject.layer = popup.gameObject.layer;
					break;
				}
			}
		} else {
			bgPanel.gameObject.SetActive(false);
		}
	}

    [Hotfix]
    public void HideAll()
	{
		foreach (LPCommonPopup popup in _enabledPopups)
		{
			popup.HidePopup(true, true);
		}
	}

    [Hotfix]
    public LPCommonPopup GetTop()
    {
        if (enabledPopupsCount > 0)
        {
            // The last added popup is the top.
            return _enabledPopups[enabledPopupsCount - 1];
        }
        return null;
    }

    [Hotfix]
    private void Awake() {
		instance = this;
	}

    [Hotfix]
    private void Start () {
	}

    [Hotfix]
    private void OnDestroy()
	{
		ReleaseAll();
		instance = null;
	}

    [Hotfix]
    public void Init()
    {
        // Every cached popup is destroyed, so later GetPopup calls instantiate fresh prefabs.
        ReleaseAll();

		LobbyUIControl.instance.uiState = UIState.None;
        UpdateBGDepth();
    }

    [Hotfix]
    private void ReleaseAll()
	{
		foreach (KeyValuePair<string, LPCommonPopup> kv in _popupDic)
		{
			// Destroys every cached popup, shown or not.
			Destroy(kv.Value.gameObject);
		}
		_popupDic.Clear();
		_enabledPopups.Clear();
		nextPopup = null;

		enabledPopupsCount = 0;
		enabledModalPopupsCount = 0;
	}
}
