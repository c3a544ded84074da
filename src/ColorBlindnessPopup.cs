/*
 * Restores the saved "ColorBlind" choice by switching on the matching toggle in group 1,
 * defaulting to "Normal" when nothing is saved. Each toggle click stores the text after "For" in
 * the active toggle's name, and OnOkay writes that choice back to PlayerPrefs before closing.
 */
using UnityEngine;

public class ColorBlindnessPopup : LPCommonPopup
{
    private string _type = string.Empty;

	public void InitPopup()
	{
		_type = PlayerPrefs.GetString("ColorBlind");
		if (!string.IsNullOrEmpty(_type))
		{
			SelectToggle(_type);
		}
		else
		{
			SelectToggle("Normal");
		}
	}

	private void SelectToggle(string name)
	{
		foreach (var toggle in UIToggle.list)
		{
			// Toggles are matched by the end of their GameObject name, so the first group-1 toggle
			// whose name ends with the saved value wins.
			if (toggle.group == 1 && toggle.gameObject.name.EndsWith(name))
			{
				toggle.value = true;
				break;
			}
		}
	}

    //判断单选按钮是否被选中
    private string GetSeletedToggleName(int group)
    {
		var toggle = UIToggle.GetActiveToggle(group);

		if (toggle == null)
		{
			return string.Empty;
		}

		string toggleNameFit = toggle.gameObject.name;
		// For a toggle named "ToggleForNormal", "For" starts at 6, so index is 9 and the result is
		// "Normal".
		int index = toggleNameFit.IndexOf("For") + 3;
		toggleNameFit = toggleNameFit.Substring(index);
		return toggleNameFit;
    }

    // 点击单选按钮
    public void OnSelectToggle()
    {
        _type = GetSeletedToggleName(1);

        Logger.Log("OnSelectToggle " + _type);
    }

    //点击保存设定按钮
    public void OnOkay()
    {
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
		if (!string.IsNullOrEmpty(_type))
        {
            // The active toggle is read again here rather than reusing _type.
            PlayerPrefs.SetString("ColorBlind", GetSeletedToggleName(1));
        }
		else
		{
			PlayerPrefs.SetString("ColorBlind", "Normal");
		}

		OnClosePopupButtonClicked();
	}
}
