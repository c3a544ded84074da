/*
 * Shows one friend row for sending a wake-up message: nickname, photo, reward count and a send
 * button. SetInfo fills the row from LPCommon's friend dictionary and starts the photo download;
 * confirming the send dialog posts a request for the stored mid. SendSuccess disables the button
 * when the reported mid matches this row.
 */
using UnityEngine;

public class WakeupListItem : LPUIListItem
{
    public UITexture _photo;
    public Texture2D _defaultTexture;
    public UIButton _sendButton;
    public UILabel _sendLabel;
    public UISysFontLabel _nick;
    public UILabel _rewardCount;

    private string _photoUrl = string.Empty;
    private string _mid = string.Empty;
	

	void OnDestroy()
	{
		_sendButton = null;
        _sendLabel = null;
		_photo = null;
        _nick = null;
        _rewardCount = null;
	}

	public void SetInfo(string mid, int rewardCnt, bool bDisable)
	{
		// A reused row may still be loading an earlier friend's photo into the same texture; that
		// download is cancelled first.
		if(!string.IsNullOrEmpty(_photoUrl))
		{
			DownLoadUrl.instance.CancelDownload(_photoUrl, _photo);
		}
		
        if (LPCommon.instance._dicFriendsInfo.ContainsKey(mid))
        {
            LPUser friend = LPCommon.instance._dicFriendsInfo[mid];
            LPCommon.EllipsisLabel(ref _nick, friend._nick, 180);
            _photoUrl = friend._photo;
            _mid = friend._mid;
        }
        else
        {
            // For unknown friends the mid is still kept, so sending works, but no photo is
            // fetched.
            _nick.text = string.Empty;
            _photoUrl = string.Empty;
            _mid = mid;
        }

        // Disabled rows use the same dimmed label colours that SendSuccess applies.
        _sendButton.isEnabled = !bDisable;
        if (bDisable)
        {
            _sendLabel.color = new Color32(0xb0, 0x6f, 0x3d, 0xff);
            _sendLabel.effectColor = new Color32(0xCF, 0x96, 0x52, 0xff);
        }
        else
        {
            _sendLabel.color = new Color32(0xFF, 0xEE, 0xC0, 0xFF);
            _sendLabel.effectColor = new Color32(0x60, 0x27, 0x01, 0xFF);
        }
        _rewardCount.text = rewardCnt.ToString();
        SetDefaultTexture();
        DownloadPhoto();
    }
    public void DownloadPhoto()
    {
        if (_photoUrl == string.Empty)
            return;
        DownLoadUrl.instance.Download(_photo, _photoUrl, _mid);
    }

    void SetDefaultTexture()
    {
        if (_photo)
        {
            Texture t = _photo.mainTexture;
            // Only a texture with an empty name is destroyed and replaced with the default; named
            // textures are left in place.
            if (t && t.name.Length == 0)
            {
                Destroy(t);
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

        LPCommonDialog.ShowOkay(Localization.Get("lb_friend_send_msg_wakeup"), () =>
        {
            REQ_V170_SendWakeUpMsgToFriend req = new REQ_V170_SendWakeUpMsgToFriend();
            // The lambda reads _mid when the dialog is confirmed, so it uses whatever mid the row
            // holds at that moment.
            req.friendsMid = _mid;
            NetworkController.instance.HttpAsyncCall(req);
        });
    }

    public void SendSuccess(string mid)
    {
        if (mid == _mid)
        {
            _sendButton.isEnabled = false;
            _sendLabel.color = new Color32(0xb0, 0x6f, 0x3d, 0xff);
            _sendLabel.effectColor = new Color32(0xCF, 0x96, 0x52, 0xff);
        }
    }
}
