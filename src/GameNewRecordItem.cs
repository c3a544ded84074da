/*
 * Draws one row of the friend ranking. SetInfo fills the name, score, own-or-other background and
 * rank badge. SetRank shows a medal for ranks 1–3 and a number otherwise. SetNewScore animates the
 * old score out and the new one in, using two iTween moves chained by delay and completion
 * callbacks. setPhoto stores the avatar URL and user number and starts a download. OnEnable
 * downloads again and OnDisable restores the default picture and cancels the download, so a
 * recycled row does not keep a stale avatar.
 */
using UnityEngine;

public class GameNewRecordItem : LPUIListItem {

	[SerializeField]
	private UITexture _photoURLTexture;
	/// <summary>
    /// 默认图片
    /// </summary>
    [SerializeField]
    private UISprite _photo;
	[SerializeField]
	private GameObject _otherBg;
	[SerializeField]
	private GameObject _mineBg;

	[SerializeField]
	private UILabel _name;
	[SerializeField]
	private UILabel _score;
	[SerializeField]
	private UILabel _newScore;

	[SerializeField]
	private GameObject _medalGrade1;
	[SerializeField]
	private GameObject _medalGrade2;
	[SerializeField]
	private GameObject _medalGrade3;
	[SerializeField]
	private GameObject _normalGrade;
	[SerializeField]
	private UILabel _normalGradeLabel;

	/// <summary>
	/// The rank last passed to SetRank. RankAdd increments from this value rather than from the
	/// row's data.
	/// </summary>
	private int _rank;

	private string _headurl;
	private long _userNum;
	void OnDestroy () {
		_photoURLTexture = null;
		_photo = null;
		_otherBg = null;
		_mineBg = null;
		_name = null;
		_score = null;
		_newScore = null;

		_medalGrade1 = null;
		_medalGrade2 = null;
		_medalGrade3 = null;
		_normalGrade = null;
		_normalGradeLabel = null;
	}

	public void SetInfo(FRIEND_LEVEL_SCORE_RANKINGINFO friendListData)
    {
        setPhoto(friendListData.iconUrl,friendListData.userNo);
        _name.text = SettingPopup.CutUotStr(friendListData.name,5);
        _score.text = friendListData.nScore.ToString();
		// Uses the own-row background when this entry's user number equals the signed-in user's
		// number, and the other background otherwise.
		if(friendListData.userNo == LPCommon.instance.user._number)
        {
            _otherBg.SetActive(false);
            _mineBg.SetActive(true);
        }
        else
        {
            _otherBg.SetActive(true);
            _mineBg.SetActive(false);
        }
        SetRank(friendListData.nRank);
    }

	public void SetRank(int rank)
	{
		// All four badges are hidden first so exactly one is shown. Ranks of 0 or below fall
		// through to the numeric label.
		_medalGrade1.SetActive(false);
		_medalGrade2.SetActive(false);
		_medalGrade3.SetActive(false);
		_normalGrade.SetActive(false);
		_rank = rank;
		if(rank == 1)
		{
			_medalGrade1.SetActive(true);
		}
		else if(rank == 2)
		{
			_medalGrade2.SetActive(true);
		}
		else if(rank == 3)
		{
			_medalGrade3.SetActive(true);
		}
		else
		{
			_normalGrade.SetActive(true);
			_normalGradeLabel.text = rank.ToString();
		}
	}
	public void RankAdd()
	{
		// For example, rank 3 becomes 4, which swaps the bronze medal for the label "4".
		_rank++;
		SetRank(_rank);
	}
	public void SetNewScore(int newScore)
	{
		// The new score starts with a green tint at local (-7, 9) and becomes visible before
		// either tween runs.
		_newScore.color = new Color(146f/255f,1,0);
		_newScore.text = newScore.ToString();
		_newScore.gameObject.transform.localPosition = new Vector3(-7f,9,0);
		_newScore.gameObject.SetActive(true);
		// The old score slides to y -30 over 0.3 s and is then hidden. The new score waits that
		// same 0.3 s before sliding to y -9, then takes its final colour. iTween finds the
		// completion methods by name on this GameObject, so renaming them silently breaks the
		// callbacks.
		iTween.MoveTo(_score.gameObject,iTween.Hash("y",-30,"islocal",true,"time",0.3f,"oncomplete","OnShowOldScoreTweenComplete","oncompletetarget",gameObject ,"easetype",iTween.EaseType.easeInQuad));
		iTween.MoveTo(_newScore.gameObject,iTween.Hash("y",-9,"islocal",true,"delay",0.3f,"time",0.3f,"oncomplete","OnShowNewScoreTweenComplete","oncompletetarget",gameObject ,"easetype",iTween.EaseType.easeOutQuad));
	}
	void OnShowOldScoreTweenComplete()
	{
		_score.gameObject.SetActive(false);
	}
	void OnShowNewScoreTweenComplete()
	{
		_newScore.color = new Color(211f/255f,174f/255f,134f/255f);
	}
    public void setPhoto(string icon,long userNum)
    {
        _headurl = icon;
        _userNum = userNum;
        DownloadPhoto();
    }

	void OnDisable()
    {
        // Runs only in play mode. The default picture is restored first, and any pending download
        // for this URL into this texture is then cancelled.
        if(Application.isPlaying)
        {
            SetDefaultTexture();
            if (string.IsNullOrEmpty(_headurl))
            {
                return;
            }
            if(DownLoadUrl.instance)            
                DownLoadUrl.instance.CancelDownload(_headurl,_photoURLTexture);
        }
    }
    void OnEnable()
    {
        DownloadPhoto();
    }
    /// <summary>
    /// 下载图片
    /// </summary>
    public void DownloadPhoto()
    {
        // With no URL there is nothing to fetch, and the row keeps whatever picture it currently
        // shows.
        if (string.IsNullOrEmpty(_headurl))
        {
            return;
        }
        SettingPopup.DownloadPhoto(_photo, _photoURLTexture, _headurl, _userNum);
    }
    /// <summary>
    /// 设置默认头像
    /// </summary>
    public void SetDefaultTexture()
    {
        //先删除真实头像
        if (!MUtilUnity.IsNullOrDestroyed(_photoURLTexture.mainTexture))
        {
            Texture bottext = _photoURLTexture.mainTexture;
            if (bottext)
            {
                // Destroys the downloaded texture object itself, with asset destruction allowed,
                // and then clears the reference so the widget does not hold a destroyed texture.
                DestroyImmediate(bottext, true);
                _photoURLTexture.mainTexture  = null;
            }
        }

        //启用默认头像
        if (_photo)
        {
            _photo.gameObject.SetActive(true);
        }
    }
}
