/*
 * Fills the panel with HorizontalPhotoInfo entries taken from flyweights, at most 3 of them, and
 * widens its sprite to fit. setPanel returns its own _lst, which the caller keeps and clears on
 * release. OnClickHid forwards a click to the callback that was passed in.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 显示photoPanel面板(一行的头像) ===
/// </summary>
public class HorizontalPhotoPanel : MonoBehaviour
{
    public Action _clickBtn = null;

    public GameObject _horizontalPhotoInfo;
    [HideInInspector]
    public List<HorizontalPhotoInfo> _lst = null;

    public UISprite _panelP;

    private int _defaulWidth;

    private void Awake()
    {
        _panelP = GetComponent<UISprite>();
        _defaulWidth = _panelP.width;
    }

    // 设置面板表情 ===
    public List<HorizontalPhotoInfo> setPanel(List<RES_GetLevelRankListData> lst, int level = 0, Action _clickBtn = null)
    {

        int i = 0;

        // Only the references are dropped here; the entries themselves are released by the caller.
        _lst.Clear();
        _panelP.width = _defaulWidth;
        this._clickBtn = _clickBtn;

        foreach (var item in lst)
        {
            GameObject photo = (GameObject)NewLobbyControl.instance.flyweights.Acquire((int)GameSpriteTypes.PHOTO_INFO);
            photo.transform.parent = transform;
            // Centred on x 5 with 70 between entries; with 3 or more entries x is -65, 5, 75, and
            // with 1 it is 5.
            photo.transform.localPosition = new Vector3((5 - 35 * ((lst.Count > 3 ? 3 : lst.Count) - 1) + i * 70), 0, 0);
            photo.transform.localScale = Vector3.one;

            HorizontalPhotoInfo info = photo.GetComponent<HorizontalPhotoInfo>();
            info.SetInfo(item);
            _lst.Add(info);

            // The break comes before the width increment, so the width grows by 70 for 1 entry and
            // by 140 for 2 or more.
            if (i >= 2)
            {
                break;
            }

            ++i;
            _panelP.width += 70;
        }

        return _lst;
    }

    // 设置点击事件 ===
    public void OnClickHid()
    {
        if (_clickBtn != null)
        {
            _clickBtn();
        }
    }
}
