using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Downloads a MUL (see UDownloadList) and the items it lists into the cache under
/// temporaryCachePath/Caramel/. Items needed up to the player's last unlocked chapter are fetched
/// now; the rest are handed to LPSimpleDownload through GetLateDownloadList. Driven by
/// UpdateDownload once a frame; the completer runs when every item is in the cache, and on a
/// failure LastError is set instead.
/// </summary>
public class UDownloadWrap
{
    public int _downloadCount { get { return UDownload._count; } set { UDownload._count = value; } }
    public int _downloadRetries { get { return UDownload._retries; } set { UDownload._retries = value; } }
    public float _timeOut { get { return UDownload._timeOut; } set { UDownload._timeOut = value; } }

    public Action<WWW> onSingleWWWErr;

    public string LastError { get; private set; }

    string _cacheRoot;
    string _mulName;
    string _baseUrl;
    UDownload _mul;
    WWW _mulWWW;
    Action<WWW> _completer;
    Action<string, object> _loader;

    int _lastUnlockStage;
    UDownloadList _list;
    List<UDownloadList.Item> _waiting = new List<UDownloadList.Item>();
    Dictionary<UDownload, UDownloadList.Item> _running = new Dictionary<UDownload, UDownloadList.Item>();
    List<UDownloadList.Item> _late = new List<UDownloadList.Item>();
    int _total;
    int _done;

    public UDownloadWrap()
    {
        LastError = string.Empty;
    }

    string cacheRoot
    {
        get
        {
            if (_cacheRoot == null)
            {
                _cacheRoot = Application.temporaryCachePath + "/Caramel/";
            }
            return _cacheRoot;
        }
    }

    public float downloadProgress
    {
        get { return _total == 0 ? (_list == null && _mul == null ? 1f : 0f) : (float)_done / _total; }
    }

    public void SetUserLastUnlockStage(int idx)
    {
        _lastUnlockStage = idx;
    }

    /// <summary>
    /// Starts on the MUL at path + mul, or on the copy in localPath when one is given.
    /// </summary>
    public void DownloadMUL(string path, string mul, Action<WWW> completer, Action<string, object> loader, string localPath = null)
    {
        CancelDownloads();
        LastError = string.Empty;
        _mulName = mul;
        _completer = completer;
        _loader = loader;
        _baseUrl = path;
        if (localPath != null)
        {
            string dir = localPath.StartsWith("file://") ? localPath.Substring("file://".Length) : localPath;
            SetList(File.ReadAllText(dir + mul));
        }
        else
        {
            _mul = new UDownload(path + mul);
            _mul.Start();
        }
    }

    void SetList(string text)
    {
        _list = new UDownloadList(text, _baseUrl, cacheRoot);
        _late.Clear();
        _waiting.Clear();
        foreach (UDownloadList.Item item in _list.items)
        {
            if (item.isCached)
            {
                continue;
            }
            if (item._priority > _lastUnlockStage)
            {
                _late.Add(item);
            }
            else
            {
                _waiting.Add(item);
            }
        }
        _total = _waiting.Count;
        _done = 0;
    }

    public void CancelDownloads()
    {
        if (_mul != null)
        {
            _mul.Stop();
            _mul = null;
        }
        foreach (UDownload d in _running.Keys)
        {
            d.Stop();
        }
        _running.Clear();
        _waiting.Clear();
        _list = null;
        _total = 0;
        _done = 0;
    }

    /// <summary>
    /// True while work goes on; false once it is finished or has failed (then LastError is set).
    /// </summary>
    public bool UpdateDownload()
    {
        try
        {
            if (_mul != null)
            {
                _mul.Update(onSingleWWWErr);
                if (_mul.state == UDownload.State.Error)
                {
                    LastError = _mul.error;
                    _mul = null;
                    return false;
                }
                if (_mul.state != UDownload.State.Done)
                {
                    return true;
                }
                _mulWWW = _mul.www;
                _mul = null;
                Directory.CreateDirectory(cacheRoot);
                File.WriteAllBytes(cacheRoot + _mulName, _mulWWW.bytes);
                SetList(System.Text.Encoding.UTF8.GetString(_mulWWW.bytes));
            }
            if (_list == null)
            {
                return false;
            }

            while (_running.Count < UDownload._count && _waiting.Count > 0)
            {
                UDownloadList.Item item = _waiting[0];
                _waiting.RemoveAt(0);
                UDownload d = new UDownload(item._baseUrl + item._path + ".bytes.unity3d");
                d.Start();
                _running.Add(d, item);
            }

            foreach (UDownload d in new List<UDownload>(_running.Keys))
            {
                d.Update(onSingleWWWErr);
                if (d.state == UDownload.State.Error)
                {
                    LastError = d.error;
                    CancelDownloads();
                    return false;
                }
                if (d.state == UDownload.State.Done)
                {
                    UDownloadList.Item item = _running[d];
                    _running.Remove(d);
                    UDownload.ExtraZipFileToLocal(d.www.bytes, item, null);
                    d.Stop();
                    UDownloadList._history[item._path] = item;
                    _done++;
                    if (_loader != null)
                    {
                        _loader(item._path, null);
                    }
                }
            }

            if (_running.Count > 0 || _waiting.Count > 0)
            {
                return true;
            }
            _list = null;
        }
        catch (Exception e)
        {
            LastError = e.Message;
            CancelDownloads();
            return false;
        }

        if (_completer != null)
        {
            _completer(_mulWWW);
        }
        return false;
    }

    /// <summary>
    /// Items of the last MUL that are needed only beyond the player's last unlocked chapter.
    /// </summary>
    public List<UDownloadList.Item> GetLateDownloadList()
    {
        return new List<UDownloadList.Item>(_late);
    }

    /// <summary>
    /// Every file in the cached items.
    /// </summary>
    public List<string> GetAllPath()
    {
        List<string> ret = new List<string>();
        foreach (UDownloadList.Item item in UDownloadList._history.Values)
        {
            if (item.isCached)
            {
                ret.AddRange(Directory.GetFiles(item._cachePath, "*", SearchOption.AllDirectories));
            }
        }
        return ret;
    }

    /// <summary>
    /// Local path of a resource (e.g. "AssetBundles/MapData/LPMapFiles.prefab"): the file in the
    /// cached item that holds it, else where it would be under the cache root.
    /// </summary>
    public string GetCachePath(string strPath)
    {
        foreach (UDownloadList.Item item in UDownloadList._history.Values)
        {
            string file = Path.Combine(item._cachePath, strPath);
            if (File.Exists(file))
            {
                return file;
            }
        }
        return cacheRoot + strPath;
    }

    /// <summary>
    /// Drops the cached item that holds the file, so it is fetched again.
    /// </summary>
    public void ClearCachePath(string strPath)
    {
        foreach (UDownloadList.Item item in new List<UDownloadList.Item>(UDownloadList._history.Values))
        {
            if (strPath.StartsWith(item._cachePath + "/") && Directory.Exists(item._cachePath))
            {
                Directory.Delete(item._cachePath, true);
                UDownloadList._history.Remove(item._path);
                return;
            }
        }
        if (File.Exists(strPath))
        {
            File.Delete(strPath);
        }
    }
}
