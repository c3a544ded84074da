/*
 * Drives image sharing through a WeChat Java helper on Android, using a lazily created singleton
 * that persists across scenes. Creating the instance builds the GameObject, gets the Java helper,
 * registers the GameObject name as its handler and registers the app id. The share methods then
 * store a callback and ask Java to share, and Java later calls shareResult with a code string. The
 * same Java object also answers install, SIM-card and clipboard requests.
 */
using System;
using UnityEngine;
using XLua;

[Hotfix]
public class WeiXinShareAOSUtil : MonoBehaviour
{

    public delegate void onCallBack(int code , string result);
    /// <summary>
    /// This name is both the GameObject's name and the handler sent to Java, so the two must match
    /// for shareResult to be reached.
    /// </summary>
    private static string go_Name = "WXShareAOS";                //unity handler
    private static string app_ID = "YOUR_WECHAT_APP_ID";       //微信开发者 app id
    private onCallBack _resultACT;
    private static WeiXinShareAOSUtil _instance;

    private AndroidJavaObject s_JavaShareUtilObj;
    /// <summary>
    /// 获取单例
    /// </summary>
    public static WeiXinShareAOSUtil instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject obj = new GameObject(go_Name);
                DontDestroyOnLoad(obj);
                _instance = obj.AddComponent<WeiXinShareAOSUtil> ();
                _instance.InitWX();
            }
            return _instance;
        }
    }


    /// <summary>
    /// 初始化
    /// </summary>
	private void InitWX()
	{
         Logger.Log("InitWX");
		AndroidJavaClass mAJC = new AndroidJavaClass("com.melmevik.xiaoxiongaixiaochu.wx.WXUtil");
		s_JavaShareUtilObj = mAJC.CallStatic<AndroidJavaObject>("getInstance");
		s_JavaShareUtilObj.Call("SetUnityHandler" , new object[]{go_Name});

        // app_ID is overwritten from InitAppID before registering, so the field initializer does
        // not decide what is registered.
        app_ID = InitAppID();
		s_JavaShareUtilObj.Call("RegWX" , new object[]{ app_ID});

		Logger.Log("end_InitWX");
	}


    /// <summary>
    /// 分享到朋友圈
    /// </summary>
    /// <param name="callback"></param>
    public void shareToWXMoments( onCallBack callback = null)
    {
        Logger.Log("微信分享到朋友圈");
        _resultACT = callback;
        // The first argument selects the target: "1" here for moments and "0" in shareToWXFrends
        // for a friend. Both send the same image name.
        s_JavaShareUtilObj.Call("shareImageToWX", new object[] { "1", "share_image" });
    }

    /// <summary>
    /// 分享到好友
    /// </summary>
    /// <param name="callback"></param>
    public void shareToWXFrends(onCallBack callback = null)
    {
        Logger.Log("微信分享到好友");
        _resultACT = callback;
        s_JavaShareUtilObj.Call("shareImageToWX", new object[] { "0", "share_image" });
    }


    /// <summary>
    /// 分享结果 
    /// </summary>
    /// <param name="result"></param>
    public void  shareResult(string result)
    {
        Logger.Log("分    享    结     果(unity )：" + result);
        int errCode = 1;
        // If result is not an integer, TryParse sets errCode to 0, so the initial 1 is lost. The
        // callback is never cleared, so it also gets later results until another share replaces
        // it.
        int.TryParse(result, out errCode);
       if (_resultACT != null)
       {
           _resultACT(errCode, String.Empty);
       }
        
    }


	/// <summary>
	/// 微信appid 
	/// </summary>
	/// <returns></returns>
	public string InitAppID()
    {
        string strappid = "YOUR_WECHAT_APP_ID";
        return strappid;
    }
    /// <summary>
    /// 微信是否安装
    /// </summary>
    /// <returns></returns>
    public bool isWXAppInstalledAndSupported()
    {
        return  s_JavaShareUtilObj.Call<bool>("isWXAppInstalledAndSupported");
    }

    /// <summary>
    /// 手机是否有sim卡
    /// </summary>
    /// <returns></returns>
    public bool hasSimCard()
    {
        return s_JavaShareUtilObj.Call<bool>("hasSimCard");
    }

	/// <summary>
	/// 复制内容
	/// </summary>
	/// <param name="Str"></param>
    public void CopyLabel(string Str)
    {
          s_JavaShareUtilObj.Call("copy", new object[] { Str });
    }
 
}
