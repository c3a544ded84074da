/*
 * Shows one level entry with a localized label and a cleared check mark, and reports its level to
 * the popup when clicked.
 */
using UnityEngine;

public class WeeklyMissionLevel : MonoBehaviour
{
    [SerializeField]
    private WeeklyMissionPopup _popup;
    [SerializeField]
    private int _level;
    [SerializeField]
    private UILabel _label;
    [SerializeField]
    private GameObject _checked;

    private void OnDestroy()
    {
        _popup = null;
        _label = null;
        _checked = null;
    }

    public void Set(uint level, bool isCleard)
    {
        _level = (int)level;
        // The level number is put into the localized format string as its first argument.
        _label.text = string.Format(Localization.Get("lb_weekly_mission_level"), _level.ToString());
        _checked.SetActive(isCleard);
    }

    public void OnButtonClicked()
    {
        // Sends the level stored by Set, or the serialized value if Set was never called.
        _popup.OnButtonClickLevel(_level);
    }
}
