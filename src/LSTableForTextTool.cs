/*
 * A text preview tool that lists every localization key in a scrolling list of KeyListItem rows.
 * Clicking a row or submitting the key input shows that key's localized text in the label for the
 * current language. Width, height, font size and spacing inputs are parsed and applied to an area
 * sprite and to all content labels, and any failed parse resets every input to defaults through
 * OnPushDefault. Start wires the submit handlers and applies the defaults, then polls
 * Localization.GetKeys once per frame until it returns a list, and only then builds the list box.
 * As in the other types, each method first defers to its XLua.DelegateBridge field when that field
 * is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// One row of the key list. The row keeps a back-reference to the tool and a label that shows its
/// key.
/// </summary>
public class KeyListItem : LPUIListItem
{
	public TextTool _tool;
	public UILabel _key;
	private static XLua.DelegateBridge _c__Hotfix0_ctor;

	public KeyListItem()
	{
		XLua.DelegateBridge fd = _c__Hotfix0_ctor;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
		}
	}

	private static XLua.DelegateBridge __Hotfix0_Start;

	void Start()
	{
		XLua.DelegateBridge fd = __Hotfix0_Start;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
	}

	private static XLua.DelegateBridge __Hotfix0_Update;

	void Update()
	{
		// Apart from the bridge check, Update does nothing.
		XLua.DelegateBridge fd = __Hotfix0_Update;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
	}

	private static XLua.DelegateBridge __Hotfix0_OnDestroy;

	void OnDestroy()
	{
		XLua.DelegateBridge fd = __Hotfix0_OnDestroy;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
		_tool = null;
		_key = null;
	}

	private static XLua.DelegateBridge __Hotfix0_SetItem;

	public void SetItem(TextTool tool, string key)
	{
		XLua.DelegateBridge fd = __Hotfix0_SetItem;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp15(this, tool, key);
			return;
		}
		_tool = tool;
		// The key is kept only as the label text, and OnButtonPush reads it back from that label.
		_key.text = key;
	}

	private static XLua.DelegateBridge __Hotfix0_OnButtonPush;

	public void OnButtonPush()
	{
		XLua.DelegateBridge fd = __Hotfix0_OnButtonPush;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
		// _tool is null before SetItem is called and after OnDestroy, so a push at those times
		// does nothing.
		if (_tool != null)
		{
			_tool.UpdateContents(_key.text);
		}
	}
}


public class TextTool : MonoBehaviour
{
	public UIInput _key;
	public UIInput _width;
	public UIInput _height;
	public UIInput _fontSize;
	public UIInput _x;
	public UIInput _y;
	public UISprite _area;
	/// <summary>
	/// UpdateContents writes to fixed indices: 0 Korean, 1 Japanese, 2 English, 3 Chinese and 4
	/// Thai. The array needs at least as many labels as the highest index in use.
	/// </summary>
	public UILabel[] _contents;
	public UIButton _AlignmentOn;
	public UIButton _AlignmentOff;
	public UIDraggablePanel2 _dragPanel;
	private List<string> _lstKey;
	/// <summary>
	/// Starts as Korean, so text shown before any language change goes to _contents[0].
	/// </summary>
	private SystemLanguage _language = SystemLanguage.Korean;
	/// <summary>
	/// Holds the last key passed to UpdateContents; a null key redisplays this one, for example
	/// after a language change.
	/// </summary>
	private string _prevKey = string.Empty;
	private static XLua.DelegateBridge _c__Hotfix0_ctor;

	public TextTool()
	{
		XLua.DelegateBridge fd = _c__Hotfix0_ctor;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
		}
	}

	private static XLua.DelegateBridge __Hotfix0_OnDestroy;

	void OnDestroy()
	{
		XLua.DelegateBridge fd = __Hotfix0_OnDestroy;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
		_key = null;
		_width = null;
		_height = null;
		_fontSize = null;
		_x = null;
		_y = null;
		_area = null;
		_contents = null;
		_dragPanel = null;
		_AlignmentOff = null;
		_AlignmentOn = null;
		if (_lstKey != null)
		{
			_lstKey.Clear();
			_lstKey = null;
		}
	}

	private static XLua.DelegateBridge __Hotfix0_Start;

	void Start()
	{
		XLua.DelegateBridge fd = __Hotfix0_Start;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
		EventDelegate.Set(_key.onSubmit, OnSubmitKey);
		// Width and height share one handler, so submitting either one parses both fields again.
		EventDelegate.Set(_width.onSubmit, OnSubmitSize);
		EventDelegate.Set(_height.onSubmit, OnSubmitSize);
		EventDelegate.Set(_fontSize.onSubmit, OnSubmitFontSize);
		EventDelegate.Set(_x.onSubmit, OnSubmitSpace);
		EventDelegate.Set(_y.onSubmit, OnSubmitSpace);
		// This initial state matches what OnButtonCenterAlignment sets.
		_AlignmentOn.gameObject.SetActive(false);
		_AlignmentOff.gameObject.SetActive(true);
		// _prevKey is still empty here, so the defaults apply sizes and spacing while the content
		// labels get empty text.
		OnPushDefault();
		StartCoroutine(SetKeyList());
	}

	private static XLua.DelegateBridge __Hotfix0_SetListBox;

	public void SetListBox()
	{
		XLua.DelegateBridge fd = __Hotfix0_SetListBox;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
		_dragPanel.panel.clipOffset = new Vector2(0, 0);
		// Each row handed back with an index outside the key list is left untouched, and a row
		// that is not a KeyListItem is skipped.
		_dragPanel.Init(_lstKey.Count, (item, index) =>
		{
			if (index < 0 || _lstKey.Count <= index)
			{
				return;
			}
			var tempKeyListItem = item as KeyListItem;
			if (tempKeyListItem != null)
			{
				tempKeyListItem.SetItem(this, _lstKey[index]);
			}
		});
		_dragPanel.ResetPosition();
	}

	private static XLua.DelegateBridge __Hotfix0_SetKeyList;

	private IEnumerator SetKeyList()
	{
		XLua.DelegateBridge fd = __Hotfix0_SetKeyList;
		if (fd != null)
		{
			return fd.__Gen_Delegate_Imp11(this);
		}
		// StartCoroutine runs whichever enumerator is returned, the bridge's or SetKeyListRoutine.
		return SetKeyListRoutine();
	}

	IEnumerator SetKeyListRoutine()
	{
		Logger.Log("test = " + Localization.Get("msg_btn_yes"));
		if (_lstKey != null)
		{
			_lstKey.Clear();
			_lstKey = null;
		}
		_lstKey = Localization.GetKeys();
		// Waits one frame between attempts. If GetKeys never returns a list, the coroutine keeps
		// waiting and the list box is never built.
		while (_lstKey == null)
		{
			yield return null;
			_lstKey = Localization.GetKeys();
		}
		SetListBox();
		yield return null;
	}

	private static XLua.DelegateBridge __Hotfix0_OnSubmitSpace;

	public void OnSubmitSpace()
	{
		XLua.DelegateBridge fd = __Hotfix0_OnSubmitSpace;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
		UpdateSpace();
	}

	private static XLua.DelegateBridge __Hotfix0_UpdateSpace;

	void UpdateSpace()
	{
		XLua.DelegateBridge fd = __Hotfix0_UpdateSpace;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
		int spaceX = 0;
		int spaceY = 0;

		// The && short-circuits, so Y is parsed only when X succeeds, and both must succeed. A
		// failure resets every input, not only spacing.
		var isParsing = int.TryParse(_x.value, out spaceX) && int.TryParse(_y.value, out spaceY);

		if (!isParsing)
		{
			// OnPushDefault calls UpdateSpace again with "0" and "0", which parse, so the reset
			// does not repeat.
			OnPushDefault();
			return;
		}

		for (var i = 0; i < _contents.Length; i++)
		{
			_contents[i].spacingX = spaceX;
			_contents[i].spacingY = spaceY;
		}
	}

	private static XLua.DelegateBridge __Hotfix0_OnSubmitKey;

	public void OnSubmitKey()
	{
		XLua.DelegateBridge fd = __Hotfix0_OnSubmitKey;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
		var key = _key.value;
		UpdateContents(key);
	}

	private static XLua.DelegateBridge __Hotfix0_OnSubmitSize;

	public void OnSubmitSize()
	{
		XLua.DelegateBridge fd = __Hotfix0_OnSubmitSize;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
		UpdateAreaSize();
	}

	private static XLua.DelegateBridge __Hotfix0_UpdateAreaSize;

	void UpdateAreaSize()
	{
		XLua.DelegateBridge fd = __Hotfix0_UpdateAreaSize;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
		int width = 0;
		int height = 0;

		// The default values "518" and "314" parse, so the fallback below runs at most one level
		// deep.
		var isParsing = int.TryParse(_width.value, out width) && int.TryParse(_height.value, out height);

		if (!isParsing)
		{
			OnPushDefault();
			return;
		}
		_area.width = width;
		_area.height = height;
	}

	private static XLua.DelegateBridge __Hotfix0_OnSubmitFontSize;

	public void OnSubmitFontSize()
	{
		XLua.DelegateBridge fd = __Hotfix0_OnSubmitFontSize;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
		UpdateFontSize();
	}

	private static XLua.DelegateBridge __Hotfix0_UpdateFontSize;

	void UpdateFontSize()
	{
		XLua.DelegateBridge fd = __Hotfix0_UpdateFontSize;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
		var fontsize = 0;
		Logger.Log("_fontSize.value = " + _fontSize.value);

		// Text such as "31.5" or an empty field fails to parse and triggers a full reset.
		var isParsing = int.TryParse(_fontSize.value, out fontsize);

		if (!isParsing)
		{
			OnPushDefault();
			return;
		}

		for (var i = 0; i < _contents.Length; i++)
		{
			_contents[i].fontSize = fontsize;
		}
	}



	private static XLua.DelegateBridge __Hotfix0_UpdateContents;

	public void UpdateContents(string key = null)
	{
		XLua.DelegateBridge fd = __Hotfix0_UpdateContents;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp14(this, key);
			return;
		}
		var content = string.Empty;

		// A non-null key replaces _prevKey, even when it is empty. A null key reuses _prevKey, and
		// if _prevKey is empty the content stays empty.
		if (key != null)
		{
			_prevKey = key;
			content = Localization.Get(key);
		}
		else if (!string.IsNullOrEmpty(_prevKey))
		{
			content = Localization.Get(_prevKey);
		}
		// Writes the active key back into the input, so a key chosen from the list also appears in
		// the key field.
		_key.value = _prevKey;

		// For any language other than these five, no label is written.
		switch (_language)
		{
			case SystemLanguage.Korean:
				_contents[0].text = content;
				_contents[0].gameObject.SetActive(true);
				break;
			case SystemLanguage.Japanese:
				_contents[1].text = content;
				_contents[1].gameObject.SetActive(true);
				break;
			case SystemLanguage.English:
				_contents[2].text = content;
				_contents[2].gameObject.SetActive(true);
				break;
			case SystemLanguage.Chinese:
				_contents[3].text = content;
				_contents[3].gameObject.SetActive(true);
				break;
			case SystemLanguage.Thai:
				_contents[4].text = content;
				_contents[4].gameObject.SetActive(true);
				break;
		}
	}

	private static XLua.DelegateBridge __Hotfix0_GetSeletedToggleName;

	string GetSeletedToggleName(int group)
	{
		XLua.DelegateBridge fd = __Hotfix0_GetSeletedToggleName;
		if (fd != null)
		{
			return fd.__Gen_Delegate_Imp159(this, group);
		}
		// Only toggles in the given group are considered; with none active, an empty name is
		// returned.
		var activeToggle = UIToggle.GetActiveToggle(group);

		if (activeToggle == null)
		{
			Logger.Log("MapToolInfo : Selected toggle is none.");
			return string.Empty;
		}
		var selectedNameWithFor = activeToggle.gameObject.name;
		// The offset skips "For" plus one more character. The name "ToggleFor_English" gives
		// "English". If "For" is absent, IndexOf returns -1, and the name is cut from index 3.
		var idx = selectedNameWithFor.IndexOf("For") + 4;
		selectedNameWithFor = selectedNameWithFor.Substring(idx);

		return selectedNameWithFor;
	}

	private static XLua.DelegateBridge __Hotfix0_OnChangeLanguage;

	public void OnChangeLanguage()
	{
		XLua.DelegateBridge fd = __Hotfix0_OnChangeLanguage;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
		var language = GetSeletedToggleName(1);

		if (string.IsNullOrEmpty(language))
		{
			return;
		}

		// All labels are blanked and hidden first, so only the new language's label is visible
		// after the refresh.
		for (int i = 0; i < _contents.Length; i++)
		{
			_contents[i].text = string.Empty;
			_contents[i].gameObject.SetActive(false);
		}

		_language = (SystemLanguage)EnumHelper.Parse(typeof(SystemLanguage), language);

		switch (_language)
		{
			case SystemLanguage.English:
			case SystemLanguage.Korean:
			case SystemLanguage.Thai:
			case SystemLanguage.Japanese:
			case SystemLanguage.Chinese:
				LPLocalization.LPLanguage = _language;
				break;
			default:
				// An unsupported language sets LPLocalization to Korean, while _language keeps the
				// parsed value, so UpdateContents writes no label.
				LPLocalization.LPLanguage = SystemLanguage.Korean;
				break;
		}

		LPLocalization.UpdateTextAssetForTextTool();
		// Started by name, this refresh waits one frame after the text asset is reloaded, then
		// redisplays _prevKey.
		StartCoroutine("_updateContents");
	}

	private static XLua.DelegateBridge __Hotfix0__updateContents;

	IEnumerator _updateContents()
	{
		XLua.DelegateBridge fd = __Hotfix0__updateContents;
		if (fd != null)
		{
			return fd.__Gen_Delegate_Imp11(this);
		}
		return UpdateContentsRoutine();
	}

	IEnumerator UpdateContentsRoutine()
	{
		yield return null;
		UpdateContents(null);
	}

	private static XLua.DelegateBridge __Hotfix0_OnPushDefault;

	public void OnPushDefault()
	{
		XLua.DelegateBridge fd = __Hotfix0_OnPushDefault;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
		// After the values are set, the area, font size, content and spacing are applied in that
		// order, and each default parses.
		_width.value = "518";
		_height.value = "314";
		_fontSize.value = "31";
		_x.value = "0";
		_y.value = "0";
		UpdateAreaSize();
		UpdateFontSize();
		UpdateContents();
		UpdateSpace();
	}

	private static XLua.DelegateBridge __Hotfix0_OnButtonLeftAlignment;

	public void OnButtonLeftAlignment()
	{
		XLua.DelegateBridge fd = __Hotfix0_OnButtonLeftAlignment;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
		// Left alignment shows the On button. Both alignment handlers also move every label to its
		// parent's origin.
		_AlignmentOn.gameObject.SetActive(true);
		_AlignmentOff.gameObject.SetActive(false);
		foreach (var content in _contents)
		{
			content.alignment = NGUIText.Alignment.Left;
			content.transform.localPosition = Vector3.zero;
		}
	}
	
	private static XLua.DelegateBridge __Hotfix0_OnButtonCenterAlignment;

	public void OnButtonCenterAlignment()
	{
		XLua.DelegateBridge fd = __Hotfix0_OnButtonCenterAlignment;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7(this);
			return;
		}
		_AlignmentOn.gameObject.SetActive(false);
		_AlignmentOff.gameObject.SetActive(true);
		foreach (var content in _contents)
		{
			content.alignment = NGUIText.Alignment.Center;
			content.transform.localPosition = Vector3.zero;
		}
	}
}
