/*
 * Represents one row of a friend list. SetInfo fills the nickname, photo and reward count for a
 * friend id from LPCommon's friend dictionary, sets the send button enabled or greyed, and starts
 * a photo download. Before the row is refilled, it cancels the previous photo download.
 * SendSuccess greys the button only when the given id matches the id stored by the last SetInfo
 * call.
 */
using System;
using UnityEngine;

public class FriendListItem : LPUIListItem
{
    public UITexture _photo;
    public Texture2D _defaultTexture;
    public UIButton _sendButton;
    public UILabel _sendLabel;
    public UISysFontLabel _nick;
    public UILabel _rewardCount;
    /// <summary>
    /// Kept between SetInfo calls so the next call can cancel its download; an empty value means
    /// there is no photo to fetch.
    /// </summary>
    private string _photoUrl;
    private string _mid;
    
    public FriendListItem()
    {
        _photoUrl = string.Empty;
        _mid = string.Empty;
    }

    void OnDestroy()
    {
        _sendButton = null;
        _sendLabel = null;
        _photo = null;
        _nick = null;
        _rewardCount = null;
    }
    
    public void SetInfo (string mid, int rewardCnt, bool bDisable)
    {
        if (string.IsNullOrEmpty(_photoUrl) == false)
        {
            DownLoadUrl.instance.CancelDownload(_photoUrl, _photo as UITexture);
        }
        // Unknown ids still store the id but clear the nick and the photo URL, so DownloadPhoto
        // does nothing for them.
        if (LPCommon.instance._dicFriendsInfo.ContainsKey(mid) == true)
        {
            LPUser item = LPCommon.instance._dicFriendsInfo[mid];
            LPCommon.EllipsisLabel(ref _nick, item._nick, 180);
            _photoUrl = item._photo;
            _mid = item._mid;
        }
        else
        {
            _nick.text = string.Empty;
            _photoUrl = string.Empty;
            _mid = mid;
        }
        
        // The button and its label colours are switched together, so a disabled row always shows
        // the greyed colour pair.
        _sendButton.isEnabled = !bDisable;
        if (bDisable)
        {
            _sendLabel.color = new Color32(176, 111, 61, 255);
            _sendLabel.effectColor = new Color32(207, 150, 82, 255);
        }
        else
        {
            _sendLabel.color = new Color32(255, 238, 192, 255);
            _sendLabel.effectColor = new Color32(96, 39, 1, 255);
        }
        _rewardCount.text = rewardCnt.ToString();
        SetDefaultTexture();
        DownloadPhoto();
    }
    
    public void DownloadPhoto()
    {
        if (_photoUrl == string.Empty)
        {
            return;
        }
        DownLoadUrl.instance.Download(_photo as UITexture, _photoUrl, _mid);
    }
    
    void OnEnable()
    {
    }
    
    /// <summary>
    /// A main texture with an empty name is destroyed and replaced with _defaultTexture when one is
    /// set; a texture that has a name is left as it is.
    /// </summary>
    void SetDefaultTexture()
    {
        if (_photo)
        {
            Texture tex = _photo.mainTexture;
            if (tex && tex.name.Length == 0)
            {
                // existing texture is used as default value(not downloaded)
                UnityEngine.Object.Destroy(tex);
                if (_defaultTexture)
                {
                    _photo.mainTexture = _defaultTexture;
                }
            }
        }
    }
    
    public void OnInviteButtonClicked()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        LPCommonDialog.ShowOkay(Localization.Get("lb_friend_send_msg_invitation"),
            () =>
            {
                REQ_InviteFriend InviteFriendReq = new REQ_InviteFriend();
                InviteFriendReq.nUserNo = LPCommon.instance.user._number;
                // The row's list index is cast to uint for the request's friend index.
                InviteFriendReq.nFriendIndex = (uint)this.Index;
                InviteFriendReq.strFriendMid = _mid;
            }, null, false);
    }

    public void SendSuccess (string mid)
    {
        // Other rows ignore the call, so the popup can broadcast one id to every row.
        if (mid == _mid) {
            _sendButton.isEnabled = false;
            _sendLabel.color = new Color32(176, 111, 61, 255);
            _sendLabel.effectColor = new Color32(207, 150, 82, 255);
        }
    }
}
