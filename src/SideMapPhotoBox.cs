/*
 * Fills one level's photo stack on the side map: the player's own photo when this is their level,
 * then friend photos from the play-info and friend-rank dictionaries, then, at the last map level,
 * friends from the following level. SideMapArrangePosition lays the stack out either fanned open
 * or overlapped, and the click handler toggles between them while keeping the _close callback for
 * collapsing.
 */
using UnityEngine;

public class SideMapPhotoBox : HorizontalPhotoBox
{
    private const int PHOTO_WIDTH = 55;
    private const int SIDEMAP_PHOTO_XOFFSET = 17;
    private int chapterIndex;

	/// <summary>
	/// Photos come from pool id 14 and are parented here; RemoveAll is called first so a reused box
	/// starts empty.
	/// </summary>
	public void SetPhoto(int level, bool isMyPos, bool isLeft, int index)
	{
        RemoveAll();
        _isOpen = false;
        _isLeft = isLeft;
        chapterIndex = index;

        Vector3 center = _colliderPhoto.center;
        // Shifts the tap collider toward the side the stack extends to.
        center.x = isLeft ? -20 : 20;
        _colliderPhoto.center = center;

        if (isMyPos)
        {
            GameObject photo = (GameObject)NewLobbyControl.instance.flyweights.Acquire(14);
            photo.transform.localScale = Vector3.one;
            photo.transform.parent = transform;
            // The player's own photo is also published to LPCommon._myPhotoSide, and being added
            // first it stays at index 0 with the highest depth.
            LPCommon._myPhotoSide = photo;
            SideMapPhoto staffPhoto = photo.GetComponent<SideMapPhoto>();
            staffPhoto.SetMyPhoto();
            _lstPhoto.Add(staffPhoto);
        }

        FRIENDS_LEVEL_PLAYINFO levelPlayInfo;
        if (LPCommon.instance._dicLevelPlayInfo.TryGetValue((short)level, out levelPlayInfo))
        {
            foreach (string item in levelPlayInfo.lstFriendMidList)
            {
                if (item == LPCommon.instance.user._profile._mid)
                    continue;
                GameObject photo = (GameObject)NewLobbyControl.instance.flyweights.Acquire(14);
                photo.transform.localScale = Vector3.one;
                photo.transform.parent = transform;
                SideMapPhoto staffPhoto = photo.GetComponent<SideMapPhoto>();
                staffPhoto.SetPhoto(item, "0");

                _lstPhoto.Add(staffPhoto);

                // The cap is tested after adding, so it counts the player's photo too and the loop
                // ends once the list reaches 5.
                if (_lstPhoto.Count >= 5)
                    break;
            }
        }

        FRIENDS_PLAYINFO levelFriendRank = null;
        if (LPCommon.instance.frendDic.TryGetValue((short)level, out levelFriendRank))
        {
            foreach (RES_GetLevelRankListData item in levelFriendRank.lstFriendMidList)
            {
                string mid = item.mid;
                if (mid == LPCommon.instance.user._profile._mid)
                    continue;
                GameObject photo = (GameObject)NewLobbyControl.instance.flyweights.Acquire(14);
                photo.transform.localScale = Vector3.one;
                photo.transform.parent = transform;
                SideMapPhoto staffPhoto = photo.GetComponent<SideMapPhoto>();
                staffPhoto.SetPhoto(mid, item.friendIcon);
                _lstPhoto.Add(staffPhoto);

                // This cap of 3 is also checked only after adding, so if the list already holds 3
                // or more, one rank photo is still added before the break.
                if (_lstPhoto.Count >= 3)
                    break;
            }
        }

        // On the last released map, friends already at the next level are shown here too, topping
        // the list up to 5.
        if(level == LPCommon.instance.stageInfo.lastMapID && _lstPhoto.Count < 5 && LPCommon.instance._dicLevelPlayInfo.TryGetValue((short)(level + 1), out levelPlayInfo))
        {
            foreach (string item in levelPlayInfo.lstFriendMidList)
            {
                if (item == LPCommon.instance.user._profile._mid)
                    continue;
                GameObject photo = (GameObject)NewLobbyControl.instance.flyweights.Acquire(14);
                photo.transform.localScale = Vector3.one;
                photo.transform.parent = transform;
                SideMapPhoto staffPhoto = photo.GetComponent<SideMapPhoto>();
                staffPhoto.SetPhoto(item, "0");

                _lstPhoto.Add(staffPhoto);

                if (_lstPhoto.Count >= 5)
                    break;
            }
        }
        SideMapArrangePosition();
    }

    public void OnButtonClickedPhoto()
    {
        Logger.Log("OnButtonClickedPhoto");
        if (_lstPhoto.Count == 0)
            return;

        // On open, any stored _close callback runs first, then is replaced by one that collapses
        // this box; on close the callback is cleared.
        _isOpen = !_isOpen;
        if (_isOpen)
        {
            if (_close != null)
                _close();
            _close = () =>
            {
                _isOpen = false;
                SideMapArrangePosition();
            };
        }
        else
        {
            _close = null;
        }
        // Sound plays only when there is more than one photo to fan out or collapse.
        if (_lstPhoto.Count > 1)
        {
            if (_isOpen)
                Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
            else
                Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
        }

        SideMapArrangePosition();
    }

    public void SideMapArrangePosition()
    {

        if (_lstPhoto.Count == 0)
            return;

        int count = _lstPhoto.Count;
        // Open stacks use a higher base depth than closed ones so they draw above them.
        int startDepth = _isOpen ? 400 : 300;

        if (!_isLeft)
        {
            for (int i = 0; i < count; i++)
            {
                _lstPhoto[i].gameObject.transform.localPosition = _isOpen ? new Vector3(-PHOTO_WIDTH * i, 0.0f, 0.0f) : new Vector3(SIDEMAP_PHOTO_XOFFSET * i, 0.0f, 0.0f);
                // Depth falls by 2 per photo and by 1 per chapter, so earlier photos draw on top.
                // Example: open, chapterIndex 4, i = 2 gives 400 - 4 - 4 = 392.
                _lstPhoto[i].SetDepth(startDepth - chapterIndex - i * 2);
            }
        }
        else
        {
            for (int i = 0; i < count; i++)
            {
                // Open stacks spread left 55 units per photo on both sides; closed stacks overlap
                // by 17 units, to the right for right-side boxes and to the left here.
                _lstPhoto[i].gameObject.transform.localPosition = _isOpen ? new Vector3(-PHOTO_WIDTH * i, 0.0f, 0.0f) : new Vector3(-SIDEMAP_PHOTO_XOFFSET * i, 0.0f, 0.0f);
                _lstPhoto[i].SetDepth(startDepth - chapterIndex - i * 2);
            }
        }
	}
}
