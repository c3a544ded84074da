/*
 * Downloads update bundles in priority order and unpacks them into the local cache. StartDownload
 * moves items at or below a priority threshold out of totalItems into a sorted queue of SimpleJob
 * objects, skipping any whose cache directory already exists, then starts a once-per-second
 * CheckDownload poll. On each tick, CheckDownload starts at most one job while fewer than
 * UDownload._count are running. It finishes completed jobs through SimpleJob.Done and returns
 * failed, stalled or network-interrupted jobs to the queue. When the queue drains on a local area
 * network, the threshold is raised and the next band of items is queued.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LPSimpleDownload : MonoBehaviour
{
    /// <summary>
    /// One bundle download. Start opens the request and Process is polled while it runs. Done ends
    /// it on success, and Stop ends it on failure or stall, resetting it to Ready so Start can run
    /// again later.
    /// </summary>
    public class SimpleJob
    {
        string _url;
        UDownloadList.Item _item;
        float _time;
        int _retries;

        public WWW www { get; private set; }

        public UDownload.State state { get; private set; }

        public float progress { get; private set; }

        public int priority { get; private set; }

        public SimpleJob(UDownloadList.Item item)
        {
            _item = item;
            // The URL is the base URL plus the last segment of the cache path with
            // ".bytes.unity3d" appended; a cache path ending in "ui" gives baseUrl +
            // "ui.bytes.unity3d".
            _url = item._baseUrl + System.IO.Path.GetFileName(item._cachePath) + ".bytes.unity3d";

            state = UDownload.State.Ready;            
            priority = item._priority;
        }

        public void Start()
        {
            www = new WWW(_url);
            state = UDownload.State.Download;
            // _time marks the last moment progress changed, and Process measures stalls from it.
            _time = Time.realtimeSinceStartup;
        }

        /// <summary>
        /// Returns true while the download is moving and false when it has stalled or is not in the
        /// Download state. A stall is progress above zero that has not changed for
        /// UDownload._timeOut seconds of real time, so a request that never reports any progress is
        /// not timed out here.
        /// </summary>
        public bool Process()
        {
            if (state == UDownload.State.Download)
            {
                if (progress != www.progress)
                {
                    progress = www.progress;
                    _time = Time.realtimeSinceStartup;
                }
                else if ((progress > 0) && (Time.realtimeSinceStartup - _time >= UDownload._timeOut))
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        public bool isDone()
        {
            return ((www != null) && (www.isDone));
        }

        public bool isError()
        {
            // Reads www, so it is called only for a job whose isDone is true.
            return !string.IsNullOrEmpty(www.error);
        }

        public void Stop()
        {
            // WWW对象释放
            if (www != null)
            {
                www.Dispose();
                www = null;
            }

            state = UDownload.State.Ready;
        }

        // 解压并开始缓存处理
        public void Done()
        {
            // The bundle's main asset holds zip data that UDownload.ExtraZipFileToLocal unpacks
            // for this item; Unload(false) frees the bundle but keeps the loaded asset alive.
            AssetBundle bundle = www.assetBundle;
            TextAsset asset = (TextAsset)bundle.mainAsset;
            if (asset != null) UDownload.ExtraZipFileToLocal(asset, _item, null);
            bundle.Unload(false);

            // 把更新记录缓存起来
            // 方便下次不联网直接读本地缓存。
            if (!UDownloadList._history.ContainsKey(_item._path))
            {
                UDownloadList._history.Add(_item._path, _item);
            }
            else
            {
                UDownloadList._history[_item._path] = _item;
            }
            www.Dispose();
        }
    }

    /// <summary>
    /// Items not yet queued. After each StartDownload call, only items above its threshold remain
    /// here, in ascending priority order.
    /// </summary>
    public List<UDownloadList.Item> totalItems;

    public static LPSimpleDownload instance
    {
        get;
        private set;
    }

    /// <summary>
    /// Threshold of the latest StartDownload call; CheckLocalAreaNetworkDownload adds 4 to it for
    /// the next band.
    /// </summary>
    private int _minPriprity; // 正在下载的最小优先级
    /// <summary>
    /// Queued jobs sorted by ascending priority, lowest first; _downloadingJobs holds the jobs with
    /// an open request.
    /// </summary>
    private List<SimpleJob> _jobs;
    private List<SimpleJob> _downloadingJobs;

    public LPSimpleDownload()
    {
        _jobs = new List<SimpleJob>();
        _downloadingJobs = new List<SimpleJob>();
    }

    private void Awake()
    {
        instance = this;
    }

    // 下载控制
    public void StartDownload(int minPriority = int.MaxValue)
    {
        // 启动更新，此时关闭资源检测开关
        CancelInvoke("CheckDownload");

        // Sorting first makes the loop take a prefix: with priorities [1, 2, 5] and minPriority 2,
        // items 1 and 2 leave the list and item 5 stays for a later band.
        totalItems.Sort(_ItemSorter);
        _minPriprity = minPriority;

        // 我们将下载队列中的东西提取出来，
        // 按照要下载的队列的优先级别进行排序
        for (int count = totalItems.Count, i = 0; i < count; i++)
        {
            // 小等于的优先级的先下载，大于的先按顺序放着
            if (totalItems[i]._priority <= minPriority)
            {
                // An existing cache directory means the item is already unpacked, so it is dropped
                // without a job.
                if (!System.IO.Directory.Exists(totalItems[i]._cachePath))
                {
                    SimpleJob task = new SimpleJob(totalItems[i]);
                    _jobs.Add(task);
                }

                // Stepping i and count back keeps the loop on the element that shifted into this
                // slot.
                totalItems.RemoveAt(i);
                i--;
                count--;
            }
        }

        if (_jobs.Count > 0)
        {
            // Jobs left from an earlier call may still be queued, so the whole queue is re-sorted.
            _jobs.Sort(_JobSorter);

            // 检查当前网络是否可达
            if (NetworkProxy.isNetWorkReachable())
            {
                InvokeRepeating("CheckDownload", 0, 1f);
            }
        }
        else
        {
            // 没有要下载的，直接判断下是否开启局域网下载检测
            CheckLocalAreaNetworkDownload();
        }
    }

    private int _ItemSorter(UDownloadList.Item a, UDownloadList.Item b)
    {
        return a._priority.CompareTo(b._priority);
    }

    private int _JobSorter(SimpleJob a, SimpleJob b)
    {
        return a.priority.CompareTo(b.priority);
    }

    /// <summary>
    /// Runs once per second through InvokeRepeating. countA follows the running-job count as jobs
    /// start and leave, keeping the loop bound in step with _downloadingJobs.
    /// </summary>
    private void CheckDownload()
    {
        int countA = _downloadingJobs.Count;

        // 无网络中断所有正在下载
        if (!NetworkProxy.isNetWorkReachable())
        {
            // Losing the network stops and requeues every running job but keeps polling, so
            // downloads resume on a later tick once the network returns.
            if (countA > 0)
            {
                for (int i = 0; i < countA; i++)
                {
                    SimpleJob job = _downloadingJobs[i];
                    job.Stop();
                    _jobs.Add(job);
                }

                _jobs.Sort(_JobSorter);

                _downloadingJobs.Clear();
                countA = 0;
            }
        }
        // 有网络，继续下载
        else
        {
            int countB = _jobs.Count;
            // Only one job starts per tick, taken from the front of the queue, which holds the
            // lowest priority value.
            if (countA < UDownload._count && countB > 0)
            {
                SimpleJob job = _jobs[0];
                _downloadingJobs.Add(job);
                _downloadingJobs.Sort(_JobSorter);
                _jobs.RemoveAt(0);

                job.Start();
                countA++;
            }

            if (countA > 0)
            {
                for (int i = 0; i < countA; i++)
                {
                    SimpleJob job = _downloadingJobs[i];

                    // 下载完成
                    if (job.isDone())
                    {
                        if (job.isError())
                        {
                            Logger.LogError("======下载失败======\n [url]" 
                                + job.www.url 
                                + "\n [error]" 
                                + job.www.error + "\n [network]" 
                                + SDK_IOS.GetNetworkStatus() + "\n [mobile_service_provider]" 
                                + SDK_IOS.GetMobileServiceProvider()
                                );

                            job.Stop();
                            _downloadingJobs.Remove(job);
                            _jobs.Add(job);

                            _jobs.Sort(_JobSorter);

                            // Removing the current element shifts the next one into index i, so i
                            // and countA both step back.
                            --i;
                            --countA;
                        }
                        else
                        {
                            job.Done();
                            _downloadingJobs.Remove(job);

                            --i;
                            --countA;
                        }
                    }
                    // 还在下载
                    else
                    {
                        // A stalled download is stopped and requeued behind any job with a lower
                        // priority value.
                        if (!job.Process())
                        {
                            // 中断下载，回到下载队列
                            job.Stop();
                            _downloadingJobs.Remove(job);
                            _jobs.Add(job);

                            _jobs.Sort(_JobSorter);

                            --i;
                            --countA;
                        }
                    }
                }
            }
            else
            {
                // 都下完了
                CancelInvoke("CheckDownload");
                // Reached when no job is running after the start step, normally because the queue
                // is empty; jobs that finish in the loop above are noticed on the following tick.
                CheckLocalAreaNetworkDownload();
            }
        }
    }

    /// <summary>
    /// Only on a local area network with items left does this queue the next band, raising the
    /// threshold by 4; for example, threshold 2 becomes 6. After the default int.MaxValue
    /// threshold, totalItems is empty, so the addition is not reached.
    /// </summary>
    private void CheckLocalAreaNetworkDownload()
    {
        if (NetworkProxy.isNetWorkReachable() && Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            if (totalItems.Count > 0)
            {
                StartDownload(_minPriprity + 4);
            }
        }
    }

    /// <summary>
    /// Returns false if any item with priority at or below minPriority is still unqueued, queued or
    /// downloading. Only the first element of each list is checked, which relies on the ascending
    /// order the download methods keep. Finished and already-cached items have left all three
    /// lists.
    /// </summary>
    public bool IsPriprityAllLoaded(int minPriority)
    {
        if (totalItems.Count > 0)
        {
            if (totalItems[0]._priority <= minPriority)
            {
                return false;
            }
        }
        if (_jobs.Count > 0)
        {
            if (_jobs[0].priority <= minPriority)
            {
                return false;
            }
        }
        if (_downloadingJobs.Count > 0)
        {
            if (_downloadingJobs[0].priority <= minPriority)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Polling stops while the app is paused and restarts on resume only if work is pending;
    /// CheckDownload itself deals with a missing network.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        int countA = _downloadingJobs.Count;
        int countB = _jobs.Count;
        if (countA > 0 || countB > 0)
        {
            if (pauseStatus)
            {
                CancelInvoke("CheckDownload");
            }
            else
            {
                InvokeRepeating("CheckDownload", 0f, 1f);
            }
        }
    }
}
