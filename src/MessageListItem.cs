/*
 * Renders one row of a mailbox list and handles its accept button. SetInfo reads a MAILINFO_V220
 * record and stores its mail id, type, reward type and friend id in fields. It then fills in
 * either an icon or the sender photo, the message text, a reward count badge and a remaining-time
 * label, and ends by calling SetButtonType, which picks the button label and layout from those
 * same fields. OnMessageAcceptButtonClicked branches on the stored fields again, and many of its
 * paths end in RequestReceivePresentInMailBox, which sends the mail id and row Index to the
 * server. The sender photo is fetched from _photoUrl when the row is enabled; when the row is
 * disabled, the texture is destroyed and the download cancelled.
 */
using System;
using UnityEngine;

/// <summary>
/// Index, inherited from LPUIListItem, is shown by SetInfo() and is sent to the server as the mail
/// index when a mail is claimed.
/// </summary>
public class MessageListItem : LPUIListItem {
  public UITexture _photoURLTexture;
  public GameObject _numbg;
  public UISprite _photo;
  public Texture2D _defaultTexture;
  public Texture2D _adminTexture;
  public UILabel _message;
  public UILabel _nick;
  public UIButton _acceptBtn;
  public UISprite _iconImage;
  public UILabel _remainTime;
  public UILabel _num;
  /// <summary>
  /// Envelope icon shown instead of _iconImage for plain small messages; SetRewardType switches
  /// between the two so only one is visible.
  /// </summary>
  [SerializeField]
  private UISprite _messIcon;
  public GameObject _acceptGrayBtn;
  public UILabel _buttonLabel;
  public GameObject _hpObject;
  public GameObject _movePlusObject;
  /// <summary>
  /// URL of the sender photo, kept so OnEnable can restart the download and OnDisable can cancel
  /// it; system mails set it empty, which makes both skip it.
  /// </summary>
  private string _photoUrl = string.Empty;
  /// <summary>
  /// Full small-message text before truncation; the list shows at most 24 characters, while the
  /// accept handler passes this whole text to the mail dialog or opens it as a URL.
  /// </summary>
  private string _msgContains = string.Empty;
  /// <summary>
  /// Timestamp text shown in the mail dialog; SetInfo fills it only for non-gift small messages.
  /// </summary>
  private string _dateTime = string.Empty;
  /// <summary>
  /// Read state of a small message: the first accept of an unread one claims it and refreshes the
  /// message list, and later accepts only reopen the dialog.
  /// </summary>
  private bool isRead;
  private bool _isGift;
  [HideInInspector]
  public long _nMailID;
  private int _nMailType;
  private int _nRewardType;
  private string _strFriendMid;
  /// <summary>
  /// Friend-coin amount of this mail, or 0 for any other reward type; written only to the log on
  /// accept.
  /// </summary>
  private long _nRewardCoin;
  /// <summary>
  /// Sender number as text; DownloadPhoto parses it with long.Parse, so it must hold digits
  /// whenever _photoUrl is non-empty.
  /// </summary>
  private string _userNum = string.Empty;
  /// <summary>
  /// Owning popup that holds the heart counter. SetButtonType reads it for MT_HEART and the accept
  /// handler updates it for MT_HEART_REQ, so it must be non-null for those types.
  /// </summary>
  private MessagePopup _messagePopup;

  /// <summary>
  /// Friend id from the last SetInfo call; null once the row is destroyed.
  /// </summary>
  public string friend_MID {
    get { return _strFriendMid; }
  }

  /// <summary>
  /// Drops references to scene objects and strings and sets the ids and types to -1 when the row is
  /// destroyed.
  /// </summary>
  private void OnDestroy() {
    _photoURLTexture = null;
    _numbg = null;
    _photo = null;
    _defaultTexture = null;
    _message = null;
    _nick = null;
    _acceptBtn = null;
    _iconImage = null;
    _remainTime = null;
    _num = null;
    _buttonLabel = null;
    _hpObject = null;
    _movePlusObject = null;
    _photoUrl = null;
    _msgContains = null;
    _dateTime = null;
    _nMailID = -1L;
    _nMailType = -1;
    _nRewardType = -1;
    _strFriendMid = null;
    _messIcon = null;
  }

  /// <summary>
  /// Stores the URL and sender number and starts the download at once; OnEnable repeats the
  /// download later from these same fields.
  /// </summary>
  public void setPhoto(string icon, string usernum = "") {
    _photoUrl = icon;
    _userNum = usernum;
    DownloadPhoto();
  }

