/*
 * A single LPDownload is kept across scene loads and exposed through a static instance. It
 * downloads a MUL listing through a UDownloadWrap, polls that download every frame in a coroutine,
 * and reports to the completion, progress and failure callbacks the caller supplies. Load turns a
 * resource type and a name into a file path inside the wrapper's cache and loads that file.
 * AssetBundles go into either a temporary or a permanent dictionary, and Lua files are read as raw
 * bytes. Map data comes from one LPMapFiles object, which is loaded lazily and instantiated once.
 * Temporary bundles are freed by Unload or UnloadAllAsset, and permanent bundles only by
 * UnloadAllAssetRestar.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 下载文件类
/// </summary>
public class LPDownload : MonoBehaviour
{
    /// <summary>
    /// 资源类型枚举
    /// </summary>
    public enum eResourceType
    {
        CHAPTER,        // 章节     Chapter/chapter{0}.png
        MAPDATA,        // 地图数据  MapData/{sceneName}.prefab
        LANGUAGE,//语言
        MAP,        // 卡片元素  Map/CardMap.prefab
        /// <summary>
        /// GetPath gives LUA paths no AssetBundles/ prefix, and Load reads them as raw bytes
        /// instead of as bundles.
        /// </summary>
        LUA,        // 脚本      LuaScripts/mainscene.lua
        FUNC_OPEN_IMG,  // 功能图标  FuncOpenImg/{0}.png
        ACTIVITY,       // 活动类     ActivityImg/{0}.png
        XML,              // 教程数据 TutorialData/{scene}.xml
    }

    /// <summary>
    /// 单例
    /// </summary>
    static LPDownload _instance = null;

    /// <summary>
    /// 下载包装类
    /// </summary>
    private UDownloadWrap _downloadwrap;

    /// <summary>
    /// 临时AssetBundle存储字典
    /// </summary>
    private Dictionary<string, AssetBundle> _dicTemporaryBundles;

    /// <summary>
    /// 永久AssetBundle存储字典
    /// </summary>
    private Dictionary<string, AssetBundle> _dicPermanentBundles;

    /// <summary>
    /// lua脚本数据存储字典
    /// </summary>
    private Dictionary<string, byte[]> _dicLuaBytes;

    /// <summary>
    /// 地图数据文件
    /// </summary>
    private LPMapFiles _mapfiles;

    /// <summary>
    /// 下载结束回调
    /// </summary>
    private Action<WWW> _completer;

    /// <summary>
    /// 下载中间回调
    /// </summary>
    private Action<string> _loader;

    /// <summary>
    /// 下载失败回调
    /// </summary>
    private Action<string, bool> _failer;

    /// <summary>
    /// This 30-second value is used only for Japanese, Korean and English system languages; Awake
    /// gives Chinese and Thai 60 seconds.
    /// </summary>
    private const float DOWNLOAD_TIMEOUT = 30f;
    /// <summary>
    /// 经过的时间
    /// </summary>
    private float elapsedTime = 0;

    /// <summary>
    /// 准备完成标记
    /// </summary>
    private bool _isDownloaded = false;

    /// <summary>
    /// Only the wrapper and the three caches are created here; Awake sets the wrapper's retry,
    /// timeout and error-hook settings afterwards.
    /// </summary>
    public LPDownload()
    {
        _downloadwrap = new UDownloadWrap ();
        _dicTemporaryBundles = new Dictionary<string, AssetBundle> ();
        _dicPermanentBundles = new Dictionary<string, AssetBundle> ();
        _dicLuaBytes = new Dictionary<string, byte[]> ();
    }
    /// <summary>
    /// 获取单例
    /// </summary>
    /// <value>The instance.</value>
    public static LPDownload instance
    {
        get
        {
            // _instance is set only in Awake, so this is null until an LPDownload has awoken, and
            // it holds the last one that awoke.
            return _instance;
        }
    }

    /// <summary>
    /// 是否下载完毕
    /// </summary>
    /// <value><c>true</c> if is downloaded; otherwise, <c>false</c>.</value>
    public bool isDownloaded
    {
        get
        {
            // DownloadCompleter sets this to true when the wrapper reports no error, and
            // DownloadMUL resets it to false each time it starts a download.
            return _isDownloaded;
        }
    }

    /// <summary>
    /// 获取下载进度
    /// </summary>
    /// <value>The download progress.</value>
    public float downloadProgress
    {
        get
        {
            return _downloadwrap.downloadProgress;
        }
    }

    /// <summary>
    /// 设置用户通关存档
    /// </summary>
    /// <param name="idx">Index.</param>
    public void SetUserLastUnlockStage(int idx)
    {
        _downloadwrap.SetUserLastUnlockStage(idx);

    }

    /// <summary>
    /// 获取后续阶段下载列表
    /// </summary>
    /// <returns>The late download list.</returns>
    public List<UDownloadList.Item> GetLateDownloadList()
    {
        return _downloadwrap.GetLateDownloadList();
    }



    /// <summary>
    /// 脚本初始化
    /// </summary>
    private void Awake()
    {
        //解决过场一闪而过的问题
        GameObject.DontDestroyOnLoad(this);

        // A later LPDownload overwrites this reference when it wakes.
        _instance = this;

        _downloadwrap._downloadCount = 4;           // 每秒N个文件的下载尝试
        _downloadwrap._downloadRetries = 10;      // 下载失败的次数
        // Only the listed languages change the timeout; every other language keeps the wrapper's
        // existing _timeOut value.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Japanese:
            case SystemLanguage.Korean:
            case SystemLanguage.English:
                _downloadwrap._timeOut = DOWNLOAD_TIMEOUT;
                break;
            case SystemLanguage.Chinese:
            case SystemLanguage.Thai:
                _downloadwrap._timeOut = 60f;           // 单文件下载失败的超时时间
                break;
            default :
                break;
        }

        // This hook only logs each failed request; it does not call the failure callback.
        _downloadwrap.onSingleWWWErr = OnSingleWWWErr;
    }

    /// <summary>
    /// 下载数据
    /// </summary>
    /// <param name="path">PATH.</param>
    /// <param name="mul">Mul.</param>
    /// <param name="completer">Completer.</param>
    /// <param name="loader">Loader.</param>
    /// <param name="failer">Failer.</param>
    public void DownloadMUL(string path, string mul,
                            Action<WWW> completer, Action<string> loader,
                            Action<string,bool> failer)
    {

        // Empty strings are rejected with a log before any state changes, so none of the callbacks
        // fire.
        if (path == string.Empty || mul == string.Empty)
        {
            Logger.LogError("LPDownload.DownloadUpdate path is empty.");
            return;
        }

        // 添加建议的子目录
        string strPath = path;
        // For example, with targetName "X", a path "base" becomes "base/AssetBundles/X/", while
        // "base/AssetBundles/X/" is used unchanged.
        if (strPath.EndsWith(UDownloadList.targetName + '/') == false)
        {
            strPath += "/AssetBundles/" + UDownloadList.targetName + "/";
        }

        // 先停下之前的下载
        _downloadwrap.CancelDownloads();
        // Earlier downloads are cancelled and the poller is stopped before the new callbacks
        // replace the old ones.
        base.StopCoroutine("CheckDownload");

        _completer = completer;
        _loader = loader;
        _failer = failer;

        string downloadPath = Application.temporaryCachePath + "/Caramel" + System.IO.Path.DirectorySeparatorChar;
        //本地资源存在
        string localPath;
        if (System.IO.File.Exists(downloadPath + mul))
        {
            Logger.Log("加载本地MUL  " + downloadPath);
            localPath = "file:///" + downloadPath;
            _downloadwrap.DownloadMUL(strPath, mul, DownloadCompleter, DownloadLoader, localPath);
        }
        else
        {
            Logger.Log("加载远程MUL  " + path);
            if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
                return;
            _downloadwrap.DownloadMUL(strPath, mul, DownloadCompleter, DownloadLoader);
        }

        // Both values are reset before the poller starts, so CheckDownload loops until this new
        // download completes or fails.
        elapsedTime = 0;
        _isDownloaded = false;

        base.StartCoroutine(CheckDownload());
    }

    /// <summary>
    /// 下载完成的处理方法
    /// </summary>
    /// <param name="www">Www.</param>
    private void DownloadCompleter(WWW www)
    {
        // The download counts as successful only when the wrapper's LastError is empty; any other
        // value goes to the failure branch.
        if (_downloadwrap.LastError == string.Empty)
        {
            // OnDownload完成
            _isDownloaded = true;

            // 我们在这里读取文件图片.
            if (Intro.instance.downloadStep == Intro.DownloadStep.RES
                    && _mapfiles == null)
            {
                // The map registry is loaded at most once, only during the RES step, as a
                // permanent bundle that the per-item Unload calls never release.
                GameObject go = LoadCreateBundleFromFile(GetPath(LPDownload.eResourceType.MAPDATA, "LPMapFiles"), true) as GameObject;
                // If the registry is missing, a dialog sends the player back to login; _completer
                // is not called, although _isDownloaded is already true.
                if (go == null)
                {
                    //强制进入流程关闭refer记录
                    TelbeRoSDKUtil.instance.PlatformBreakpoint("Game_Enter_Fail");

                    //获取下载包数据
                    var fileList = _downloadwrap.GetAllPath();
                    LPCommonDialog.ShowOkay(Localization.Get("lb_invalid_file"), () => LPCommon.instance.GotoLogin());
                    return;
                }
                // The prefab is instantiated so that LPMapFiles runs on a live object; Load then
                // reuses this cached component.
                go = GameObject.Instantiate(go) as GameObject;
                _mapfiles = go.GetComponent<LPMapFiles>();
                Logger.Log("MapFile is Loaded");
            }
            if (_completer != null)
            {
                _completer(www);
            }
        }
        else
        {
            if (_failer != null)
            {
                //强制进入流程关闭refer记录
                TelbeRoSDKUtil.instance.PlatformBreakpoint("Game_Enter_Fail");
            }
            // The second argument is false for an ordinary download failure; DiskFull passes true.
            if (_failer != null)
                _failer(Localization.Get("lb_download_fail03"),false);
            base.StopCoroutine("CheckDownload");
        }
    }

    /// <summary>
    /// 下载中间处理方法
    /// </summary>
    /// <param name="path">Path.</param>
    /// <param name="obj">Object.</param>
    private void DownloadLoader(string path, object obj)
    {
        if (_loader != null)
        {
            // Only the path is forwarded; the wrapper's object argument is dropped.
            _loader(path);
        }
    }

    /// <summary>
    /// 检查磁盘空间
    /// </summary>
    /// <returns><c>true</c>, if full was diskced, <c>false</c> otherwise.</returns>
    public bool DiskFull()
    {
        // Disk space is not measured here: the caller decides that the disk is full, and this
        // method only reports it, unless the download has already finished.
        if (isDownloaded == true)
        {
            return false;
        }
        if (_failer != null)
        {
            _failer(Localization.Get("lb_download_fail02"), true);
        }
        base.StopCoroutine("CheckDownload");
        return true;
    }

    /// <summary>
    /// 检测下载状态
    /// </summary>
    /// <returns>The download.</returns>
    private IEnumerator CheckDownload()
    {
        elapsedTime = 0;
        while (_isDownloaded == false)
        {
            // A false return with an empty LastError keeps the loop polling; the loop also ends
            // when DownloadCompleter sets _isDownloaded.
            if (_downloadwrap.UpdateDownload() == false && _downloadwrap.LastError != string.Empty)
            {
                if (_failer != null)
                {
                    _failer(Localization.Get("lb_download_fail03"), false);
                }
                yield break;
            }
            yield return null;
        }
        yield return null;
    }

    #region 对外访问接口
    /// <summary>
    /// 加载资源
    /// </summary>
    /// <returns>The load.</returns>
    /// <param name="type">Type.</param>
    /// <param name="strObjectName">String object name.</param>
    public object Load(LPDownload.eResourceType type, string strObjectName)
    {
        // For MAPDATA, strObjectName is a key passed to GetMapData; the bundle that is loaded is
        // always LPMapFiles.
        if (type == LPDownload.eResourceType.MAPDATA)
        {
            if (_mapfiles == null)
            {
                GameObject task = LoadCreateBundleFromFile(GetPath(type, "LPMapFiles"), true) as GameObject;
                if (task == null)
                {
                    LPCommonDialog.ShowOkay(Localization.Get("lb_invalid_file"), () => LPCommon.instance.GotoLogin());
                    return null;
                }
                task = GameObject.Instantiate(task) as GameObject;
                _mapfiles = task.GetComponent<LPMapFiles>();
            }
            if (_mapfiles != null)
            {
                return _mapfiles.GetMapData(strObjectName);
            }

            return null;
        }
        else if (type == LPDownload.eResourceType.MAP)
        {
            // Each call returns a fresh instance of the cached permanent prefab, and the caller
            // owns that copy.
            GameObject go = null;
            // A missing MAP bundle yields null, which is returned as it is.
            go = LoadCreateBundleFromFile(GetPath(type, strObjectName), true) as GameObject;
            if (go == null)
            {
                return null;
            }
            go = GameObject.Instantiate(go) as GameObject;
            return go;
        }
        else if (type == LPDownload.eResourceType.LUA)
        {
            // The Lua bytes are cached for the life of this component; no unload method clears
            // them.
            return LoadCreateLuaBytesFromFile(GetPath(type, strObjectName));
        }
        else if (type == LPDownload.eResourceType.LANGUAGE)
        {
            // LANGUAGE and XML bundles are temporary, so Unload with the same type and name
            // releases them.
            return LoadCreateBundleFromFile(GetPath(type, strObjectName), false);
        }
        else if (type == LPDownload.eResourceType.XML)
        {
            return LoadCreateBundleFromFile(GetPath(type, strObjectName), false);
        }
        else
        {
            // CHAPTER, FUNC_OPEN_IMG and ACTIVITY also use the default and load as temporary
            // bundles.
            return LoadCreateBundleFromFile(GetPath(type, strObjectName));
        }
    }

    /// <summary>
    /// 卸载资源
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="strObjectName">String object name.</param>
    public void Unload(LPDownload.eResourceType type, string strObjectName)
    {
        // GetPath builds the same path for the same type and name, so this matches the entry Load
        // created; permanent bundles and Lua bytes are not touched.
        UnloadAsset(GetPath(type, strObjectName));
    }
    #endregion

    #region 路径相关
    /// <summary>
    /// 获得路径
    /// </summary>
    /// <returns>The path.</returns>
    /// <param name="type">Type.</param>
    /// <param name="strObjectName">String object name.</param>
    private string GetPath(LPDownload.eResourceType type, string strObjectName)
    {

        string strPath = string.Empty;
        string SUB_DIRECTORY = "AssetBundles/";//汉字会导致打包出错
        string ASSET_EXTENSION = ".prefab";
        string IMG_EXTENSION = ".png";
        string TXT_EXTENSION = ".txt";
        string LUA_EXTENSION = ".lua";
        string XML_EXTENSION = ".xml";

        switch (type)
        {
            case LPDownload.eResourceType.CHAPTER:
                strPath = SUB_DIRECTORY + "Chapter/" + strObjectName + IMG_EXTENSION;
                break;
            case LPDownload.eResourceType.MAPDATA:
                strPath = SUB_DIRECTORY + "MapData/" + strObjectName + ASSET_EXTENSION;
                break;
            case LPDownload.eResourceType.LANGUAGE:
                strPath = SUB_DIRECTORY + "Localization/" + strObjectName + TXT_EXTENSION;
                break;
            case LPDownload.eResourceType.MAP:
                strPath = SUB_DIRECTORY + "Map/" + strObjectName + ASSET_EXTENSION;
                break;
            case LPDownload.eResourceType.LUA:
                strPath = "LuaScripts/" + strObjectName + LUA_EXTENSION;
                break;
            case LPDownload.eResourceType.FUNC_OPEN_IMG:
                strPath = SUB_DIRECTORY + "FuncOpenImg/" + strObjectName + IMG_EXTENSION;
                break;
            case LPDownload.eResourceType.ACTIVITY:
                strPath = SUB_DIRECTORY + "ActivityImg/" + strObjectName + IMG_EXTENSION;
                break;
            case LPDownload.eResourceType.XML:
                strPath = SUB_DIRECTORY + "TutorialData/" + strObjectName + XML_EXTENSION;
                break;
            default:
                // For an unlisted type, strPath stays empty, so the cache path of an empty
                // relative path is returned.
                Logger.Log("GetPath  no resourceType. type = " + type.ToString());
                break;
        }

        string filepath = "file://" + _downloadwrap.GetCachePath(strPath);
        Logger.Log("GetPath:" + filepath);
        return filepath;
    }
    #endregion

    /// <summary>
    /// 检查文件夹路径
    /// </summary>
    /// <returns><c>true</c>, if check path was gotten, <c>false</c> otherwise.</returns>
    /// <param name="strPath">String path.</param>
    private bool GetCheckPath(string strPath)
    {

        string strCheck = string.Empty;

        int nIndex = strPath.IndexOf("file://");

        Logger.Log("GetCheckPath:" + strPath);
        if (nIndex != -1)
        {
            strCheck = strPath.Substring(nIndex + 7);
            if (Application.platform == RuntimePlatform.OSXEditor)
            {
                // In the macOS editor, only the text after "c:" is checked, if that text is
                // present.
                nIndex = strCheck.IndexOf("c:");
                if (nIndex != -1)
                {
                    strCheck = strCheck.Substring(nIndex + 2);
                }
            }
            Logger.Log("strCheck:" + strPath);

            if (System.IO.File.Exists(strCheck))
            {
                Logger.Log("file found");
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// 指定的资源加载完成之后需要调用Unload方法，否则会造成资源泄漏
    /// </summary>
    /// <param name="path">Path.</param>
    private void UnloadAsset(string path)
    {
        Logger.Log("LPDownload.UnloadAsset");

        string PathMark = "file://";
        if (path.Contains(PathMark))
        {
            // The prefix is removed so the path matches the keys that LoadCreateBundleFromFile
            // stored without it.
            path = path.Substring(PathMark.Length);
        }

        AssetBundle bundle = null;
        if (_dicTemporaryBundles.TryGetValue(path, out bundle))
        {
            Logger.Log("LPDownload.UnloadAsset Unloaded");
            // Unload(false) frees the bundle but keeps objects already loaded from it.
            bundle.Unload(false);
            _dicTemporaryBundles.Remove(path);
        }
    }

    /// <summary>
    /// 卸载全部可以卸载的AssetBundle（GameObject的引用都会消失）
    /// </summary>
    public void UnloadAllAsset()
    {
        Logger.Log("LPDownload.UnloadAllAsset");
        foreach (string str in _dicTemporaryBundles.Keys)
        {
            Logger.Log("path = " + str);
            AssetBundle bundle = _dicTemporaryBundles[str];
            if (bundle != null)
            {
                // Unload(true) also destroys the objects loaded from each bundle, so references to
                // them become invalid.
                bundle.Unload(true);
            }
        }
        _dicTemporaryBundles.Clear();
    }

    /// <summary>
    /// 首次加载的不会被卸载的
    /// </summary>
    public void UnloadAllAssetRestar()
    {
        foreach (string str in _dicPermanentBundles.Keys)
        {
            Logger.Log("path = " + str);
            AssetBundle bundle = _dicPermanentBundles[str];
            if (bundle != null)
            {
                // The permanent bundles, which hold the map registry and map prefabs, are
                // destroyed together with their loaded objects.
                bundle.Unload(true);
            }
        }
        _dicPermanentBundles.Clear();
    }

    /// <summary>
    /// 获取携带有效验证的cache完整目录
    /// </summary>
    /// <returns>The cached file path.</returns>
    /// <param name="strPath">String path.</param>
    public string GetCachedFilePath(string strPath)
    {
        // This returns a plain file-system path, or null when the file is not on disk.
        if (!GetCheckPath(strPath))
        {
            Logger.LogWarning("LPDownload.LoadCreateFromFile() GetCheckPath() is failed. path = " + strPath);
            return null;
        }

        string PathMark = "file://";
        if (strPath.Contains(PathMark))
        {
            strPath = strPath.Substring(PathMark.Length);
        }

        return strPath;
    }
    /// <summary>
    /// 从硬盘上加载文件
    /// </summary>
    /// <returns>The create from file.</returns>
    /// <param name="strPath">String path.</param>
    /// <param name="dontUnload">If set to <c>true</c> dont unload.</param>
    private UnityEngine.Object LoadCreateBundleFromFile(string strPath, bool dontUnload = false)
    {
        strPath = GetCachedFilePath(strPath);
        if (strPath == null)
        {
            return null;
        }

        // Each lookup checks only the dictionary that matches dontUnload, so an entry in the other
        // dictionary is not found.
        if (!dontUnload && _dicTemporaryBundles.ContainsKey(strPath))
        {
            Logger.LogWarning("LPDownload.LoadCreateFromFile() asset already loaded!!!");
            return _dicTemporaryBundles[strPath].mainAsset;
        }

        if (dontUnload && _dicPermanentBundles.ContainsKey(strPath))
        {
            Logger.LogWarning("LPDownload.LoadCreateFromFile() asset already loaded!!!");
            return _dicPermanentBundles[strPath].mainAsset;
        }

        Logger.Log("AssetBundle.CreateFromFile  " + strPath);
        AssetBundle bundle = AssetBundle.LoadFromFile(strPath);
        // When the file does not load as a bundle with a main asset, the wrapper clears that
        // cached file and the caller gets null.
        if (bundle == null || bundle.mainAsset == null)
        {
            // 清除存储的文件数据
            _downloadwrap.ClearCachePath(strPath);
            Logger.Log("LPDownload.LoadCreateFromFile() assetBundle or mainAsset is null");
            return null;
        }
        if (dontUnload)
        {
            _dicPermanentBundles[strPath] = bundle;
        }
        else
        {
            _dicTemporaryBundles[strPath] = bundle;
        }

        return bundle.mainAsset;
    }

    private byte[] LoadCreateLuaBytesFromFile(string strPath)
    {
        strPath = GetCachedFilePath(strPath);
        if (strPath == null)
        {
            return null;
        }
        if (!_dicLuaBytes.ContainsKey(strPath))
        {
            // The whole file is read on first use; later calls return the same array instance.
            _dicLuaBytes.Add(strPath, System.IO.File.ReadAllBytes(strPath));
        }

        return _dicLuaBytes[strPath];
    }

    /// <summary>
    /// 当单个资源下载出现错误时的回调
    /// </summary>
    /// <param name="www">Www.</param>
    private void OnSingleWWWErr(WWW www)
    {

        if (www != null)
        {
            // Only the URL, the error, the network status and the carrier are logged; the download
            // flow is not changed.
            Logger.LogError("======下载失败======\n"
            + " [url]" + www.url
            + "\n [error]" + www.error
            + "\n [network]" + SDK_IOS.GetNetworkStatus()
            + "\n [mobile_service_provider]" + SDK_IOS.GetMobileServiceProvider());
        }
    }

}
