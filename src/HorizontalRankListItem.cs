/*
 * Turns ranking data into one horizontal leaderboard row. RankInfo normalizes three sources (a
 * bare rank, a friend ranking entry, an event ranking profile) into one record. SetEventRankInfo
 * then fills the row from that record. It picks the nick, background and medal-or-number badge,
 * and stores the photo URL and mid. Finally it calls DownloadPhoto, which reads those two stored
 * fields. EmptyUser fills a placeholder row for a rank with no player.
 */
using System;

/// <summary>
/// One common shape for every ranking source, so the list item needs only one setter.
/// </summary>
public class RankInfo
{
    /// <summary>
    /// Placeholder entry: only the rank is known, so the strings are empty and the score is zero.
    /// </summary>
    public RankInfo(int rank)
    {
        _photoUrl = String.Empty;
        _mid = String.Empty;
        _nick = String.Empty;
        _score = 0;
        _rank = (uint)rank;
    }

    /// <summary>
    /// Friend ranking entries carry no nickname, so _nick stays empty.
    /// </summary>
    public RankInfo(FRIEND_LEVEL_SCORE_RANKINGINFO info)
    {
        _photoUrl = info.iconUrl;
        _mid = info.strFriendMid;
        _nick = string.Empty;
        _score = info.nScore;
        _rank = (uint)info.nRank;
    }

    /// <summary>
    /// Only the event profile supplies a nickname.
    /// </summary>
    public RankInfo(EVENT_LEVEL_SCORE_RANKING_PROFILE info)
    {
        _photoUrl = info.strPictureUrl;
        _mid = info.strMid;
        _nick = info.strNick;
        _score = info.nScore;
        _rank = info.nRank;
    }

    public uint _score;
    public uint _rank;
    public string _photoUrl = String.Empty;
    public string _mid = String.Empty;
    public string _nick = String.Empty;
}

public class HorizontalRankListItem : LPUIListItem
{
    public HorizontalRankListItem()
    {
        _photoUrl = String.Empty;
        _mid = String.Empty;

    }
    /// <summary>
    /// SetEventRankInfo is read only when it holds exactly five textures. Indexes 0 to 4 match the
    /// five URL suffixes it checks.
    /// </summary>
    public UnityEngine.Texture2D[] _virtualImage;


    public UITexture _photo; //user profile 
    public UnityEngine.Texture2D _defaultTexture;// default picure
    public UISysFontLabel _nick;
    public UnityEngine.GameObject _rankbg;
    public UILabel _rank;
    public UISprite _medal;
    public UILabel _score;
    public UISprite _bg;

    private string _photoUrl;
    private string _mid;
    private uint score;

