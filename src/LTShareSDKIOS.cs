/*
 * Wraps the iOS share calls in one persistent MonoBehaviour named LTShareSDKIOS, which is created
 * and initialized on the first access to instance. The share methods forward string arrays to
 * SDK_IOS only on iPhone and store the caller's callback. The result handlers log their input, and
 * onshareToWXMomentsResult parses a "code|result" string and passes the parts to the stored
 * callback.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

  public class LTShareSDKIOS : MonoBehaviour
  {
    /// <summary>
    /// ios平台分享回调
    /// </summary>
    public delegate void onResult(int code, string result);

    private static string s_GameObjectName = "LTShareSDKIOS";
    private static LTShareSDKIOS s_Instance = null;

    private onResult _onResult = null;

    public LTShareSDKIOS()
    {
    }

    public static LTShareSDKIOS instance
    {
      get
      {
        // First access creates the object, keeps it across scene loads and runs Init with a null
        // JSON string.
        if (s_Instance == null)
        {
          GameObject obj = new GameObject(s_GameObjectName);
          DontDestroyOnLoad(obj);
          s_Instance = obj.AddComponent<LTShareSDKIOS>();
          s_Instance.Init();
        }
        return s_Instance;
      }
    }

    public void Init(string jsonStr = null)
    {
      // On any other platform Init returns without calling SDK_IOS.
      if (Application.platform != RuntimePlatform.IPhonePlayer)
      {
        return;
      }

      SDK_IOS.shareInit(jsonStr);
      Debug.Log("unity press shareInit");
    }

    public void shareToWXMoments(string[] jsonStr, onResult _callback = null)
    {
      Logger.Log("unity press shareToWXMoments");
      if (Application.platform == RuntimePlatform.IPhonePlayer)
      {
        SDK_IOS.shareToWXMoments(jsonStr);
      }
      // The callback is stored even when not on iPhone, and each share call replaces the previous
      // one, so only the latest caller is notified.
      _onResult = _callback;
    }

    public void shareToSharePoor(string[] jsonStr, onResult _callback = null)
    {
     Logger.Log("unity press shareToWXMoments");
     if (Application.platform == RuntimePlatform.IPhonePlayer)
     {
       SDK_IOS.shareToPoor(jsonStr);
     }
     _onResult = _callback;
    }

    public void onInitSucess(string jsonStr)
    {
      Debug.Log("LTShareSDKIOS onInitSucess: " + jsonStr);
    }

    public void onInitFail(string error)
    {
      Debug.Log("LTShareSDKIOS onInitFail: " + error);
    }


    public void onshareToWXMomentsResult(string jsonStr)
    {
      Debug.Log("LTShareSDKIOS onshareToWXMomentsResult: " + jsonStr);
      if (_onResult != null)
      {
        // The input is expected as "code|result": "0|ok" gives code 0 and result "ok". Input
        // without a '|' makes results[1] throw, and a non-numeric code makes int.Parse throw.
        string[] results = jsonStr.Split('|');
        int code = int.Parse(results[0]);
        string result = results[1];
        _onResult.Invoke(code, result);
      }
    }
  }
