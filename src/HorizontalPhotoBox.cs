/*
 * Builds and manages the row of player photos for one level on the lobby map, plus an optional
 * panel listing friends' scores and an invite button. SetPhoto or ShowMyPhoto first releases
 * everything the box holds, then acquires photo objects from NewLobbyControl.instance.flyweights,
 * fills them from LPCommon data and lays them out with ArrangePosition. Clicking the row calls
 * OnButtonClickedPhoto, which creates the panel once, shows it and hides the row photos, then
 * shows the row again on the next click. The static _close field is shared by all boxes, so
 * opening one box first closes whichever other box is open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 显示photo，只展示一个时为单层 点击扩开多层photo 多层时点击收回  ===
/// </summary>
public class HorizontalPhotoBox : MonoBehaviour
{
    /// <summary>
    /// Enabled only when SetPhoto added at least one other player's photo; ShowMyPhoto always
    /// disables it, so a row holding just the local player cannot be clicked.
    /// </summary>
    public BoxCollider _colliderPhoto = null;

    private const int PHOTO_WIDTH = 55;
    private const int PHOTO_XOFFSET = 8;

    /// <summary>
    /// Photos in display order; when the local player is shown, their photo is always at index 0.
    /// </summary>
    public List<HorizontalPhoto> _lstPhoto = null;

    public bool _isOpen = false; //all of photo is open?
    public bool _isLeft = false;

    private int _indexLevels = 0;  //level = 当前显示level photo行所在关卡
    /// <summary>
    /// Shared by every box: holds the closer of the box that is currently open, or null when none
    /// is open.
    /// </summary>
    public static Action _close = null; //close other panel is open 
    /// <summary>
    /// Panel GameObject created by CreateHorizontalPhotoPanel; released in RemoveAll together with
    /// panel.
    /// </summary>
    private GameObject gObject = null;
    /// <summary>
    /// Same list instance that the panel's setPanel returns, so clearing it here also empties the
    /// panel's own list.
    /// </summary>
    private List<HorizontalPhotoInfo> _lstPhotoInfo; //only one item ，for panel
    private GameObject _inviteBtn = null;

    private HorizontalPhotoPanel panel = null;


    private void Start()
    {
    }

    public void OnDestroy()
    {
        // Releases pooled children before the box goes away, so the flyweights can hand them out
        // again.
        RemoveAll();
        _colliderPhoto = null;
    }

    public void RemoveAll()
    {
        // Without the lobby control or its flyweights nothing is released, and the lists below are
        // only cleared.
        if (NewLobbyControl.instance && NewLobbyControl.instance.flyweights)
        {
            foreach (HorizontalPhoto hpRowPhoto in _lstPhoto)
            {
                if (hpRowPhoto != null)
                {
                    NewLobbyControl.instance.flyweights.Release(hpRowPhoto.gameObject);
                }
            }

            if (gObject != null) //only one
            {
                NewLobbyControl.instance.flyweights.Release(gObject);
                gObject = null;
                panel = null;
            }

            if (_lstPhotoInfo != null && _lstPhotoInfo.Count > 0) //multi
            {
                foreach (var item in _lstPhotoInfo)
                {
                    if (item != null)
                    {
                        NewLobbyControl.instance.flyweights.Release(item.gameObject);
                    }
                }

                _lstPhotoInfo.Clear();
            }
        }

        _lstPhoto.Clear();
        // An open box owns the static closer; dropping it stops a later box from calling back into
        // this one.
        if (_isOpen)
        {
            _close = null;
        }
    }

    // 显示自己photo
    public void ShowMyPhoto(bool isShown = false)
    {
        // Clears any previous row first, so calling this again never stacks photos.
        RemoveAll();
        _isOpen = false;

        // add my photo 
        if (isShown == true)
        {
            GameObject gPhoto = (GameObject)NewLobbyControl.instance.flyweights.Acquire((int)GameSpriteTypes.PHOTO);
            gPhoto.transform.parent = this.transform;
            gPhoto.transform.localPosition = Vector3.zero;
            gPhoto.transform.localScale = Vector3.one;

            HorizontalPhoto hp = gPhoto.GetComponent<HorizontalPhoto>();
            hp.SetMyPhoto();
            // Same depth as an open row photo at index 0 in ArrangePosition.
            hp.SetDepth(300);
            _lstPhoto.Add(hp);
        }

        // close collider
        if (_colliderPhoto != null)
        {
            _colliderPhoto.enabled = false;
        }
    }

    /// <summary> 
    /// 显示多层photo 参数：photo层 是否我自己在层里 photo是否在左边 === 
    /// </summary>
    public void SetPhoto(int level, bool isMyPos, bool isLeft, bool isMainScene = true)
    {
        // Set when any other player's photo is added; it decides whether the collider can be
        // clicked.
        bool ischange = false; // judge is the photo different the current player and load to that level

        RemoveAll();
        _isOpen = false;      // 默认关闭
        _isLeft = isLeft;
        _indexLevels = level; // 记录当前列表所在的Level

        // add my photo 
        if (isMyPos == true)
        {
            GameObject gPhoto = (GameObject)NewLobbyControl.instance.flyweights.Acquire((int)GameSpriteTypes.PHOTO);
            gPhoto.transform.parent = this.transform;
            gPhoto.transform.localScale = Vector3.one;
            // Shared reference to the local player's photo object in this row.
            LPCommon._myPhoto = gPhoto;

            HorizontalPhoto hp = gPhoto.GetComponent<HorizontalPhoto>();
            hp.transform.localScale = Vector3.one;
            hp.SetMyPhoto();
            _lstPhoto.Add(hp);
        }

        // main scene add other guys
        if (isMainScene)
        {
            //玩友榜单
            FRIENDS_PLAYINFO friendsPlayInfo;
            //玩过但不是玩友
            FRIENDS_LEVEL_PLAYINFO levelPlay;
            // Friends ranked on this level, looked up by level as a short key.
            if (LPCommon.instance.frendDic.TryGetValue((short)level, out friendsPlayInfo))
            {
                foreach (RES_GetLevelRankListData item in friendsPlayInfo.lstFriendMidList)
                {
                    long tmpNum = item.number;
                    // The local player is skipped here because their photo was already added
                    // above.
                    if (tmpNum == LPCommon.instance.user._number)
                    {
                        continue;
                    }

                    GameObject gPhoto = (GameObject)NewLobbyControl.instance.flyweights.Acquire((int)GameSpriteTypes.PHOTO);
                    gPhoto.transform.parent = this.transform;
                    gPhoto.transform.localScale = Vector3.one;

                    HorizontalPhoto hp = gPhoto.GetComponent<HorizontalPhoto>();
                    hp.transform.localScale = Vector3.one;
                    hp.SetPhoto(tmpNum.ToString(), item.friendIcon);
                    _lstPhoto.Add(hp);
                    ischange = true;

                    // The cap is checked after adding, so a loop entered with the list already at
                    // the cap still adds one photo before it breaks. With isMyPos the cap is 4
                    // photos, otherwise 3.
                    if ((isMyPos == true && _lstPhoto.Count >= 4))
                    {
                        break;
                    }

                    if (isMyPos == false && _lstPhoto.Count >= 3) //3
                    {
                        break;
                    }
                }
            }

            //stage play mode friends
            if (LPCommon.instance._dicLevelPlayInfo.TryGetValue((short)level, out levelPlay))
            {
                // Friends who played this level, listed by mid only; they get "0" as the icon
                // argument.
                foreach (var item in levelPlay.lstFriendMidList)
                {
                    if (item == LPCommon.instance.user._profile._mid)
                    {
                        continue;
                    }

                    GameObject gPhoto = (GameObject)NewLobbyControl.instance.flyweights.Acquire((int)GameSpriteTypes.PHOTO);
                    gPhoto.transform.parent = this.transform;
                    gPhoto.transform.localScale = Vector3.one;

                    HorizontalPhoto hp = gPhoto.GetComponent<HorizontalPhoto>();
                    hp.transform.localScale = Vector3.one;
                    hp.SetPhoto(item, "0");
                    _lstPhoto.Add(hp);
                    ischange = true;

                    if ((isMyPos == true && _lstPhoto.Count >= 4))
                    {
                        break;
                    }

                    if (isMyPos == false && _lstPhoto.Count >= 3) //3
                    {
                        break;
                    }
                }
            }

            //last level show next level other guys
            if (level == LPCommon.instance.stageInfo.lastMapID && _lstPhoto.Count < 4 &&
                 LPCommon.instance._dicLevelPlayInfo.TryGetValue((short)(level + 1), out levelPlay))
            {
                // Runs only on the last map level with fewer than 4 photos, filling the row from
                // players on the next level, capped at 4.
                foreach (var item in levelPlay.lstFriendMidList)
                {
                    if (item == LPCommon.instance.user._profile._mid)
                    {
                        continue;
                    }

                    GameObject gPhoto = (GameObject)NewLobbyControl.instance.flyweights.Acquire((int)GameSpriteTypes.PHOTO);
                    gPhoto.transform.parent = this.transform;
                    gPhoto.transform.localScale = Vector3.one;

                    HorizontalPhoto hp = gPhoto.GetComponent<HorizontalPhoto>();
                    hp.transform.localScale = Vector3.one;
                    hp.SetPhoto(item, "0");
                    _lstPhoto.Add(hp);
                    ischange = true;

                    if (_lstPhoto.Count >= 4)
                    {
                        break;
                    }
                }
            }

        }

        // Positions are set for the closed layout, because _isOpen was reset above.
        ArrangePosition();

        // close collider
        if (_colliderPhoto != null)
        {
            _colliderPhoto.enabled = ischange;
        }

    }

    // 整理下排布，让展开时photo平分  !!!===
    public void OnButtonClickedPhoto()
    {
        // A single photo cannot open; with one photo the toggle and sounds are skipped.
        if (_lstPhoto.Count == 1)
        {
            return;
        }

        // flag to reposition to record
        _isOpen = !_isOpen;

        //open panel
        if (_isOpen)
        {
            // Closes whichever box is open, including this one if it still holds the closer.
            if (_close != null)
            {
                _close();
            }

            OpenHorizontalPhotoPanel();

            // close other
            _close = new Action(delegate ()
            {
                // Stored so a later box can close this one: it clears the flag, hides the panel
                // and shows the row photos again.
                _isOpen = false;
                CloseHorizontalPhotoPanel();
            });
        }
        else
        if (_close != null)
        {
            // Closing runs this box's own closer, then clears it so nothing stays registered.
            _close();
            _close = null;
        }

        //仅有一张头像的时候，不播放开启关闭音效
        if (_lstPhoto.Count > 1)
        {
            if (_isOpen)
            {
                Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
            }
            else
            {
                Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
            }
        }
    }

    /// <summary>
    /// 整理photo位置，以左最右最近整理photo位置
    /// </summary>
    public void ArrangePosition()
    {
        // With no photos there is nothing to lay out.
        if (_lstPhoto.Count == 0)
        {
            return;
        }

        int iCount = _lstPhoto.Count;

        // photo个数为1时不做移动 整理photo位置
        if (!_isLeft)
        {
            // Centres the stacked row on zero; with 3 photos fFinalX is -8, so closed x is -8, 0,
            // 8 and open x is -8, 47, 102.
            float fFinalX = -((iCount - 1) * PHOTO_XOFFSET * 0.5f);
            for (int i = 0; i < iCount; ++i)
            {
                _lstPhoto[i].gameObject.transform.localPosition = _isOpen ?
                    new Vector3(PHOTO_WIDTH * i + fFinalX, 0, 0) : new Vector3(PHOTO_XOFFSET * i + fFinalX, 0, 0);

                if (_isOpen == true)
                {
                    // Earlier photos draw on top: open depths are 300, 298, 296 and closed ones
                    // 200, 198, 196.
                    _lstPhoto[i].SetDepth(300 - i * 2);
                }
                else
                {
                    _lstPhoto[i].SetDepth(200 - i * 2); //200
                }
            }
        }
        else
        {
            // Mirror of the branch above: with 3 photos fFinalX is 8, so closed x is 8, 0, -8 and
            // the open row spreads toward negative x.
            float fFinalX = (iCount - 1) * PHOTO_XOFFSET * 0.5f;
            for (int i = 0; i < iCount; ++i)
            {
                _lstPhoto[i].gameObject.transform.localPosition = _isOpen ?
                    new Vector3(-PHOTO_WIDTH * i + fFinalX, 0, 0) : new Vector3(-PHOTO_XOFFSET * i + fFinalX, 0, 0);

                if (_isOpen == true)
                {
                    _lstPhoto[i].SetDepth(300 - i * 2);
                }
                else
                {
                    _lstPhoto[i].SetDepth(200 - i * 2);  //200
                }

            }
        }
    }

    /// <summary>
    /// The panel is created on the first open and reused after that until RemoveAll releases it.
    /// </summary>
    private void OpenHorizontalPhotoPanel()
    {
        if (panel != null)
        {
            panel.gameObject.SetActive(true);
        }
        else
        {
            CreateHorizontalPhotoPanel();
            panel.gameObject.SetActive(true);
        }

        // The panel replaces the row while open, so the row photos are hidden.
        ShowHidePhoto(false);
    }

    private void CloseHorizontalPhotoPanel()
    {
        if (panel != null)
        {
            panel.gameObject.SetActive(false);
        }

        // Shown again even when no panel exists.
        ShowHidePhoto(true);
    }

    private void ShowHidePhoto(bool isShow)
    {
        foreach (HorizontalPhoto item in _lstPhoto)
        {
            item.gameObject.SetActive(isShow);
        }
    }

    private void CreateHorizontalPhotoPanel()
    {
        // The panel is acquired from flyweights by a raw id rather than a GameSpriteTypes value.
        GameObject gPanel = (GameObject)NewLobbyControl.instance.flyweights.Acquire(16);
        gPanel.transform.parent = transform;
        gPanel.transform.localScale = Vector3.one;

        gPanel.transform.localPosition = transform.localPosition;
        gPanel.GetComponent<UISprite>().depth = 155;
        // Stays inactive until OpenHorizontalPhotoPanel activates it.
        gPanel.SetActive(false);
        gObject = gPanel;
        panel = gPanel.GetComponent<HorizontalPhotoPanel>();

        FRIENDS_PLAYINFO llistBuf = null;
        //friend records all photo need to be shown
        Dictionary<short, FRIENDS_PLAYINFO> dic = LPCommon.instance.frendDic;
        // If this level has no entry, _lstPhotoInfo keeps its old value and the panel stays empty.
        if (dic.TryGetValue((short)_indexLevels, out llistBuf))
        {
            if (llistBuf == null)
            {
                return;
            }
            // The panel's click calls OnButtonClickedPhoto again, which toggles the box closed.
            _lstPhotoInfo = panel.setPanel(llistBuf.lstFriendMidList, _indexLevels, OnButtonClickedPhoto);
        }
    }

    /// <summary>
    /// Shows or hides the invite button; it is created only on the first call with true.
    /// </summary>
    public void setInviteBtn(bool val)
    {
        if (val)
        {
            if (_inviteBtn != null)
            {
                _inviteBtn.SetActive(true);
            }
            else
            {
                GameObject go = (GameObject)NewLobbyControl.instance.flyweights.Acquire((int)GameSpriteTypes.INVITE);
                // On creation every existing child, photos included, is deactivated so that only
                // the invite button remains visible.
                int count = transform.childCount;
                for (int i = 0; i < count; i++)
                {
                    Transform tf = transform.GetChild(i);
                    tf.gameObject.SetActive(false);
                }
                go.transform.parent = transform;
                go.transform.localPosition = Vector3.zero;
                InviteEnter enter = go.GetComponent<InviteEnter>();
                enter.transform.localScale = Vector3.one;
                // The effect is turned on only when lastLevel is at least 35.
                enter.setEffect((LPCommon.instance.lastLevel >= 35));
                _inviteBtn = go;
            }
        }
        else
        {
            if (_inviteBtn != null)
            {
                _inviteBtn.SetActive(false);
            }
        }
    }
}
