using UnityEngine;
using System;
using System.IO;
using System.IO.Compression;

/// <summary>
/// One file fetched through WWW, with retries and a stall time-out.
/// </summary>
public class UDownload
{
    public enum State
    {
        Ready,
        Download,
        Done,
        Error,
    }

    public static int _count = 4;           // transfers running at once
    public static int _retries = 10;        // tries of one file before it fails
    public static float _timeOut = 60f;     // seconds without progress before a try is dropped

    public string url { get; private set; }
    public State state { get; private set; }
    public WWW www { get; private set; }
    public string error { get; private set; }

    int _tries;
    float _progress;
    float _time;

    public UDownload(string url)
    {
        this.url = url;
        state = State.Ready;
    }

    public void Start()
    {
        _tries++;
        www = new WWW(url);
        _progress = 0;
        _time = Time.realtimeSinceStartup;
        state = State.Download;
    }

    /// <summary>
    /// Moves the transfer on; a failed try starts again until _retries tries have failed.
    /// onErr gets each failed WWW.
    /// </summary>
    public void Update(Action<WWW> onErr)
    {
        if (state != State.Download)
        {
            return;
        }
        string err = null;
        if (www.isDone)
        {
            if (string.IsNullOrEmpty(www.error))
            {
                state = State.Done;
                return;
            }
            err = www.error;
        }
        else if (www.progress != _progress)
        {
            _progress = www.progress;
            _time = Time.realtimeSinceStartup;
        }
        else if (Time.realtimeSinceStartup - _time >= _timeOut)
        {
            err = "timeout";
        }
        if (err == null)
        {
            return;
        }
        if (onErr != null)
        {
            onErr(www);
        }
        Stop();
        if (_tries >= _retries)
        {
            error = err;
            state = State.Error;
        }
    }

    public void Stop()
    {
        if (www != null)
        {
            www.Dispose();
            www = null;
        }
        state = State.Ready;
    }

    /// <summary>
    /// Unpacks the zip archive held by the asset into the item's cache folder.
    /// </summary>
    public static void ExtraZipFileToLocal(TextAsset asset, UDownloadList.Item item, Action<string> onFile)
    {
        ExtraZipFileToLocal(asset.bytes, item, onFile);
    }

    public static void ExtraZipFileToLocal(byte[] bytes, UDownloadList.Item item, Action<string> onFile)
    {
        // Unpacked beside the folder first, so the folder exists only once it is complete.
        string temp = item._cachePath + ".part";
        if (Directory.Exists(temp))
        {
            Directory.Delete(temp, true);
        }
        using (ZipArchive zip = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read))
        {
            zip.ExtractToDirectory(temp, true);
            if (onFile != null)
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    onFile(entry.FullName);
                }
            }
        }
        if (Directory.Exists(item._cachePath))
        {
            Directory.Delete(item._cachePath, true);
        }
        Directory.Move(temp, item._cachePath);
    }
}
