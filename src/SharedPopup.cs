/*
 * Four button handlers each log a line and pass the same fixed title, description, link and image
 * URL to a different LTShareSDKUtil share method. Each passes a callback that only logs the method
 * name on success. None of them checks a result or closes the popup.
 */
using UnityEngine;

/// <summary>
/// 分享
/// </summary>
public class SharedPopup : LPCommonPopup
{
    public void OnWeFriendHandler()
    {
        print("分享到微信好友");
        // The callback runs only on success and just writes a log line; nothing here handles a
        // failed share.
        LTShareSDKUtil.instance.shareToWXFriend("测试", "你什么都看不到", "http://www.baidu.com", "https://www.baidu.com/img/baidu_jgylogo1.gif",
            () =>
            {
                Debug.Log("shareToWXFriend Success");
            }
        );
    }

    public void OnWeSpaceHandler()
    {
        print("分享到微信朋友圈");
        LTShareSDKUtil.instance.shareToWXMoments("测试", "你什么都看不到", "http://www.baidu.com", "https://www.baidu.com/img/baidu_jgylogo1.gif",
            () =>
            {
                Debug.Log("shareToWXMoments Success");
            }
        );
    }

    public void OnQQFriendHandler()
    {
        print("分享到手q好友");
        LTShareSDKUtil.instance.shareToQQFriend("测试", "你什么都看不到", "http://www.baidu.com", "https://www.baidu.com/img/baidu_jgylogo1.gif",
            () =>
            {
                Debug.Log("shareToQQFriend Success");
            }
        );
    }

    public void OnQQSpaceHandler()
    {
        print("分享到手Q空间");
        LTShareSDKUtil.instance.shareToQzone("测试", "你什么都看不到", "http://www.baidu.com", "https://www.baidu.com/img/baidu_jgylogo1.gif",
            () =>
            {
                Debug.Log("shareToQzone Success");
            }
        );
    }

}