  /// <summary>
  /// Returns early on an empty URL, which is how system mails skip the photo; otherwise hands the
  /// sprite, texture, URL and numeric sender id to SettingPopup.DownloadPhoto.
  /// </summary>
  public void DownloadPhoto() {
    if (string.IsNullOrEmpty(_photoUrl)) {
      return;
    }

    SettingPopup.DownloadPhoto(_photo, _photoURLTexture, _photoUrl, long.Parse(_userNum));
  }

  /// <summary>
  /// Destroys the texture downloaded onto _photoURLTexture and re-shows the _photo sprite, so the
  /// row falls back to its default picture.
  /// </summary>
  public void SetDefaultTexture() {
    if (!MUtilUnity.IsNullOrDestroyed(_photoURLTexture.mainTexture)) {
      var obj = _photoURLTexture.mainTexture;
      if (obj) {
        // allowDestroyingAssets is true, so the texture is destroyed even if it is an asset; the
        // reference is cleared afterwards so no destroyed object stays assigned.
        DestroyImmediate(obj, true);
        _photoURLTexture.mainTexture = null;
      }
    }

    if (_photo) {
      _photo.gameObject.SetActive(true);
    }
  }

  /// <summary>
  /// Restarts the photo download each time the row is reactivated, because OnDisable destroyed the
  /// previous texture.
  /// </summary>
  private void OnEnable() {
    DownloadPhoto();
  }

  private void OnDisable() {
    // Skipped outside play mode, so disabling the object in the editor destroys no textures.
    if (!Application.isPlaying) {
      return;
    }

    // The texture is released first; the pending download is then cancelled using the same URL and
    // texture pair that started it.
    SetDefaultTexture();

    if (string.IsNullOrEmpty(_photoUrl)) {
      return;
    }

    if (DownLoadUrl.instance) {
      DownLoadUrl.instance.CancelDownload(_photoUrl, _photoURLTexture);
    }
  }

  /// <summary>
  /// Picks the icon for a reward code. CRT_MESSAGE shows the closed envelope and CRT_MESSAGE_READ
  /// the opened one, both on _messIcon with _iconImage hidden. Any other code hides the envelope
  /// and shows the ItemUtils sprite for that reward on _iconImage.
  /// </summary>
  private void SetRewardType(int reward) {
    if (reward == (int) CommonRewardType.CRT_MESSAGE) {
      _messIcon.transform.gameObject.SetActive(true);
      _iconImage.transform.gameObject.SetActive(false);
      _messIcon.spriteName = "MessageBox_profile_Mail_Closed";
    }
    else if (reward == (int) CommonRewardType.CRT_MESSAGE_READ) {
      _messIcon.transform.gameObject.SetActive(true);
      _iconImage.transform.gameObject.SetActive(false);
      _messIcon.spriteName = "MessageBox_profile_Mail_Opening";
    }
    else {
      _messIcon.transform.gameObject.SetActive(false);
      _iconImage.transform.gameObject.SetActive(true);
      _iconImage.spriteName = ItemUtils.GetSpriteNameByRewardType((CommonRewardType) reward);
    }
  }

