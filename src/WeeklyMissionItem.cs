/*
 * Shows one day's slot in a weekly mission list. Set fills the reward sprite and count and toggles
 * the closed, today, inactive and result visuals from the open, today and clear flags. The owner
 * assigns Index and _onButtonClick, and a click passes the stored index back through that
 * callback; the index is -1 if Index was never assigned. isSelected shows the highlight object and
 * recolors the day label.
 */
using UnityEngine;

public class WeeklyMissionItem : MonoBehaviour
{
    private int _index = -1;
    public System.Action<int> _onButtonClick;
    [SerializeField]
    private GameObject _open;
    [SerializeField]
    private GameObject _closed;
    [SerializeField]
    private GameObject _inactive;
    [SerializeField]
    private GameObject _today;
    [SerializeField]
    private GameObject _selected;
    [SerializeField]
    private UISprite _spriteReward;
    [SerializeField]
    private UILabel _labelDay;
    [SerializeField]
    private UILabel _labelCount;
    [SerializeField]
    private UISprite _spriteResult;
    [SerializeField]
    private UIButton _buttonContents;

    public int Index
    {
        set { _index = value; }
    }

    public bool isSelected
    {
        // Reads as false when the highlight object is missing, but the setter does not check for
        // null.
        get { return _selected != null ? _selected.activeSelf : false; }
        set
        {
            if (value)
            {
                _labelDay.color = new Color(0.69f, 0.6f, 0.23f);
                _selected.SetActive(true);
            }
            else
            {
                _labelDay.color = new Color(0.22f, 0.42f, 0.68f);
                _selected.SetActive(false);
            }
        }
    }

    private void OnDestroy()
    {
        _onButtonClick = null;
        _open = null;
        _closed = null;
        _inactive = null;
        _today = null;
        _selected = null;
        _spriteReward = null;
        _labelCount = null;
        _spriteResult = null;
        _buttonContents = null;
    }

    public void Set(CommonRewardType type, uint count, bool isOpen, bool isToday, bool isClear)
    {
        _closed.SetActive(!isOpen);
        _buttonContents.isEnabled = isOpen;
        ItemUtils.SetRewardTypeSprite(type, _spriteReward);
        _labelCount.text = string.Format("X{0}", count);
        _today.SetActive(isToday);
        // The inactive overlay appears only on a day that is open, cleared and not today, for
        // example isToday=false, isOpen=true, isClear=true.
        _inactive.SetActive(!isToday && isOpen && isClear);

        if (!isToday)
        {
            // For any day other than today, the result sprite shows whenever the slot is open, and
            // isClear picks which sprite it uses.
            _spriteResult.gameObject.SetActive(isOpen);

            if (isClear)
                _spriteResult.spriteName = "chenggong";
            else
                _spriteResult.spriteName = "shibai";
        }
        else
        {
            // Today's slot shows a result only once it is cleared, so an unfinished current day
            // has no result mark.
            if (isClear)
            {
                _spriteResult.gameObject.SetActive(true);
                _spriteResult.spriteName = "chenggong";
            }
            else
            {
                _spriteResult.gameObject.SetActive(false);
            }
        }
    }

    public void OnButtonClicked()
    {
        // A click before the owner assigns a callback does nothing.
        if (_onButtonClick != null)
            _onButtonClick(_index);
    }
}
