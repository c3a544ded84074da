/*
 * Page indicator; setState toggles only the selected sprite.
 */
using UnityEngine;

public class PageViewTips : LPUIListItem
{
    public UISprite _selected;
    public UISprite _Unselected;

    public void setState(bool val)
    {
        _selected.gameObject.SetActive(val);
    }
}
