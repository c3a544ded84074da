using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Single persistent loader created on first access and kept across scene loads.
/// </summary>
public class AsyncImageDownload : MonoBehaviour {
  private static AsyncImageDownload _instance = null;
  private int index;
  private string cdnUrl;
  private Action _success;
  public static AsyncImageDownload Instance {
    get {

      if (_instance == null) {

        GameObject obj = new GameObject("AsyncImageDownload");
        DontDestroyOnLoad(obj);
        _instance = obj.AddComponent<AsyncImageDownload>();
      }
      return _instance;
    }
  }

  private void OnDestory() {
    cdnUrl = null;
    index = 0;
  }

  private string[] cdnAddress {
    get {
      return Intro._strUrls;
    }
  }

  /// <summary>
  /// index counts failed attempts across all calls; once it passes 20 the current request is
  /// dropped and the count starts again for later requests.
  /// </summary>
  public void SetAsyncImage(string url, UITexture image, System.Action success) {
    _success = success;
    if (index > 20) {
      index = 0;
      return;
    }

    // Retries rotate through the server list, e.g. with 3 servers attempt 4 uses server 1 again.
    cdnUrl = cdnAddress[index % cdnAddress.Length] + "/AssetBundles/share/";

    // A cached file is loaded from disk instead of downloading; the file name is the url itself,
    // so url must be a valid relative file path.
    if (System.IO.File.Exists(path + url) == false) {
      StartCoroutine(DownloadImage(url, image, success));
    } else {
      StartCoroutine(LoadLocalTexture(url, image, success));
    }
  }

  IEnumerator DownloadImage(string url, UITexture image, System.Action success) {
    WWW www = new WWW(cdnUrl + url);
    yield return www;

    if (string.IsNullOrEmpty(www.error)) {
      Texture2D texture = www.texture;
      byte[] bytes = texture.EncodeToPNG();
      // The downloaded image is saved as PNG under the cache path so the next call loads it
      // locally.
      System.IO.File.WriteAllBytes(path + url, bytes);
      image.mainTexture = texture;
      image.MakePixelPerfect();
      www.Dispose();
      success();
      success = null;
    }else
    {
      index ++;
      // On failure the retry uses this coroutine's own callback.
      SetAsyncImage(url, image, success);
    }
  }

  IEnumerator LoadLocalTexture(string url, UITexture image, System.Action success) {
    yield return null;
    string urlPath = path + url;
    byte[] bytes = System.IO.File.ReadAllBytes(urlPath);
    Texture2D texture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
    if (texture.LoadImage(bytes)) {
      image.mainTexture = texture;
      image.MakePixelPerfect();
      success();
      success = null;
    }
    else {
      // A cached file that does not decode is removed from disk, so the retry downloads it again.
      System.IO.File.Delete(urlPath);
      index ++;
      SetAsyncImage(url, image, success);
    }

  }// LoadLocalTexture

  public string path {
    get {
      return Application.temporaryCachePath + "/";
    }
  }
}
