/*
 * Shows one friend's row in the paged friend list. SetInfo copies a friend record into the labels,
 * the rank marker and the two heart buttons, then starts loading the photo. The click handlers
 * send ask-heart, give-heart and delete requests through NetworkController. The ask and give
 * handlers also disable their button as soon as the request is sent. Every request and the info
 * popup use the friendNo stored by SetInfo, so SetInfo has to run before any click. OnEnable and
 * OnDisable pair a photo download with destroying the texture and cancelling a download, both
 * keyed by friendSprite.
 */
using RENVIVIA;
using UnityEngine;
using System;

public class PartnerListItem : LPUIListItem
{
   
        public GameObject medalGrade1;
        public GameObject medalGrade2;
        public GameObject medalGrade3;
        public GameObject normalGrade;

        [SerializeField]
        UILabel _normalGradeLabel;

        public UILabel nameLabel;
        public UILabel levelLabel;
        public UIButton aflBtn;
        [SerializeField]
        UIButton sendButton;

        public UISprite photo;
        [SerializeField]
        UITexture _photoURL;
        [SerializeField]
        GameObject[] _buttonTitles;

        /// <summary>
        /// Matches the three medal objects; SetInfo picks among them by comparing rank with the
        /// literals 1, 2 and 3, not with this constant.
        /// </summary>
        public const int MadelGrade = 3;

    public UISprite isMineSprite;

        private string m_friendSprite;
        public string friendSprite { get { return m_friendSprite; } private set { m_friendSprite = value; } }
        private string m_friendName;
        public string friendName { get { return m_friendName; } private set { m_friendName = value; } }
        private string m_friendID;
        public string friendID { get { return m_friendID; } private set { m_friendID = value; } }
        private long m_friendNo;
        public long friendNo { get { return m_friendNo; } private set { m_friendNo = value; } }

        /// <summary>
        /// Drops the references to scene objects and strings held by this row.
        /// </summary>
        void OnDestroy()
        {
            medalGrade1 = null;
            medalGrade2 = null;
            medalGrade3 = null;
            normalGrade = null;

            _normalGradeLabel = null;
            nameLabel = null;
            levelLabel = null;
            aflBtn = null;
            sendButton = null;
            photo = null;
            _photoURL = null;

            _buttonTitles = null;
            isMineSprite = null;
            friendSprite = null;
            friendName = null;
            friendID = null;
            friend_MID = null;
        }

        string m_friend_MID;
        public string friend_MID
        {
            private get
            {
                return m_friend_MID;
            }
            set
            {
                m_friend_MID = value;
            }
        }

        /// <summary>
        /// 索求爱心按钮的点击事件
        /// </summary>
        public void OnAskForLoveClick()
        {
            Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
            if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            {
                return;
            }

            REQ_AskForHeart msg = new REQ_AskForHeart();
            msg.userNo = LPCommon.instance.user._number;
            msg.friendNo = friendNo;
            NetworkController.instance.HttpAsyncCall(msg, blockInput: true, silent: false);
            // Disables the button right after the call is queued, without waiting for the reply;
            // PartnerListPanel.OnRecieveAskForHeartMsg later sets the same state and records
            // isReqHeart in the row data.
            SetBtnState(false);
        }


    public void SetInfo(global::RES_GetFriendListData data)
        {
            friendName = data.name;
            friendSprite = data.iconUrl;
            friendNo = data.number;
            friend_MID = data.mid;

            // The row for the signed-in user hides both heart buttons and shows isMineSprite
            // instead, so no heart request can be started for oneself.
            bool isMy = LPCommon.instance.user._number.Equals(data.number);
            aflBtn.gameObject.SetActive(!isMy);
            sendButton.gameObject.SetActive(!isMy);
            isMineSprite.gameObject.SetActive(isMy);

            int rank = data.rank;

            // All four markers are reset first so a marker from an earlier SetInfo call does not
            // stay visible. Rank 1, 2 or 3 shows a medal. Any other value, including 0 or a
            // negative one, shows normalGrade with the number as text; for example, rank 7 shows
            // "7".
            medalGrade1.SetActive(false);
            medalGrade2.SetActive(false);
            medalGrade3.SetActive(false);
            normalGrade.SetActive(false);
            if (rank == 1)
            {
                medalGrade1.SetActive(true);
            }
            else if (rank == 2)
            {
                medalGrade2.SetActive(true);
            }
            else if (rank == 3)
            {
                medalGrade3.SetActive(true);
            }
            else
            {
                normalGrade.SetActive(true);
                _normalGradeLabel.text = rank.ToString();
            }

            int level = data.maxLevel;
            levelLabel.text = string.Format(Localization.Get("lb_stage_number"), level);

            nameLabel.text = SettingPopup.CutUotStr(data.name, 5);

            aflBtn.isEnabled = !data.isReqHeart;

            // Destroys any texture left from an earlier SetInfo call before the new friend's photo
            // is requested.
            SetDefaultTexture();

            DownloadPhoto();

        showBtnLable();

        //设置按钮显示状态
        SetBtnState(!data.isReqHeart);

        SetSendBtnState(!data.isSendHeart);

        }