  /// <summary>
  /// Fills the row from one mail record. isGift chooses between gift and plain-message handling for
  /// small messages, and together with isFromFriend decides whether the remaining time shows.
  /// Passing invalidUser false makes MT_MESSAGE look the sender up in the friend list, and
  /// messagePopup is kept for the heart logic.
  /// </summary>
  public void SetInfo(MAILINFO_V220 info, bool isGift, bool isFromFriend, bool invalidUser = true,
                      MessagePopup messagePopup = null) {
    // Hidden first; only the SetRewardType calls below turn it back on, so branches that skip
    // SetRewardType leave it hidden.
    _messIcon.transform.gameObject.SetActive(false);
    _messagePopup = messagePopup;
    _nMailID = info.nMailID;
    _nMailType = info.nMailType;
    _nRewardType = (int) info.nRewardType;
    _strFriendMid = info.strFriendMid;
    // The count badge appears only for amounts above 1, and amounts of four or more digits get a
    // smaller font: 1 hides the badge, 999 shows it at size 20 and 1000 at size 16.
    if (info.nRewardAmount <= 1) {
      _numbg.SetActive(false);
    }
    else {
      _numbg.SetActive(true);
      _num.text = info.nRewardAmount.ToString();
      if (info.nRewardAmount >= 1000) {
        _num.fontSize = 16;
      }
      else {
        _num.fontSize = 20;
      }
    }

    _nRewardCoin = info.nRewardType == CommonRewardType.CRT_FRIEND_COIN ? info.nRewardAmount : 0;

    // System and event mails get no sender photo, a reward or fixed icon, and a localized text
    // built per type. This set matches the one in SetButtonType, so text and button treat the same
    // types as system mails; keep the two lists matched when adding a type.
    if (_nMailType == (int) MailType.MT_ANNOUNCEMENT || _nMailType == (int) MailType.MT_EVENT_REWARD ||
        _nMailType == (int) MailType.MT_EVENT_STAMP_REWARD || _nMailType == (int) MailType.MT_GETILL_REWARD ||
        _nMailType == (int) MailType.MT_RUBY_PROMOTION ||
        _nMailType == (int) MailType.MT_INVITE_REQUEST_DEPRECATED ||
        _nMailType == (int) MailType.MT_EVENT_LEVEL_REWARD ||
        _nMailType == (int) MailType.MT_EVENT_FACEBOOK_REWARD ||
        _nMailType == (int) MailType.MT_EVENT_WELCOME_REWARD || _nMailType == (int) MailType.MT_EVENT_RETROACTIVE_REWARD ||
        _nMailType == (int) MailType.MT_EVENT_WAKEUP_REWARD || _nMailType == (int) MailType.MT_MESSAGE ||
        _nMailType == (int) MailType.MT_LEVEL_CLEAR_EVENT || _nMailType == (int) MailType.MT_DAYTASK_CHECKIN ||
        _nMailType == (int) MailType.MT_DAYTASK_WEEKLY_CLEAR || _nMailType == (int) MailType.MT_PARTNER_NEW_SKILL_REWARD_REQUEST ||
        _nMailType == (int) MailType.MT_SIGNIN_ANNIVERSARY_REWARD_MAIL || _nMailType == (int) MailType.MT_SHARE_ENERGY_REWARD_MAIL ||
        _nMailType == (int) MailType.MT_SMALL_MESSAGE ||
        _nMailType == (int) MailType.MT_LOGIN_ACTIVITY_REWARD_MAIL ||
        _nMailType == (int) MailType.MT_CDK_MAIL ||
        _nMailType == (int) MailType.MT_ROYALTY_ACHIEVE_REWARD_MAIL || _nMailType == (int) MailType.MT_ROYALTY_UPGRADE_REWARD_MAIL ||
        _nMailType == (int) MailType.MT_ROYALTY_TASK_REWARD_MAIL ||
        _nMailType == (int) MailType.MT_SPECIAL_REWARD_MAIL || _nMailType == (int) MailType.MT_LOTTERY_REWARD_MAIL ||
        _nMailType == (int) MailType.MT_MAPCLEAR_REWARD_MAIL ||
        _nMailType == (int) MailType.MT_DAILY_LEVEL) {
      // Cleared so OnEnable and DownloadPhoto fetch nothing for this row.
      _photoUrl = string.Empty;
      _iconImage.gameObject.SetActive(true);
      _photo.gameObject.SetActive(false);
      // Stays empty for a type with no branch below, such as an MT_EVENT_STAMP_REWARD whose
      // nEventType is not one of the listed values.
      string msgDesc = string.Empty;
      if (_nMailType == (int) MailType.MT_ANNOUNCEMENT) {
        _nick.text = string.Empty;
        SetRewardType(_nRewardType);
        // The announcement format takes the item name and amount; the event-reward format used by
        // most later branches also takes a localized title as its first argument.
        msgDesc = string.Format(Localization.Get("lb_msg_desc_rec_admin"), ItemUtils.GetItemName(info.nRewardType),
                                info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_EVENT_REWARD) {
        _nick.text = string.Empty;
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_everyreward_title"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_EVENT_STAMP_REWARD) {
        _nick.text = string.Empty;
        SetRewardType(_nRewardType);
        // nEventType only chooses which localized title goes into the shared event-reward format.
        if (info.nEventType == 6) {
          msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_event_stamp"),
                                  ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
        }
        else if (info.nEventType == 4) {
          msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_event_login"),
                                  ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
        }
        else if (info.nEventType == 5) {
          msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_event_review"),
                                  ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
        }
        else if (info.nEventType == 50) {
          msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_event_ranking_reward"),
                                  ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
        }
        else if (info.nEventType == 9) {
          msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_event_invite_friend"),
                                  ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
        }
        else if (info.nEventType == 60) {
          msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_event_coupon"),
                                  ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
        }
        else if (info.nEventType == 10) {
          msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_event_wakeup"),
                                  ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
        }
      }
      else if (_nMailType == (int) MailType.MT_EVENT_WELCOME_REWARD) {
        _nick.text = string.Empty;
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_event_welcome_stamp"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_LEVEL_CLEAR_EVENT) {
        _nick.text = string.Empty;
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_level_clear_event"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_EVENT_LEVEL_REWARD) {
        _nick.text = string.Empty;
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_level_clear_reward"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_DAYTASK_CHECKIN) {
        _nick.text = string.Empty;
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_mail_mission_dayclear"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_DAYTASK_WEEKLY_CLEAR) {
        _nick.text = string.Empty;
        SetRewardType(_nRewardType);
        // Ruby rewards use the final weekly-clear title; every other reward uses the regular one.
        if (info.nRewardType == CommonRewardType.CRT_RUBY) {
          msgDesc = string.Format(Localization.Get("lb_msg_event_reward"),
                                  Localization.Get("lb_mail_mission_weeklyclear_final"),
                                  ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
        }
        else {
          msgDesc = string.Format(Localization.Get("lb_msg_event_reward"),
                                  Localization.Get("lb_mail_mission_weeklyclear"),
                                  ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
        }
      }
      else if (_nMailType == (int) MailType.MT_GETILL_REWARD) {
        _nick.text = string.Empty;
        // The icon is the life sprite whatever the mail's reward type, and the text is a fixed
        // string without item name or amount.
        SetRewardType((int) CommonRewardType.CRT_LIFE);
        msgDesc = Localization.Get("lb_msg_gameoven_heart");
      }
      else if (_nMailType == (int) MailType.MT_INVITE_REQUEST_DEPRECATED) {
        _nick.text = string.Empty;
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_event_invite_friend"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_EVENT_FACEBOOK_REWARD) {
        _nick.text = string.Empty;
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_event_linepop2"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_EVENT_RETROACTIVE_REWARD) {
        _nick.text = string.Empty;
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_event_comeback"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_EVENT_WAKEUP_REWARD) {
        _nick.text = string.Empty;
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_event_wakeup"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_RUBY_PROMOTION) {
        _nick.text = string.Empty;
        // Sets the sprite directly instead of calling SetRewardType, so the envelope stays hidden;
        // SetButtonType later gives this type a view label.
        _iconImage.spriteName = "photo_Sally";
        msgDesc = Localization.Get("lb_message_sally");
      }
      else if (_nMailType == (int) MailType.MT_PARTNER_NEW_SKILL_REWARD_REQUEST) {
        _nick.text = string.Empty;
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_00015"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_SIGNIN_ANNIVERSARY_REWARD_MAIL) {
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_signin_tile"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_SHARE_ENERGY_REWARD_MAIL) {
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_share_tile"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_LOGIN_ACTIVITY_REWARD_MAIL) {
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_activitymail_title"),
                                      ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_MESSAGE) {
        // A mail whose friend id equals the player's own id gets the self-gift text; any other
        // sender is named in the text instead.
        if (LPCommon.instance.user._profile._mid == _strFriendMid) {
          _nick.text = string.Empty;
          _iconImage.spriteName = "photo_James";
          msgDesc = Localization.Get("lb_james_arrive_my_gift");
        }
        else {
          // Used when invalidUser is true; otherwise _strFriendMid must be a key of
          // _dicFriendsInfo, because the dictionary indexer throws for a missing key.
          string nickName = "UNKNOWN";
          if (!invalidUser) {
            var friend = LPCommon.instance._dicFriendsInfo[_strFriendMid];
            nickName = SettingPopup.CutUotStr(friend._nick, 4);
          }

          _nick.text = string.Empty;
          _iconImage.spriteName = "photo_James";
          msgDesc = string.Format(Localization.Get("lb_james_arrive_gift"), nickName);
        }
      }
      else if (_nMailType == (int) MailType.MT_SMALL_MESSAGE) {
        _isGift = isGift;
        var msg = info.msgContains;
        if (!string.IsNullOrEmpty(msg)) {
          // The CopyVaule marker is removed before measuring, and at most 24 characters are shown:
          // a 30-character text keeps characters 0 to 23.
          var str = msg.Replace(LPMailDialog.CopyVaule, string.Empty);
          if (str.Length > 24) {
            msg = str.Substring(0, 24);
          }
          else {
            msg = str;
          }

          // A text starting with http is shown as a localized label in the list, while the accept
          // handler opens the stored full text as a URL.
          if (str.StartsWith("http")) {
            msg = Localization.Get("lb_tianmao_detail");
          }
        }
        else {
          // An empty message falls back to the system reward text with item name and amount.
          msg = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_event_system"),
                              ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
        }

        msgDesc = msg;
        _msgContains = info.msgContains;
        // Gifts show their reward icon and record no timestamp; plain messages show a closed or
        // open envelope by read state and record the mail time for the dialog.
        if (isGift) {
          SetRewardType(_nRewardType);
        }
        else {
          isRead = info.isRead;
          if (info.isRead) {
            SetRewardType((int) CommonRewardType.CRT_MESSAGE_READ);
          }
          else {
            SetRewardType((int) CommonRewardType.CRT_MESSAGE);
          }

          // Year, month and day are not padded while hour and minute get two digits, so a time at
          // 9 hours 5 minutes ends in 09:05.
          _dateTime = string.Format("{0}-{1}-{2} {3:D2}:{4:D2}", TimeManager.GetYears(info.mailTime),
                                    TimeManager.GetMonth(info.mailTime),
                                    TimeManager.GetDays(info.mailTime), TimeManager.GetHours(info.mailTime),
                                    TimeManager.GetMinuts(info.mailTime));
        }
      }
      else if (_nMailType == (int) MailType.MT_CDK_MAIL) {
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_cdkmail_title"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_ROYALTY_ACHIEVE_REWARD_MAIL) {
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_mail_achievement_title"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_ROYALTY_UPGRADE_REWARD_MAIL) {
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_mail_advance_title"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_ROYALTY_TASK_REWARD_MAIL) {
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_mail_task_title"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_SPECIAL_REWARD_MAIL) {
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_mail_reward_title"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_LOTTERY_REWARD_MAIL) {
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"),
                                Localization.Get("lb_mail_lottery_reward_title"), ItemUtils.GetItemName(info.nRewardType),
                                info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_MAPCLEAR_REWARD_MAIL) {
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_mail_mapreward_title"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }
      else if (_nMailType == (int) MailType.MT_DAILY_LEVEL) {
        SetRewardType(_nRewardType);
        msgDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_mail_daily_level"),
                                ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
      }

      _message.text = msgDesc;
    }
    else {
      // Player-to-player mails: the sender photo and nickname replace the icon, and setPhoto
      // starts the download for this row.
      _iconImage.gameObject.SetActive(false);
      _photo.gameObject.SetActive(true);
      _nick.text = SettingPopup.CutUotStr(info.playerName, 7);
      setPhoto(info.playerIconUrl, info.playerNum.ToString());

      string messageDesc = string.Empty;
      // Types with no branch here, such as MT_FRIEND_REQUEST or MT_STAGE_OPEN, leave the text
      // empty while SetButtonType still gives them a label.
      if (_nMailType == (int) MailType.MT_HEART_REQ) {
        messageDesc = Localization.Get("lb_msg_desc_rec_heart");
      }
      else if (_nMailType == (int) MailType.MT_HEART) {
        messageDesc = Localization.Get("lb_msg_desc_req_heart");
      }
      else if (_nMailType == (int) MailType.MT_DAYTASK_INVITEFRIEND) {
        messageDesc = Localization.Get("lb_00018");
      }
      else if (_nMailType == (int) MailType.MT_GAMEITEM) {
        messageDesc = Localization.Get("lb_msg_desc_rec_item");
      }
      else if (_nMailType == (int) MailType.MT_SMALL_MESSAGE) {
        _isGift = isGift;
        if (isGift) {
          SetRewardType(_nRewardType);
          messageDesc = string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_event_system"),
                                      ItemUtils.GetItemName(info.nRewardType), info.nRewardAmount);
        }
        else {
          isRead = info.isRead;
          if (info.isRead) {
            SetRewardType((int) CommonRewardType.CRT_MESSAGE_READ);
          }
          else {
            SetRewardType((int) CommonRewardType.CRT_MESSAGE);
          }

          string msg = info.msgContains;
          if (!string.IsNullOrEmpty(msg)) {
            if (msg.Length > 24) {
              msg = msg.Substring(0, 24);
            }
          }

          messageDesc = msg;
          _msgContains = info.msgContains;
          _dateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        }
      }
      else if (_nMailType == (int) MailType.MT_SKIP_STAGE_REQUEST) {
        messageDesc = Localization.Get("lb_msg_desc_req_stageunlock");
      }

      Logger.Log("SetInfo2 messageDesc = " + messageDesc + " nick = " + _nick);
      _message.text = messageDesc;
    }

    // The remaining time shows for non-gifts and for anything from a friend; only gifts with
    // isFromFriend false hide it.
    if (!isGift || isFromFriend) {
      _remainTime.parent.gameObject.SetActive(true);
      _remainTime.text = string.Empty;
      string date = string.Empty;
      // remainTime is in milliseconds, and the largest nonzero unit picks the format. 90,061,000
      // ms (1 d 1 h 1 min 1 s) gives days and hours 1 and 1; 3,723,000 ms gives hours and minutes
      // 1 and 2; 125,000 ms gives minutes and seconds 2 and 5. The remaining cases, such as zero
      // or negative spans, print 0 and 0.
      var timespan = TimeSpan.FromMilliseconds(info.remainTime);
      if (timespan.Days > 0) {
        date = string.Format(Localization.Get("lb_msg_date_dh"), timespan.Days.ToString(),
                             timespan.Hours.ToString());
      }
      else if (timespan.Days <= 0 && timespan.Hours > 0) {
        date = string.Format(Localization.Get("lb_msg_date_hm"), timespan.Hours.ToString(),
                             timespan.Minutes.ToString());
      }
      else if (timespan.Days <= 0 && timespan.Hours <= 0 && timespan.Seconds > 0) {
        date = string.Format(Localization.Get("lb_msg_date_ms"), timespan.Minutes.ToString(),
                             timespan.Seconds.ToString());
      }
      else {
        date = string.Format(Localization.Get("lb_msg_date_ms"), "0", "0");
      }

      _remainTime.text = date;
    }
    else {
      _remainTime.parent.gameObject.SetActive(false);
      _remainTime.text = string.Empty;
    }

    // Must come after the fields above are stored, since SetButtonType reads _nMailType and
    // _nRewardType.
    SetButtonType(_nMailType, isGift);
  }

  /// <summary>
  /// Minimal fill that shows a mail id as the text and clears the photo URL, so enabling the row
  /// starts no download.
  /// </summary>
  public void SetInfo(long mailID) {
    _message.text = mailID.ToString();
    _photoUrl = string.Empty;
  }

  /// <summary>
  /// Same as the overload above, but shows the row's Index.
  /// </summary>
  public void SetInfo() {
    _message.text = Index.ToString();
    _photoUrl = string.Empty;
  }

  private void SetAdminTexture() {
    if (_photo && _adminTexture) {
      _photo.mainTexture = _adminTexture;
    }
  }

  /// <summary>
  /// Resets every button-related object and the label position first, so settings from an earlier
  /// call on this row don't carry over, then sets the label and layout. The system-type test reads
  /// the _nMailType field while the switch reads type; SetInfo passes the same value to both.
  /// </summary>
  public void SetButtonType(int type, bool isGift) {
    _hpObject.SetActive(false);
    _movePlusObject.SetActive(false);
    _acceptGrayBtn.SetActive(false);
    _acceptBtn.gameObject.SetActive(true);
    _buttonLabel.transform.localPosition = new Vector3(0f, 1f, 0f);
    if (_nMailType == (int) MailType.MT_ANNOUNCEMENT || _nMailType == (int) MailType.MT_EVENT_REWARD ||
        _nMailType == (int) MailType.MT_EVENT_STAMP_REWARD || _nMailType == (int) MailType.MT_GETILL_REWARD ||
        _nMailType == (int) MailType.MT_INVITE_REQUEST_DEPRECATED ||
        _nMailType == (int) MailType.MT_EVENT_LEVEL_REWARD ||
        _nMailType == (int) MailType.MT_EVENT_FACEBOOK_REWARD ||
        _nMailType == (int) MailType.MT_EVENT_RETROACTIVE_REWARD ||
        _nMailType == (int) MailType.MT_EVENT_WELCOME_REWARD ||
        _nMailType == (int) MailType.MT_EVENT_WAKEUP_REWARD || _nMailType == (int) MailType.MT_RUBY_PROMOTION ||
        _nMailType == (int) MailType.MT_MESSAGE || _nMailType == (int) MailType.MT_LEVEL_CLEAR_EVENT ||
        _nMailType == (int) MailType.MT_DAYTASK_CHECKIN ||
        _nMailType == (int) MailType.MT_DAYTASK_WEEKLY_CLEAR ||
        _nMailType == (int) MailType.MT_PARTNER_NEW_SKILL_REWARD_REQUEST ||
        _nMailType == (int) MailType.MT_SIGNIN_ANNIVERSARY_REWARD_MAIL ||
        _nMailType == (int) MailType.MT_SHARE_ENERGY_REWARD_MAIL ||
        _nMailType == (int) MailType.MT_SMALL_MESSAGE ||
        _nMailType == (int) MailType.MT_LOGIN_ACTIVITY_REWARD_MAIL ||
        _nMailType == (int) MailType.MT_CDK_MAIL ||
        _nMailType == (int) MailType.MT_ROYALTY_ACHIEVE_REWARD_MAIL ||
        _nMailType == (int) MailType.MT_ROYALTY_UPGRADE_REWARD_MAIL ||
        _nMailType == (int) MailType.MT_ROYALTY_TASK_REWARD_MAIL ||
        _nMailType == (int) MailType.MT_SPECIAL_REWARD_MAIL ||
        _nMailType == (int) MailType.MT_LOTTERY_REWARD_MAIL ||
        _nMailType == (int) MailType.MT_MAPCLEAR_REWARD_MAIL ||
        _nMailType == (int) MailType.MT_DAILY_LEVEL) {
      // The ruby promotion and non-gift small messages get a view label; every other system mail
      // gets an accept label, with one of two texts chosen by reward type.
      if (_nMailType == (int) MailType.MT_RUBY_PROMOTION || (_nMailType == (int) MailType.MT_SMALL_MESSAGE && !isGift)) {
        _buttonLabel.text = Localization.Get("lb_msg_view");
      }
      else {
        if (_nRewardType == (int) CommonRewardType.CRT_EVENTITEM_REQ ||
            _nRewardType == (int) CommonRewardType.CRT_EVENTITEM_RESP ||
            _nRewardType == (int) CommonRewardType.CRT_DRAGONPOINT ||
            _nRewardType == (int) CommonRewardType.CRT_ROYALTY) {
          _buttonLabel.text = Localization.Get("lb_msg_accept");
        }
        else {
          _buttonLabel.text = Localization.Get("lb_mail_accept_title");
        }
      }

      // The message y offset differs by row kind: 3 for system mails and -14 for player mails.
      _message.transform.localPosition = new Vector3(0f, 3f, 0f);
    }
    else {
      _message.transform.localPosition = new Vector3(0f, -14f, 0f);
      // Player mail types not listed here keep whatever label text the button already had.
      switch ((MailType) type) {
        case MailType.MT_HEART:
          // Once the popup's heart counter reaches its maximum, the gray button replaces the
          // normal accept button; the heart object and accept label show either way.
          if (_messagePopup._curHeart >= _messagePopup._maxNum) {
            _acceptGrayBtn.SetActive(true);
            _acceptBtn.gameObject.SetActive(false);
          }
          else {
            _acceptGrayBtn.SetActive(false);
            _acceptBtn.gameObject.SetActive(true);
          }
          _hpObject.SetActive(true);
          _hpObject.transform.localPosition = new Vector3(-76, 2f, 0f);
          _buttonLabel.transform.localPosition = new Vector3(0f, 2f, 0f);
          _buttonLabel.text = Localization.Get("lb_msg_accept");
          break;
        case MailType.MT_HEART_REQ:
          _buttonLabel.text = Localization.Get("lb_msg_send");
          break;
        case MailType.MT_FRIEND_REQUEST:
          _buttonLabel.text = Localization.Get("lb_00019");
          break;
        case MailType.MT_GAMEITEM:
          _movePlusObject.SetActive(true);
          _movePlusObject.transform.localPosition = new Vector3(1f, 13f, 0f);
          _buttonLabel.transform.localPosition = new Vector3(0f, -12f, 0f);
          _buttonLabel.text = Localization.Get("lb_msg_accept");
          break;
        case MailType.MT_STAGE_OPEN:
          _buttonLabel.text = Localization.Get("lb_msg_help");
          break;
      }
    }
  }

  /// <summary>
  /// Called by name through Invoke one second after an accept, ending the repeat-press guard;
  /// renaming the method breaks that call.
  /// </summary>
  public void EnableButton() {
    Logger.Log("EnableButton");
    _acceptBtn.isEnabled = true;
  }

  public void OnGrayTipsButtonClicked() {
    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_00014"));
  }

  /// <summary>
  /// Ignored while the button is disabled. When offline, the handler stops before sending anything;
  /// otherwise it disables the button for one second, plays a sound and acts by mail type.
  /// </summary>
  public void OnMessageAcceptButtonClicked() {
    if (!_acceptBtn.isEnabled) {
      return;
    }

    // When the offline check returns true, any running tutorial is ended and nothing is claimed.
    if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) {
      if (TutorialManager.instance.isOnGoing) {
        TutorialManager.instance.control.GameTutorialEnd(false, true);
      }

      return;
    }

    // Disabling here, plus the delayed EnableButton, allows at most one press per second.
    _acceptBtn.isEnabled = false;
    Invoke("EnableButton", 1f);
    Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
    Logger.Log(string.Concat(new object[] {"OnMessageAcceptButtonClicked:  Index = ", Index, " _nRewardCoin = ", _nRewardCoin}));
    // Sending a heart raises the popup's counter, capped at its maximum: with a maximum of 5, a
    // count of 4 becomes 5 and a count of 5 stays 5. The mail is still claimed by the reward-type
    // chain at the end.
    if (_nMailType == (int) MailType.MT_HEART_REQ) {
      _messagePopup._curHeart++;
      if (_messagePopup._curHeart >= _messagePopup._maxNum) {
        _messagePopup._curHeart = _messagePopup._maxNum;
      }

      _messagePopup.SetFriendSendHeartLimit(_messagePopup._curHeart);
    }

    // The daily-task popup is swapped for the partner popup only when the lobby UI exists; the
    // mail is still claimed by the chain at the end.
    if (_nMailType == (int) MailType.MT_DAYTASK_INVITEFRIEND && LobbyUIControl.instance) {
      PopupManager.instance.HidePopup<DayTaskPop>(false, false);
      PopupManager.instance.ShowPopup<PartnerPopup>(null, 0f, false, false).InitPopup(false);
    }

    // Reports the promotion to the server and sets the sale popup's next action to claim this
    // mail. Index and _nMailID are read when that action runs, and this claim is sent without the
    // isWaitingForResponse check used by RequestReceivePresentInMailBox.
    if (_nMailType == (int) MailType.MT_RUBY_PROMOTION) {
      var req = new REQ_RubyPromotionPopup();
      req.userNo = LPCommon.instance.user._number;
      req.promotionPopupType = 1u;
      req.messageSequence = _nMailID;
      NetworkController.instance.HttpAsyncCall(req, true, false, -1L, "rest/");
      var popup = PopupManager.instance.GetPopup<RubySalePopup>();
      popup._nextAction = delegate {
        var rpInMailBox = new REQ_V1_ReceivePresentInMailBox();
        rpInMailBox.nUserNo = LPCommon.instance.user._number;
        rpInMailBox.nMailIndex = (uint) Index;
        rpInMailBox.nMailID = (int) _nMailID;
        NetworkController.instance.HttpAsyncCall(rpInMailBox, true, false, -1L, "rest/");
      };
    }
    else if (_nMailType == (int) MailType.MT_MESSAGE) {
      RequestReceivePresentInMailBox();
    }
    else if (_nMailType == (int) MailType.MT_SMALL_MESSAGE) {
      // A URL message is opened in the browser and the mail is not claimed.
      if (!string.IsNullOrEmpty(_msgContains) && _msgContains.StartsWith("http")) {
        Application.OpenURL(_msgContains);
        return;
      }

      // Copies the gift flag into the shared LPCommon state before the claim is sent.
      LPCommon._isGift = _isGift;
      // Every reward type in this chain ends in the same claim call.
      if (_isGift) {
        if (_nRewardType == (int) CommonRewardType.CRT_EVENTITEM_REQ) {
          RequestReceivePresentInMailBox();
        }
        else if (_nRewardType == (int) CommonRewardType.CRT_EVENTITEM_RESP) {
          RequestReceivePresentInMailBox();
        }
        else if (_nRewardType == (int) CommonRewardType.CRT_DRAGONPOINT) {
          RequestReceivePresentInMailBox();
        }
        else if (_nRewardType == (int) CommonRewardType.CRT_ROYALTY) {
          RequestReceivePresentInMailBox();
        }
        else {
          RequestReceivePresentInMailBox();
        }
      }
      else {
        // Plain messages switch to the open envelope. Only the first open claims the mail and
        // requests a fresh message list, while every open shows the full text and timestamp in
        // LPMailDialog.
        SetRewardType((int) CommonRewardType.CRT_MESSAGE_READ);
        if (!isRead) {
          RequestReceivePresentInMailBox();
          var message = new REQ_V220_MessageList();
          NetworkController.instance.HttpAsyncCall(message, true, false, -1L, "rest/");
        }

        isRead = true;
        LPMailDialog mailInfo = PopupManager.instance.GetPopup<LPMailDialog>();
        mailInfo.SetData(_msgContains, _dateTime);
        mailInfo.ShowPopup(delegate { mailInfo.SetInfo(null, null); }, 0.1f, false, false);
      }
    }
    else if (_nRewardType == (int) CommonRewardType.CRT_EVENTITEM_REQ) {
      RequestReceivePresentInMailBox();
    }
    else if (_nRewardType == (int) CommonRewardType.CRT_EVENTITEM_RESP) {
      RequestReceivePresentInMailBox();
    }
    else if (_nRewardType == (int) CommonRewardType.CRT_DRAGONPOINT) {
      RequestReceivePresentInMailBox();
    }
    else if (_nRewardType == (int) CommonRewardType.CRT_ROYALTY) {
      RequestReceivePresentInMailBox();
    }
    else {
      RequestReceivePresentInMailBox();
    }
  }

  /// <summary>
  /// Sends the claim with the player number, this row's Index as the mail index and the mail id.
  /// Nothing is sent while another network response is pending, so such a press has no effect until
  /// the button is pressed again after EnableButton.
  /// </summary>
  private void RequestReceivePresentInMailBox() {
    if (NetworkController.isWaitingForResponse) {
      return;
    }

    REQ_V1_ReceivePresentInMailBox req = new REQ_V1_ReceivePresentInMailBox();
    req.nUserNo = LPCommon.instance.user._number;
    req.nMailIndex = (uint) Index;
    req.nMailID = (int) _nMailID;
    NetworkController.instance.HttpAsyncCall(req, true, false, -1L, "rest/");
  }
}
