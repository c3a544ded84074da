/*
 * Represents a row in the gift-sending list. SetInfo shows a friend's nickname and photo from
 * LPCommon's friend dictionary and sets the send button to enabled with a send icon or disabled
 * with a check icon. Tapping send asks for confirmation and, on OK, posts a present-mail request
 * for this row's friend through NetworkController. SendSuccess switches the row to the checked
 * state when the id matches.
 */
using UnityEngine;
using System;

public class GiftListItem : LPUIListItem
{
    public UITexture _photo;
    public Texture2D _defaultTexture;
    public UIButton _sendButton;
    public UISprite _buttonIcon;
    public UISysFontLabel _nick;
    private string _photoUrl;
    private string _mid;
    
    public GiftListItem()
    {
        _photoUrl = string.Empty;
        _mid = string.Empty;
    }

    void OnDestroy()
    {
        _sendButton = null;
        _buttonIcon = null;
        _photo = null;
        _nick = null;
    }
    
    public void SetInfo (string mid, bool bDisable)
    {
        // A pending download for the previous URL is cancelled before the row is refilled for
        // another friend.
        if (string.IsNullOrEmpty(_photoUrl) == false)
        {
            DownLoadUrl.instance.CancelDownload(_photoUrl, _photo);
        }
        // Ids missing from the dictionary clear the nick and photo URL but keep the id, so sending
        // still targets that id.
        if (LPCommon.instance._dicFriendsInfo.ContainsKey(mid) == true)
        {
            LPUser item = LPCommon.instance._dicFriendsInfo[mid];
            LPCommon.EllipsisLabel(ref _nick, item._nick, 200);
            _photoUrl = item._photo;
            _mid = item._mid;
        }
        else
        {
            _nick.text = string.Empty;
            _photoUrl = string.Empty;
            _mid = mid;
        }
        _sendButton.isEnabled = !bDisable;
        _buttonIcon.spriteName = bDisable ? "icon_Check_move" : "icon_Send_move";

        SetDefaultTexture();
        DownloadPhoto();
    }
    
    public void DownloadPhoto()
    {
        if (_photoUrl == string.Empty)
        {
            return;
        }
        DownLoadUrl.instance.Download(_photo, _photoUrl, _mid);
    }
    
    void SetDefaultTexture()
    {
        // An unnamed main texture is destroyed and swapped for _defaultTexture if one is set, the
        // same rule as in FriendListItem.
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

    public void OnSendGiftButtonClicked()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        LPCommonDialog.ShowOkay(Localization.Get("lb_friend_send_msg_gift"),
            () =>
            {
                REQ_SendPresentMail SendPresentMail = new REQ_SendPresentMail();
                SendPresentMail.nUserNo = LPCommon.instance.user._number;
                SendPresentMail.nFriendIndex = this.Index;
                SendPresentMail.strFriendMid = _mid;
                // Mail type 3 with empty contents; the row index goes into nFriendIndex.
                SendPresentMail.nMailType = 3;
                SendPresentMail.strContents = String.Empty;
                NetworkController.instance.HttpAsyncCall(SendPresentMail, true, false, -1L);
            }, null, false);
    }

    public void SendSuccess (string mid)
    {
        if (mid == _mid) {
            _sendButton.isEnabled = false;
            _buttonIcon.spriteName = "icon_Check_move";
        }
    }
}
