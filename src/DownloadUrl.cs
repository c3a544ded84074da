/*
 * Fetches images by URL into UITexture targets and caches them on disk per user key, with the
 * Versioning store recording which URL each cached file came from. Download first detaches the
 * sprite from other pending URLs. It then either shows a valid cached file at once or queues a
 * PhotoInfo under its URL and starts the _Download coroutine. The _latch flag keeps one coroutine
 * draining _pendingTasks at a time. It serves each task from the cache file when one exists,
 * otherwise from the network, then writes the file and updates Versioning, saving once when the
 * queue is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class DownLoadUrl : MonoBehaviour 
{
	/// <summary>
	/// One queued fetch: every sprite waiting on the URL, the user key that names the cache file,
	/// and the URL itself, which is stored as the revision.
	/// </summary>
	public class PhotoInfo
	{
		public List<UITexture> _sprites = new List<UITexture>();
		public string _userMid		= null;
		public string _revision		= null;
	}
	
	/// <summary>
	/// Set by the first instance to run Start and cleared in OnDestroy, so it is null before any
	/// Start has run.
	/// </summary>
	private static DownLoadUrl	_instance		= null;
	public static DownLoadUrl	instance
	{
		get { return _instance; } 
	}

	/// <summary>
	/// Keyed by URL; _Download always takes the entry with the smallest key, so order follows key
	/// sorting, not arrival.
	/// </summary>
	private SortedList<string, PhotoInfo>	_pendingTasks	= new SortedList<string, PhotoInfo>();

	/// <summary>
	/// True while _Download's loop is running; both Download and _Download check it so a second
	/// coroutine returns at once.
	/// </summary>
	private bool			_latch					= false;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

	public void OnDestroy() 
	{
        Logger.Log("DownLoadUrl - OnDestroy");
		// Only the registered instance clears the static; a duplicate being destroyed leaves it in
		// place.
		if (_instance == this)
		{
			UnityEngine.GameObject.Destroy(gameObject);
			_instance = null;
		}
	}

	public void Start()
    {
		if (_instance == null)
        {
			_instance = this;
        }
		else if (_instance != this)
        {
			// The duplicate is not destroyed; it only logs, and both objects stay alive.
			Logger.LogWarning("DownLoadUrl instance is already exist.");
        }
        Versioning.Load();      
    }
	

	public void Download(UITexture sprite, string url, string userNum) 
	{
		// cancel previous download
		foreach(string downloadUrl in _pendingTasks.Keys) 
		{
			// A sprite shows one URL at a time, e.g. Download(a, "u2", "7") while a waits on "u1"
			// removes a from u1's list, and u1's task is later skipped if left empty.
			if (downloadUrl != url )
			{
				if(_pendingTasks[downloadUrl]._sprites.Contains(sprite))
				{
					_pendingTasks[downloadUrl]._sprites.Remove(sprite);
				}
			}
		}

		// A URL already queued just gains the sprite; its PhotoInfo keeps the user key from the
		// first call.
		if (_pendingTasks.ContainsKey(url)) 
		{
			if(!(_pendingTasks[url]._sprites.Contains(sprite)))
			{
				_pendingTasks[url]._sprites.Add(sprite);
			}
			return;
		}

		// new url
		PhotoInfo info = new PhotoInfo();
		
		info._sprites.Add(sprite);
		info._userMid	= userNum;
		info._revision  = url;
		try
		{
			string cachedFile = Application.temporaryCachePath + "/" + userNum;
            // The cached file is trusted only when Versioning holds an entry for this user whose
            // revision equals this URL.
            if (File.Exists(cachedFile) == true)
            {
                Versioning.Picture pic;
                if (Versioning.dictionary.TryGetValue(userNum, out pic) == true)
                {
                    if (pic.revision != info._revision)
                    {
                        Logger.Log("Versioning.dictionary diff revision");
                        Versioning.dictionary.Remove(userNum);
                        // pic.filename is the path set when the entry was added, the same
                        // temporaryCachePath/userMid path used here.
                        if (File.Exists(pic.filename) == true)
                        {
                            File.Delete(pic.filename);
                        }
                    }
                    else
                    {
                        // An inactive or null sprite falls through and is queued; _Download will
                        // then read the still-valid file rather than fetch it.
                        if (sprite != null && sprite.gameObject.activeSelf == true)
                        {
                            LoadLocalImage(sprite, cachedFile, url);
                            return;
                        }
                    }
                }
                else
                {
                    // A file with no Versioning entry cannot be matched to a URL, so it is removed
                    // and fetched again.
                    File.Delete(cachedFile);
                }
            }
            else
            {
                Versioning.dictionary.Remove(userNum);
            }

			// If anything in this block throws, the task is not queued, though the coroutine below
			// is still started.
			_pendingTasks[url] = info;
		}
		catch (Exception)
		{
		}

        // start download list.
		if (_latch == false)
		{
			// If the loop is already running, the new task is picked up there because the loop
			// re-checks Count after each yield.
			StartCoroutine(_Download());
		}
	}
	
	private IEnumerator _Download() 
	{
        if (_latch == false)
        {
            _latch = true;
            bool needSave = false;

            while (_pendingTasks.Count > 0)
            {
                // pick first task
                PhotoInfo task = _pendingTasks.Values[0];
                string url = _pendingTasks.Keys[0];
                // The task is removed before its request is made, so a Download for the same URL
                // during the yield makes a new task that later finds the cache file.
                _pendingTasks.Remove(url);

                if (task._sprites == null ||
                    task._sprites.Count == 0)
                {
                    continue;
                }

                String cachedFile = Application.temporaryCachePath + "/" + task._userMid;
                try
                {
                    // No Versioning check here; Download has already deleted files whose revision
                    // no longer matches.
                    if (File.Exists(cachedFile) == true)
                    {
                        byte[] binaryCached = System.IO.File.ReadAllBytes(cachedFile);

                        // Create a sprite texture and assign to _sprites.
                        Texture2D cachedTexture = new Texture2D(1, 1, TextureFormat.RGB565, false);
                        if (cachedTexture.LoadImage(binaryCached) == true)
                        {
                            // Every sprite on the task shares the same Texture2D instance.
                            foreach (UITexture _sprite in task._sprites)
                            {
                                // Cached loads skip only null targets, as the network path below
                                // does.
                                if (_sprite == null)
                                {
                                    continue;
                                }

                                // near but necessary code for memory saving.   
                                if (MUtilUnity.IsNullOrDestroyed(_sprite.mainTexture) == false)
                                {
                                    _sprite.mainTexture = null;
                                }

                                _sprite.mainTexture = cachedTexture;
                            }
                        }
                        else
                        {
                            // error - can't load image on local storage.
                            // delete bad file.
                            UnityEngine.GameObject.Destroy(cachedTexture);
                            // Deleting the unreadable file means the next request for this user
                            // goes to the network.
                            File.Delete(cachedFile);
                        }

                        continue;
                    }
                }
                catch (Exception e)
                {
                    Logger.LogWarning(e.Message);
                    Logger.LogError(e.StackTrace);
                    continue;
                }

                WWW www = new WWW(url);
                yield return www;

                // Only a request with no error and full progress is used; otherwise nothing is
                // assigned and nothing is cached.
                if (www.error == null || www.error == string.Empty)
                {
                    if (www.progress == 1)
                    {

                        try
                        {
                            // Create a sprite texture and assign to _sprites.
                            Texture2D newTexture = new Texture2D(1, 1, TextureFormat.RGB565, false);
                            if (newTexture.LoadImage(www.bytes) == true)
                            {
                                // An 8 by 8 result is discarded: no sprite receives it, it is not
                                // written to disk and Versioning is untouched.
                                if (newTexture.width == 8 && newTexture.height == 8)
                                {
                                    UnityEngine.GameObject.Destroy(newTexture);
                                    continue;
                                }
                                
                                if (task._sprites != null && task._sprites.Count > 0)
                                {
                                    foreach (UITexture _sprite in task._sprites)
                                    {
                                        if (_sprite == null)
                                        {
                                            continue;
                                        }

                                        // near but necessary code for memory saving.   
                                        if (MUtilUnity.IsNullOrDestroyed(_sprite.mainTexture) == false)
                                        {
                                            _sprite.mainTexture = null;
                                        }

                                        _sprite.mainTexture = newTexture;
                                    }
                                }

                                needSave = true;

                                // 로딩이 완료되면 캐시 파일 시스템에 저장하고
                                // 버저닝 정보에도 추가한다.
                                {
                                    Versioning.Picture pic = null;
                                    // An existing entry keeps its filename and only takes the new
                                    // URL as its revision.
                                    if (Versioning.dictionary.TryGetValue(task._userMid, out pic) == true)
                                    {
                                        // already exist data
                                        pic.revision = task._revision;
                                    }
                                    else
                                    {
                                        pic = new Versioning.Picture();
                                        pic.mid = task._userMid;
                                        pic.revision = task._revision;
                                        pic.filename = cachedFile;
                                        Versioning.AddPicture(pic);
                                    }

                                    // The file is written after the sprites receive the texture,
                                    // so a write failure still leaves them showing the image.
                                    File.WriteAllBytes(cachedFile, www.bytes);
                                }
                            }
                            else
                            {
                                // error - can't load image on server.
                                UnityEngine.GameObject.Destroy(newTexture);
                            }
                        }
                        catch (Exception e)
                        {
                            Logger.LogWarning(e.Message);
                            Logger.LogError(e.StackTrace);
                            // Clearing needSave means Versioning.Save at the end runs only if a
                            // later task succeeds and sets it again.
                            needSave = false;
                            Versioning.Flush();
                        }
                    }
                }

                www.Dispose();
            }

            // Versioning is saved once after the queue empties rather than after each download.
            if (needSave)
            {
                Versioning.Save();
            }

            // Once cleared, the next Download call starts a fresh coroutine.
            _latch = false;
        }
	}
	
	/// <summary>
	/// Synchronous load from disk. It checks activeSelf, whereas _Download skips only null
	/// targets.
	/// </summary>
	private void LoadLocalImage(UITexture sprite, String filePath, String url)
	{
		try
		{
			if (File.Exists(filePath) == true)
			{
				byte[] binaryCached = File.ReadAllBytes(filePath);
				
				// Create a sprite texture and assign to _sprites.
				Texture2D cachedTexture = new Texture2D(1, 1, TextureFormat.RGB565, false);
				// Unlike the cached path in _Download, a file that fails to decode here is left on
				// disk.
				if (cachedTexture.LoadImage(binaryCached) == true)
				{
                    if (sprite != null && sprite.gameObject.activeSelf == true)
					{
						// near but necessary code for memory saving.   
						if (MUtilUnity.IsNullOrDestroyed(sprite.mainTexture) == false)
						{
							sprite.mainTexture = null;
						}
						
						sprite.mainTexture = cachedTexture;
					}
				}
				else
				{
					// error - can't load image on local storage.
					UnityEngine.GameObject.Destroy(cachedTexture);
				}
			}
		}
		catch (Exception e)
		{
            Logger.LogWarning(e.Message);
            Logger.LogError(e.StackTrace);
			return;
		}
	}

    public bool CancelDownload(string url, UITexture sprite)
    {
        try
        {
            // Returns true only when the sprite was waiting on that URL; removing the last sprite
            // leaves an empty task that _Download skips.
            if (url != null &&
                _pendingTasks.ContainsKey(url) == true &&
                _pendingTasks[url]._sprites.Contains(sprite) == true)
            {
                _pendingTasks[url]._sprites.Remove(sprite);
                return true;
            }
        }
        catch (Exception e)
        {
            Logger.LogWarning(e.Message);
            Logger.LogError(e.StackTrace);
            return false;
        }
        return false;
    }

    private IEnumerator _Download(string url, System.Action<Texture2D> completed)	
	{
		// Delivers the texture by callback instead of assigning sprites, and touches neither the
		// cache nor Versioning.
		WWW www = new WWW(url);
		yield return www;

		// On error the callback is not invoked, so the caller gets no signal beyond the log.
		if (www.error != null)
		{
			Logger.LogWarning("unable to find texture from the url : " + url);
		}
		else
		{
			Texture2D tex = www.textureNonReadable;
			completed(tex);
		}
		
		www.Dispose();
	}
}
