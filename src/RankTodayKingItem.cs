/*
 * Shows one row of the daily-level score ranking: name, score, a "mine" marker, the rank number
 * and an avatar. SetInfo stores the DailyLevelRank, overwrites its name and avatar with the local
 * player's values when the row belongs to the logged-in user, then clears the old photo and starts
 * the avatar download. OnEnable restarts that download, and OnDisable resets the texture and
 * cancels the pending download for the stored avatarUrl, so a reused row does not keep a stale
 * picture. OnPlayerBtnClick opens the info card from the same stored data.
 */
using System;
using UnityEngine;



    public class RankTodayKingItem : LPUIListItem
    {
        #region 成员变量

        [SerializeField]
        UILabel _nameLabel;

        [SerializeField]
        UILabel _descLabel;

        [SerializeField]
        UISprite _photo;

		[SerializeField]
		UITexture _photoURL;

        [SerializeField]
        UISprite _isMineSprite;
        


        [SerializeField]
        GameObject _normalGrade;

        [SerializeField]
        UILabel _normalGradeLabel;

        DailyLevelRank _data;

        #endregion
        #region 成员方法




        void OnDestroy()
        {
            _nameLabel = null;

            _descLabel = null;

            _photo = null;

            _photoURL = null;

            _isMineSprite = null;

            _normalGrade = null;

            _normalGradeLabel = null;

            _data = null;
        }
        /// <summary>
        /// isRank 是否是排行榜显示 false 表示是点击玩家头像信息时的回调
        /// </summary>
        public void SetInfo(DailyLevelRank data,bool isRank=true)
        {
            _data = data;

            // The row is the player's own when the logged-in user's number equals the row's
            // userNum; this flag drives the marker, the name and avatar override, and the grade
            // display.
            bool isMine = LPCommon.instance.user._number.Equals(data.userNum);

            _descLabel.text = data.score.ToString();

            _isMineSprite.gameObject.SetActive(isMine);

            if (isMine)
            {
                // This writes into the data object itself, so later clicks and downloads also use
                // the local nick and avatar; an empty headUrl falls back to HeadID as a string.
                _data.name = LPCommon.Nick;
                if (string.IsNullOrEmpty(LPCommon.headUrl)) _data.avatarUrl = LPCommon.HeadID.ToString();
                else _data.avatarUrl = LPCommon.headUrl;
            }
            _nameLabel.text = SettingPopup.CutUotStr(data.name, 5);



            int rank = _data.rank;


            // In a ranking list every row shows its rank; in the info-card case (isRank false)
            // only the player's own row does, e.g. isMine true and rank 0 shows the
            // "lb_not_serverlist" text instead of a number.
            _normalGrade.SetActive(false);
            if (isRank)
            {
                _normalGrade.SetActive(true);
                _normalGradeLabel.text = rank.ToString();
            }
            else 
            {
                if (isMine)
                {
                    _normalGrade.SetActive(true);
                    if (rank <= 0)
                        _normalGradeLabel.text = Localization.Get("lb_not_serverlist");
                    else
                        _normalGradeLabel.text = rank.ToString();
                }
                else
                {
                    _normalGrade.SetActive(false);
                }
            }
            // Destroying the previous texture first leaves the sprite placeholder visible until
            // the new avatar arrives.
            SetDefaultTexture();
            DownloadPhoto();
        }
        public void HideGrade()
        {
            _normalGrade.SetActive(false);
        }
        public void OnPlayerBtnClick()
        {
            Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
            // When offline a hint is shown and nothing else runs.
            if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) { return; }
            // A userNum of -100 opens no info card.
            if(_data.userNum==-100)
                return;
            else
                LPCommonFriendInfo.OnInfoShow(_data.avatarUrl, _data.name, _data.userNum);
        }
        private void OnDisable()
        {
          if (Application.isPlaying)
          {
            SetDefaultTexture();
            // Cancelling needs the URL the download was started with; with no data or an empty URL
            // there is nothing to cancel.
            if (_data == null || string.IsNullOrEmpty( _data.avatarUrl)) return;
			if(DownLoadUrl.instance)
			{
				DownLoadUrl.instance.CancelDownload(_data.avatarUrl, _photoURL);
			}
          }
        }
        private void OnEnable()
        {
            DownloadPhoto();
        }
        public void DownloadPhoto()
        {
            if (null == _data) return;

            SettingPopup.DownloadPhoto(_photo, _photoURL, _data.avatarUrl, _data.userNum);

            
        }
        public void SetDefaultTexture()
        {
            // Only a live texture is destroyed; DestroyImmediate with true also allows destroying
            // assets, and the reference is cleared so the texture is not reused.
            if(!_photoURL.mainTexture.IsNullOrDestroyed())
            {
                var tmpTexture = _photoURL.mainTexture;
                if (tmpTexture)
                {
                    GameObject.DestroyImmediate(tmpTexture, true);
                    _photoURL.mainTexture = null;
                }
            }
            if (_photo)
            {
                _photo.gameObject.SetActive(true);
            }
        }

    #endregion
}
