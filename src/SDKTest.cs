/*
 * Provides handlers for trying SDK features by hand: login, a payment with the fixed argument
 * strings "1" to "10", and four share calls. Each share handler passes fixed title, description,
 * link and image values, plus a callback that only logs success. A private helper builds a
 * per-platform path for a screenshot file name.
 */
using UnityEngine;
using XLua;

[Hotfix]
public class SDKTest : MonoBehaviour {

    private string captureScreen()
    {
        // The returned path depends on the platform: persistent data on mobile, the data folder in
        // a Windows player, and the project root in the Windows editor, where removing "/Assets"
        // turns C:/Proj/Assets into C:/Proj.
        string iName = "screencapture.png";
        Application.CaptureScreenshot(iName);
        string path = string.Empty;
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            path = Application.persistentDataPath;
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            path = Application.dataPath;
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            path = Application.dataPath;
            path = path.Replace("/Assets", "");
        }

        // On any other platform path is still empty, so the result is just "/screencapture.png".
        path = path + "/" + iName;
        Debug.Log(path);
        return path;
    }

    public void onTestLogin()
    {
        TelbeRoSDKUtil.instance.ShowLoginView();
    }
    public void onTestSetRoleInfo()
    {
    }

    public void onTestPay()
    {
        // The result callback only logs the code and the message, joined by a bar.
        TelbeRoSDKUtil.instance.Pay("1"
            , "2"
            , "3"
            , "4"
            , "5"
            , "6"
            , "7"
            , "8"
            , "9"
            , "10"
            , (code, msg) => { Debug.Log("PayResult: " + code + "|" + msg); });
    }

    #region Share

    /// <summary>
    /// Despite its name, this handler calls shareToQQFriend, while testQQShare below calls
    /// shareToQzone.
    /// </summary>
    public void testQzoneShare()
    {
        LTShareSDKUtil.instance.shareToQQFriend (
			"测试", 
			"你什么都看不到", 
			"http://www.baidu.com", 
			"https://www.baidu.com/img/baidu_jgylogo1.gif", 
			() => {Debug.Log("shareToQQFriend Success");}
		);
    }
    
    public void testQQShare()
    {
        LTShareSDKUtil.instance.shareToQzone ("测试"
		                                     , "你什么都看不到"
		                                     , "http://www.baidu.com"
		                                     , "https://www.baidu.com/img/baidu_jgylogo1.gif"
		                                     , () => {Debug.Log("shareToQzone Success");});
    }
    
    public void testWeixin1()
    {
        LTShareSDKUtil.instance.shareToWXFriend ("测试"
		                                        , "你什么都看不到"
		                                        , "http://www.baidu.com"
		                                        , "https://www.baidu.com/img/baidu_jgylogo1.gif"
		                                        , () => {Debug.Log("shareToWXFriend Success");});
    }
    
    public void testWeixin2()
    {
        LTShareSDKUtil.instance.shareToWXMoments ("测试"
		                                         , "你什么都看不到"
		                                         , "http://www.baidu.com"
		                                         , "https://www.baidu.com/img/baidu_jgylogo1.gif"
		                                         , () => {Debug.Log("shareToWXMoments Success");});
    }

    #endregion Share

}
