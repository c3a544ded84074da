/*
 * Shows one notice in the event list. SetInfo stores the notice's seq, URLs and type, puts the seq
 * number in the label, and asks EventInfoPopup to fill the thumbnail texture. EventInfoPopup keys
 * downloads by thumbnail URL plus seq, so the item cancels its pending request under that key when
 * it is disabled or bound to another notice. A thumbnail click opens a board, an external link or
 * NoticePopup, depending on the notice type.
 */
using UnityEngine;

public class EventInfoListItem : LPUIListItem 
{
    public UITexture _photo;
    public UILabel _message;
    /// <summary>
    /// Together with _thumbnailImageURL this forms the key EventInfoPopup uses to queue and cancel
    /// this item's download.
    /// </summary>
    [HideInInspector]
    public long _llNoticeSeq;

    
    private NoticeType _eventInfoType;
    private string _thumbnailImageURL;
    
    
    private string _noticeImageURL;
    private string _noticeLinkURL;

    public EventInfoListItem()
    {
        _thumbnailImageURL = string.Empty;
    }

    private void OnDestroy()
    {
        _photo = null;
        _message = null;
        _llNoticeSeq = -1L;


        _thumbnailImageURL = string.Empty;

        _noticeImageURL = string.Empty;
        _noticeLinkURL = string.Empty;
    }

    public void DownloadPhoto()
    {
        // An item without a thumbnail URL never queues a download.
        if(_thumbnailImageURL == string.Empty)
        {
            return;
        }

        PopupManager.instance.GetPopup<EventInfoPopup>().Download(_photo, _llNoticeSeq, _thumbnailImageURL);
    }

    private void OnDisable()
    {
        // Application.isPlaying keeps this cleanup from running when the object is disabled in the
        // editor outside play mode.
        if(Application.isPlaying)
        {
            if (_thumbnailImageURL == string.Empty)
            {
                return;
            }

            // The popup is checked for existence first, so the cancel is sent only to a popup that
            // has already been created.
            if (PopupManager.instance.IsPopupCreated<EventInfoPopup>())
            {
                PopupManager.instance.GetPopup<EventInfoPopup>().CancelDownload(_thumbnailImageURL, _llNoticeSeq);
            }

            // 텍스쳐를 밀어주어야 할 듯.. (외부 참조가 있기 때문에)
            _photo.mainTexture = null;
        }
    }


    public void SetInfo(NOTICE_INFO info)
    {
        // The previous download is cancelled before the URL and seq are overwritten, since the
        // cancel key needs the old URL and the old seq.
        if (_thumbnailImageURL != string.Empty)
        {
            if (PopupManager.instance.IsPopupCreated<EventInfoPopup>())
            {
                PopupManager.instance.GetPopup<EventInfoPopup>().CancelDownload(_thumbnailImageURL, _llNoticeSeq);
            }
        }
        
        _llNoticeSeq = info.llNoticeSeq;
        _thumbnailImageURL = info.thumbnailImageURL;
        _eventInfoType = (NoticeType)info.noticeInfoType;
        _noticeImageURL = info.noticeImageURL;
        _noticeLinkURL = info.noticeLinkURL;
        // The label shows the seq number, not any notice text.
        _message.text = _llNoticeSeq.ToString();
        DownloadPhoto();
    }

    public void OnThumnailImageClicked()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        Logger.Log("OnThumnailImageClicked:  Index = " + Index);

        // Any type not listed here produces only the sound and the log line.
        switch (_eventInfoType)
        {
            case NoticeType.CHAPTER_INFO:
                LineSDKController.instance.ShowBoardWithTermId("LGLP2_capture", "TIP");
                break;
            case NoticeType.LINK_ONLY:
            {
                if (_noticeLinkURL == string.Empty)
                {
                    Logger.LogError("_noticeLinkURL == null");
                }
                else
                {
                    Application.OpenURL(_noticeLinkURL);
                }
            }
            break;
            case NoticeType.NOTICE_AND_LINK:
                PopupManager.instance.GetPopup<NoticePopup>().ShowPopupImageLink(_noticeImageURL, _noticeLinkURL, _llNoticeSeq);
                break;
            case NoticeType.NOTICE_ONLY:
                PopupManager.instance.GetPopup<NoticePopup>().ShowPopupImage(_noticeImageURL, _llNoticeSeq);
                break;
        }
    }
}
