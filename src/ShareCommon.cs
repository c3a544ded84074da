/*
 * Lazily created singleton that runs a WeChat friend share. InitData records the share type and a
 * result callback, and picks a thumbnail and a large image: turntable shares use the second entry
 * of Intro._shareImagePath, and every other type uses the first. The friend-share click checks the
 * network and whether WeChat is installed, then passes shareResult to the share utility as its
 * completion handler.
 */
using XLua;

/// <summary>
/// 手机游戏分享接口
/// </summary>
public class ShareCommon
{
    private LTShareSDKIOS.onResult _onResult;

    private SHAREWEIXINTYPE _shareType;

    // 分享图标（均文件名）
    private string _imageSmart;

    // 分享图标（均文件名）
    private string _imageMax;

    private static ShareCommon mIns = null;


    /// <summary>
    /// Created on first access; the same instance keeps its stored callback until InitData replaces
    /// it.
    /// </summary>
    public static ShareCommon instance
    {
        get
        {
            if (mIns == null)
            {
                mIns = new ShareCommon();
            }
            return mIns;
        }
    }

    /// <summary>
    /// 初始化数据  
    /// </summary>
    /// <param name="OnResult"></param>
    public void InitData(SHAREWEIXINTYPE type, LTShareSDKIOS.onResult OnResult)
    {
        // shareResult below hands the share's result on to the callback.
        _shareType = type;
        _onResult = OnResult;
        
        // LEVEL, INVITE and any other type get the same images; only TURNTABLE differs.
        switch (type)
        {
            case SHAREWEIXINTYPE.TURNTABLE:
                _imageSmart = "WechatSharethumb1.jpg";
                _imageMax = Intro._shareImagePath[1];
                break;
            
            case SHAREWEIXINTYPE.LEVEL:
                _imageSmart = "WechatSharethumb.jpg";
                _imageMax = Intro._shareImagePath[0];
                break;

            case SHAREWEIXINTYPE.INVITE:
                _imageSmart = "WechatSharethumb.jpg";
                _imageMax = Intro._shareImagePath[0];
                break;
            
            default:
                _imageSmart = "WechatSharethumb.jpg";
                _imageMax = Intro._shareImagePath[0];
                break;
        }
    }
    public void OnShareCircleButtonOnClick()
    {
        Logger.Log("Unity OnShareButtonOnClick");

        if (!NetworkProxy.isNetWorkReachable())
        {
            LPCommonDialog.ShowOkay(Localization.Get("offline_need_network"), null);
            return;
        }
    }


    public void OnShareFriendButtonOnClick()
    {
        if (!NetworkProxy.isNetWorkReachable())
        {
            LPCommonDialog.ShowOkay(Localization.Get("offline_need_network"), null);
            return;
        }

        Logger.Log("Unity OnShareButtonOnClick");

        // A missing or unsupported WeChat gets a short message rather than a dialog, and the share
        // stops there.
        if (!WeiXinShareAOSUtil.instance.isWXAppInstalledAndSupported())
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lb_err_no_install_wexin"));
            return;
        }

        WeiXinShareAOSUtil.instance.shareToWXFrends(shareResult);
    }

    public void shareResult(int code, string result)
    {
        Logger.Log("Unity shareResult code : " + code + " result : " + result);

        // When a callback is set, the built-in success or failure message is skipped entirely;
        // otherwise code 0 counts as success and any other code as failure.
        if (_onResult != null)
        {
            _onResult(code, result);
            return;
        }
        if (code == 0)
        {
            Logger.Log("share successful");
            LPCommonShowItems.instance.SetInfo(Localization.Get("lp_share_successe"));
        }
        else
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lp_share_failed"));
        }
    }
}