        /// <summary>
        /// _buttonTitles must hold at least four entries: 2 and 3 are the enabled and disabled
        /// titles of the ask button, and SetSendBtnState uses 0 and 1 for the send button. Exactly
        /// one title of each pair is active at a time.
        /// </summary>
        public void SetBtnState(bool value)
        {
            aflBtn.isEnabled = value;
            showBtnLable();
            if(value)
            {
                _buttonTitles[2].SetActive(true);
                _buttonTitles[3].SetActive(false);
            }
            else
            {
                _buttonTitles[2].SetActive(false);
                _buttonTitles[3].SetActive(true);
            }

        }

        public void SetSendBtnState(bool value)
        {
            sendButton.isEnabled = value;
            if (value)
            {
                _buttonTitles[0].SetActive(true);
                _buttonTitles[1].SetActive(false);
            }
            else
            {
                _buttonTitles[0].SetActive(false);
                _buttonTitles[1].SetActive(true);
            }
        }

        public void OnFriendBtnClick()
        {
            Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
            LPCommonFriendInfo.OnInfoShow(friendSprite, friendName, friendNo);
        }

        void showBtnLable()
        {
        }

        public void DeleteFriend()
        {
            // Uses the truncated text already shown in nameLabel, not the full friendName. The
            // request is sent only when Yes is chosen; No has no callback.
            string info = string.Format(Localization.Get("lb_removebuddy"), nameLabel.text);

            LPCommonDialog.ShowYesNo(info, delegate {
                ReqDeleteFriend();
            }, null, "msg_btn_yes", "msg_btn_no");
        }
        public void ReqDeleteFriend()
        {
            Logger.Log("ReqDeleteFriend");
            if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            {
                return;
            }

            REQ_V220_AddFriend msg = new REQ_V220_AddFriend();
            msg.friendNo = friendNo;
            msg.userNo = LPCommon.instance.user._number;
            // The reply has the type that PartnerListPanel.DeleteFriendOver takes; that method
            // removes the row there.
            msg.operateType = 4;

            NetworkController.instance.HttpAsyncCall(msg, blockInput: true, silent: false);
        }

    //发送爱心
        public void SendHeart()
        {
            if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            {
                return;
            }

            REQ_GiveHeart msg = new REQ_GiveHeart();
            msg.friendNo = friendNo;
            msg.userNo = LPCommon.instance.user._number;
            NetworkController.instance.HttpAsyncCall(msg, blockInput: true, silent: false);
            SetSendBtnState(false);
        }

        void OnDisable()
        {
            // OnDisable can also run in the editor outside play mode, so the texture and download
            // work is limited to play mode.
            if (Application.isPlaying)
            {
                SetDefaultTexture();

                // DownloadPhoto starts nothing for an empty friendSprite, so there is no download
                // to cancel.
                if (string.IsNullOrEmpty(friendSprite))
                {
                    return;
                }

                if (DownLoadUrl.instance)
                {
                DownLoadUrl.instance.CancelDownload(friendSprite,_photoURL);
                }
            }
        }

    void OnEnable()
    {
        // On the first enable, friendSprite may still be unset, and DownloadPhoto returns early;
        // SetInfo starts the download later.
        DownloadPhoto();
    }


    public void DownloadPhoto()
        {
            if (string.IsNullOrEmpty(friendSprite))
            {
                return;
            }

            SettingPopup.DownloadPhoto(photo, _photoURL, friendSprite, friendNo);
    }

        public void SetDefaultTexture()
        {
        // DestroyImmediate with allowDestroyingAssets true removes the texture at once, and the
        // field is cleared so it does not point at a destroyed object. The photo sprite object is
        // then re-activated.
        if (!MUtilUnity.IsNullOrDestroyed(_photoURL.mainTexture))
        {
            Texture tex = _photoURL.mainTexture;
            if (tex)
            {
                DestroyImmediate(tex, true);
                _photoURL.mainTexture = null;
            }
        }

        if (photo)
        {
            photo.gameObject.SetActive(true);
        }
    }
}
