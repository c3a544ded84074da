/*
 * Fills one achievement list row from a RES_AchievementListData record and forwards taps on it to
 * the AchievementPopup. SetInfo must run before OnToggleChange, since it stores the row index that
 * the toggle handler passes to the popup. SetInfo also sets the selection highlight by comparing
 * that index with the popup's current selection. The toggle handler plays a confirm sound and
 * selects the row when checked, or clears the highlight when unchecked.
 */
using UnityEngine;

public class AchievementListItem : LPUIListItem
{

    [SerializeField]
    private UILabel _name;

    [SerializeField]
    private GameObject _countBg;

    [SerializeField]
    private UISprite _icon;

    [SerializeField]
    private UISprite _starBG;

    [SerializeField]
    private UISlider _progressBar;

    [SerializeField]
    private UILabel _progressLabel;

    [SerializeField]
    private UIWidget _foreground;

    [SerializeField]
    private GameObject _selectBG;

    private RES_AchievementListData _itemData;
    private int _indexOfData;

    void OnDestroy()
    {
        _name = null;
        _countBg = null;
        _icon = null;
        _starBG = null;
        _progressBar = null;
        _progressLabel = null;
        _foreground = null;
        _selectBG = null;
    }

    public void SetInfo(RES_AchievementListData data, int idx, int curIndex)
    {
        _indexOfData = idx;

        // The highlight is set on or off on every call, so the row shows the current selection and
        // nothing left from an earlier call.
        if (idx == curIndex)
        {
            _selectBG.SetActive(true);
        }
        else
        {
            _selectBG.SetActive(false);
        }

        _itemData = data;

        _name.text = _itemData.name;
        
        _countBg.SetActive(_itemData.isCanAchieve);
        

        // A star level above zero shows the real image plus a background named from the level,
        // e.g. level 2 uses sprite "star2". Otherwise the real image shows only when isCanAchieve
        // is true, else the "common" sprite.
        if (_itemData.finishStarLv > 0)
        {
            _starBG.gameObject.SetActive(true);
            _icon.spriteName = _itemData.imageName;
            _starBG.spriteName = string.Format("star{0}", _itemData.finishStarLv);
        }
        else
        {
            _starBG.gameObject.SetActive(false);
            if (_itemData.isCanAchieve)
            {
                _icon.spriteName = _itemData.imageName;
            }
            else
            {
                _icon.spriteName = "common";
            }
        }

        _progressLabel.text = string.Format("{0}/{1}", _itemData.showCount, _itemData.showTotalCount);

        _progressBar.foregroundWidget = _foreground;

        var count = _itemData.showCount;
        var totalCount = _itemData.showTotalCount;

        // The ratio is clamped to 1, e.g. 12/10 becomes 1. A zero total gives infinity (clamped to
        // 1) or, when count is also 0, NaN, which never reaches the bar because count is not above
        // 0.
        var f = (float)count / (float)totalCount;
        if (f > 1)
        {
            f = 1;
        }

        // With a count of zero or less the value is left untouched and the foreground is just
        // hidden.
        if (count > 0)
        {
            _progressBar.value = f;
            _foreground.gameObject.SetActive(true);
        }
        else
        {
            _foreground.gameObject.SetActive(false);
        }
    }

    public void OnToggleChange()
    {
        // UIToggle.current is the toggle that raised this callback.
        if (UIToggle.current.value)
        {
            Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

            var popup = PopupManager.instance.GetPopup<AchievementPopup>();

            popup.SelectAchievementItem(_indexOfData);

            _selectBG.SetActive(true);
        }
        else
        {
            _selectBG.SetActive(false);
        }

    }
}
