/*
 * A language picker. Each language button sets selectLang and calls OnSelectLanguageButtonClicked,
 * which highlights the matching entry and opens the confirmation popup 0.2 s later. Confirming
 * runs OnCloseButtonClicked, which saves the choice to PlayerPrefs, fires the one-shot closed
 * callback and hides the picker after another 0.2 s. Denying resets the choice to None and redraws
 * the highlights.
 */
using System;

using UnityEngine;

using XLua;

[Hotfix]
public class LanguageSettingPopup : MonoBehaviour {
	LPLanguage selectLang = LPLanguage.None;
	public UISprite[] _languageButtons;
	public GameObject[] _languageSelRound;
	public LanguageConfirmPopup _confirmPopup;
	protected Action _closed;

	void Start() {
		_confirmPopup.gameObject.SetActive(false);
	}

	public void SetDelegate(Action closed) {
		_closed = closed;
	}

	void SelectLanguage() {
		// The two arrays are parallel: entry i of each belongs to the same language.
		if (_languageButtons.Length != _languageSelRound.Length) {
			Logger.LogError("Select Language Error!!!!!");
			return;
		}

		for (int i = 0; i < _languageButtons.Length; ++i) {
			// Matches on the enum's integer value, so both arrays must be ordered by LPLanguage's
			// numeric values.
			if ((int)selectLang == i) {
				_languageButtons[i].spriteName = "set_SelectOn_btn";
				_languageSelRound[i].SetActive(true);
			} else {
				_languageButtons[i].spriteName = "set_SelectOff_btn";
				_languageSelRound[i].SetActive(false);
			}
		}
	}

	void ShowLanguageConfirmPopup() {
		_confirmPopup.ShowLanguageConfirmPopup(
			selectLang,
			() => { OnCloseButtonClicked(); },
			() => {
				// Reverting to None and redrawing removes the highlight of the rejected choice.
				selectLang = LPLanguage.None; SelectLanguage();
			});
	}

	public void OnSelectLanguageButtonClicked() {
		SelectLanguage();
		// The delay lets the new highlight show before the popup covers it; Invoke finds the
		// method by name, so the string must match the method's name.
		Invoke("ShowLanguageConfirmPopup", 0.2f);
	}

	void OnLangJapaneseButtonClicked() {
        Logger.Log("OnLangJapaneseButtonClicked");
		selectLang = LPLanguage.Japanese;
		OnSelectLanguageButtonClicked();
	}

	void OnLangEnglishButtonClicked() {
        Logger.Log("OnLangEnglishButtonClicked");
		selectLang = LPLanguage.English;
		OnSelectLanguageButtonClicked();
	}

	void OnLangTaiwanButtonClicked() {
        Logger.Log("OnLangTaiwanButtonClicked");
		selectLang = LPLanguage.Chinese;
		OnSelectLanguageButtonClicked();
	}

	void OnLangThailandButtonClicked() {
        Logger.Log("OnLangThailandButtonClicked");
		selectLang = LPLanguage.Thai;
		OnSelectLanguageButtonClicked();
	}

	void OnLangKoreanButtonClicked() {
        Logger.Log("OnLangKoreanButtonClicked");

        selectLang = LPLanguage.Korean;
		OnSelectLanguageButtonClicked();
    }

	public void OnCloseButtonClicked() {
		// Stores the enum member name, e.g. "Korean", not its number.
		PlayerPrefs.SetString("LPLanguage", selectLang.ToString());
		if (_closed != null) {
			_closed();
			// Cleared after firing, so a second close does nothing until SetDelegate is called
			// again.
			_closed = null;
		}
		PlayerPrefs.Save();
		Invoke ("HidePopup", 0.2f);
	}

	public void HidePopup() {
		gameObject.SetActive(false);
	}
}
