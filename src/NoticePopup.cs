/*
 * Shows a lobby notice popup that walks a queue of server notices one at a time and can also show
 * a single event image with an optional link. SetInfo stores the queue, PopNotice checks the head
 * notice against hide records kept in PlayerPrefs, and ShowNextPopup then ShowPopup open the
 * window. Its completion callback calls PutImage, which fills the image from a disk cache or a
 * download. Closing removes the head notice and pops the next one, or hands control to the daily
 * event request once the queue is empty. `_info`, `_linkUrl` and `_eventNoticePopup` are shared
 * state that decides what closing and the detail button do.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using UnityEngine;

public class NoticePopup : LPCommonPopup
{
    /// <summary>
    /// Map from notice sequence to the time a hide record was stored, kept sorted by sequence so
    /// the serialized order follows key order.
    /// </summary>
    public class Dictionary : SortedList<long, DateTime>, Formatter.ISerializable
    {
        /// <summary>
        /// Layout is an Int32 count followed by one (Int64 key, Int64 DateTime.ToBinary) pair per
        /// entry; Read must consume exactly this order.
        /// </summary>
        public void Write(BinaryWriter stream)
        {
            stream.Write(this.Count);
            foreach (var kv in this)
            {
                stream.Write(kv.Key);
                stream.Write(kv.Value.ToBinary());
            }
        }

        /// <summary>
        /// Adds into the existing contents, so it expects an empty instance; a repeated key in the
        /// data makes SortedList.Add throw.
        /// </summary>
        public void Read(BinaryReader stream)
        {
            int i, cnt = stream.ReadInt32();
            for (i = 0; i < cnt; ++i)
            {
                long sequence = stream.ReadInt64();
                DateTime date = DateTime.FromBinary(stream.ReadInt64());
                this.Add(sequence, date);
            }
        }
    }

    public UIToggle _exposeCheck;
    public UIScrollView _scroll;
    public UITexture _noticImg;

    public GameObject _loaing;
    public GameObject _detailButton;

    /// <summary>
    /// Notice queue being shown; non-null means a queue is in progress, and its first node is
    /// always the notice currently on screen.
    /// </summary>
    private RES_NoticeList _info;
    /// <summary>
    /// PlayerPrefs keys: ExpiredNotice holds "hide for today" records, OneTimeNotice holds notices
    /// that are shown once.
    /// </summary>
    private const string ExpiredNotice = "ExpiredNotice";
    private const string OneTimeNotice = "OneTimeNotice";
    private const string NOTICE_IMG_PATH = "notice_imgs";
    private string _linkUrl = string.Empty;
    public BoxCollider _imgCol;
    /// <summary>
    /// True while the popup shows a single event image rather than a queued notice, which makes
    /// closing skip the queue logic.
    /// </summary>
    private bool _eventNoticePopup = false;
    /// <summary>
    /// Handle to the running image download, kept so closing the popup can stop it.
    /// </summary>
    private Coroutine _downloadRoutine = null;

    public override void OnDestroy()
    {
        base.OnDestroy();

        _exposeCheck = null;
        _scroll = null;
        _noticImg = null;
        _loaing = null;
        _detailButton = null;
        _imgCol = null;
        _linkUrl = string.Empty;
    }

    public void SetInfo(RES_NoticeList msg)
    {
        Logger.Log("RES_NoticeList count = " + msg.noticeList.Count);
        // A second list arriving while one is still being shown is dropped, not merged.
        if (_info != null)
        {   // 이전 공지를 보는 중이면 이후 공지는 대기상태 처리
            return;
        }

        _linkUrl = string.Empty;
        ResetPopup();

        _info = msg;
        PopNotice();
    }

    /// <summary>
    /// True only when a queue exists and it still has at least one notice.
    /// </summary>
    private bool hasMoreNotices
    {
        get 
        {
            if (_info != null)
            {
                Logger.Log("hasMoreNotices = " + _info.noticeList.Count);
            }

            return (_info != null && _info.noticeList.Count > 0);
        }
    }

    public void ResetPopup()
    {
        _info = null;
        _loaing.SetActive(false);

        _linkUrl = string.Empty;
    }

    /// <summary>
    /// Prunes one-time records older than 30 days, then adds or removes this sequence and saves.
    /// Add throws on a key already present, so PopNotice calls this only after IsOneTimeNotice
    /// returned false.
    /// </summary>
    private void SetOneTimeNotice(long sequence, bool toggled)
    {
        Dictionary notShowRecords = LoadNoticeSequences(OneTimeNotice);

        // 공지 시한이 지난건 정리
        if (notShowRecords.Count > 0)
        {
            DateTime offset = DateTime.UtcNow.AddHours(TimeUtils.gzHour);
            // Example: a record stored 31 days before the offset time gives TotalDays 31 > 30 and
            // is dropped, so that notice can show again.
            notShowRecords.RemoveIf((kv) =>
            {
                TimeSpan span = offset - kv.Value;
                return span.TotalDays > 30d;
            });
        }

        if (toggled)
        {
            notShowRecords.Add(sequence, DateTime.UtcNow.AddHours(TimeUtils.gzHour));
        }
        else
        {
            notShowRecords.Remove(sequence);
        }

        var data = Formatter.Serialize(notShowRecords);
        PlayerPrefs.SetString(OneTimeNotice, data);
    }

    /// <summary>
    /// Stores (toggled) or clears today's "don't show again" record for a repeating notice and
    /// writes the set back to PlayerPrefs.
    /// </summary>
    private void SetExpiredSequence(long sequence, bool toggled)
    {
        Logger.Log("SetExpiredSequence toggled = " + toggled + " sequence = " + sequence);

        //  만료 되는 공지라면 지운다
        Dictionary notShowRecords = LoadNoticeSequences(ExpiredNotice);
        Logger.Log("records count = " + notShowRecords.Count);

        // 오늘날짜가 지난것은 정리
        if (notShowRecords.Count > 0)
        {
            DateTime offset = DateTime.UtcNow.AddHours(TimeUtils.gzHour);
            notShowRecords.RemoveIf((kv) =>
            {
                return offset.Date.DayOfYear != kv.Value.Date.DayOfYear
                    && offset.Date.Hour > 6;
            });
        }

        if (toggled)
        {
            Logger.Log("sequence Add >> " + sequence);
            notShowRecords.Add(sequence, DateTime.UtcNow.AddHours(TimeUtils.gzHour));
        }
        else
        {
            Logger.Log("sequence Remove >> " + sequence);
            notShowRecords.Remove(sequence);
        }

        var data = Formatter.Serialize(notShowRecords);
        PlayerPrefs.SetString(ExpiredNotice, data);
    }

    /// <summary>
    /// Missing, empty or unreadable data all yield an empty set, so callers never get null.
    /// </summary>
    private Dictionary LoadNoticeSequences(string tag)
    {
        var data = PlayerPrefs.GetString(tag, string.Empty);
        Dictionary sequences = null;
        if (string.IsNullOrEmpty(data))
        {
            sequences = new Dictionary();
        }
        else
        {
            sequences = Formatter.Deserialize<Dictionary>(data);
            if (sequences == null)
            {
                sequences = new Dictionary();
            }
        }

        return sequences;
    }

    /// <summary>
    /// 한번만 표시할 공지들중에 있나?
    /// </summary>
    /// <param name="sequence"></param>
    /// <returns></returns>
    public bool IsOneTimeNotice(long sequence)
    {
        // Pruning here is in memory only; SetOneTimeNotice repeats it and saves the result.
        Dictionary notShowRecords = LoadNoticeSequences(OneTimeNotice);

        // 공지 시한이 지난건 정리
        if (notShowRecords.Count > 0)
        {
            DateTime offset = DateTime.UtcNow.AddHours(TimeUtils.gzHour);
            notShowRecords.RemoveIf((kv) =>
            {
                TimeSpan span = offset - kv.Value;
                return span.TotalDays > 30d;
            });
        }

        return notShowRecords.ContainsKey(sequence);
    }

    /// <summary>
    /// A record only hides its notice on the day of year it was stored. Example: stored on day 120
    /// and checked on day 121, it is removed and the notice shows again.
    /// </summary>
    public bool IsExpiredNotice(long sequence)
    {
        Dictionary notShowRecords = LoadNoticeSequences(ExpiredNotice);
        Logger.Log("records count = " + notShowRecords.Count);

        // 오늘날짜가 지난것은 정리
        if (notShowRecords.Count > 0)
        {
            int cntBefore = notShowRecords.Count;
            DateTime offset = DateTime.UtcNow.AddHours(TimeUtils.gzHour);
            notShowRecords.RemoveIf((kv) =>
            {
                return !(offset.Date.DayOfYear == kv.Value.Date.DayOfYear);
            });

            // save if dirty
            if (cntBefore != notShowRecords.Count)
            {
                // Writes back only when pruning removed something, so a plain check does not
                // rewrite PlayerPrefs.
                var data = Formatter.Serialize(notShowRecords);
                PlayerPrefs.SetString(ExpiredNotice, data);
            }
        }

        return notShowRecords.ContainsKey(sequence);
    }

    /// <summary>
    /// Coroutine that displays a cached image at once, or downloads it with retries and passes a
    /// successful request to completed.
    /// </summary>
    private IEnumerator _DownloadNoticeImg(string url, long llNoticeSeq, string localPath, Action<WWW> completed)
    {
        // cache
        if (File.Exists(localPath))
        {
            // Cache hit: decode the file; a file that fails to decode is deleted so the next call
            // downloads it again.
            try
            {
                var bytes = File.ReadAllBytes(localPath);
                Texture2D tex = new Texture2D(1, 1, TextureFormat.RGB565, false);
                if (tex.LoadImage(bytes))
                {
                    _loaing.SetActive(false);
                    _noticImg.material.mainTexture = tex;
                    _noticImg.mainTexture = tex;
                    _noticImg.MakePixelPerfect();
                    _noticImg.gameObject.SetActive(true);

                    // Collider hangs below the image origin and spans the panel width. Example: a
                    // height of 800 gives center (0, -400) and size (panel width, 800).
                    _imgCol.center = new Vector2(0, -_noticImg.height / 2f);
                    _imgCol.size = new Vector2(_scroll.panel.width, _noticImg.height);
                }
                else
                {
                    UnityEngine.Object.Destroy(tex);
                    File.Delete(localPath);
                }

                // Scrolling is enabled only when the image is at least as tall as the panel;
                // spring and clip offset are reset so the view starts from a fixed position.
                _scroll.enabled = (_noticImg.height >= _scroll.panel.height);
                _scroll.DisableSpring();
                _scroll.transform.localPosition = new Vector3(0, 53, 0);
                _scroll.panel.clipOffset = new Vector2(0, 0);
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ex.Message);
                Logger.LogError(ex.StackTrace);
            }
        }
        else
        {
            // Seconds to wait: 보정dt once uploadProgress is above zero, 재요청dt while it stays at
            // zero.
            int 보정dt = 15;
            int 재요청dt = 2;

            WWW www = null;
            // Each pass makes a new request; a null www after a pass means it timed out and is
            // retried.
            while (www == null) // on error
            {
                // Stops retrying once the popup object is gone or inactive, which leaves www null
                // so nothing is delivered.
                if (!gameObject || gameObject.activeSelf == false)
                {
                    break;
                }

                Logger.Log("NoticePopup www retry");
                www = new WWW(url);
                float timeOut = 0f;
                float lastTimeOut = 0f;
                Logger.Log("NoticePopup uploadProgress = " + www.uploadProgress);

                // Runs once per frame until the request finishes or reports an error; an error
                // ends the loop with www still set.
                while (!www.isDone && string.IsNullOrEmpty(www.error))
                {
                    // 이상하게 progress가 0으로 나오면 timeout으로 간주, 너무 빨리 실패처리가 뜨지 않도록 함 (해외서버)
                    if (www.uploadProgress == 0)
                    {
                        // Example: on the first attempt a request whose uploadProgress stays 0 is
                        // dropped after about 2 seconds of frames.
                        if (timeOut < 재요청dt)
                        {
                            timeOut += Time.deltaTime;
                            yield return 0;

                            continue;
                        }

                        Logger.Log("NoticePopup www.progress = 0 break;");
                        www.Dispose();
                        www = null;
                        break;
                    }

                    // measure for www.progress
                    if (lastTimeOut < 보정dt)
                    {
                        lastTimeOut += Time.deltaTime;
                        yield return 0;

                        continue;
                    }

                    // Otherwise the request gets up to 15 seconds in total before it is dropped
                    // and retried.
                    Logger.Log("NoticePopup www.progress = 1 break;");
                    www.Dispose();
                    www = null;
                    break;
                }

                // The zero-progress wait grows per attempt and cycles 2, 3, 4, 2, 3, ... seconds.
                재요청dt += 1;
                if (재요청dt == 5)
                {
                    재요청dt = 2;
                }
            }

            // Lets the finished request be read below; a null www only waits one frame.
            yield return www;

            if (www != null)
            {
                Logger.Log("NoticePopup www != null www.error = " + www.error + " www.progress = " + www.progress);
                if ((www.error == null || www.error == string.Empty) && www.progress == 1)
                {
                    completed(www);
                }
                else
                {
                    www.Dispose();
                    www = null;
                    StopCoroutine("_DownloadNoticeImg");
                    // An error or incomplete result restarts the whole load through PutImage.
                    PutImage(url, llNoticeSeq);
                }
            }
        }
    }

    /// <summary>
    /// Takes the head notice and either skips it through CheckNextPopup or opens it after delay
    /// seconds.
    /// </summary>
    public void PopNotice(float delay = 0.0f)
    {
        _eventNoticePopup = false;
        Logger.Log("PopNotice");
        _linkUrl = string.Empty;

        if (!hasMoreNotices)
        {
            Logger.Log("empty notice");
            _info = null;

            return;
        }

        // Textures made with new Texture2D at runtime have an empty name, so only the previously
        // loaded image is destroyed and named textures are kept.
        Texture tex = _noticImg.mainTexture;
        if (tex)
        {
            if (tex.name.Length == 0) //load from resource.
            {
                UnityEngine.Object.Destroy(tex);
            }
        }

        _noticImg.gameObject.SetActive(false);

        LOBBY_NOTICEINFO notice = _info.noticeList.First.Value;
        Logger.Log("notice.isAlways = " + notice.isAlways);
        // Non-repeating notices are recorded the moment they open, so they appear once and show no
        // checkbox; repeating notices get an unchecked "hide today" checkbox.
        if (notice.isAlways == false)
        {
            if (IsOneTimeNotice(notice.llNoticeSeq))
            {
                CheckNextPopup();
                return;
            }

            SetOneTimeNotice(notice.llNoticeSeq, true);          // block next popup
            _exposeCheck.gameObject.SetActive(false);
        }
        else
        {
            if (IsExpiredNotice(notice.llNoticeSeq))
            {
                CheckNextPopup();
                return;
            }

            _exposeCheck.gameObject.SetActive(true);
            _exposeCheck.value = false;
        }
        
        LobbyUIControl.instance.SetInputEnabled(false, true);
        // Started on PopupManager, which keeps working while this popup's own GameObject is
        // inactive.
        PopupManager.instance.StartCoroutine(ShowNextPopup(delay));
    }

    /// <summary>
    /// Needs `_info` to hold at least one notice; the detail button appears only when that notice
    /// has strContent.
    /// </summary>
    public override void ShowPopup(Action completed = null, float completedDelay = 0f, bool needDayRefresh = false, bool ignoreAnim = false)
    {
        PopupManager.instance.AddEnablePopup(this);

        _popupTrans.parent = LobbyUIControl.instance._anchor;
        _popupTrans.localPosition = Vector3.zero;
        panel.depth = 50;

        // The scroll panel sits one depth above the popup panel (51 over 50) so the image draws on
        // top.
        _scroll.panel.depth = panel.depth + 1;

        gameObject.SetActive(true);
        _loaing.SetActive(true);
        _popup.SetActive(true);
        close = false;

        this.needDayRefresh = needDayRefresh;

        LOBBY_NOTICEINFO info = _info.noticeList.First.Value;
        _detailButton.SetActive(!String.IsNullOrEmpty(info.strContent));

        if (_popupAni)
        {
            AnimationClip clip = _popupAni.GetClip("popup_appear");
            if (clip)
            {
                _popupAni.Play(clip.name);
            }
            else
            {
                _popupAni.Play();
            }
        }

        StartCoroutine(ShowAction(completed, completedDelay));
    }

    /// <summary>
    /// Cache location is temporaryCachePath/notice_imgs/&lt;sequence&gt;/&lt;text after the last
    /// '/'&gt;. Example: a URL ending in "/b.png" for sequence 42 maps to notice_imgs/42/b.png.
    /// </summary>
    public void PutImage(string url, long llNoticeSeq)
    {
        Logger.Log("PutImage url =" + url + ", llNoticeSeq = " + llNoticeSeq);

        if (url == null)
        {
            Logger.Log("NoticePopup.PutImage : Image URL is null.");
            return;
        }

        string fileName = url.Substring(url.LastIndexOf("/") + 1);
        Logger.Log("fileName =  " + fileName);

        // http://answers.unity3d.com/questions/200350/iphone-asset-bundles-in-persistent-data-vs-temporar.html
        // http://answers.unity3d.com/questions/201099/is-it-possible-to-protect-assets-in-a-bundle-from-h.html
        // http://answers.unity3d.com/questions/1142274/question-about-cropping-an-image-from-where-somewh.html
        string cachedPath = Application.temporaryCachePath + "/" + NOTICE_IMG_PATH + "/" + llNoticeSeq.ToString();
        var info = new DirectoryInfo(cachedPath);

        string localPath = cachedPath + "/" + fileName;
        Logger.Log("localPath =  " + localPath);

        // A failed directory creation is only logged, and the download still starts.
        try
        {
            if (!info.Exists)
            {
                info.Create();
            }
        }
        catch (Exception ex)
        {
            Logger.LogWarning(ex.Message);
            Logger.LogError(ex.StackTrace);
        }

        // The handle is stored so closing can stop the download before it finishes.
        _downloadRoutine = StartCoroutine(_DownloadNoticeImg(url, llNoticeSeq, localPath, (www) =>
        {
            Logger.Log("PutImage www.progress = " + www.progress +  " www.error = " + www.error);
            if (www.error == null || www.error == string.Empty)
            {
                if (www.progress == 1)
                {
                    try
                    {
                        Texture2D tex = new Texture2D(1, 1, TextureFormat.RGB565, false);
                        bool ok = tex.LoadImage(www.bytes);
                        if (ok == true)
                        {
                            Logger.Log("PutImage LoadImage tex.width = " + tex.width + " tex.height = " + tex.height);

                            // An 8x8 result is treated as blank; it is destroyed and the loading
                            // indicator and scroll setup are left untouched.
                            if (tex.width == 8 && tex.height == 8) // blank image
                            {
                                UnityEngine.Object.Destroy(tex);
                                return;
                            }

                            _loaing.SetActive(false);
                            _noticImg.material.mainTexture = tex;
                            _noticImg.mainTexture = tex;
                            _noticImg.MakePixelPerfect();
                            _noticImg.gameObject.SetActive(true);

                            _imgCol.center = new Vector2(0, -_noticImg.height / 2f);
                            _imgCol.size = new Vector2(_scroll.panel.width, _noticImg.height);

                            // Saved only after a successful decode, so the next open of this
                            // notice takes the cache path.
                            File.WriteAllBytes(localPath, www.bytes);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogWarning(ex.Message);
                        Logger.LogError(ex.StackTrace);
                    }
                }
            }

            _scroll.enabled = (_noticImg.height >= _scroll.panel.height);
            _scroll.DisableSpring();
            _scroll.transform.localPosition = new Vector3(0, 53, 0);
            _scroll.panel.clipOffset = new Vector2(0, 0);
        }));
    }

    /// <summary>
    /// Opens a single event image with no link, clearing `_linkUrl` so the detail button cannot
    /// open a stale URL.
    /// </summary>
    public void ShowPopupImage(string imageUrl, long llNoticeSeq)
    {
        _linkUrl = string.Empty;

        Texture tex = _noticImg.mainTexture;
        if (tex)
        {
            if (tex.name.Length == 0) //load from resource.
            {
                UnityEngine.Object.Destroy(tex);
            }
        }

        _noticImg.gameObject.SetActive(false);
        _exposeCheck.gameObject.SetActive(false);

        LobbyUIControl.instance.SetInputEnabled(false, true);
        ShowPopupImage(() =>
        {
            LobbyUIControl.instance.SetInputEnabled(true, true);
            PutImage(imageUrl, llNoticeSeq);
        }, false);
    }

    /// <summary>
    /// Same as ShowPopupImage but keeps linkUrl for OnDetailButtonClicked and shows the detail
    /// button.
    /// </summary>
    public void ShowPopupImageLink(string imageUrl, string linkUrl, long llNoticeSeq)
    {
        _linkUrl = linkUrl;

        Texture tex = _noticImg.mainTexture;
        if (tex)
        {
            if (tex.name.Length == 0) //load from resource.
            {
                UnityEngine.Object.Destroy(tex);
            }
        }

        _noticImg.gameObject.SetActive(false);
        _exposeCheck.gameObject.SetActive(false);

        LobbyUIControl.instance.SetInputEnabled(false, true);
        ShowPopupImage(() =>
        {
            LobbyUIControl.instance.SetInputEnabled(true, true);
            PutImage(imageUrl, llNoticeSeq);
        }, true);
    }

    /// <summary>
    /// Event-image variant of ShowPopup; it does not read `_info` and marks the popup as an event
    /// popup.
    /// </summary>
    public void ShowPopupImage(Action completed = null, bool linkUrl = false)
    {
        _eventNoticePopup = true;

        PopupManager.instance.AddEnablePopup(this);

        _popupTrans.parent = LobbyUIControl.instance._anchor;
        _popupTrans.localPosition = Vector3.zero;
        panel.depth = 50;

        _scroll.panel.depth = panel.depth + 1;

        close = false;
        gameObject.SetActive(true);
        _loaing.SetActive(true);
        _popup.SetActive(true);

        _detailButton.SetActive(linkUrl);

        if (_popupAni)
        {
            AnimationClip clip = _popupAni.GetClip("popup_appear");
            if (clip)
            {
                _popupAni.Play(clip.name);
            }
            else
            {
                _popupAni.Play();
            }
        }

        StartCoroutine(ShowAction(completed, 0.0f));
    }

    /// <summary>
    /// Closes the current notice and advances the queue; the event and inactive cases only request
    /// the daily event when no queue remains.
    /// </summary>
    public override void OnClosePopupButtonClicked()
    {
        Logger.Log("OnClosePopupButtonClicked");

        if (_eventNoticePopup == true)
        {
            base.OnClosePopupButtonClicked();

            if (!hasMoreNotices)
            {
                // 미니게임만 선택하고 돌아가는 경우를 위해 마지막에 요청 추가를 했\는데
                // 이로인해 공지가 열려있는 상태의 이벤트 요청이 안될 수 있어
                // 중복호출을 둬야할 듯 해서 요청하도록한다.
                LPPopupController.instance.RequestDailyEvent();
            }

            return;
        }

        // Reached from CheckNextPopup when the last notices were all skipped and no popup was
        // opened.
        if (gameObject.activeSelf == false)
        {
            if (!hasMoreNotices)
            {
                // 미니게임만 선택하고 돌아가는 경우를 위해 마지막에 요청 추가를 했\는데
                // 이로인해 공지가 열려있는 상태의 이벤트 요청이 안될 수 있어
                // 중복호출을 둬야할 듯 해서 요청하도록한다.
                LPPopupController.instance.RequestDailyEvent();
            }

            return;
        }

        // Stops a download still in flight so it cannot fill the next notice's image.
        if (_downloadRoutine != null)
        {
            StopCoroutine(_downloadRoutine);   // blank issue
            _downloadRoutine = null;
        }
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
        _popup.SetActive(false);

        // Removing the head makes the next notice current; the guard covers a close with no queue.
        if (_info != null)
        {
            _info.noticeList.RemoveFirst();
        }

        PopupManager.instance.RemoveEnablePopup(this);

        // The next notice opens after 0.3 seconds; otherwise the popup is parked off screen under
        // the popup root and the daily event is requested.
        if (hasMoreNotices)
        {
            PopNotice(0.3f);
        }
        else
        {
            close = false;
            gameObject.SetActive(false);
            _popupTrans.parent = PopupManager.instance.popupTrs;
            this.gameObject.transform.localPosition = new Vector3(0f, 1200f, 0f);
            _info = null;
            LPPopupController.instance.RequestDailyEvent();
        }
    }

    /// <summary>
    /// Reads the head notice after the delay, so the queue must not be emptied while it waits.
    /// </summary>
    private IEnumerator ShowNextPopup(float delay)
    {
        yield return new WaitForSeconds(delay);

        var notice = _info.noticeList.First.Value;
        Logger.Log("ShowNextPopup");
        ShowPopup(() =>
        {
            LobbyUIControl.instance.SetInputEnabled(true, true);
            PutImage(notice.strUrl, notice.llNoticeSeq);
        }, 0.1f);
    }

    /// <summary>
    /// Drops a notice that must not be shown and tries the next one.
    /// </summary>
    private void CheckNextPopup()
    {
        Logger.Log("CheckNextPopup");
        _info.noticeList.RemoveFirst();
        if (hasMoreNotices)
        {
            PopNotice();
        }
        else
        {
            _info = null;
            // `_info` is cleared first, so the close path sees no more notices and requests the
            // daily event.
            OnClosePopupButtonClicked();
        }
    }

    /// <summary>
    /// Records or clears today's hide for the current notice from the checkbox value.
    /// </summary>
    public void SelectExposeButton()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (!hasMoreNotices)
        {
            _info = null;
            return;
        }

        // Acts only inside a toggle notification, where UIToggle.current is set.
        if (UIToggle.current)
        {
            LOBBY_NOTICEINFO notice = _info.noticeList.First.Value;
            SetExpiredSequence(notice.llNoticeSeq, _exposeCheck.value);
        }
    }

    /// <summary>
    /// Opens the event link when one was given, else the current notice's strContent.
    /// </summary>
    public void OnDetailButtonClicked()
    {
        Logger.Log("OnDetailButtonClicked");

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        // block multi touch
        if (gameObject.activeSelf == false)
        {
            return;
        }

        // `_linkUrl` is set only by ShowPopupImageLink and is cleared by every other show path.
        if (_linkUrl != string.Empty)
        {
            Application.OpenURL(_linkUrl);
        }
        else
        {
            LOBBY_NOTICEINFO notice = _info.noticeList.First.Value;

            if (notice.strContent != string.Empty)
            {
                Application.OpenURL(notice.strContent);
            }
        }
    }
}
