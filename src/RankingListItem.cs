/*
 * Fills one row of the friend ranking list and sends a heart from it. SetInfo takes the nickname,
 * photo URL and heart button state from the player's own profile or from the friend dictionary. It
 * then picks a medal sprite or a numeric rank, and shows either medals or level depending on the
 * ranking type. Last, it resets the photo and starts its download. The heart request carries this
 * row's Index and stored mid, and SetSendHeart later marks the row as sent when it is given that
 * same index.
 */
using UnityEngine;
using RENVIVIA;

public class RankingListItem : LPUIListItem
{
    public UITexture _photo;
    public Texture2D _defaultTexture;

    public UIButton _sendButton;
    public UISprite _buttonIcon;
    public UISysFontLabel _nick;
    public UILabel _rankInfo;
    public UISprite _rankIcon;
    public GameObject _myBG;
    public UISprite _medal;
    public UILabel _rank;

    /// <summary>
    /// URL of the photo last requested for this row; it is kept so a later SetInfo can cancel that
    /// download, and when it is empty no download is started.
    /// </summary>
    private string _photoUrl = string.Empty;
    /// <summary>
    /// Friend mid of the shown row, passed to the photo download and to the heart request.
    /// </summary>
    private string _mid = string.Empty;

    void OnDestroy()
    {
        _sendButton = null; 
        _photo = null; 
        _nick = null; 
        _rankInfo = null;
        _rankIcon = null; 
        _myBG = null; 
        _buttonIcon = null;
        _medal = null;
        _rank = null;
    }

    public void SetInfo(FRIEND_RANKINGINFO userInfo, byte rankType, bool bSentHeart)
    {
        // Cancels the download that a previous fill of this row requested, using the old URL,
        // before _photoUrl is overwritten below.
        if (!string.IsNullOrEmpty(_photoUrl))
            DownLoadUrl.instance.CancelDownload(_photoUrl, _photo); 

        LPUser serverUser = null;
        LPUser dicFriendsInfo = null;

        Logger.Log("ranking = " + userInfo.nRank + " score = " + userInfo.nLevel + " mid = " + userInfo.strFriendMid + " rankType = " + (int)rankType);

        // The player's own row gets no send button and shows the highlight background.
        if (userInfo.strFriendMid == LPCommon.instance.user._profile._mid)
        {
            serverUser = LPCommon.instance.user._profile;
            LPCommon.EllipsisLabel(ref _nick, serverUser._nick.ToString(), 180);
            _photoUrl = serverUser._photo; 

            _sendButton.isEnabled = false;
            _sendButton.gameObject.SetActive(false);
            _myBG.SetActive(true);
        }
        else
        {
            if (LPCommon.instance._dicFriendsInfo.ContainsKey(userInfo.strFriendMid))
            {
                Logger.Log("Index = " + Index + " bSentHeart = " + bSentHeart);

                dicFriendsInfo = LPCommon.instance._dicFriendsInfo[userInfo.strFriendMid];
                LPCommon.EllipsisLabel(ref _nick, dicFriendsInfo._nick.ToString(), 180);
                _photoUrl = dicFriendsInfo._photo;
                _sendButton.gameObject.SetActive(true);
                _sendButton.isEnabled = !bSentHeart;
                _buttonIcon.spriteName = (bSentHeart == false) ? "icon_HeartSend" : "icon_HeartSent";
                _myBG.SetActive(false);
            }
            else
            {
                _nick.text = string.Empty;
                _photoUrl = string.Empty;
                _sendButton.gameObject.SetActive(true);
                _sendButton.isEnabled = !bSentHeart;
                _buttonIcon.spriteName = (bSentHeart == false) ? "icon_HeartSend" : "icon_HeartSent";
                _myBG.SetActive(false);
            }
        }

        _mid = userInfo.strFriendMid;

        // Ranks below 4 show a medal sprite named after the rank, e.g. rank 2 gives "medal_2";
        // rank 4 and above show the number as text.
        if (userInfo.nRank < 4)
        {
            _medal.gameObject.SetActive(true); ;
            _medal.spriteName = "medal_" + userInfo.nRank;
            _rank.gameObject.SetActive(false);
        }
        else
        {
            _rank.text = userInfo.nRank.ToString();
            _rank.gameObject.SetActive(true);
            _medal.gameObject.SetActive(false);
        }

        // Type 2 shows the medal count; any other type shows the level.
        if (rankType == 2)
        {
            _rankIcon.spriteName = "medal_rankingboard";
            _rankIcon.MarkAsChanged();
            _rankInfo.text = userInfo.nMedals.ToString();
        }
        else
        {
            _rankIcon.spriteName = "icon_level";
            _rankIcon.MarkAsChanged();
            _rankInfo.text = userInfo.nLevel.ToString();
        }

        // Resets the photo texture, then requests the new one; with an empty URL only the reset
        // happens.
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
        // A current texture is destroyed and swapped for the default only when its name is empty;
        // named textures are left in place.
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

    public void OnSendHeartButtonClicked()
    {
        // Confirmation comes first. The request is built only in the OK callback, and the button
        // state is not changed here.
        LPCommonDialog.ShowOkay(Localization.Get("lb_ranking_send_msg_heart"),
        () => {

            REQ_SendPresentMail reqSendHeart = new REQ_SendPresentMail();
            reqSendHeart.nUserNo = LPCommon.instance.user._number;
            reqSendHeart.nFriendIndex = Index;
            reqSendHeart.strFriendMid = _mid;
            reqSendHeart.nMailType = 1;
            reqSendHeart.strContents = string.Empty;

            Logger.Log("REQ_SendPresentMail reqSendHeart.nMailType = " + reqSendHeart.nMailType + " nFriendIndex = " + Index);

            NetworkController.instance.HttpAsyncCall(reqSendHeart, true);
        });
    }

    //하트를 보냈으면
    public void SetSendHeart(int index)
    {
        if (index == Index)
        {
            _sendButton.isEnabled = false;
            _sendButton.gameObject.SetActive(true);
            _buttonIcon.spriteName = "icon_HeartSent";
        }
    }

	public void OnPlayButtonSound()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        // Besides the sound, this turns off lobby input.
        LobbyUIControl.instance.SetInputEnabled(false);
    }
}
