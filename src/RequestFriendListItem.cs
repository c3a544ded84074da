/*
 * Fills one row of the heart-request friend list and sends the request from it. SetInfo looks up
 * the mid in the friend dictionary, sets whether the button is enabled and the label colors, then
 * resets and downloads the photo. SetRequest later dims the row whose mid matches, and a click
 * sends mail type 2 for this row's Index and mid.
 */
using UnityEngine;
using RENVIVIA;

public class RequestFriendListItem : LPUIListItem
{
    public UITexture _photo;
    public Texture2D _defaultTexture;
    public UIButton _requestButton;
    public UILabel _requestLabel;
    public UISysFontLabel _nick;

    private string _photoUrl = string.Empty;
    private string _mid = string.Empty;

    void OnDestroy()
    {
        _requestButton = null; 
        _requestLabel = null; 
        _photo = null; 
        _nick = null;
    }

	public void DownloadPhoto()
    {
        if (_photoUrl == string.Empty)
            return;

        DownLoadUrl.instance.Download(_photo, _photoUrl, _mid);
    }

    public void SetInfo(string mid, bool bDisable)
    {
        // Cancels the previous fill's download with the old URL before that URL is replaced.
        if (!string.IsNullOrEmpty(_photoUrl))
            DownLoadUrl.instance.CancelDownload(_photoUrl, _photo); 

        if (LPCommon.instance._dicFriendsInfo.ContainsKey(mid))
        {
            LPUser user = LPCommon.instance._dicFriendsInfo[mid];
            LPCommon.EllipsisLabel(ref _nick, user._nick, 180);
            _photoUrl = user._photo;
            _mid = user._mid;
        }
        else
        {
            _nick.text = string.Empty;
            _photoUrl = string.Empty;
            // An unknown mid is still stored so the request can target it, with no nickname or
            // photo.
            _mid = mid;
        }

        _requestButton.isEnabled = !bDisable;

        // Disabled rows get the same dimmed colors that SetRequest applies.
        if (bDisable == true)
        {
            _requestLabel.color = (Color)(new Color32(176, 111, 61, 255));
            _requestLabel.effectColor = (Color)(new Color32(207, 150, 82, 255));
        }
        else
        {
            _requestLabel.color = (Color)(new Color32(255, 238, 192, 255));
            _requestLabel.effectColor = (Color)(new Color32(96, 39, 1, 255));
        }

        SetDefaultTexture();
        DownloadPhoto();
    }

    public void SetRequest(string mid)
    {
        // Called on every row; only the row with the matching mid is dimmed and disabled.
        if (mid == _mid)
        {
            _requestButton.isEnabled = false;
            _requestLabel.color = (Color)(new Color32(176, 111, 61, 255));
            _requestLabel.effectColor = (Color)(new Color32(207, 150, 82, 255));
        }
    }

    public void OnRequestButtonClicked()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        LPCommonDialog.ShowOkay(Localization.Get("lb_heartshop_send_msg_heart"), 
        () => {

            REQ_SendPresentMail reqSendHeart = new REQ_SendPresentMail();
            reqSendHeart.nUserNo = LPCommon.instance.user._number;
            reqSendHeart.nFriendIndex = Index;
            reqSendHeart.strFriendMid = _mid;
            reqSendHeart.nMailType = 2;
            reqSendHeart.strContents = string.Empty;
            NetworkController.instance.HttpAsyncCall(reqSendHeart, true);

        });
    }

    void SetDefaultTexture()
    {
        // Destroys the current texture only when its name is empty, then shows the default if one
        // is assigned.
        if (_photo)
        {
            Texture previous = _photo.mainTexture;
            if (previous && previous.name.Length == 0)
            {
                Destroy(previous);
                if (_defaultTexture)
                    _photo.mainTexture = _defaultTexture;
            }
        }
    }
}
