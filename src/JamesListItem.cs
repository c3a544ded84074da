/*
 * Fills one friend row that offers to send a gift. SetInfo looks the friend up by mid in the
 * shared friends dictionary. It sets the nick, send-button state and label colors, then resets the
 * photo and starts its download. The send button asks for confirmation and then posts a gift
 * request for the stored mid. SendSuccess later disables the button on the row whose mid matches.
 */
using System;

public class JamesListItem : LPUIListItem
{
    public JamesListItem()
    {
        _validNick = string.Empty;
        _photoUrl = string.Empty;
        _mid = string.Empty;
    }

    public UITexture _photo; //user profile 
    public UnityEngine.Texture2D _defaultTexture;// default picure
    public UIButton _sendButton;
    public UISysFontLabel _nick;
    public UILabel _sendLabel;

    private string _validNick;
    private string _photoUrl;
    private string _mid;

    private void OnDestroy()
    {
        _sendButton = null;
        _photo = null;
        _nick = null;
        _sendLabel = null;
    }

    /// <summary>
    /// Any download still pending for the previous URL is cancelled first, so a reused row doesn't
    /// receive the old friend's photo.
    /// </summary>
    public void SetInfo(string mid, bool bDisable)      //设置UI上显示的内容
    {
        if(!string.IsNullOrEmpty(_photoUrl))
            DownLoadUrl.instance.CancelDownload(_photoUrl, _photo);

        if (LPCommon.instance._dicFriendsInfo.ContainsKey(mid))
        {
            LPUser friendInfo = LPCommon.instance._dicFriendsInfo[mid];
            // Two forms of the nick are kept. The label gets the ellipsized raw nick limited to
            // width 200, and the confirmation dialog text gets the GetValidString form.
            _validNick = LPCommon.GetValidString(friendInfo._nick);
            LPCommon.EllipsisLabel(ref _nick, friendInfo._nick, 200);
            _photoUrl = friendInfo._photo;
            _mid = friendInfo._mid;
        }
        else
        {
            _nick.text = string.Empty;
            _photoUrl = string.Empty;
            _mid = mid;
        }

        _sendButton.isEnabled = !bDisable;

        if (bDisable)
        {
            // SendSuccess applies the same two disabled colors, so both places must change
            // together.
            _sendLabel.color = new UnityEngine.Color32(0xB0, 0x6F, 0x3D, 0xFF);
            _sendLabel.effectColor = new UnityEngine.Color32(0xCF, 0x96, 0x52, 0xFF);
        }
        else
        {
            _sendLabel.color = new UnityEngine.Color32(0xFF, 0xEE, 0xC0, 0xFF);
            _sendLabel.effectColor = new UnityEngine.Color32(0x60, 0x27, 0x01, 0xFF);
        }

        SetDefaultTexture();
        DownloadPhoto();//设置texture
    }

    public void DownloadPhoto()
    {
        // With no URL the row keeps whatever SetDefaultTexture left in place.
        if (_photoUrl == String.Empty)
            return;
        DownLoadUrl.instance.Download(_photo, _photoUrl, _mid);
    }

    private void SetDefaultTexture()
    {
        // Only a texture with an empty name is destroyed and replaced with the default. A texture
        // that has a name is left alone.
        if (_photo)
        {
            var texture = _photo.mainTexture;

            if (texture && texture.name.Length == 0)
            {
                UnityEngine.Object.Destroy(texture);

                if (_defaultTexture)
                {
                    _photo.mainTexture = _defaultTexture;
                }
            }
        }
    }

    public void OnSendJamesGiftButtonClicked()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        LPCommonDialog.ShowOkay(
            string.Format(Localization.Get("lb_james_send_gift"), _validNick)   //send the gift to XXX
            , () =>
            {
                var requestMsg = new REQ_V180_BuyGiftBox();
                requestMsg.friendMid = _mid;
                NetworkController.instance.HttpAsyncCall(requestMsg);
            });


    }

    public void SendSuccess(string mid)
    {
        // Rows whose mid differs ignore the call, so it can be sent to every row.
        if (mid == _mid)
        {
            _sendButton.isEnabled = false;
            _sendLabel.color = new UnityEngine.Color32(0xB0, 0x6F, 0x3D, 0xFF);
            _sendLabel.effectColor = new UnityEngine.Color32(0xCF, 0x96, 0x52, 0xFF);
        }
    }
}
