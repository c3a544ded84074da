/*
 * A language confirmation dialog. ShowLanguageConfirmPopup stores an OK callback and a deny
 * callback, activates the dialog and builds both sprite names by appending a two-letter code to
 * fixed prefixes. Each button runs its own callback once, clears it and hides the dialog.
 */
using XLua;
using UnityEngine;
using System;

[Hotfix]
public class LanguageConfirmPopup : MonoBehaviour {
	public UISprite _langText;
	public UISprite _OKText;
	Action _deny;
	Action _ok;

	void Destroy() {
		_langText = null;
		_OKText = null;
	}

	public void ShowLanguageConfirmPopup(LPLanguage lang, Action ok = null, Action deny = null) {
		_ok = ok;
		_deny = deny;
		base.gameObject.SetActive(true);
		string strFormat, strOKFormat, countryAb;
		strFormat = "text_start_language_";
		strOKFormat = "text_ok_";
		countryAb = "en";				// 默认使用英语
		// Example: Korean gives "text_start_language_kr" and "text_ok_kr"; any language not listed
		// keeps "en".
		if (lang == LPLanguage.Japanese) {
			countryAb = "jp";
		} else if (lang == LPLanguage.Korean) {
			countryAb = "kr";
		} else if (lang == LPLanguage.Chinese) {
			countryAb = "tw";
		} else if (lang == LPLanguage.Thai) {
			countryAb = "th";
		}

		_langText.spriteName = strFormat + countryAb;
		// Resizes the widget to the newly chosen sprite's native size, since each language's image
		// can differ.
		_langText.MakePixelPerfect();

		_OKText.spriteName = strOKFormat + countryAb;
		_OKText.MakePixelPerfect();
	}

	public void OnOKButtonClicked() {
		if (_ok != null) {
			_ok();
		}
		// Only this callback is cleared; the deny callback stays until the next Show call replaces
		// it.
		_ok = null;

		base.gameObject.SetActive(false);
	}

	public void OnDenyButtonClicked() {
		if (_deny != null) {
			_deny();
		}
		_deny = null;

		base.gameObject.SetActive(false);
	}
}