    /// <summary>
    /// Drops references to scene components and textures when the row is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        _virtualImage = null;
        _nick = null;
        _photo = null;
        _mid = null;
        _rankbg = null;
        _rank = null;
        _medal = null;
        _score = null;
        _bg = null;
    }

    /// <summary>
    /// Masks a friend's nickname for display.
    /// </summary>
    private string PrivateString(string nickname)
    {
        char[] array = nickname.ToCharArray();
        // Longer than four characters: keep the first three and star the rest, so "abcdefg"
        // becomes "abc****" and "abcde" becomes "abc**".
        if (4 < array.Length)
        {
            for (int i = 3; i < array.Length; i++)
            {
                array[i] = '*';
            }         
        }
        else if (0 < array.Length)
        {
            // One to four characters: only the last is starred, so "abcd" becomes "abc*" and "ab"
            // becomes "a*". An empty nick comes back unchanged.
            array[array.Length - 1] = '*';          
        }
        string value = new string(array);
        return value;
    }

    /// <summary>
    /// _photoUrl and _mid are cleared first so a reused row never shows the previous player's photo
    /// when the new entry has none.
    /// </summary>
    public void SetEventRankInfo(RankInfo info)
    {
        _photoUrl = string.Empty;
        _mid = string.Empty;

        // The current user's own entry shows the full nickname and the "me" background. Other
        // players are masked through PrivateString.
        if (info._mid == LPCommon.instance.user._profile._mid)
        {  //我
            if (!string.IsNullOrEmpty(info._nick))
                LPCommon.EllipsisLabel(ref _nick, info._nick.ToString(), 80);
            else
                _nick.text = string.Empty;
            // Must run after the text is set, because textWidth reflects the new text. A
            // 60-pixel-wide nick is moved to x = -30.
            var pos = _nick.transform.localPosition;
            pos.x = -_nick.textWidth / 2f;
            _nick.transform.localPosition = pos;
            _photoUrl = info._photoUrl;
            _mid = info._mid;
            _bg.spriteName = "level_start_rank_info_me";
        }
        else if (!string.IsNullOrEmpty(info._mid))
        { //其他好友
            Logger.Log("*************  friend nick = " + info._nick + ", _photoUrl = " + info._photoUrl + ", _mid = " + info._mid);
            if (!string.IsNullOrEmpty(info._nick))
            {
                // Friends' nicknames are masked before ellipsizing to the 80 width.
                var nick = PrivateString(info._nick);
                LPCommon.EllipsisLabel(ref _nick, nick.ToString(), 80);
            }               
            else
                _nick.text = string.Empty;

            var pos = _nick.transform.localPosition;
            pos.x = -_nick.textWidth / 2f;
            _nick.transform.localPosition = pos;

            _photoUrl = info._photoUrl;
            _mid = info._mid;
            _bg.spriteName = "level_start_rank_info_other";
        }
        else
        {
            // An entry with no mid shows no name and no photo. DownloadPhoto then falls back to
            // the default texture.
            Logger.Log(info._mid + "  Mid is not exist");
            _nick.text = string.Empty;
            _photoUrl = string.Empty;
            _mid = info._mid;
            _bg.spriteName = "level_start_rank_info_other";
        }

        score = info._score;
        // N0 gives grouped digits with no decimals. For example, 1234567 shows as "1,234,567"
        // under a culture that uses comma separators.
        _score.text = info._score.ToString("N0");  //score

        // Ranks 1 to 3 show a medal sprite named after the rank, e.g. rank 2 uses "medal_2", and
        // hide the number box. Rank 0 also takes this branch.
        if (info._rank < 4)
        {
            _rankbg.SetActive(false);
            _medal.gameObject.SetActive(true);
            _medal.spriteName = "medal_" + info._rank.ToString(); //rank
        }
        else
        {
            // Rank 4 and above shows the plain number instead of a medal.
            _rankbg.SetActive(true);
            _rank.text = info._rank.ToString(); 
            _medal.gameObject.SetActive(false);//rank
        }

        DownloadPhoto();
       
    }

    /// <summary>
    /// Shows only a rank number with blank score, nick and default photo. It leaves _photoUrl and
    /// _mid as they were.
    /// </summary>
    public void EmptyUser(int rank)
    {
        _medal.gameObject.SetActive(false);
        _rankbg.SetActive(true);
        _rank.text = rank.ToString();
        _score.text = string.Empty;
        _nick.text = string.Empty;
        SetDefaultTexture(); //photo
    }

    /// <summary>
    /// Chooses the photo from _photoUrl alone, so SetEventRankInfo must set it first.
    /// </summary>
    public void DownloadPhoto()
    {
        if (!string.IsNullOrEmpty(_photoUrl))
        {
            // These five URL suffixes are served from the local _virtualImage textures instead of
            // being downloaded. If the array isn't exactly five long, the photo is left untouched.
            if (_photoUrl.EndsWith("brown.png"))
            {
                if (_virtualImage != null && 5 == _virtualImage.Length)
                {
                    _photo.mainTexture = _virtualImage[0];
                }
            }
            else if (_photoUrl.EndsWith("cony.png"))
            {
                if (_virtualImage != null && 5 == _virtualImage.Length)
                {
                    _photo.mainTexture = _virtualImage[1];
                }
            }
            else if (_photoUrl.EndsWith("james.png"))
            {
                if (_virtualImage != null && 5 == _virtualImage.Length)
                {
                    _photo.mainTexture = _virtualImage[2];
                }
            }
            else if (_photoUrl.EndsWith("moon.png"))
            {
                if (_virtualImage != null && 5 == _virtualImage.Length)
                {
                    _photo.mainTexture = _virtualImage[3];
                }
            }
            else if (_photoUrl.EndsWith("sally.png"))
            {
                if (_virtualImage != null && 5 == _virtualImage.Length)
                {
                    _photo.mainTexture = _virtualImage[4];
                }
            }
            else
            {
                // The default shows at once while the download runs. The download targets _photo
                // and is keyed by _mid.
                SetDefaultTexture();
                DownLoadUrl.instance.Download(_photo, _photoUrl, _mid);
            }
        }
        else
        {
            SetDefaultTexture();
        }
    }

    private void SetDefaultTexture()
    {

        // Does nothing when no default texture is assigned, leaving any earlier photo in place.
        if (_defaultTexture)
        {
            _photo.mainTexture = _defaultTexture;
        }

    }
}
