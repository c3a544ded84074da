/*
 * Shows the list of event notices and loads their thumbnails. A notice list, taken from a
 * RES_NoticeInfoList response or built locally by SetInfo, prunes the on-disk cache folders and
 * rebuilds the scrolling list, whose items call Download with their textures. Download either
 * assigns a texture already held in memory or queues a task. A single coroutine works through
 * those tasks one at a time, reading the cached file or fetching the URL and writing the result to
 * disk. The _latch flag keeps that coroutine single, and CancelDownload drops the tasks of items
 * that go away before their turn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EventInfoPopup : LPCommonPopup
{


    /// <summary>
    /// One queued thumbnail load: the texture to fill, the URL to fetch, the notice seq, and the
    /// file path inside that seq's cache folder.
    /// </summary>
    public struct ThumbnailInfo
    {
        public UITexture _sprite;
        public string _url;
        public long _llNoticeSeq;
        public string _localPath;
    }

    public GameObject _messageBox;
    public GameObject _noMessage;

    public UIDraggablePanel2 _dragPanel;
    public List<NOTICE_INFO> _listEventInfo;
    public List<string> _lstInvalidMid;
    /// <summary>
    /// Start position of the scroll panel, captured in Start and restored on every list rebuild, so
    /// a new list does not open at the old scroll position.
    /// </summary>
    private Vector3 _dragPanelPos;



    private const string NOTICE_IMG_PATH = "notice_imgs";

    /// <summary>
    /// Textures already loaded for the current list, keyed by local file path. Download assigns
    /// from this without queueing, and DestroyItem clears it along with the list.
    /// </summary>
    private Dictionary<string, Texture2D> _thumbnailStored = new Dictionary<string, Texture2D>();


    public UILabel NoticeLabel;

    public EventInfoPopup()
    {
        _lstInvalidMid = new List<string>();
    }

    private void Start()
    {
        _dragPanelPos = _dragPanel.transform.localPosition;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        _noMessage = null;
        _messageBox = null;
        _dragPanel = null;

		if (_listEventInfo != null)	{_listEventInfo.Clear();	_listEventInfo = null;}
		if (_lstInvalidMid != null)	{_lstInvalidMid.Clear();	_lstInvalidMid = null;}
    }

    public void HideAll()
    {
        DestroyItem();
        _messageBox.SetActive(false);
        _noMessage.SetActive(false);
    }


    public void ShowPopupNoAnim()
    {
        if (gameObject.activeSelf)
        {
            return;
        }

        close = false;
        PopupManager.instance.AddEnablePopup(this);

        // Depth is read after AddEnablePopup, so with enabledPopupsCount at 2 it is 10 + 2 * 3 =
        // 16, three steps for each open popup.
        panel.depth = 10 + PopupManager.instance.enabledPopupsCount * 3;
        Logger.Log("ShowPopupNoAnim depth = " + panel.depth);
        // Position and scale are set straight to their final values, skipping the opening
        // animation.
        _popupTrans.localPosition = Vector3.zero;
        _popup.transform.localScale = Vector3.one;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Only sends the request; OnEventInfoList builds the list when the response arrives.
    /// </summary>
    public void InitPopup()
    {
        REQ_NoticeInfoList req = new REQ_NoticeInfoList();
        req.userNo = LPCommon.instance.user._number;
        Logger.Log("REQ_NoticeInfoList userNo = " + req.userNo);
        NetworkController.instance.HttpAsyncCall(req, true, false, -1);

    }

    public void OnEventInfoList(RES_NoticeInfoList msg)
    {
        _listEventInfo = msg.noticeInfoList;

        // Each cache subfolder is named after a notice seq, the same way Download creates them.
        var directory = new System.IO.DirectoryInfo(Application.temporaryCachePath + "/" + NOTICE_IMG_PATH);
        if (directory.Exists)
        {
            var directoryInfoArray = directory.GetDirectories();
        
            for (int i = 0; i < directoryInfoArray.Length; i++)
            {
                Logger.Log(directoryInfoArray[i].FullName);       //전체경로
                Logger.Log(directoryInfoArray[i].Name);           //이름
        
                bool foundMention = false;
        
                // A folder survives only if some notice in the new list has that seq. For example,
                // folder 42 is kept while a notice with llNoticeSeq 42 is listed, and otherwise it
                // is deleted with its files.
                for (int j = 0; j < _listEventInfo.Count; j++)
                {
                    if (_listEventInfo[j].llNoticeSeq.ToString() == directoryInfoArray[i].Name)
                    {
                        foundMention = true;
                        break;
                    }
                }
        
                if (foundMention == false)
                {
                    directoryInfoArray[i].Delete(true);
                }
            }
        }
        else
        {
            // A missing cache root is created here, and in that case nothing needs pruning.
            directory.Create();
        }
        // Old items are destroyed before Init, so the panel holds only the new list.
        DestroyItem();
        _messageBox.SetActive(true);

        // The scroll panel sits one depth above the popup's panel. Its position and clip offset
        // are reset so the list starts at its first item.
        _dragPanel.panel.depth = panel.depth + 1;
        _dragPanel.transform.localPosition = _dragPanelPos;
        _dragPanel.panel.clipOffset = new Vector2(0f, 0f);
        // The callback binds each item to the notice at its index. Indices outside the list are
        // ignored, which also covers an item bound after the list has shrunk.
        _dragPanel.Init(_listEventInfo.Count, (item, index) => 
        {
            if (index >= 0 && _listEventInfo.Count > index)
            {
                EventInfoListItem li = (EventInfoListItem)item;
                li.SetInfo(_listEventInfo[index]);
            }
        });
    }

    public void SetInfo()
    {

        Logger.Log("SetInfo()");


        // Builds ten notices locally. The type cycles 0, 1, 2, 3 by i % 4 and the URLs alternate
        // by parity, so i = 5 gets type 1 and the odd-index URLs.
        int size = 10;

        _listEventInfo = new List<NOTICE_INFO>(size);

        for (int i = 0; i < size; i++)
        {
            NOTICE_INFO info = new NOTICE_INFO();
            info.llNoticeSeq = i;

            if (i % 4 == 0)
                info.noticeInfoType = 0;
            else if (i % 4 == 1)
                info.noticeInfoType = 1;
            else if (i % 4 == 2)
                info.noticeInfoType = 2;
            else if (i % 4 == 3)
                info.noticeInfoType = 3;




            if (i % 2 == 0)
                info.thumbnailImageURL = "http://cdn.example/icon/notice/Banner07EN(Sample).png";
            else
                info.thumbnailImageURL = "http://cdn.example/icon/notice/Banner05EN(Sample).png";



            if (i % 2 == 0)
                info.noticeImageURL = "http://cdn.example/icon/notice/rubyNotice11KR.png";
            else
                info.noticeImageURL = "http://cdn.example/icon/notice/Notice10KR.png";



            if (i % 2 == 0)
                info.noticeLinkURL = "http://google.com";
            else
                info.noticeLinkURL = "http://naver.com";

            _listEventInfo.Add(info);
        }


        // Pruning and rebuilding repeat the steps of OnEventInfoList, except that a missing cache
        // root is not created here.
        var directory = new System.IO.DirectoryInfo(Application.temporaryCachePath + "/" + NOTICE_IMG_PATH);
        if (directory.Exists)
        {
            var directoryInfoArray = directory.GetDirectories();

            for (int i = 0; i < directoryInfoArray.Length; i++)
            {
                bool foundMention = false;
        
                for (int j = 0; j < _listEventInfo.Count; j++)
                {
                    if (_listEventInfo[j].llNoticeSeq.ToString() == directoryInfoArray[i].Name)
                    {
                        foundMention = true;
                        break;
                    }
                }
        
                if (foundMention == false)
                {
                    directoryInfoArray[i].Delete(true);
                }
            }
        }

        DestroyItem();

        _messageBox.SetActive(true);

        _dragPanel.panel.depth = panel.depth + 1;
        _dragPanel.transform.localPosition = _dragPanelPos;
        _dragPanel.panel.clipOffset = new Vector2(0f, 0f);
        _dragPanel.Init(_listEventInfo.Count, (item, index) => 
        {
            if (index >= 0 && _listEventInfo.Count > index)
            {
                EventInfoListItem li = (EventInfoListItem)item;
                li.SetInfo(_listEventInfo[index]);
            }
        });
    }


    public void DestroyItem()
    {
        // Destroying the panel's children removes every list item. Destroy takes effect at the end
        // of the frame, so the children are still present while this loop runs.
        foreach (Transform tr in _dragPanel.gameObject.transform)
        {
            Destroy(tr.gameObject);
        }

        // The in-memory textures are dropped together with the items, so a rebuilt list loads its
        // thumbnails through the queue again.
        _thumbnailStored.Clear();
    }

    public void OnCloseButtonClicked()
    {
        SetDelegate(() =>
        {
            DestroyItem();
        }
        , false);
        OnClosePopupButtonClicked();
    }

    /// <summary>
    /// 파일이 있으면 로컬에서. 없으면 다운로드 시도
    /// </summary>    
    public void Download(UITexture sprite, long llNoticeSeq, string url)
    {
        // The file name is whatever follows the last slash, so a URL ending in name.png is saved
        // as name.png in the seq folder.
        string fileName = url.Substring(url.LastIndexOf("/") + 1);

        Logger.Log("fileName =  " + fileName);

        // Each notice gets its own folder named by its seq, which OnEventInfoList later uses when
        // pruning.
        string savePath = Application.temporaryCachePath + "/" + NOTICE_IMG_PATH + "/" + llNoticeSeq.ToString();
        var directory = new System.IO.DirectoryInfo(savePath);
        if (directory.Exists == false)
        {
            directory.Create();
        }

        string localPath = savePath + "/" + fileName;


        
        // A texture already loaded under this path is assigned at once, and nothing is queued.
        if (_thumbnailStored.ContainsKey(localPath))
        {
            sprite.mainTexture = _thumbnailStored[localPath];
            return;
        }


        ThumbnailInfo thumbnailInfo = new ThumbnailInfo();
        thumbnailInfo._sprite = sprite;
        thumbnailInfo._llNoticeSeq = llNoticeSeq;
        thumbnailInfo._localPath = localPath;
        thumbnailInfo._url = url;


        // The key joins URL and seq. Queueing the same pair again replaces the earlier task, so
        // only the most recent texture passed in gets filled.
        string compositeKey = url + "_" + llNoticeSeq.ToString();
        _pendingTasks[compositeKey] = thumbnailInfo;


        // The coroutine is started only when none is running; a running one picks this task up
        // from the queue.
        if (_latch == false)
        {
            StartCoroutine(_Download());
        }
    }

    public bool CancelDownload(string url, long llNoticeSeq)
    {
        try
        {
            string compositeKey = url + "_" + llNoticeSeq.ToString();

            // Returns false when the task is not queued, which includes the case where the
            // coroutine has already taken it out.
            bool isSuccess = _pendingTasks.Remove(compositeKey);

            return isSuccess;
        }
        catch (System.Exception e)
        {
            Logger.LogWarning(e.Message);
            Logger.LogError(e.StackTrace);
        }
        
        return false;
    }

    /// <summary>
    /// Tasks are taken in sorted key order, not in the order Download was called.
    /// </summary>
    private SortedList<string, ThumbnailInfo> _pendingTasks = new SortedList<string, ThumbnailInfo>();
    /// <summary>
    /// True while _Download is working through the queue.
    /// </summary>
    private bool _latch = false;

    private void OnDisable()
    {
        // Deactivation stops the download coroutine, so the latch is released here and the next
        // Download call starts a new one for the tasks still queued.
        _latch = false;
    }

    private IEnumerator _Download()
    {
        // A second start made while one coroutine is running ends at once.
        if (_latch)
        {
            yield break;
        }
        else
        {
            _latch = true;
        }

        while (_pendingTasks.Count > 0)
        {
            // The first entry is removed before any work starts, so CancelDownload can no longer
            // reach it once it has been taken.
            ThumbnailInfo ti = _pendingTasks.Values[0];
            string compositeKey = _pendingTasks.Keys[0];

            string url = ti._url;
            UITexture sprite = ti._sprite;
            string localPath = ti._localPath;

            _pendingTasks.Remove(compositeKey);

            // Items recycled or hidden since they were queued are skipped.
            if (sprite == null || sprite.gameObject.activeInHierarchy == false)
            {
                continue;
            }

            try
            {
                // A cached file is used instead of the network. A file that does not decode is
                // deleted, so the next request for it downloads again, and this request ends
                // without a texture.
                if (System.IO.File.Exists(localPath))
                {
                    byte[] bytes = System.IO.File.ReadAllBytes(localPath);

                    // LoadImage replaces the initial 1x1 size with the image's own size.
                    Texture2D tex = new Texture2D(1, 1, TextureFormat.RGB565, false);

                    if (tex.LoadImage(bytes))
                    {
                        sprite.mainTexture = tex;
                        _thumbnailStored.Add(localPath, tex);
                    }
                    else
                    {
                        Destroy(tex);
                        System.IO.File.Delete(localPath);
                    }

                    continue;
                }
            }
            catch (System.Exception e)
            {
                Logger.LogWarning(e.Message);
                Logger.LogError(e.StackTrace);

                continue;
            }



            WWW www = new WWW(url);

            // The loop waits here, so only one download is in flight at a time.
            yield return www;

            // The texture is checked again because the item may have been destroyed or hidden
            // during the wait.
            if (sprite != null && sprite.gameObject.activeInHierarchy)
            {
                if (www.error == null || www.error == string.Empty)
                {
                    if (www.progress == 1f)
                    {
                        try
                        {
                            Texture2D tex = new Texture2D(1, 1, TextureFormat.RGB565, false);

                            // Bytes are written to disk only after they decode, so the cache
                            // folder holds only images that can be loaded.
                            if (tex.LoadImage(www.bytes))
                            {
                                sprite.mainTexture = tex;
                                System.IO.File.WriteAllBytes(localPath, www.bytes);
                                _thumbnailStored.Add(localPath, tex);
                            }
                            else
                            {
                                Destroy(tex);
                            }
                        }
                        catch (System.Exception e)
                        {
                            Logger.LogWarning(e.Message);
                            Logger.LogError(e.StackTrace);
                        }
                    }
                }
            }

            // Every task that reaches the download is disposed here, whether or not its texture
            // was set.
            www.Dispose();
        }

        // The latch is released when the queue is empty. If the coroutine is stopped partway
        // through by deactivation, OnDisable releases it instead.
        _latch = false;
    }

    public void setInfo(RES_Notice msg)
    {
        // A null response hides the label and shows the empty-message object instead.
        if (msg != null)
        {
            NoticeLabel.text = msg.noticeStr;
            _noMessage.SetActive(false);
        }
        else
        {
            NoticeLabel.gameObject.SetActive(false);
            NoticeLabel.text = "this is a null str";
            _noMessage.SetActive(true);
        }
    }
}
